/*
 * Shows a per-level overlay of win conditions and checks, on every physics step, whether the
 * player's position and inputs meet the current level's test. Start resets saved progress on level
 * 0, caches the child GUI elements by name, hides them, then picks the target door. The level
 * checks read CorrectDoor and the cached GUI fields, so Start must run before the first
 * FixedUpdate. Update toggles the overlay on the Tab key, and Visible and Invisible swap which
 * audio sources are muted. FixedUpdate advances the inwater ramp, animates the Noise overlay while
 * it is shown, and runs one RenderLevelN method chosen by levelnumber; that method rewrites
 * Topleft and, when the Vertical axis is pushed near a door, calls fade.Fade.Go with a level
 * index.
 */
using UnityEngine;


public class Console : MonoBehaviour {
	GUITexture background;
	GUITexture face;
	GUIText Topleft;
	GUIText BottomRight;
	GUITexture Noise;
	/// <summary>
	/// Textures shown on Noise in turn, one step forward every third fixed step; the list is only
	/// cycled when it holds more than two entries.
	/// </summary>
	public Texture[] noises;
	/// <summary>
	/// Counts fixed steps from 0 to 2 between texture changes of the noise overlay.
	/// </summary>
	int noisecounter;
	int noiseindex;
	bool visible;
	/// <summary>
	/// Set by Visible and cleared only in Start; levels 1 and 2 use it as win condition C.
	/// </summary>
	bool consoleused;
	Transform RudeBear;
	GameObject CorrectDoor;
	/// <summary>
	/// Assigned in Start, so it refers to the most recently started instance.
	/// </summary>
	public static Console console;
	
	/// <summary>
	/// Time.time when Start ran; the levels subtract it to get seconds elapsed in the level.
	/// </summary>
	public float starttime;
	/// <summary>
	/// Starts at 0.5 and rises by 0.01 per fixed step while strictly between 0 and 1, then is held
	/// at 1, so it reaches 1 after about 50 steps. A value of exactly 0 is outside the ramp and
	/// stays 0, which levels 3 and 7 require.
	/// </summary>
	public float inwater;
	/// <summary>
	/// Selects which RenderLevelN runs each fixed step; the value 0 also clears saved progress in
	/// Start.
	/// </summary>
	public int levelnumber;
	/// <summary>
	/// Highest y position the player has reached since Start; level 6 reads it.
	/// </summary>
	float highestpoint;
	/// <summary>
	/// Fixed steps counted since the last door reassignment in level 15.
	/// </summary>
	int levelcounter;
	/// <summary>
	/// Reset to 0 in Start; levels 11 and 13 compare it exactly with 50 and 10000.
	/// </summary>
	public float coins;
	GameObject bar;
	
	/// <summary>
	/// Writes 0 to the keys "g" and "b" and to the keys "0" through "19". Those numeric keys cover
	/// the keys the levels set after a failed attempt.
	/// </summary>
	void ResetGame()
	{
		PlayerPrefs.SetInt("g",0);
		PlayerPrefs.SetInt("b",0);
		for(int i = 0; i < 20; i++)
		{
			PlayerPrefs.SetInt(""+i,0);
		}
	}
	
	// Use this for initialization
	void Start () {
		levelcounter = 0;
		coins = 0;
		// Progress is cleared only when level 0 starts, so marks set in later levels persist from
		// one level to the next.
		if(levelnumber == 0)
		{
			ResetGame();
		}
		noisecounter = 0;
		noiseindex = 0;
		highestpoint = 0;
		starttime = Time.time;
		inwater = .5f;
		console = this;
		consoleused = false;
		// Needs a RudeBear in the scene: if none is found, the as cast yields null and reading
		// .transform throws.
		RudeBear = (FindObjectOfType(typeof(RudeBear)) as RudeBear).transform;
		// Looks only at direct children and matches exact names; the child named "PressTab"
		// supplies BottomRight. Any child that is not found leaves its field null. Only Noise and
		// bar are null-checked later.
		foreach(Transform child in transform)
		{
			if(child.name == "Console")
			{
				background = child.guiTexture;
			}
			else if(child.name == "Topleft")
			{
				Topleft = child.guiText;
			}
			else if(child.name == "PressTab")
			{
				BottomRight = child.guiText;
			}
			else if(child.name == "Face")
			{
				face = child.guiTexture;
			}
			else if(child.name == "Noise")
			{
				Noise = child.guiTexture;
			}
			else if(child.name == "Bar")
			{
				bar = child.gameObject;
			}
		}
		// Hides the overlay before the first frame; this also sets AudioListener.volume to 1.
		Invisible();
	
		AssignDoors(); //note: must be last things on start
	}
	
