/*
 * Animates a sprite through its frames, forward or backward as picked at random in Start, wrapping
 * at either end.
 */
using UnityEngine;

public class Door : MonoBehaviour {
    public Sprite[] frames;
    private int frame;
    private int counter;

    private int direction;

    void Start() { frame = 0; counter = 0;
        if (Random.Range(0,2) == 1) {
            direction = -1;
        }
        else
        {
            direction = 1;
        }
    }

    void FixedUpdate() {
        counter++;
        // counter runs 1 to 4 before reset, so the frame changes every fourth physics step.
        if (counter > 3) {
            counter = 0;
            frame += direction;
            if (frame >= frames.Length) {
                frame = 0;
            }
            else
            if (frame < 0)
            {
                frame = frames.Length-1;
            }
            GetComponent<SpriteRenderer>().sprite = frames[frame];
        }
    }

}
