using UnityEngine;

public class Switch : MonoBehaviour {
	public bool blue;
	bool pressed;

	void Start () {
		pressed = false;
	}

	// Up near the switch flips it, as up at a door goes through it; once per press.
	void FixedUpdate () {
		bool up = Input.GetAxis("Vertical") > .1f;
		if (up && !pressed && Vector2.Distance(RudeBear.Bear.transform.position, transform.position) < 2) {
			blue = !blue;
		}
		pressed = up;
	}
}