	/// <summary>
	/// Mutes every AudioSource and then plays and unmutes the one on Noise, so only that sound is
	/// heard. The Noise texture stays disabled here; FixedUpdate enables it and sets its colour.
	/// Without a Noise child, all sound is silenced through AudioListener.volume instead.
	/// </summary>
	void Visible(){
		consoleused = true;
		visible = true;
		background.enabled = true;
		Topleft.enabled = true;
		BottomRight.enabled = true;
		face.enabled = true;
		if(Noise != null)
		{
			
			foreach(AudioSource aud in  (FindObjectsOfType(typeof(AudioSource)) as AudioSource[]))
			{
				aud.mute = true;
			}
			Noise.GetComponent<AudioSource>().Play();
			Noise.enabled = false;
			Noise.GetComponent<AudioSource>().mute = false;
		}
		else
		{
			AudioListener.volume = 0;
		}
	}
	/// <summary>
	/// Restores the listener volume, hides the overlay, and unmutes every source except those on
	/// objects named "New Text" and on the RudeBear object, which keep their muted state. It then
	/// mutes and stops the noise sound.
	/// </summary>
	void Invisible(){
		visible = false;
		AudioListener.volume = 1;
		background.enabled = false;
		Topleft.enabled = false;
		BottomRight.enabled = false;
		face.enabled = false;
		if(Noise != null)
		{
			foreach(AudioSource aud in  (FindObjectsOfType(typeof(AudioSource)) as AudioSource[]))
			{
				if(aud.gameObject.name != "New Text" && aud.gameObject != RudeBear.gameObject)
				{
					aud.mute = false;
				}
			}
			Noise.GetComponent<AudioSource>().mute = true;
			Noise.GetComponent<AudioSource>().Stop();
			Noise.enabled = false;
		}
	}
	
	/// <summary>
	/// Picks a random "Door"-tagged object not named "FALSEDOOR"; Random.Range with ints excludes
	/// the upper bound, so every index is valid. At least one door must have another name, or the
	/// do-while repeats forever.
	/// </summary>
	void AssignDoors()
	{
		GameObject[] allDoors;
		allDoors = GameObject.FindGameObjectsWithTag("Door");
		int amtDoors = allDoors.Length;
		int RandomDoorInt = Random.Range(0, amtDoors);
		if(amtDoors > 0)
		{
			do{
				RandomDoorInt = Random.Range(0, amtDoors);
				CorrectDoor = allDoors[RandomDoorInt];
			}
			while(CorrectDoor.name == "FALSEDOOR");
		}
		// Any "TrueDoor"-tagged object overrides the random pick, and with several the last one in
		// the returned array wins. With no doors of either tag, CorrectDoor stays null and every
		// level check throws when it reads it.
		foreach(GameObject x in GameObject.FindGameObjectsWithTag("TrueDoor")){
			CorrectDoor=x;
		}
	}
	
	/// <summary>
	/// Moves the target door: finds the door nearest the player other than the current target, then
	/// draws at random until the pick is neither of them. Example: current D1, D2 at 1 unit, D3 at
	/// 5 units, so only D3 can be chosen. With fewer than three doors no pick can satisfy the loop.
	/// </summary>
	void ReAllocateDoors()
	{
		GameObject[] allDoors;
		allDoors = GameObject.FindGameObjectsWithTag("Door");
		int amtDoors = allDoors.Length;
		
		GameObject LastDoor = CorrectDoor;
		GameObject seconddoor = null;
		// Starting at Infinity means the first candidate door is always taken as nearest.
		float lastdistance = Mathf.Infinity;
		foreach(GameObject x in GameObject.FindGameObjectsWithTag("Door")){
			if(x != LastDoor)
			{
				float newdistance = Vector2.Distance(RudeBear.transform.position,x.transform.position);
				if(lastdistance > newdistance)
				{
					lastdistance = newdistance;
					seconddoor = x;
				}
			}
		}
		
		int RandomDoorInt = Random.Range(0, amtDoors);
		if(amtDoors > 0)
		{
			do{
				RandomDoorInt = Random.Range(0, amtDoors);
				CorrectDoor = allDoors[RandomDoorInt];
			}
			while(CorrectDoor == LastDoor || CorrectDoor == seconddoor);
		}
		
	}
	
	/// <summary>
	/// Pass (overlay opened at least once and within 2 units of the target) calls Go(1). Otherwise,
	/// being within 2 of any door records the nearest door by name, "g" for "gooddoor" and "b" for
	/// anything else, and calls Go(0). Example: overlay never opened and nearest door "gooddoor" at
	/// 1.5 units gives "g" = 1 and Go(0).
	/// </summary>
	void RenderLevel1()
	{
		float dist = Vector2.Distance(RudeBear.transform.position, CorrectDoor.transform.position);
		// Despite the name, this is the Vertical input axis above 0.1, not the Tab key, and it is
		// re-read on every fixed step while held.
		bool tabpressed = Input.GetAxis("Vertical") > .1f;
		bool consolused = consoleused;
		
		Topleft.text = "Win Conditions:"
			+ "\nA < 2"
			+ "\nB == True"
			+ "\nC == True"
			+ "\n"
			+ "\nA: " + dist
			+ "\nB: " + tabpressed
			+ "\nC: " + consolused;

		// Nearest-door scan, repeated in every level: with no doors, otherdistance stays Infinity
		// and the near-any-door branch cannot fire.
		float otherdistance = Mathf.Infinity;
		string string_name_of_door = "";
		foreach(GameObject x in GameObject.FindGameObjectsWithTag("Door"))
		{
			float myDist = Vector2.Distance(RudeBear.transform.position,x.transform.position);
			if(otherdistance > myDist)
			{
				otherdistance = myDist;
				string_name_of_door = x.name;
			}
				
		}
		if(tabpressed)
		{
			if(consolused && dist < 2){
				fade.Fade.Go(1);
			}
			else if(dist < 2 || otherdistance < 2)
			{
				if(string_name_of_door == "gooddoor"){
					PlayerPrefs.SetInt("g",1);
					fade.Fade.Go(0);
				}
				else{
					PlayerPrefs.SetInt("b",1);
					fade.Fade.Go(0);
				}
			}
		}
	}
	
