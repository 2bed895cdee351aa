/*
 * Fades the material's alpha between opaque and transparent using cos squared, so it repeats every
 * pi/3 seconds of game time.
 */
using UnityEngine;

public class Pulse : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	void FixedUpdate ()
	{
		float alpha = 255 * Mathf.Pow (Mathf.Cos (Time.time * 3), 2);
		
		renderer.material.color = new Color32 (255, 255, 255, (byte)alpha);
		
	}
}
