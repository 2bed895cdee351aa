/*
 * Tiles the brick texture by world size and can pulse its transparency.
 */
using UnityEngine;

public class Bricks : MonoBehaviour {
    public bool DethFade;

    public Bricks() {
    }

    void Start () {
        float num = base.transform.lossyScale.x;
        float num2 = base.transform.lossyScale.y;
        // One tile per 4 world units, so a 12 by 8 scale tiles 3 by 2.
        base.renderer.material.mainTextureScale = new Vector2(Mathf.Round(num / 4f), Mathf.Round(num2 / 4f));
    }
	
	void FixedUpdate () {
        if (this.DethFade) {
            // Alpha is 100·cos(time) clamped at 0, so the brick vanishes for half of each cycle.
            base.renderer.material.color = new Color32(0xff, 0xff, 0xff, (byte)Mathf.Max(0f, 100f * Mathf.Cos(Time.time)));
        }
	}
}
