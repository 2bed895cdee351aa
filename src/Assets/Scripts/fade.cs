using UnityEngine;
using System.Collections;

public class fade : MonoBehaviour {
	public static fade Fade;
	bool fading;

	void Start () {
		Fade = this;
		fading = false;
	}

	// Fades to black once, then loads the level after the given one.
	public void Go (int level) {
		if (!fading) {
			fading = true;
			StartCoroutine(FadeOut(level));
		}
	}

	IEnumerator FadeOut (int level) {
		float alpha = 0f;
		while (alpha < 1f) {
			alpha += Time.deltaTime;
			guiTexture.color = new Color(0f, 0f, 0f, alpha);
			yield return null;
		}
		Application.LoadLevel(level + 1);
	}
}
