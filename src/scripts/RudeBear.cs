/*
 * Runs a 2D player character on a Rigidbody2D, one fixed step at a time. The collision callbacks
 * turn ground and wall contacts into flags (grounded, walljumpready, jumpreleased, apexreached),
 * and FixedUpdate reads those flags to pick sprites and to apply jumps, wall jumps, horizontal
 * force and velocity caps. A "Saiyan" mode starts from the normal branch once superinputallowed is
 * set and the body is past its apex in the air; it draws through the super object and routes each
 * tick through Saiyanupdate until SaiyanOff calls Setup again. textstuff steps a scripted dialogue
 * keyed by textsequence, which Activate sets and TypeText advances.
 */
using UnityEngine;
using System.Collections;

public class RudeBear : MonoBehaviour
{
    /// <summary>
    /// Needs at least four frames, because the walk animation reads indices 0 to 3 and then wraps
    /// currentframe back to 0; walkingleft has the same requirement.
    /// </summary>
    public Sprite[] walking;
    public Sprite[] walkingleft;
    
    private int hp;
    private int maxhp;
    
    public GameObject rudetext;
    
    // Saiyan Mode below.
    public Sprite[] saiyanwalk;
    /// <summary>
    /// Like saiyanwalk, this needs at least four frames, because Saiyanupdate indexes it with the
    /// same currentframe that wraps at 4.
    /// </summary>
    public Sprite[] saiyanwalkright;
    public Sprite saiyanjump;
    public Sprite saiyanfly;
    public Sprite saiyansummon;
    public Sprite saiyanattack;
    public Sprite saiyanwall;
    public Sprite saiyanjumpleft;
    public Sprite saiyanflyleft;
    public Sprite saiyansummonleft;
    public Sprite saiyanattackleft;
    public Sprite saiyanwallleft;
    public Sprite saiyanstandright;
    public Sprite saiyanstandleft;
    public Sprite saiyandeadright;
    public Sprite saiyandeadleft;
    public Sprite saiyantransformright;
    public Sprite saiyantransformleft;

    
    /// <summary>
    /// Both modes share this index into the walk arrays. It is reset to 0 whenever it reaches 4,
    /// before it is used.
    /// </summary>
    private int currentframe;
    /// <summary>
    /// Counts FixedUpdate ticks since the last walk frame change. It is compared against a
    /// speed-dependent threshold and reset to 0 on each change.
    /// </summary>
    private int walkcounter;
    
    /// <summary>
    /// A separate object whose SpriteRenderer draws the character in Saiyan mode, while flash hides
    /// this object's own renderer.
    /// </summary>
    public GameObject super;
    /// <summary>
    /// These two particle systems emit only while Saiyan mode is active. Their start lifetimes
    /// shrink with each projectile hit, so they show the remaining hp.
    /// </summary>
    public GameObject light1;
    public GameObject light2;
    
    public Sprite walling;
    public Sprite wallingleft;
    public Sprite jumping;
    public Sprite jumpingleft;
    public Sprite standing;
    public Sprite standingleft;
    
    /// <summary>
    /// Holds the gameObject of whichever RudeBear last ran Start. flash hides that object's
    /// renderer, not necessarily this one's.
    /// </summary>
    public static GameObject Bear;
    

    public GameObject bloodsound;
    
    /// <summary>
    /// Multiplies the horizontal force: 1 in normal mode and 1.5 in Saiyan mode.
    /// </summary>
    private float speedmod;
    
    /// <summary>
    /// 0 lets horizontal force act in both directions. 1 allows only positive input and -1 only
    /// negative input.
    /// </summary>
    private int forbiddendirection;
    
    
    /// <summary>
    /// When true in normal mode, the body transforms as soon as it is airborne and past its apex.
    /// Together with inputallowed being false, it selects the Saiyan branch in FixedUpdate.
    /// </summary>
    public bool superinputallowed;
    private bool grounded;
    
    /// <summary>
    /// Holds the x component of the last wall contact normal, or 0 when no wall jump is available.
    /// Its sign sets the horizontal push of the wall jump.
    /// </summary>
    private float walljumpready;
    
    /// <summary>
    /// False from the moment contact is lost until the jump button reads released. While it is
    /// false, the upward boost in FixedUpdate keeps being applied and wall jumps are not armed.
    /// </summary>
    private bool jumpreleased;
    /// <summary>
    /// Once true, the cosine jump boost stops for the rest of the airborne phase. It is set by
    /// ground contact, by falling velocity, or by the boost term turning negative.
    /// </summary>
    private bool apexreached;
    
    /// <summary>
    /// Per-axis speed caps applied every tick after input forces; 500 on x and 1000 on y.
    /// </summary>
    private float terminalvelocityx;
    private float terminalvelocityy;
    
    private float timeofjump;
    
    /// <summary>
    /// Sets the launch velocity of a jump (16 normal, 20 Saiyan). Wall jumps and double jumps scale
    /// it.
    /// </summary>
    private float basejumpstrength;
    /// <summary>
    /// Sets the amplitude of the held-button boost; each tick adds up to jumpstrength times 1.5 to
    /// vertical velocity.
    /// </summary>
    private float jumpstrength;
    
    /// <summary>
    /// Set once by any death method. It guards against repeated deaths and switches FixedUpdate
    /// into the dying animation.
    /// </summary>
    private bool deadsies;
    
    /// <summary>
    /// Time of the latest OnCollisionStay2D contact with a non-projectile. The sprite logic waits
    /// 0.1 s past it before showing a jump pose.
    /// </summary>
    private float timeoflastconnection;
    
    
    public GameObject blood;
    