	/// <summary>
	/// Needs only the target distance and the axis; being within 2 units of the target calls Go(0).
	/// </summary>
	void RenderLevel0()
	{
		float dist = Vector2.Distance(RudeBear.transform.position, CorrectDoor.transform.position);
		bool tabpressed = Input.GetAxis("Vertical") > .1f;
		bool consolused = consoleused;
		
		Topleft.text = "Win Conditions:"
			+ "\nA < 2"
			+ "\nB == True"
			+ "\n"
			+ "\nA: " + dist
			+ "\nB: " + tabpressed;

		float otherdistance = Mathf.Infinity;
		string string_name_of_door = "";
		foreach(GameObject x in GameObject.FindGameObjectsWithTag("Door"))
		{
			float myDist = Vector2.Distance(RudeBear.transform.position,x.transform.position);
			if(otherdistance > myDist)
			{
				otherdistance = myDist;
				string_name_of_door = x.name;
			}
				
		}
		if(tabpressed)
		{
			if(dist < 2 ){
				fade.Fade.Go(0);
			}
		}
	}
	
	/// <summary>
	/// Pass calls Go(2); being near any other door instead marks key "2" and calls Go(1).
	/// </summary>
	void RenderLevel2()
	{
		float dist = Vector2.Distance(RudeBear.transform.position, CorrectDoor.transform.position);
		bool tabpressed = Input.GetAxis("Vertical") > .1f;
		bool consolused = consoleused;
		
		Topleft.text = "Win Conditions:"
			+ "\nA < 2"
			+ "\nB == True"
			+ "\nC == True"
			+ "\n"
			+ "\nA: " + dist
			+ "\nB: " + tabpressed
			+ "\nC: " + consolused;

		float otherdistance = Mathf.Infinity;
		string string_name_of_door = "";
		foreach(GameObject x in GameObject.FindGameObjectsWithTag("Door"))
		{
			float myDist = Vector2.Distance(RudeBear.transform.position,x.transform.position);
			if(otherdistance > myDist)
			{
				otherdistance = myDist;
				string_name_of_door = x.name;
			}
				
		}
		if(tabpressed)
		{
			if(consolused && dist < 2){
				fade.Fade.Go(2);
			}
			else if(dist < 2 || otherdistance < 2)
			{
				//helper
				PlayerPrefs.SetInt("2",1);
				fade.Fade.Go(1);
			}
		}
	}
	
	/// <summary>
	/// C is the inwater field, compared with exactly 0. The ramp in FixedUpdate never produces 0
	/// from its starting value of 0.5, so this condition depends on the field being set to 0
	/// directly.
	/// </summary>
	void RenderLevel3()
	{
		float dist = Vector2.Distance(RudeBear.transform.position, CorrectDoor.transform.position);
		bool tabpressed = Input.GetAxis("Vertical") > .1f;
		bool consolused = consoleused;

		bool pass = false;
		pass = (dist < 2 && tabpressed && inwater == 0);
		
		Topleft.text = "Win Conditions:"
			+ "\nA < 2"
				+ "\nB == True"
				+ "\nC == 0"
				+ "\n"
				+ "\nA: " + dist
				+ "\nB: " + tabpressed
				+ "\nC: " + inwater;

		float otherdistance = Mathf.Infinity;
		string string_name_of_door = "";
		foreach(GameObject x in GameObject.FindGameObjectsWithTag("Door"))
		{
			float myDist = Vector2.Distance(RudeBear.transform.position,x.transform.position);
			if(otherdistance > myDist)
			{
				otherdistance = myDist;
				string_name_of_door = x.name;
			}
				
		}
		if(tabpressed)
		{
			if(pass){
				print("Correct!");
				fade.Fade.Go(3);
			}
			else if(dist < 2 || otherdistance < 2)
			{
				PlayerPrefs.SetInt("3",1);
				fade.Fade.Go(2);
			}
		}
	}
	
