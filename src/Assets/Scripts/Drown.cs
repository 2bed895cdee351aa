/*
 * Fades a water sound in while a collider stays in the trigger and lowers Console.console.inwater;
 * after exit the sound fades out and stops.
 */
using UnityEngine;

public class Drown : MonoBehaviour
{
    private float volume;
	private bool fairgame;
	void Start() { 
		volume = 0f;
		fairgame = true;
	}
	
	void OnTriggerStay2D(Collider2D Hit){
		if (!GetComponent<AudioSource>().isPlaying) {GetComponent<AudioSource>().Play();}
		fairgame = false;
		volume += (0.4f - volume)*0.1f;
		Console.console.inwater = Mathf.Max(0f, Console.console.inwater - .03f);
	}
	
	void OnTriggerExit2D(Collider2D Hit){
		fairgame = true;
	}
	
	void FixedUpdate(){
		
		GetComponent<AudioSource>().volume = volume;
		if (fairgame){
			volume += (0f - volume)*0.1f;
			// Easing never reaches zero, so 0.01 is the stop threshold.
			if (volume < 0.01f){
				GetComponent<AudioSource>().Stop();
			}
		}
		
	}
	
}
