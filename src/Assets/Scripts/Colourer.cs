/*
 * Each physics step, tints every Colour-tagged object by the RudeBear object's closeness to two
 * doors, with red for the bad door and green for the good one. If either door field is unset, it
 * uses the nearest Door-tagged objects named baddoor and gooddoor instead.
 */
using UnityEngine;

public class Colourer : MonoBehaviour {
    private Transform RudeBear;

    public GameObject baddoor;
    public GameObject gooddoor;

    public Colourer() {
    }

    void Start () {
        this.RudeBear = (FindObjectOfType(typeof(RudeBear)) as RudeBear).transform;
	}
	
	void FixedUpdate () {
        // Both fields must be set to skip the search; if only one is set, it is ignored and both
        // doors are looked up by name.
        if ((baddoor == null) || ((gooddoor == null))) {
            float num = Mathf.Infinity;
            float num2 = Mathf.Infinity;
            GameObject result = null;
            GameObject result2 = null;
            GameObject[] objArray = GameObject.FindGameObjectsWithTag("Door");
            GameObject[] objArray2 = objArray;
            // Keeps the closest door of each name and skips other names, so a missing name leaves
            // its result null.
            for (int i = 0; i < objArray2.Length; i++) {
                GameObject gameObject = objArray2[i];
                if (gameObject.name == "baddoor") {
                    float x = Vector2.Distance(RudeBear.position, gameObject.transform.position);
                    if (num > x) {
                        num = x;
                        result = gameObject;
                    }
                }
                else if (gameObject.name == "gooddoor") {
                    float num8 = Vector2.Distance(RudeBear.position, gameObject.transform.position);
                    if (num2 > num8) {
                        num2 = num8;
                        result2 = gameObject;
                    }
                }
            }
            // A door that wasn't found contributes 0 and keeps its channel at the base 50.
            float num9 = 0f;
            float num10 = 0f;
            if (result != null) {
                // Closeness is 4 over the distance, capped at 1: 8 units away gives 0.5, and
                // anything within 4 units gives 1.
                num9 = Mathf.Min(1f, 4f / Vector2.Distance(result.transform.position, RudeBear.position));
            }
            if (result2 != null) {
                num10 = Mathf.Min(1f, 4f / Vector2.Distance(result2.transform.position, RudeBear.position));
            }
            GameObject[] objArray3 = GameObject.FindGameObjectsWithTag("Colour");
            GameObject[] objArray5 = objArray3;
            for (int j = 0; j < objArray5.Length; j++) {
                GameObject gameObject2 = objArray5[j];
                // Each channel spans 50 to 150, so closeness 0.5 gives 100; blue stays 50 and
                // alpha stays opaque.
                gameObject2.renderer.material.color = new Color32((byte)(50f + (100f * num9)), (byte)(50f + (100f * num10)), 50, 0xff);
            }
        }
        else {
            float num12 = Mathf.Min(1f, 4f / Vector2.Distance(baddoor.transform.position, RudeBear.position));
            float num13 = Mathf.Min(1f, 4f / Vector2.Distance(gooddoor.transform.position, RudeBear.position));
            GameObject[] objArray10 = GameObject.FindGameObjectsWithTag("Colour");
            GameObject[] objArray7 = objArray10;
            for (int k = 0; k < objArray7.Length; k++) {
                GameObject gameObject3 = objArray7[k];
                gameObject3.renderer.material.color = new Color32((byte)(50f + (100f * num12)), (byte)(50f + (100f * num13)), (byte)50, 0xff);
            }
        }
	}
}