	/// <summary>
	/// Within 2 units of the target calls Go(4). When the target is farther than 2 but another door
	/// is within 2, the code marks key "4" and calls Go(3).
	/// </summary>
	void RenderLevel4()
	{
		float dist = Vector2.Distance(RudeBear.transform.position, CorrectDoor.transform.position);
		bool tabpressed = Input.GetAxis("Vertical") > .1f;
		
		Topleft.text = "Win Conditions:"
			+ "\nA < 2"
			+ "\nB == True"
			+ "\n"
			+ "\nA: " + dist
			+ "\nB: " + tabpressed;

		float otherdistance = Mathf.Infinity;
		string string_name_of_door = "";
		foreach(GameObject x in GameObject.FindGameObjectsWithTag("Door"))
		{
			float myDist = Vector2.Distance(RudeBear.transform.position,x.transform.position);
			if(otherdistance > myDist)
			{
				otherdistance = myDist;
				string_name_of_door = x.name;
			}
				
		}
		if(tabpressed)
		{
			if(dist < 2){
				fade.Fade.Go(4);
			}
			else if(dist < 2 || otherdistance < 2)
			{
				PlayerPrefs.SetInt("4",1);
				fade.Fade.Go(3);
			}
		}
	}
	
	/// <summary>
	/// The elapsed time must lie in (10, 12]. Example: pushing up at 11.3 s within 2 units calls
	/// Go(5). At 9.8 s near a door, it marks key "5" and calls Go(4).
	/// </summary>
	void RenderLevel5()
	{
		float dist = Vector2.Distance(RudeBear.transform.position, CorrectDoor.transform.position);
		bool tabpressed = Input.GetAxis("Vertical") > .1f;
		float currenttime = Time.time-starttime;
		bool pass = false;
		pass = (dist < 2 && tabpressed && (currenttime > 10 &&  currenttime <= 12));
		
		Topleft.text = "Win Conditions:"
				+ "\nA < 2"
				+ "\nB == True"
				+ "\n10 < C <= 12"
				+ "\n"
				+ "\nA: " + dist
				+ "\nB: " + tabpressed
				+ "\nC: " + currenttime.ToString("0.00");
			
		
		float otherdistance = Mathf.Infinity;
		string string_name_of_door = "";
		foreach(GameObject x in GameObject.FindGameObjectsWithTag("Door"))
		{
			float myDist = Vector2.Distance(RudeBear.transform.position,x.transform.position);
			if(otherdistance > myDist)
			{
				otherdistance = myDist;
				string_name_of_door = x.name;
			}
				
		}
		if(tabpressed)
		{
			if(pass){
				print("Correct!");
				fade.Fade.Go(5);
			}
			else if(dist < 2 || otherdistance < 2)
			{
				PlayerPrefs.SetInt("5",1);
				fade.Fade.Go(4);
			}
		}
	}
	
	void RenderLevel6()
	{
		float dist = Vector2.Distance(RudeBear.transform.position, CorrectDoor.transform.position);
		bool tabpressed = Input.GetAxis("Vertical") > .1f;
		float currenttime = Time.time-starttime;
		
		bool pass = false;
		pass = (dist < 2 && tabpressed);
		
		// highestpoint starts at 0, so a player who stays below y = 0 leaves it at 0.
		float heightofme = RudeBear.transform.position.y;
		
		if(heightofme > highestpoint)
		{
			highestpoint = heightofme;
		}
		
		Topleft.text = "Latch Release Conditions:"
				+ "\nA > 45"
				+ "\n"
				+ "\nWin Conditions:"
				+ "\nB < 2"
				+ "\nC == True"
				+ "\n"
				+ "\nA: " + highestpoint
				+ "\nB: " + dist
				+ "\nC: " + tabpressed;
		// Once the player has been above 45, every "Latch"-tagged object named "k1" is destroyed.
		// The check runs on each step after that and finds nothing once they are gone.
		if(highestpoint > 45)
		{
			foreach(GameObject x in GameObject.FindGameObjectsWithTag("Latch")){
				if(x.name == "k1"){
					Destroy(x);
				}
			}
		}
		
		
		float otherdistance = Mathf.Infinity;
		string string_name_of_door = "";
		foreach(GameObject x in GameObject.FindGameObjectsWithTag("Door"))
		{
			float myDist = Vector2.Distance(RudeBear.transform.position,x.transform.position);
			if(otherdistance > myDist)
			{
				otherdistance = myDist;
				string_name_of_door = x.name;
			}
				
		}
		if(tabpressed)
		{
			if(pass){
				print("Correct!");
				fade.Fade.Go(6);
			}
			else if(dist < 2 || otherdistance < 2)
			{
				PlayerPrefs.SetInt("6",1);
				fade.Fade.Go(5);
			}
		}
	}
	