    /// <summary>
    /// Marks a death by squishdeath, which flattens the sprite each tick instead of rotating it.
    /// </summary>
    private bool squishies;
    
    /// <summary>
    /// Counts boost ticks since the last jump start, and feeds the cosine that shapes the held-jump
    /// boost.
    /// </summary>
    private int jumpboost;
    
    /// <summary>
    /// When true and not in Saiyan mode, jump and move input is read in FixedUpdate. Saiyan mode
    /// runs with this set false.
    /// </summary>
    public bool inputallowed;
    
    /// <summary>
    /// Briefly true after a wall jump, so that OnCollisionStay2D does not re-arm walljumpready from
    /// the same wall before the body leaves it.
    /// </summary>
    private bool nope;
    
    /// <summary>
    /// True during the transform pose. While it is set, FixedUpdate overrides the Saiyan sprite
    /// each tick.
    /// </summary>
    private bool animated;
    
    public bool rightface;

    private float jumptime;
    
    /// <summary>
    /// Double jump state in Saiyan mode: 0 on ground, 1 after leaving contact, 2 once the button
    /// has been released in the air, 3 once the double jump has been used.
    /// </summary>
    private int doublejump;
    
    private int animatedcounter;

    /// <summary>
    /// Gates Saiyan input in Saiyanupdate. It is set by SaiyanSet and cleared by Setup and by every
    /// death path.
    /// </summary>
    private bool saiyanallowedtomove;
    
    /// <summary>
    /// Dialogue step. textstuff acts only on specific even values and adds 1 to make the value odd,
    /// so a step fires once; TypeText adds another 1 when typing ends, landing on the next even
    /// step.
    /// </summary>
    public int textsequence;

    private bool switcherexplanation;

    private bool switchexplanation;
    // Use this for initialization
    void Start()
    {
        // Publishes this object through the static Bear field before Setup runs.
        Bear = gameObject;
        Setup();
    }

    /// <summary>
    /// Applies Saiyan tuning: 5 hp, lower drag (3 instead of 6), stronger launch (20) with a weaker
    /// held boost (3), 1.5 times the move force, and Saiyan input enabled.
    /// </summary>
    private void SaiyanSet()
    {
        light1.GetComponent<ParticleSystem>().startLifetime = 0.5f;
        light2.GetComponent<ParticleSystem>().startLifetime = 0.55f;
        maxhp = 5;
           // Each projectile hit costs 1 hp and takes 0.1 s and 0.11 s off the two light
           // lifetimes. After four hits they stand near 0.1 and 0.11, and the fifth hit takes hp
           // to 0 and calls Die.
           hp = 5;
           rigidbody2D.drag = 3;
        basejumpstrength = 20;
        jumpstrength = 3;
        speedmod = 1.5f;
        saiyanallowedtomove = true;
        // Sets the mod value on the main camera's Camerapan component to 2; Setup puts it back to
        // 1.
        Camera.main.GetComponent<Camerapan>().mod = 2f;
    }

    /// <summary>
    /// Puts every movement, animation and dialogue field back to normal-mode defaults. It runs from
    /// Start and again from SaiyanOff.
    /// </summary>
    private void Setup()
    {
        switchexplanation = false;
        switcherexplanation = false;
        // -1 matches no case in textstuff, so no dialogue runs until Activate supplies a step.
        textsequence = -1;
        if (rudetext != null)
        {
            // rudetext may be unassigned here, but the textstuff cases and TypeText use it without
            // a check.
            rudetext.renderer.enabled = false;
        }
        Camera.main.GetComponent<Camerapan>().mod = 1;
        animatedcounter = 0;

        rigidbody2D.drag = 6f;
        doublejump = 0;
           saiyanallowedtomove = false;

           rightface = true;

        walkcounter = 0;

        currentframe = 0;
           walljumpready = 0f;

           terminalvelocityx = 500;
           terminalvelocityy = 1000;

        basejumpstrength = 16f;

        jumpstrength = 4.5f;
       
           grounded = false;
           jumpreleased = true;
           apexreached = false;

           inputallowed = true;

        jumpboost = 0;

           deadsies = false;

        squishies = false;

           nope = false;

        // Clearing this means the transformation cannot fire again until some caller sets
        // superinputallowed back to true.
        superinputallowed = false;
        animated = false;

           speedmod = 1f;

        jumptime = 0f;
    }

    IEnumerator walljumpceaser()
    {
        // Resets forbiddendirection to 0 before waiting, so horizontal force is allowed both ways
        // from the first tick.
        forbiddendirection = 0;
        yield return new WaitForSeconds(0.2f);
    }

    void OnTriggerEnter2D(Collider2D Hit)
    {
        // Trigger colliders tagged "Death" kill in either mode, with no hp check, unlike solid
        // colliders tagged "Death".
        if (Hit.tag == "Death")
        {
            Die();
        }
    }

    /// <summary>
    /// Same shared death path as Die, plus the squishies flag, which makes FixedUpdate flatten the
    /// body instead of tipping it over.
    /// </summary>
    public void squishdeath()
    {
        if (!deadsies)
        {
            deadsies = true;
            saiyanallowedtomove = false;
            inputallowed = false;
            squishies = true;
            blood.particleSystem.enableEmission = true;
            blood.GetComponent<AudioSource>().enabled = true;
            bloodsound.GetComponent<AudioSource>().enabled = true;
            // Each death path starts this coroutine after enabling the blood particles and both
            // audio sources.
            StartCoroutine(waitandnameenter());
        }
    }

