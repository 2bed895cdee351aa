/*
 * Each physics step, the object turns by at most one degree toward facing away from the bear,
 * trails a point above it, swings along z and bobs vertically.
 */
using UnityEngine;

public class Cubespin : MonoBehaviour {
	
	private GameObject rb;
	private Quaternion target;
	private Vector3 effectiveposition;
	public AudioClip DethkubesTheme;
	
	void Start(){
    	effectiveposition = transform.position;
		rb = RudeBear.Bear;
	}
	
	void FixedUpdate(){
		float speed = 1f;
		target = Quaternion.LookRotation(transform.position - RudeBear.Bear.transform.position);
		transform.rotation = Quaternion.RotateTowards(transform.rotation, target, speed);
		float hitod = 2f;
		// Closes 1.5% of the gap per step toward a point 3.5 units above the bear (1.5 + 1*2).
		effectiveposition += ((rb.transform.position + new Vector3(0,1.5f + 1f*hitod,0.1f)) - effectiveposition)*0.015f;
		effectiveposition = new Vector3(effectiveposition.x, effectiveposition.y, 8f*Mathf.Cos(Time.time*speed));
		transform.position = effectiveposition + 0.6f*new Vector3(0,Mathf.Sin(Time.time*2.2f),0);
	}
}