	void RenderLevel7()
	{
		float dist = Vector2.Distance(RudeBear.transform.position, CorrectDoor.transform.position);
		bool tabpressed = Input.GetAxis("Vertical") > .1f;
		float currenttime = Time.time-starttime;

		bool pass = false;
		// Needs under 10 seconds since Start and inwater exactly 0, in addition to distance and
		// input.
		pass = (dist < 2 && tabpressed && currenttime < 10 && inwater == 0);
		
		Topleft.text = "Win Conditions:"
				+ "\nA < 2"
				+ "\nB == True"
				+ "\nC =< 10"
				+ "\nD == 0"
				+ "\n"
				+ "\nA: " + dist.ToString("0.00")
				+ "\nB: " + tabpressed
				+ "\nC: " + currenttime.ToString("0.00")
				+ "\nD: " + inwater.ToString("0.00");
		
		float otherdistance = Mathf.Infinity;
		string string_name_of_door = "";
		foreach(GameObject x in GameObject.FindGameObjectsWithTag("Door"))
		{
			float myDist = Vector2.Distance(RudeBear.transform.position,x.transform.position);
			if(otherdistance > myDist)
			{
				otherdistance = myDist;
				string_name_of_door = x.name;
			}
				
		}
		if(tabpressed)
		{
			if(pass){
				print("Correct!");
				fade.Fade.Go(7);
			}
			else if(dist < 2 || otherdistance < 2)
			{
				PlayerPrefs.SetInt("7",1);
				fade.Fade.Go(6);
			}
		}
	}
	
	void RenderLevel8()
	{
		float dist = Vector2.Distance(RudeBear.transform.position, CorrectDoor.transform.position);
		bool tabpressed = Input.GetAxis("Vertical") > .1f;
		float currenttime = Time.time-starttime;
		bool pass = false;
		string order = "";
		// The string is built in the order FindGameObjectsWithTag returns the switches, not in
		// order of their names. Switches "1" and "4" add 1 when blue, "2", "3" and "5" add 1 when
		// not blue, and any other name adds nothing. Example, in order 1 to 5: not blue, not blue,
		// blue, blue, not blue gives "01011".
		foreach(GameObject x in GameObject.FindGameObjectsWithTag("Switch"))
		{
			if(x.name == "1"){
				if(x.GetComponent<Switch>().blue)
				{
					order+="1";
				}
				else
				{
					order+="0";
				}
			}
			else if(x.name == "2"){
				if(!x.GetComponent<Switch>().blue)
				{
					order+="1";
				}
				else
				{
					order+="0";
				}
			}
			else if(x.name == "3"){
				if(!x.GetComponent<Switch>().blue)
				{
					order+="1";
				}
				else
				{
					order+="0";
				}
			}
			else if(x.name == "4"){
				if(x.GetComponent<Switch>().blue)
				{
					order+="1";
				}
				else
				{
					order+="0";
				}
			}
			else if(x.name == "5"){
				if(!x.GetComponent<Switch>().blue)
				{
					order+="1";
				}
				else
				{
					order+="0";
				}
			}
		}
		// The target is exactly "01011": five characters, one from each named switch.
		pass = (dist < 2 && tabpressed && order == "01011");
		
		Topleft.text = "Win Conditions:"
				+ "\nA < 2"
				+ "\nB == True"
				+ "\nC == 01011"
				+ "\n"
				+ "\nA: " + dist.ToString("0.00")
				+ "\nB: " + tabpressed
				+ "\nC: " + order;
		
		float otherdistance = Mathf.Infinity;
		string string_name_of_door = "";
		foreach(GameObject x in GameObject.FindGameObjectsWithTag("Door"))
		{
			float myDist = Vector2.Distance(RudeBear.transform.position,x.transform.position);
			if(otherdistance > myDist)
			{
				otherdistance = myDist;
				string_name_of_door = x.name;
			}
				
		}
		if(tabpressed)
		{
			if(pass){
				print("Correct!");
				fade.Fade.Go(8);
			}
			else if(dist < 2 || otherdistance < 2)
			{
				PlayerPrefs.SetInt("8",1);
				fade.Fade.Go(7);
			}
		}
	}
	
	/// <summary>
	/// Within 2 units of the target calls Go(9); being near another door instead marks key "9" and
	/// calls Go(8).
	/// </summary>
	void RenderLevel9()
	{
		float dist = Vector2.Distance(RudeBear.transform.position, CorrectDoor.transform.position);
		bool tabpressed = Input.GetAxis("Vertical") > .1f;
		
		Topleft.text = "Win Conditions:"
			+ "\nA < 2"
			+ "\nB == True"
			+ "\n"
			+ "\nA: " + dist
			+ "\nB: " + tabpressed;

		float otherdistance = Mathf.Infinity;
		string string_name_of_door = "";
		foreach(GameObject x in GameObject.FindGameObjectsWithTag("Door"))
		{
			float myDist = Vector2.Distance(RudeBear.transform.position,x.transform.position);
			if(otherdistance > myDist)
			{
				otherdistance = myDist;
				string_name_of_door = x.name;
			}
				
		}
		if(tabpressed)
		{
			if(dist < 2){
				fade.Fade.Go(9);
			}
			else if(dist < 2 || otherdistance < 2)
			{
				PlayerPrefs.SetInt("9",1);
				fade.Fade.Go(8);
			}
		}
	}
	