    public void Wizardkill()
    {
        if (!deadsies)
        {
            saiyanallowedtomove = false;
            inputallowed = false;
            deadsies = true;
            blood.particleSystem.enableEmission = true;
            blood.GetComponent<AudioSource>().enabled = true;
            bloodsound.GetComponent<AudioSource>().enabled = true;
            StartCoroutine(waitandnameenter());
        }
    }

    public void Drown()
    {
        if (!deadsies)
        {
            inputallowed = false;
            saiyanallowedtomove = false;
            deadsies = true;
            blood.particleSystem.enableEmission = true;
            blood.GetComponent<AudioSource>().enabled = true;
            bloodsound.GetComponent<AudioSource>().enabled = true;
            StartCoroutine(waitandnameenter());
        }
    }

    public void Fry()
    {
        if (!deadsies)
        {
            saiyanallowedtomove = false;
            inputallowed = false;
            deadsies = true;
            blood.particleSystem.enableEmission = true;
            blood.GetComponent<AudioSource>().enabled = true;
            bloodsound.GetComponent<AudioSource>().enabled = true;
            StartCoroutine(waitandnameenter());
        }
    }

    private void Die()
    {
        if (!deadsies)
        {
            saiyanallowedtomove = false;
            inputallowed = false;
            deadsies = true;
            blood.particleSystem.enableEmission = true;
            blood.GetComponent<AudioSource>().enabled = true;
            bloodsound.GetComponent<AudioSource>().enabled = true;
            StartCoroutine(waitandnameenter());
        }
    }

    /// <summary>
    /// textstuff reacts only to the even values it lists. Any other id leaves the dialogue idle
    /// until TypeText or another Activate call changes it.
    /// </summary>
    public void Activate(int id)
    {
        textsequence = id;
    }

    public IEnumerator TypeText(string Chosenstring)
    {
        rudetext.GetComponent<TextMesh>().text = string.Empty;
        int count = 0;
            foreach (char letter in Chosenstring.ToCharArray())
            {
                count += 1;
                rudetext.GetComponent<TextMesh>().text += letter;
                yield return new WaitForSeconds(0.03f);
            }
        yield return new WaitForSeconds(1.5f);
        // Moves from the odd value set by textstuff to the next even step. If the coroutine is
        // stopped early, this line never runs and the sequence stays on the odd value.
        textsequence += 1;
    }

