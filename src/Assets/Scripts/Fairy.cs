/*
 * Drives a companion sprite that eases toward a point beside and above the bear, bobbing on a sine
 * wave, or toward a fixed spot during cutscene 1. It animates from the chosen sprite set and plays
 * a pitch-varied sound on collisions while flyhigh is set.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Fairy : MonoBehaviour
{
	
	private RudeBear rb;
	public Vector3 effectiveposition;
	public GameObject Hotspot;
	public Sprite[] normal;
	public Sprite[] alert;
	public Sprite[] angry;
	public Sprite[] glitch;
	public Sprite[] slide;
	public Sprite[] load;
	public Sprite[] sad;
	public Sprite[] question;
	public Sprite[] dead;
	public Sprite[] chosen;
    public bool flyhigh;
    int count;
    int counter;
    bool right;
    public bool start;
    bool allowedtoburn;
    public static Fairy fairy;
    bool playsound;
    /// <summary>
    /// Sets playsound for 0.2 seconds; OnCollisionEnter2D checks it, so overlapping collisions play
    /// the sound at most once per window.
    /// </summary>
    IEnumerator notforasec() {
		
		if (!playsound) {playsound = true;}
		yield return new WaitForSeconds(0.2f);
		playsound = false;
	}
	
	
	void OnCollisionEnter2D (Collision2D Hit){
		if (flyhigh && !playsound){
            GetComponent<AudioSource>().pitch = UnityEngine.Random.Range(0.9f,1.1f);
            GetComponent<AudioSource>().Play();
            StartCoroutine(notforasec());
        }
	}
	
	void Start() {
		playsound = false;
		chosen = normal;
		start = false;
		effectiveposition = transform.position;
		cutscening = false;
		// Exposes this instance through the static field for other scripts.
		fairy = gameObject.GetComponent<Fairy>();
        right = true;
        counter = 0;
        count = 0;
		rb = (RudeBear)FindObjectOfType(typeof(RudeBear));
	    allowedtoburn = true;
	}
	
	bool cutscening;
	int cutscenenumber;
	public void Cutscene(int cutscene){
		cutscening = true;
		cutscenenumber = cutscene;
		if (cutscene == 1){
		}
	}
	
	void FixedUpdate() {
		
		counter++;
		// counter runs 1 to 5, so the sprite changes every fifth physics step.
		if (counter > 4) {
			counter = 0;
			count ++;
			if (count == normal.Length) {
				count = 0;
			}
			bool rightface = true;
			if (!cutscening) {
				rightface = rb.rightface;
			}
			
			if (start){
				if (RudeBear.Bear.transform.position.x < transform.position.x){
					rightface = false;
				}
				else {rightface = true;}
			}
			
			GetComponent<SpriteRenderer>().sprite = chosen[count];
		}
		if (!cutscening && !start)
		{
			float micro = 0f;
			if(flyhigh){micro =1f;}
			if (rb.rightface){
				// Bear faces right, so the target sits 2 units to its left (3 with flyhigh) and
				// 1.5 up (4.5 with flyhigh); 10% of the gap closes per step.
				effectiveposition += ((((Component)rb).transform.position + new Vector3(-2f-micro,1.5f + 3f*micro,0.1f)) - effectiveposition)*0.1f;
			}
			else{
				effectiveposition += ((((Component)rb).transform.position + new Vector3(2f+micro,1.5f + 3f*micro,0.1f)) - effectiveposition)*0.1f;
			}
			transform.position = effectiveposition + 0.6f*new Vector3(0,Mathf.Sin(Time.time*2.2f),0);
		}
		else if (cutscening)
		{
			if (cutscenenumber == 1){
				// Closes 2% of the gap per step toward the fixed cutscene point.
				effectiveposition += ((new Vector3(194.3335f,265.3533f,0f)) - effectiveposition)*0.02f;
			}
			transform.position = effectiveposition + 0.6f*new Vector3(0,Mathf.Sin(Time.time*2.2f),0);
		}
		else if (start){
		
		}
		
	}
	
}