	void RenderLevel10()
	{
		float dist = Vector2.Distance(RudeBear.transform.position, CorrectDoor.transform.position);
		bool tabpressed = Input.GetAxis("Vertical") > .1f;
		float currenttime = Time.time-starttime;
		bool pass = false;
		string order = "";
		// Same encoding as level 8 for switches "1" to "3": "1" counts blue, "2" and "3" count not
		// blue.
		foreach(GameObject x in GameObject.FindGameObjectsWithTag("Switch"))
		{
			if(x.name == "1")
			{
				if(x.GetComponent<Switch>().blue)
				{
					order+="1";
				}
				else
				{
					order+="0";
				}
			}
			else if(x.name == "2")
			{
				if(!x.GetComponent<Switch>().blue)
				{
					order+="1";
				}
				else
				{
					order+="0";
				}
			}
			else if(x.name == "3")
			{
				if(!x.GetComponent<Switch>().blue)
				{
					order+="1";
				}
				else
				{
					order+="0";
				}
			}
		}
		float heightofme = RudeBear.transform.position.y;
		// The switch string is not part of the win test; here the player must be below y = 0, more
		// than 20 seconds after Start.
		pass = (dist < 2 && tabpressed && heightofme < 0 && currenttime > 20);
		
		Topleft.text = "Latch Release Conditions:"
				+ "\nA == 010 "
				+ "\nB <= 10"
				+ "\n" 
				+ "\nWin Conditions:"
				+ "\nB > 20"
				+ "\nC == True"
				+ "\nD <= 2"
				+ "\nE < 0"
				+ "\n"
				+ "\nA: " + order
				+ "\nB: " + currenttime.ToString("0.00")
				+ "\nC: " + tabpressed
				+ "\nD: " + dist.ToString("0.00")
				+ "\nE: " + heightofme.ToString();
		
		// Within the first 10 seconds, the switch string "010" destroys every "Latch"-tagged
		// object. The check repeats on each step but finds nothing once they are gone.
		if(order == "010" && currenttime < 10)
		{
			print(order);
			foreach(GameObject x in GameObject.FindGameObjectsWithTag("Latch")){
				Destroy(x);
			}
		}
			

		float otherdistance = Mathf.Infinity;
		string string_name_of_door = "";
		foreach(GameObject x in GameObject.FindGameObjectsWithTag("Door"))
		{
			float myDist = Vector2.Distance(RudeBear.transform.position,x.transform.position);
			if(otherdistance > myDist)
			{
				otherdistance = myDist;
				string_name_of_door = x.name;
			}
				
		}
		if(tabpressed)
		{
			if(pass){
				print("Correct!");
				fade.Fade.Go(10);
			}
			else if(dist < 2 || otherdistance < 2)
			{
				PlayerPrefs.SetInt("10",1);
				fade.Fade.Go(9);
			}
		}
	}
	
	/// <summary>
	/// Uses levelnumber instead of a literal, so with levelnumber 11 a pass calls Go(11) and a miss
	/// near a door marks key "11" and calls Go(10).
	/// </summary>
	void RenderLevel11()
	{
		float dist = Vector2.Distance(RudeBear.transform.position, CorrectDoor.transform.position);
		bool tabpressed = Input.GetAxis("Vertical") > .1f;
		float currenttime = Time.time-starttime;
		bool pass = false;
		pass = (dist < 2 && tabpressed && coins == 50);
		
		Topleft.text = "Win Conditions:"
				+ "\nA < 2"
				+ "\nB == True"
				+ "\nC == 50"
				+ "\n"
				+ "\nA: " + dist
				+ "\nB: " + tabpressed
				+ "\nC: " + coins;

		float otherdistance = Mathf.Infinity;
		string string_name_of_door = "";
		foreach(GameObject x in GameObject.FindGameObjectsWithTag("Door"))
		{
			float myDist = Vector2.Distance(RudeBear.transform.position,x.transform.position);
			if(otherdistance > myDist)
			{
				otherdistance = myDist;
				string_name_of_door = x.name;
			}
				
		}
		if(tabpressed)
		{
			if(pass){
				print("Correct!");
				fade.Fade.Go(levelnumber);
			}
			else if(dist < 2 || otherdistance < 2)
			{
				PlayerPrefs.SetInt(""+levelnumber,1);
				fade.Fade.Go(levelnumber-1);
			}
		}
	}
	
	/// <summary>
	/// Tests horizontal and vertical offsets separately. Example: 0.8 and 1.2 pass, while 0.8 and
	/// 1.6 fail. After a fail, any door within Euclidean distance 2 marks the key for levelnumber
	/// and calls Go(levelnumber - 1). The input check is applied by the enclosing if, not by pass.
	/// </summary>
	void RenderLevel12()
	{
		float xdist = Mathf.Abs(RudeBear.transform.position.x-CorrectDoor.transform.position.x);
		float ydist = Mathf.Abs(RudeBear.transform.position.y-CorrectDoor.transform.position.y);
		bool tabpressed = Input.GetAxis("Vertical") > .1f;
		float currenttime = Time.time-starttime;
		bool pass = false;
		pass = (xdist < 1 && ydist < 1.5f);
		
		Topleft.text = "Win Conditions:"
				+ "\nA < 1"
				+ "\nB < 1.5"
				+ "\nC == True"
				+ "\n"
				+ "\nA: " + xdist
				+ "\nB: " + ydist
				+ "\nC: " + tabpressed;
		
		float otherdistance = Mathf.Infinity;
		string string_name_of_door = "";
		foreach(GameObject x in GameObject.FindGameObjectsWithTag("Door"))
		{
			float myDist = Vector2.Distance(RudeBear.transform.position,x.transform.position);
			if(otherdistance > myDist)
			{
				otherdistance = myDist;
				string_name_of_door = x.name;
			}
				
		}
		if(tabpressed)
		{
			if(pass){
				fade.Fade.Go(levelnumber);
			}
			else if(otherdistance < 2)
			{
				PlayerPrefs.SetInt(""+levelnumber,1);
				fade.Fade.Go(levelnumber-1);
			}
		}
	}
	