    IEnumerator waitandnameenter()
    {
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Collisions other than "Fairy" play the bump sound at a random pitch between 0.7 and 1.3,
    /// unless the collider is named "dontbloop". Dead bodies stay silent.
    /// </summary>
    void OnCollisionEnter2D(Collision2D Hit)
    {
        if (!deadsies && Hit.collider.name != "Fairy")
        {
            if (Hit.collider.name != "dontbloop")
            {
                GetComponent<AudioSource>().pitch = Random.Range(0.7f, 1.3f);
                GetComponent<AudioSource>().Play();
            }

            if (!Fairy.fairy.start)
            {
                // This stops every coroutine running on this component, including TypeText, Nope,
                // Walljumpdelay and flash.
                StopAllCoroutines();
            }
            // Landing on anything ends the post-wall-jump block at once, so walls can arm a wall
            // jump again.
            nope = false;
        }

        if (Hit.collider.tag == "Death")
        {
            // In normal mode, any solid collider tagged "Death" kills at once.
            if (!superinputallowed)
            {
                Die();
            }
            else if (Hit.collider.name != "Projectile")
            {
                Die();
            }
            else
            {
                // Only a collider named "Projectile" costs hp, and only while superinputallowed is
                // set. hp is assigned only by SaiyanSet, so before that it holds 0 and a single
                // hit takes it to -1, which calls Die.
                hp -= 1;
                light1.GetComponent<ParticleSystem>().startLifetime -= 0.1f;
                light2.GetComponent<ParticleSystem>().startLifetime -= 0.11f;
                if (hp <= 0)
                {
                    Die();
                }
            }
        }
        else if (Hit.collider.tag != "Projectile")
        {
            // Colliders tagged "Projectile" are skipped here, so they never count as ground or
            // wall.
            foreach (ContactPoint2D contactPoint in Hit.contacts)
            {
                // A normal with y above 0.05 counts as floor. Landing resets double jump, wall
                // jump and boost state, and marks the apex as reached so the boost stays off until
                // the next jump.
                if (contactPoint.normal.y > 0.05f)
                {
                    forbiddendirection = 0;
                    grounded = true;
                    doublejump = 0;
                    jumpreleased = true;
                    walljumpready = 0f;
                    apexreached = true;
                }
                else if (!grounded)
                {
                    // Only near-vertical surfaces (normal x beyond ±0.9) count as walls, and only
                    // while airborne. A normal with x below 0 shows the wall-facing sprite;
                    // otherwise the left variant is shown.
                    if (Mathf.Abs(contactPoint.normal.x) > 0.9f)
                    {
                        if (contactPoint.normal.x < 0)
                        {
                            if (superinputallowed && !inputallowed)
                            {
                                super.GetComponent<SpriteRenderer>().sprite = saiyanwall;
                            }
                            else
                            {
                                GetComponent<SpriteRenderer>().sprite = walling;
                            }
                        }
                        else
                        {
                            if (superinputallowed && !inputallowed)
                            {
                                super.GetComponent<SpriteRenderer>().sprite = saiyanwallleft;
                            }
                            else
                            {
                                GetComponent<SpriteRenderer>().sprite = wallingleft;
                            }
                        }
                        // A wall jump is armed only after the button has been released since
                        // leaving contact, so holding jump from the ground does not fire one on
                        // touching a wall.
                        if (jumpreleased)
                        {
                            walljumpready = contactPoint.normal.x;
                        }
                    }
                }
            }
        }
    }

    void OnCollisionStay2D(Collision2D Hit)
    {
        if (Hit.collider.tag != "Projectile")
        {
            // This refreshes every physics step while touching, so the jump pose waits until
            // contact has been gone for more than 0.1 s.
            timeoflastconnection = Time.time;
            foreach (ContactPoint2D contactPoint in Hit.contacts)
            {
                if (contactPoint.normal.y > 0.05f)
                {
                    grounded = true;
                    doublejump = 0;
                    jumpreleased = true;
                    walljumpready = 0f;
                    apexreached = true;
                }
                else if (!grounded)
                {
                    if (Mathf.Abs(contactPoint.normal.x) > 0.9f)
                    {
                        if (contactPoint.normal.x < 0)
                        {
                            // Unlike OnCollisionEnter2D, this branch always writes the normal-mode
                            // wall sprite to this object's renderer, in either mode.
                            GetComponent<SpriteRenderer>().sprite = walling;

                        }
                        else
                        {
                            GetComponent<SpriteRenderer>().sprite = wallingleft;

                        }
                        // nope stops the wall still being touched right after a wall jump from
                        // re-arming walljumpready during its 0.03 s window.
                        if (jumpreleased && !nope)
                        {
                            walljumpready = contactPoint.normal.x;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// When contact ends, a wall jump armed just before stays usable for 0.2 s, and is then
    /// cleared.
    /// </summary>
    IEnumerator Walljumpdelay()
    {
        yield return new WaitForSeconds(0.2f);
        walljumpready = 0;
    }

    /// <summary>
    /// Losing contact marks the body airborne, clears jumpreleased and apexreached so the
    /// held-button boost can run, and starts the 0.2 s wall jump grace timer.
    /// </summary>
    void OnCollisionExit2D(Collision2D Hit)
    {
        if (Hit.collider.tag != "Projectile")
        {
            jumptime = Time.time;
            if (saiyanallowedtomove)
            {
                // In Saiyan mode this opens the double jump, which becomes usable once the button
                // reads released.
                doublejump = 1;
            }
            grounded = false;
            jumpreleased = false;
            apexreached = false;
            StartCoroutine(Walljumpdelay());
        }

    }

    /// <summary>
    /// Clears nope 0.03 s after a wall jump, unless a collision enter has already cleared it.
    /// </summary>
    IEnumerator Nope()
    {
        yield return new WaitForSeconds(0.03f);
        nope = false;
    }

    /// <summary>
    /// Shows the transform sprite on super and hides the Bear renderer. animated is cleared after 1
    /// s, or earlier by FixedUpdate's 20-tick counter.
    /// </summary>
    IEnumerator flash()
    {
        animated = true;
        if (rightface)
        {
            super.GetComponent<SpriteRenderer>().sprite = saiyantransformright;
        }
        else
        {
            super.GetComponent<SpriteRenderer>().sprite = saiyantransformleft;
        }

        Bear.renderer.enabled = false;
        yield return new WaitForSeconds(1f);
        animated = false;
    }

    /// <summary>
    /// The Saiyan counterpart of the normal FixedUpdate branch. It picks super's sprite, handles
    /// the death pose, reads jump, double jump, wall jump and move input, and then applies the
    /// velocity caps and the held-button boost.
    /// </summary>
    void Saiyanupdate()
    {
        if (deadsies)
        {
            // While dying, the walk frames cycle every 3 ticks whatever the speed.
            walkcounter += 1;
            if (walkcounter >= 3)
            {

                if (currentframe >= 4)
                {
                    currentframe = 0;
                }
                if (rightface)
                {
                    super.GetComponent<SpriteRenderer>().sprite = saiyanwalkright[currentframe];
                }
                else
                {
                    super.GetComponent<SpriteRenderer>().sprite = saiyanwalk[currentframe];

                }
                currentframe += 1;
                walkcounter = 0;
            }
        }
        else if (grounded)
        {
            if (Mathf.Abs(rigidbody2D.velocity.x) > 0.001f)
            {

                walkcounter += 1;
                // The frame delay shrinks with speed: at |vx| = 4 a frame changes every 36 ticks.
                // At |vx| of about 14.3 or more the threshold drops to 0 or below, so the frame
                // changes every tick.
                var cake = 50 - 3.5f * Mathf.Abs(rigidbody2D.velocity.x);
                if (walkcounter >= cake)
                {
                    if (currentframe >= 4)
                    {
                        currentframe = 0;
                    }
                    if (rightface)
                    {
                        super.GetComponent<SpriteRenderer>().sprite = saiyanwalkright[currentframe];
                    }
                    else
                    {
                        super.GetComponent<SpriteRenderer>().sprite = saiyanwalk[currentframe];
                    }
                    currentframe += 1;
                    walkcounter = 0;
                }
            }
            else if (rightface)
            {
                super.GetComponent<SpriteRenderer>().sprite = saiyanstandright;
            }
            else
            {
                super.GetComponent<SpriteRenderer>().sprite = saiyanstandleft;

            }

        }
        else if (super.GetComponent<SpriteRenderer>().sprite == saiyanjump || super.GetComponent<SpriteRenderer>().sprite == saiyanjumpleft)
        {
            // A jump pose that is already showing is only flipped to match the facing.
            if (rightface)
            {
                super.GetComponent<SpriteRenderer>().sprite = saiyanjump;
            }
            else
            {
                super.GetComponent<SpriteRenderer>().sprite = saiyanjumpleft;
            }
        }
        else if (super.GetComponent<SpriteRenderer>().sprite == saiyanfly || super.GetComponent<SpriteRenderer>().sprite == saiyanflyleft)
        {
            
            // The double-jump fly pose is kept in the air and flipped to match the facing.
            if (rightface)
            {
                super.GetComponent<SpriteRenderer>().sprite = saiyanfly;
            }
            else
            {
                super.GetComponent<SpriteRenderer>().sprite = saiyanflyleft;
            }
        }
        else if (Time.time - timeoflastconnection > 0.1f)
        {
            // Any other sprite, such as the wall pose, switches to the jump pose only after
            // contact has been gone for more than 0.1 s.
            if (rightface)
            {
                super.GetComponent<SpriteRenderer>().sprite = saiyanjump;
            }
            else
            {
                super.GetComponent<SpriteRenderer>().sprite = saiyanjumpleft;
            }
        }
        // A normal death rotates the body toward ±90 degrees about z, at a Slerp rate of 3 times
        // deltaTime, and keeps blood emitting five particles per tick on the side it falls toward.
        if (deadsies)
        {
            if (!squishies)
            {
                if (rightface)
                {
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, 90), 3 * Time.deltaTime);
                    blood.transform.localPosition = new Vector3(-0.03f, -0.04816759f, -0.1f);
                    blood.transform.localRotation = Quaternion.Euler(0, 90, 270);
                }
                else
                {
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, -90), 3 * Time.deltaTime);
                    blood.transform.localPosition = new Vector3(0.03f, -0.04816759f, -0.1f);
                    blood.transform.localRotation = Quaternion.Euler(0, 270, 270);
                }
                blood.GetComponent<ParticleSystem>().Emit(5);
            }

            else
            {
                // A squish multiplies x scale by 0.6 every tick, compounding: after three ticks
                // the width is about 0.216 of the original.
                transform.localScale = new Vector3(transform.localScale.x * 0.6f, transform.localScale.y, transform.localScale.z);
                blood.GetComponent<ParticleSystem>().Emit(5);
                blood.transform.rotation = Quaternion.Euler(320, 180, 180);
            }
        }

        if (saiyanallowedtomove)
        {
            if (doublejump == 1)
            {
                // The double jump only becomes available after a release, so the press that
                // started the first jump cannot also fire it.
                if (Input.GetAxisRaw("A") != 1)
                {
                    doublejump = 2;
                }
            }


            //Start jump
            if (Input.GetAxisRaw("A") == 1)
            {
                // A ground jump launches at basejumpstrength (20 in this mode). A double jump
                // overrides that with 2.5 times as much (50) and moves the state to 3, which
                // leaves it spent until ground contact resets it.
                if (grounded || doublejump == 2)
                {
                    jumpboost = 0;
                    timeofjump = Time.time;
                    rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, basejumpstrength);
                    if (doublejump == 2)
                    {
                        doublejump = 3;
                        rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, basejumpstrength * 2.5f);
                        if (rightface)
                        {
                            super.GetComponent<SpriteRenderer>().sprite = saiyanfly;
                        }
                        else
                        {
                            super.GetComponent<SpriteRenderer>().sprite = saiyanflyleft;
                        }
                    }
                    else
                    {
                        if (rightface)
                        {
                            super.GetComponent<SpriteRenderer>().sprite = saiyanjump;
                        }
                        else
                        {
                            super.GetComponent<SpriteRenderer>().sprite = saiyanjumpleft;
                        }
                    }
                    grounded = false;
                }
            }

            // This can fire in the same tick as a ground jump. It replaces the vertical velocity
            // and adds a horizontal push directed by walljumpready's sign, away from the wall.
            if (Input.GetAxisRaw("A") == 1 && walljumpready != 0)
            {
                nope = true;
                float move;
                if (walljumpready > 0)
                {
                    move = 1;
                }
                else
                {
                    move = -1;
                }
                walljumpready = 0;
                jumpboost = 0;
                timeofjump = Time.time;
                // With basejumpstrength 20, this adds ±36 to x velocity and sets y to 38.
                rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x + (1.8f * basejumpstrength * move), basejumpstrength * 1.9f);
                StartCoroutine(Nope());
                if (rightface)
                {
                    super.GetComponent<SpriteRenderer>().sprite = saiyanjump;
                }
                else
                {
                    super.GetComponent<SpriteRenderer>().sprite = saiyanjumpleft;
                }
            }
            // Letting go of jump in the air sets jumpreleased, which ends the held boost and lets
            // walls arm a wall jump.
            if (!grounded && !jumpreleased)
            {
                if (Input.GetAxisRaw("A") != 1)
                {
                    jumpreleased = true;
                }
            }

            //Move
            var move2 = Input.GetAxis("Horizontal");
            // The last nonzero stick direction sets the facing; zero input keeps the previous
            // facing.
            if (!deadsies)
            {
                if (move2 > 0)
                {
                    rightface = true;
                }
                else if (move2 < 0)
                {
                    rightface = false;
                }
            }

            // Force is applied when no direction is forbidden, or when the input points in the one
            // allowed direction.
            if (forbiddendirection == 0 || (forbiddendirection == 1 && move2 > 0) || (forbiddendirection == (-1) && move2 < 0))
            {
                // Multiplying by mass makes the acceleration independent of the body's mass: 120
                // times speedmod, which is 180 here at full input.
                rigidbody2D.AddForce(new Vector2(speedmod * 120 * move2, 0) * rigidbody2D.mass);
            }
        }


        // The caps clamp each axis separately after all input velocity changes in this tick.
        if (rigidbody2D.velocity.x > terminalvelocityx)
        {
            rigidbody2D.velocity = new Vector2(terminalvelocityx, rigidbody2D.velocity.y);
        }
        if (rigidbody2D.velocity.x < (-terminalvelocityx))
        {
            rigidbody2D.velocity = new Vector2((-terminalvelocityx), rigidbody2D.velocity.y);
        }

        if (rigidbody2D.velocity.y > terminalvelocityy)
        {
            rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, terminalvelocityy);
        }
        if (rigidbody2D.velocity.y < (-terminalvelocityy))
        {
            rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, -terminalvelocityy);
        }

        // A downward velocity ends the boost phase even if the button is still held.
        if (rigidbody2D.velocity.y < 0)
        {
            apexreached = true;
        }
        if (!grounded)
        {
            if (!jumpreleased)
            {
                if (!apexreached)
                {
                    // The boost starts at jumpstrength times 1.5 and falls off as a cosine. At
                    // jumpboost 13 the angle is about 1.655 rad, past π/2, so the term goes
                    // negative and ends the boost after at most 13 additions.
                    var mod = jumpstrength * 1.5f * Mathf.Cos(6 * (jumpboost / 47.12389f));
                    jumpboost += 1;

                    if (mod < 0)
                    {
                        apexreached = true;
                    }
                    else
                    {
                        rigidbody2D.velocity += new Vector2(0, mod);
                    }
                    

                }
            }
        }
    }

    /// <summary>
    /// Leaves Saiyan mode: shows this object's renderer, hides super, turns off both lights, and
    /// restores normal tuning through Setup.
    /// </summary>
    public void SaiyanOff()
    {
        super.renderer.enabled = false;
        renderer.enabled = true;
        light1.GetComponent<ParticleSystem>().enableEmission = false;
        light2.GetComponent<ParticleSystem>().enableEmission = false;
        Setup();
        inputallowed = true;
    }

    /// <summary>
    /// Polled every fixed tick. Each case fires once, by moving textsequence to an odd value,
    /// stopping all coroutines and starting TypeText, which later moves it to the next even case.
    /// Random.Range over one-element arrays always picks index 0.
    /// </summary>
    private void textstuff()
    {
        if (textsequence == -200)
        {
            print("Is this working?");
            // The dialogue's opening step also takes away normal-mode input; later steps do not
            // give it back.
            inputallowed = false;
            StopAllCoroutines();
            textsequence += 1;
            var somelines = new string[] {"                      "};
            StartCoroutine(TypeText(somelines[Random.Range(0, somelines.Length)]));
            rudetext.renderer.enabled = true;
        }
        else if (textsequence == -198)
        {
            inputallowed = false;
            StopAllCoroutines();
            textsequence += 1;
            var somelines = new string[] {"That's what I thought."};
            StartCoroutine(TypeText(somelines[Random.Range(0, somelines.Length)]));
            rudetext.renderer.enabled = true;
        }
        else if (textsequence == -196)
        {
            StopAllCoroutines();
            textsequence += 1;
            rudetext.renderer.enabled = false;
            // The last step of this chain hides the text and calls fade.Fade.Go with -10, with no
            // typing.
            fade.Fade.Go(-10);
        }
        else if (textsequence == -108)
        {
            inputallowed = false;
            StopAllCoroutines();
            textsequence += 1;
            var somelines = new string[] {".. It's all gone." };
            StartCoroutine(TypeText(somelines[Random.Range(0, somelines.Length)]));
            rudetext.renderer.enabled = true;
        }
        else if (textsequence == -106)
        {
            StopAllCoroutines();
            textsequence += 1;
            var somelines = new string[] { "   " };
            StartCoroutine(TypeText(somelines[Random.Range(0, somelines.Length)]));
            rudetext.renderer.enabled = true;
        }
        else if (textsequence == -104)
        {
            StopAllCoroutines();
            textsequence += 1;
            var somelines = new string[] {".. There's nothing left."};
            StartCoroutine(TypeText(somelines[Random.Range(0, somelines.Length)]));
            rudetext.renderer.enabled = true;
        }
        else if (textsequence == -102)
        {
            StopAllCoroutines();
            // This case jumps to -121, so when TypeText finishes it lands on -120 and continues
            // the chain there.
            textsequence = -121;
            var somelines = new string[] {"    "};
            StartCoroutine(TypeText(somelines[Random.Range(0, somelines.Length)]));
            rudetext.renderer.enabled = true;
        }
        else if (textsequence == -120)
        {
            StopAllCoroutines();
            textsequence += 1;
            var somelines = new string[] {".. I'm done."};
            StartCoroutine(TypeText(somelines[Random.Range(0, somelines.Length)]));
            rudetext.renderer.enabled = true;
        }
        else if (textsequence == -118)
        {
            StopAllCoroutines();
            textsequence += 1;
            var somelines = new string[] {"    "};
            StartCoroutine(TypeText(somelines[Random.Range(0, somelines.Length)]));
            rudetext.renderer.enabled = true;
        }
        else if (textsequence == -116)
        {
            // Hands the dialogue to Fairytext at step -100 and hides this text. The sequence then
            // sits on -115, which matches no case.
            Fairytext.fairy.Activate(-100);
            StopAllCoroutines();
            textsequence += 1;
            rudetext.renderer.enabled = false;
        }
        else if (textsequence == -96)
        {
            StopAllCoroutines();
            textsequence += 1;
            var somelines = new string[] { ".. Why?" };
            StartCoroutine(TypeText(somelines[Random.Range(0, somelines.Length)]));
            rudetext.renderer.enabled = true;
        }
        else if (textsequence == -94)
        {
            StopAllCoroutines();
            textsequence += 1;
            var somelines = new string[] { "    " };
            StartCoroutine(TypeText(somelines[Random.Range(0, somelines.Length)]));
            rudetext.renderer.enabled = true;
        }
        else if (textsequence == -92)
        {
            StopAllCoroutines();
            textsequence += 1;
            var somelines = new string[] { "If you have all the answers..\nThen why?" };
            StartCoroutine(TypeText(somelines[Random.Range(0, somelines.Length)]));
            rudetext.renderer.enabled = true;
        }
        else if (textsequence == -90)
        {
            StopAllCoroutines();
            textsequence += 1;
            var somelines = new string[] { "      " };
            StartCoroutine(TypeText(somelines[Random.Range(0, somelines.Length)]));
            rudetext.renderer.enabled = true;
        }
        else if (textsequence == -88)
        {
            // Hands off to Fairytext at step -90, in the same way as the -116 case.
            Fairytext.fairy.Activate(-90);
            StopAllCoroutines();
            textsequence += 1;
            rudetext.renderer.enabled = false;
        }
    }

    /// <summary>
    /// Dialogue polling runs first each tick. Then exactly one movement branch runs: the Saiyan
    /// branch when superinputallowed is set and inputallowed is false, otherwise the normal branch.
    /// </summary>
    void FixedUpdate()
    {

        textstuff();

        if (superinputallowed && !inputallowed)
        {
            Saiyanupdate();
            // While animated, the transform pose overrides the sprite that Saiyanupdate just
            // chose, but facing still follows the stick unless the body is dead.
            if (animated)
            {
                animatedcounter += 1;
                // Ends the pose after 20 ticks even if flash is still waiting. animatedcounter is
                // reset only by Setup.
                if (animatedcounter >= 20)
                {
                    animated = false;
                }
                if (!deadsies)
                {
                    var move = Input.GetAxis("Horizontal");
                    if (move > 0)
                    {
                        rightface = true;
                    }
                    else if (move < 0)
                    {
                        rightface = false;
                    }
                }
                if (rightface)
                {
                    super.GetComponent<SpriteRenderer>().sprite = saiyantransformright;
                }
                else
                {
                    super.GetComponent<SpriteRenderer>().sprite = saiyantransformleft;
                }
            }
        }
        else
        {
            // Everything in the normal branch, including the transformation check at its end, is
            // skipped while there is no rigidbody2D.
            if(rigidbody2D != null)
        {
            if (deadsies)
            {
                // While dying, the walk frames cycle every 3 ticks, as in Saiyanupdate, but on
                // this object's own renderer.
                walkcounter += 1;
                if (walkcounter >= 3)
                {

                    if (currentframe >= 4)
                    {
                        currentframe = 0;
                    }
                    if (rightface)
                    {
                        GetComponent<SpriteRenderer>().sprite = walking[currentframe];
                    }
                    else
                    {
                        GetComponent<SpriteRenderer>().sprite = walkingleft[currentframe];

                    }
                    currentframe += 1;
                    walkcounter = 0;
                }
            }
            else if (grounded)
            {
                if (Mathf.Abs(rigidbody2D.velocity.x) > 0.001f)
                {

                    walkcounter += 1;
                    // Same speed-to-delay mapping as in Saiyanupdate: |vx| = 4 gives 36 ticks per
                    // frame.
                    var cake = 50 - 3.5f*Mathf.Abs(rigidbody2D.velocity.x);
                    if (walkcounter >= cake)
                    {
                        if (currentframe >= 4)
                        {
                            currentframe = 0;
                        }
                        if (rightface)
                        {
                            GetComponent<SpriteRenderer>().sprite = walking[currentframe];
                        }
                        else
                        {
                            GetComponent<SpriteRenderer>().sprite = walkingleft[currentframe];

                        }
                        currentframe += 1;
                        walkcounter = 0;
                    }
                }
                else if (rightface)
                {
                    GetComponent<SpriteRenderer>().sprite = standing;
                }
                else
                {
                    GetComponent<SpriteRenderer>().sprite = standingleft;

                }

            }
            else if (GetComponent<SpriteRenderer>().sprite == jumping || GetComponent<SpriteRenderer>().sprite == jumpingleft)
            {
                // An existing jump pose is only flipped to match the facing.
                if (rightface)
                {
                    GetComponent<SpriteRenderer>().sprite = jumping;
                }
                else
                {
                    GetComponent<SpriteRenderer>().sprite = jumpingleft;
                }
            }
            else if (Time.time - timeoflastconnection > 0.1f)
            {
                // Other sprites switch to the jump pose only after more than 0.1 s without a
                // OnCollisionStay2D contact, so the wall pose survives brief gaps.
                if (rightface)
                {
                    GetComponent<SpriteRenderer>().sprite = jumping;
                }
                else
                {
                    GetComponent<SpriteRenderer>().sprite = jumpingleft;
                }
            }
            // Same death pose as in Saiyanupdate: rotate toward ±90 degrees with blood on that
            // side, or squash width by 0.6 per tick for a squish death.
            if (deadsies)
            {
                if (!squishies)
                {
                    if (rightface)
                    {
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, 90), 3 * Time.deltaTime);
                        blood.transform.localPosition = new Vector3(-0.03f, -0.04816759f, -0.1f);
                        blood.transform.localRotation = Quaternion.Euler(0, 90, 270);
                    }
                    else
                    {
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, -90), 3 * Time.deltaTime);
                        blood.transform.localPosition = new Vector3(0.03f, -0.04816759f, -0.1f);
                        blood.transform.localRotation = Quaternion.Euler(0, 270, 270);
                    }
                    blood.GetComponent<ParticleSystem>().Emit(5);
                }


                else
                {
                    transform.localScale = new Vector3(transform.localScale.x * 0.6f, transform.localScale.y, transform.localScale.z);
                    blood.GetComponent<ParticleSystem>().Emit(5);
                    blood.transform.rotation = Quaternion.Euler(320, 180, 180);
                }
            }

            if (inputallowed)
            {           
                //Start jump
                if (Input.GetAxisRaw("A") == 1 && grounded)
                {
                    // A ground jump sets vertical velocity to basejumpstrength, 16 in normal mode;
                    // holding the button adds the cosine boost afterwards.
                    jumpboost = 0;
                    timeofjump = Time.time;
                    rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, basejumpstrength);
                    grounded = false;
                    if (rightface)
                    {
                        GetComponent<SpriteRenderer>().sprite = jumping;
                    }
                    else
                    {
                        GetComponent<SpriteRenderer>().sprite = jumpingleft;
                    }
                }

                // Wall jump with basejumpstrength 16: x velocity changes by ±28.8 away from the
                // wall, and y is set to 30.4.
                if (Input.GetAxisRaw("A") == 1 && walljumpready != 0)
                {
                    nope = true;
                    float move;
                    if (walljumpready > 0)
                    {
                        move = 1;
                    }
                    else
                    {
                        move = -1;
                    }
                    walljumpready = 0;
                    jumpboost = 0;
                    timeofjump = Time.time;
                    rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x + (1.8f * basejumpstrength * move), basejumpstrength * 1.9f);
                    StartCoroutine(Nope());
                    if (rightface)
                    {
                        GetComponent<SpriteRenderer>().sprite = jumping;
                    }
                    else
                    {
                        GetComponent<SpriteRenderer>().sprite = jumpingleft;
                    }
                }
                if (!grounded && !jumpreleased)
                {
                    if (Input.GetAxisRaw("A") != 1)
                    {
                        jumpreleased = true;
                    }
                }

                //Move
                var move2 = Input.GetAxis("Horizontal");
                if (!deadsies)
                {
                    if (move2 > 0)
                    {
                        rightface = true;
                    }
                    else if (move2 < 0)
                    {
                        rightface = false;
                    }
                }
                
                // Same direction rule as in Saiyan mode. With speedmod 1 the acceleration is 120
                // at full input.
                if (forbiddendirection == 0 || (forbiddendirection == 1 && move2 > 0) || (forbiddendirection == (-1) && move2 < 0))
                {
                    rigidbody2D.AddForce(new Vector2(speedmod * 120 * move2, 0)*rigidbody2D.mass);
                }
            }


            // Velocity caps run even when input is off, so a dead or scripted body is still
            // clamped.
            if (rigidbody2D.velocity.x > terminalvelocityx)
            {
                rigidbody2D.velocity = new Vector2(terminalvelocityx, rigidbody2D.velocity.y);
            }
            if (rigidbody2D.velocity.x < (-terminalvelocityx))
            {
                rigidbody2D.velocity = new Vector2((-terminalvelocityx), rigidbody2D.velocity.y);
            }

            if (rigidbody2D.velocity.y > terminalvelocityy)
            {
                rigidbody2D.velocity= new Vector2(rigidbody2D.velocity.x,terminalvelocityy);
            }
            if (rigidbody2D.velocity.y < (-terminalvelocityy))
            {
                rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x , -terminalvelocityy);
            }

            // Falling marks the apex, which ends the boost for this airborne phase.
            if (rigidbody2D.velocity.y < 0)
            {
                apexreached  = true;
            }
            if (!grounded)
            {
                if (!jumpreleased)
                {
                    if (!apexreached)
                    {
                        // With jumpstrength 4.5 the first boost is 6.75. The term turns negative
                        // at jumpboost 13 and ends the boost.
                        var mod = jumpstrength*1.5f*Mathf.Cos(6 * (jumpboost/(47.12389f)));
                        jumpboost += 1;

                        if (mod < 0)
                        {
                            apexreached = true;
                        }
                        else
                        {
                            rigidbody2D.velocity += new Vector2(0,mod);
                        }
                        
                    }
                }
            }


                // The transformation fires on the first tick in which superinputallowed is set and
                // the body is airborne past its apex. Clearing inputallowed sends the following
                // ticks into the Saiyan branch.
                if (superinputallowed && apexreached && !grounded)
                {
                    SaiyanSet();
                    inputallowed = false;
                    light1.GetComponent<ParticleSystem>().enableEmission = true;
                    light2.GetComponent<ParticleSystem>().enableEmission = true;
                    // Adds 10 upward on entry, on top of the current velocity.
                    rigidbody2D.velocity += new Vector2(0, 10);
                    super.renderer.enabled = true;
                    // flash hides the normal renderer and holds the transform pose. FixedUpdate's
                    // animated handling keeps that pose facing the stick.
                    StartCoroutine(flash());
                }
            }
        }
    }
}
