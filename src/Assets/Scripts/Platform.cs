/*
 * Bobs the object vertically, up to 20 units above and below its starting height, following a sine
 * of game time.
 */
using UnityEngine;

public class Platform : MonoBehaviour
{
	private float basey;
	
	// Use this for initialization
	void Start ()
	{
		basey = transform.position.y;
	}
	
	void FixedUpdate ()
	{
		transform.position = new Vector3 (transform.position.x, basey + 20f * Mathf.Sin (Time.time), transform.position.z);
	}
}