	void RenderLevel13()
	{
		float dist = Vector2.Distance(RudeBear.transform.position, CorrectDoor.transform.position);
		bool tabpressed = Input.GetAxis("Vertical") > .1f;
		float currenttime = Time.time-starttime;
		bool pass = false;
		// Coins must equal exactly 10000 and elapsed time must be under 25 seconds; the input
		// condition comes from the enclosing if.
		pass = (dist < 2 && coins == 10000 && currenttime < 25);
		// Reads the first Switch found, so the scene must contain one, or the cast yields null and
		// .blue throws.
		bool blue = (FindObjectOfType(typeof(Switch)) as Switch).blue;
		// Display only: any coin count other than exactly 10000 is shown as "0".
		string strcoins = "0";
		if(coins == 10000)
		{
			strcoins = "10,000";
		}
		print(coins);
		
		Topleft.text = "Latch Release Conditions:"
				+ "\nA == False"
				+ "\n"
				+ "\nWin Conditions:"
				+ "\nB < 2"
				+ "\nC == True"
				+ "\nD == 10,000"
				+ "\nE < 25"
				+ "\n"
				+ "\nA: " + blue
				+ "\nB: " + dist.ToString("0.00")
				+ "\nC: " + tabpressed
				+ "\nD: " + strcoins
				+ "\nE: " + currenttime.ToString("0.00");
		
		// Latches are destroyed on every step while the switch is not blue.
		if(!blue)
		{
			foreach(GameObject x in GameObject.FindGameObjectsWithTag("Latch"))
			{
				Destroy(x);
			}
		}
			
		
		float otherdistance = Mathf.Infinity;
		string string_name_of_door = "";
		foreach(GameObject x in GameObject.FindGameObjectsWithTag("Door"))
		{
			float myDist = Vector2.Distance(RudeBear.transform.position,x.transform.position);
			if(otherdistance > myDist)
			{
				otherdistance = myDist;
				string_name_of_door = x.name;
			}
				
		}
		if(tabpressed)
		{
			if(pass){
				fade.Fade.Go(levelnumber);
			}
			else if(otherdistance < 2)
			{
				PlayerPrefs.SetInt(""+levelnumber,1);
				fade.Fade.Go(levelnumber-1);
			}
		}
	}
	
	/// <summary>
	/// Pass needs the Cubespin component enabled and the target within 2 units. There is no miss
	/// branch, so pushing up anywhere else does nothing.
	/// </summary>
	void RenderLevel14()
	{
		float dist = Vector2.Distance(RudeBear.transform.position, CorrectDoor.transform.position);
		bool tabpressed = Input.GetAxis("Vertical") > .1f;
		bool pass = false;
		
		// Requires a Cubespin in the scene, or the cast yields null and .enabled throws.
		bool cube = (FindObjectOfType(typeof(Cubespin)) as Cubespin).enabled;
		
		pass = (dist < 2 && cube);
		
		Topleft.text = "Win Conditions:"
				+ "\nA == True"
				+ "\nB < 2"
				+ "\nC == True"
				+ "\n"
				+ "\nA: " + cube
				+ "\nB: " + dist.ToString("0.00")
				+ "\nC: " + tabpressed;
		float otherdistance = Mathf.Infinity;
		string string_name_of_door = "";
		foreach(GameObject x in GameObject.FindGameObjectsWithTag("Door"))
		{
			float myDist = Vector2.Distance(RudeBear.transform.position,x.transform.position);
			if(otherdistance > myDist)
			{
				otherdistance = myDist;
				string_name_of_door = x.name;
			}
				
		}
		if(tabpressed)
		{
			if(pass){
				fade.Fade.Go(levelnumber);
			}
		}
	}
	
