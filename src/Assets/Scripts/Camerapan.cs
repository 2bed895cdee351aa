/*
 * Makes the camera follow the RudeBear object, moving 5% of the scaled gap each physics step.
 * Panning starts when the bear drifts far enough and stops once the camera settles, while the zoom
 * eases toward a fixed size.
 */
using UnityEngine;

public class Camerapan : MonoBehaviour {
    private GameObject RudeBear;
    private bool pan;
    private float timer;
    public float mod;
    public bool fairycutscene;
    private float desiredsize;
    public bool dethshake;

    public Camerapan() {
    }

    void Start () {
        this.pan = false;
        this.mod = 1f;
        this.fairycutscene = false;
        this.desiredsize = 20f;
        this.RudeBear = (FindObjectOfType(typeof(RudeBear)) as RudeBear).gameObject;
    }
	
	void FixedUpdate () {
        if (this.dethshake) {
            base.transform.rotation = Quaternion.Euler(0f, 0f, Mathf.Cos(Time.time * 10f));
        }
        Vector3 vector = (this.RudeBear.transform.position - base.transform.position) * 0.05f * this.mod;
        Camera.main.orthographicSize += (11.50497f - Camera.main.orthographicSize) * 0.1f;
        // Panning starts when a step exceeds 0.4 horizontally or 0.15 vertically, so an x gap of 9
        // with mod 1 gives 0.45 and starts it.
        if ((Mathf.Abs(vector.x) > 0.4f) || (Mathf.Abs(vector.y) > 0.15f)) {
            this.pan = true;
        }
		if (this.pan) {
            base.transform.position += new Vector3(vector.x, vector.y, 0f);
            // Only more than 20 consecutive tiny steps end panning; any larger step resets the
            // count.
            if ((Mathf.Abs(vector.x) < 0.05f) && (Mathf.Abs(vector.y) < 0.05f)) {
                this.timer += 1f;
                if (this.timer > 20f) {
                    this.pan = false;
                }
            }
            else {
                this.timer = 0f;
            }
        }
	}
}