	void RenderLevel15()
	{
		float dist = Vector2.Distance(RudeBear.transform.position, CorrectDoor.transform.position);
		bool tabpressed = Input.GetAxis("Vertical") > .1f;
		// Counts fixed steps; every 500 steps the doors are reassigned, which is 10 seconds at a
		// 0.02 s fixed step.
		levelcounter+=1;
		if(levelcounter>=500){
			ReAllocateDoors();
			levelcounter = 0;
		}
		
		// sin stays inside (-0.4, 0.4) while Time.time is within about 0.41 radians of a multiple
		// of pi. That gives a window of roughly 0.82 s every 3.14 s.
		float angle = Mathf.Sin(Time.time);
		float lbound = -.4f;
		float rbound = .4f;
		bool pass = false;
		pass = (dist < 2 && angle > lbound && angle < rbound);
		
		Topleft.text = "Win Conditions:"
				+ "\n" + lbound.ToString("0.00") + " < A < " + rbound.ToString("0.00")
				+ "\nB < 2"
				+ "\n"
				+ "\nA: " + angle.ToString("0.00")
				+ "\nB:" + dist;

		float otherdistance = Mathf.Infinity;
		string string_name_of_door = "";
		foreach(GameObject x in GameObject.FindGameObjectsWithTag("Door"))
		{
			float myDist = Vector2.Distance(RudeBear.transform.position,x.transform.position);
			if(otherdistance > myDist)
			{
				otherdistance = myDist;
				string_name_of_door = x.name;
			}
				
		}
		if(tabpressed)
		{
			if(pass){
				fade.Fade.Go(levelnumber);
			}
			else if(otherdistance < 2)
			{
				// A miss near a door here calls Go(levelnumber - 1) without writing any key.
				fade.Fade.Go(levelnumber-1);
			}
		}
	}
	
	void FixedUpdate () {
		// Values of exactly 0 or below fall through both branches and stay unchanged.
		if(inwater < 1 && inwater > 0)
		{
			inwater +=.01f;
		}
		else if(inwater >= 1)
		{
			inwater = 1;
		}

		if(Noise!= null && visible == true)
		{
			if(Noise.GetComponent<AudioSource>().isPlaying == false)
			{
				Noise.GetComponent<AudioSource>().Play();
			}
			noisecounter+=1;
			// Advances the noise texture every third step, wrapping to index 0 at the end of the
			// list.
			if(noisecounter == 3)
			{
				noisecounter = 0;
				if(noises.Length > 2)
				{
					noiseindex+=1;
					if(noiseindex == noises.Length)
					{
						noiseindex = 0;
					}
					Noise.texture = noises[noiseindex];
				}
				
			}
			// With no "Magnet" objects, mindistance stays Infinity and value becomes 255.
			float mindistance = Mathf.Infinity;
			foreach(GameObject x in GameObject.FindGameObjectsWithTag("Magnet"))
			{
				float myDist = Vector2.Distance(RudeBear.transform.position,x.transform.position);
				if(mindistance > myDist)
				{
					mindistance = myDist;
				}
				
			}
			// Alpha is 27 per unit of distance to the nearest magnet, capped at 255. Example: 3
			// units gives 81, so the text alpha is 81, the noise alpha is 174, and the noise
			// volume is about 0.68. From about 9.44 units on, the noise is invisible and silent.
			int value = Mathf.FloorToInt(Mathf.Min(255f,(27)*mindistance));
			Color32 color = new Color32((byte)30,(byte)255,(byte)30,(byte)value);
			Topleft.color = color;
			BottomRight.color = color;
			face.color = color;
			Noise.color = new Color32((byte)30,(byte)255,(byte)30,(byte)(255-value));
			Noise.GetComponent<AudioSource>().volume = 1-(value/255f);
			Noise.enabled = true;
		}
		if(bar != null)
		{
			// The bar's y scale is inwater times 69, clamped at zero; x and z are left unchanged.
			bar.transform.localScale = new Vector3(bar.transform.localScale.x, Mathf.Max((inwater*69),0), bar.transform.localScale.z);
		}


			
		// Only values 0 to 15 run a level check; any other levelnumber runs none.
		if(levelnumber == 0)
		{
			RenderLevel0();
		}
		else if(levelnumber == 1)
		{
			RenderLevel1();
		}
		else if(levelnumber == 2)
		{
			RenderLevel2();
		}
		else if(levelnumber == 3)
		{
			RenderLevel3();
		}
		else if(levelnumber == 4)
		{
			RenderLevel4();
		}
		else if(levelnumber == 5)
		{
			RenderLevel5();
		}
		else if(levelnumber == 6)
		{
			RenderLevel6();
		}
		else if(levelnumber == 7)
		{
			RenderLevel7();
		}
		else if(levelnumber == 8)
		{
			RenderLevel8();
		}
		else if(levelnumber == 9)
		{
			RenderLevel9();
		}
		else if(levelnumber == 10)
		{
			RenderLevel10();
		}
		else if(levelnumber == 11)
		{
			RenderLevel11();
		}
		else if(levelnumber == 12)
		{
			RenderLevel12();
		}
		else if(levelnumber == 13)
		{
			RenderLevel13();
		}
		else if(levelnumber == 14)
		{
			RenderLevel14();
		}
		else if(levelnumber == 15)
		{
			RenderLevel15();
		}
		
	}
	
	/// <summary>
	/// Key presses are read in Update, once per frame; each Tab press flips the overlay between
	/// shown and hidden.
	/// </summary>
	void Update () {
		if(Input.GetKeyDown(KeyCode.Tab))
		{
			if(visible == true)
			{	
				Invisible();
			}
			else
			{
				Visible();
			}
		}
	}
}
