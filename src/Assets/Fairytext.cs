/*
 * Drives the fairy's speech bubble as a numbered script. textsequence picks a line, FixedUpdate
 * checks it on every physics step and starts the matching line, and TypeText reveals that line
 * letter by letter before advancing textsequence to the next step. Each step also gives
 * Fairy.fairy.chosen one of the Fairy singleton's sprite sets, and shows or hides this object's
 * Renderer. A script plays itself through consecutive steps until it lands on a value with no
 * branch, and then waits until Activate sets a new starting value. Two steps read PlayerPrefs
 * flags to choose a branch, and two pass values to RudeBear.Bear's Activate.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Needs an AudioSource, a TextMesh and a Renderer on the same object, because TypeText and every
/// step fetch them with GetComponent each time.
/// </summary>
public class Fairytext : MonoBehaviour {
	/// <summary>
	/// Current script position. A value with a branch in FixedUpdate is a trigger; the step moves
	/// it one higher, to a value with no branch, so later polls leave the line alone while it
	/// types. TypeText's final increment then lands on the next trigger: for example 0 becomes 1
	/// when its line starts and 2 when it finishes, which starts the next line.
	/// </summary>
	public int textsequence;
	/// <summary>
	/// Set in Start to the instance that most recently ran it, giving one shared handle; nothing
	/// here clears it.
	/// </summary>
	public static Fairytext fairy;
	
	void Start () {
		fairy = this;
		// -1 matches no branch, so the bubble stays idle until Activate or a direct write sets a
		// trigger value.
		textsequence = -1;
	}
	
	/// <summary>
	/// Jumps the script to id; the matching branch runs on the next FixedUpdate, not here. A value
	/// with no branch, such as 1 or 176, leaves the script idle and changes nothing on screen.
	/// </summary>
	public void Activate (int id) {
		textsequence = id;
	}
	
	/// <summary>
	/// Coroutine started by each speaking step. It plays the voice sound once, rebuilds the
	/// TextMesh text one character at a time, holds the finished line, and only then advances
	/// textsequence, which moves the script on.
	/// </summary>
	public IEnumerator TypeText (string Chosenstring)
	{
		// A fresh pitch between 0.8 and 1.2 varies the voice for each line; the clip plays once
		// per line, not once per letter.
		GetComponent<AudioSource>().pitch = Random.Range(0.8f, 1.2f);
		GetComponent<AudioSource>().Play();
		// Cleared first because hide steps only switch off the Renderer and leave the previous
		// line in the TextMesh.
		GetComponent<TextMesh>().text = string.Empty;
		int count = 0;
		// Each character, including spaces and \n, costs 0.03 seconds at normal time scale, so the
		// 14 characters of "You know that." take about 0.42 seconds to appear.
		foreach (char letter in Chosenstring.ToCharArray()) {
			count++;
			// Appends to the current text, so the visible string grows by exactly one character
			// per wait.
			GetComponent<TextMesh>().text += letter;
			yield return new WaitForSeconds (.03f);
		}
		// The full line stays up for 1.5 seconds; added to the 0.42 seconds above, that line
		// advances the script about 1.92 seconds after it starts.
		yield return new WaitForSeconds(1.5f);
		// Moves from the waiting value to the next trigger and hands control back to FixedUpdate.
		// A run stopped by a later step's StopAllCoroutines never reaches this line, so it cannot
		// advance the script twice.
		textsequence = textsequence+1;
	}
	
	
	/// <summary>
	/// Checks textsequence on every physics step and runs at most one step per call. A speaking
	/// step picks a sprite set, stops coroutines, moves past its trigger, types a line and shows
	/// the bubble. A hide step does the same but hides the bubble and starts no coroutine, so the
	/// script rests on the value just past it.
	/// </summary>
	void FixedUpdate () {
		// TEXT OCCURS AFTER A CERTAIN AMOUNT OF EVENTS (TIMEVERSE)
		if (textsequence == -100) { Fairy.fairy.chosen = Fairy.fairy.sad;
		// The checks from -100 to -78 are separate if statements, not an else-if chain. Each step
		// moves the value to an odd number that no later check matches, so still only one runs per
		// call. StopAllCoroutines ends any line still typing after an Activate jump, so it cannot
		// keep writing into the TextMesh or add its own increment. The increment stops the next
		// poll from restarting the same line.
		StopAllCoroutines(); textsequence++;
		// Random.Range with int bounds excludes the upper bound, so a one-element array always
		// gives index 0.
		string[] Text = new string[1]; Text[0] = "But.. Claire! Come on!";
		// TypeText runs inside this call up to its first wait, so the text is already cleared and
		// its first letter shown before FixedUpdate returns.
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		// Turns on this object's Renderer so the bubble is visible while the line types.
		GetComponent<Renderer>().enabled = true; }
		
				if (textsequence == -98) { Fairy.fairy.chosen = Fairy.fairy.alert;
		StopAllCoroutines(); textsequence++;
		// "You have to survive." is 20 characters, so the value reaches -96 about 0.6 + 1.5 = 2.1
		// seconds after this step begins.
		string[] Text = new string[1]; Text[0] = "You have to survive.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		
				if (textsequence == -96) { Fairy.fairy.chosen = Fairy.fairy.alert;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "You know that.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		
				if (textsequence == -94) { Fairy.fairy.chosen = Fairy.fairy.alert;
		StopAllCoroutines(); textsequence++;
		// Three spaces show an empty bubble that still runs the full timing, 3 × 0.03 + 1.5 ≈ 1.59
		// seconds, before -92 is reached.
		string[] Text = new string[1]; Text[0] = "   ";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		
				// Hide step. It passes -96 to RudeBear.Bear's Activate and starts no coroutine, so
				// the value rests at -91.
				if (textsequence == -92) { RudeBear.Bear.GetComponent<RudeBear>().Activate(-96); Fairy.fairy.chosen = Fairy.fairy.normal;
		StopAllCoroutines(); textsequence++;
		GetComponent<Renderer>().enabled = false; }
		
				// Resumes the negative script. Because -91 has no branch, it runs only after
				// Activate(-90) or a direct write to the public textsequence field.
				if (textsequence == -90) { Fairy.fairy.chosen = Fairy.fairy.alert;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Claire, there are plenty of things to live for!";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		
				// Steps -88 to -80 alternate "Like.." with blank pauses under the load sprite set,
				// then lead into the -78 step.
				if (textsequence == -88) { Fairy.fairy.chosen = Fairy.fairy.load;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Like..";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		
				if (textsequence == -86) { Fairy.fairy.chosen = Fairy.fairy.load;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "   ";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		
				if (textsequence == -84) { Fairy.fairy.chosen = Fairy.fairy.load;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Like..";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		
				if (textsequence == -82) { Fairy.fairy.chosen = Fairy.fairy.load;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "   ";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		
				if (textsequence == -80) { Fairy.fairy.chosen = Fairy.fairy.load;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "...";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		
				// Besides switching chosen to dead, this step writes dead[0] straight to the
				// Fairy's SpriteRenderer.
				if (textsequence == -78) { Fairy.fairy.chosen = Fairy.fairy.dead; Fairy.fairy.GetComponent<SpriteRenderer>().sprite = Fairy.fairy.dead[0];
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "   ";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true;
		// Sets Fairy's start flag and turns on its PolygonCollider2D so the fairy can collide once
		// physics takes over.
		Fairy.fairy.start = true; Fairy.fairy.gameObject.GetComponent<PolygonCollider2D>().enabled = true;
		// Adds a Rigidbody2D at runtime, spins it with a small torque and sets its gravity scale
		// to 2, twice Unity's default of 1, so it falls faster.
		Fairy.fairy.gameObject.AddComponent<Rigidbody2D>(); Fairy.fairy.GetComponent<Rigidbody2D>().AddTorque(0.1f);
		// Passes -200 to RudeBear.Bear. This step's blank line then advances the value to -76,
		// which has no branch, so the negative script ends here with the bubble still enabled.
		Fairy.fairy.GetComponent<Rigidbody2D>().gravityScale = 2.0f; RudeBear.Bear.GetComponent<RudeBear>().Activate(-200);
		}
		
		// PLACEHOLDER: WHAT IF YOU JUST LEFT THE ROOM?
		else if (textsequence == -10) { Fairy.fairy.chosen = Fairy.fairy.sad;
		// -10 speaks one line and -8 hides it, so the value rests at -7.
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Come on Claire, we've been here for hours.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		
		else if (textsequence == -8) { Fairy.fairy.chosen = Fairy.fairy.normal;
		StopAllCoroutines(); textsequence++;
		GetComponent<Renderer>().enabled = false; }
		
		// NORMAL
		else if (textsequence == -4) { Fairy.fairy.chosen = Fairy.fairy.alert;
		// No hide step follows -4. Once its line is typed the value rests at -2 with the bubble
		// still shown, until textsequence is set again.
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Press up or W to go through doors.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		
		else if (textsequence == 0) { Fairy.fairy.chosen = Fairy.fairy.sad;
		// The main script from 0 runs line by line through 16, hides at 18 and rests at 19.
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "We're really in for it this time.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 2) { Fairy.fairy.chosen = Fairy.fairy.alert;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Estimated 80% chance of doom.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 4) { Fairy.fairy.chosen = Fairy.fairy.normal;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "We are, colloquially, rather done for.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 6) { Fairy.fairy.chosen = Fairy.fairy.slide;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Ill-omened.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 8) { Fairy.fairy.chosen = Fairy.fairy.load;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Bedeviled.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 10) {
		// Steps 10, 12 and 14 leave chosen alone, so the load sprite set chosen at step 8 stays in
		// use.
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Foreordained.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 12) {
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Beyond recall.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 14) {
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Reprobated.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 16) { Fairy.fairy.chosen = Fairy.fairy.alert;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "It's pretty impressive how many words there\nare to describe how screwed we are.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 18) { Fairy.fairy.chosen = Fairy.fairy.normal;
		StopAllCoroutines(); textsequence++;
		GetComponent<Renderer>().enabled = false; }
		else if (textsequence == 20) { Fairy.fairy.chosen = Fairy.fairy.question;
		// Steps 20 to 26 speak and 28 hides, resting at 29.
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Why did you arbitrarily choose that door?";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 22) { Fairy.fairy.chosen = Fairy.fairy.glitch;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "You assumed a major tone and\na green light meant 'good?'";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 24) { Fairy.fairy.chosen = Fairy.fairy.alert;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "But that was just a pattern of\nfrequencies, and a specific hue.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 26) { Fairy.fairy.chosen = Fairy.fairy.slide;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Neither of those are reasons\nto choose a door.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 28) { Fairy.fairy.chosen = Fairy.fairy.normal;
		StopAllCoroutines(); textsequence++;
		GetComponent<Renderer>().enabled = false; }
		else if (textsequence == 30) { Fairy.fairy.chosen = Fairy.fairy.question;
		// Steps 30 to 36 repeat that shape, with the same first and third lines but different
		// second and fourth lines; 38 hides and the value rests at 39.
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Why did you arbitrarily choose that door?";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 32) { Fairy.fairy.chosen = Fairy.fairy.glitch;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "You assumed a minor tone and\na red wall were a trick?";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 34) { Fairy.fairy.chosen = Fairy.fairy.alert;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "But that was just a pattern of\nfrequencies, and a specific hue.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 36) { Fairy.fairy.chosen = Fairy.fairy.angry;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "And besides, are you that vain that you assume\ninanimate objects are plotting against you?";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 38) { Fairy.fairy.chosen = Fairy.fairy.normal;
		StopAllCoroutines(); textsequence++;
		GetComponent<Renderer>().enabled = false; }
		else if (textsequence == 40) { Fairy.fairy.chosen = Fairy.fairy.load;
		// Steps 40 to 44 speak with no hide step after them, so the value rests at 46 with the
		// last line still shown.
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "So, you tried both doors.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 42) { Fairy.fairy.chosen = Fairy.fairy.alert;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "You assumed that one door is right and one door is wrong.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 44) { Fairy.fairy.chosen = Fairy.fairy.normal;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Press tab, and I'll show you the world objectively.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true;
		}
		
		//GREEN ROOM
		else if (textsequence == 47) {
		// If PlayerPrefs key "2" is 1, the script skips straight to 55 without stopping coroutines
		// or changing sprites; the 55 step does both on the next poll. A missing key reads as 0,
		// and any value other than 1 takes the else path.
		if (PlayerPrefs.GetInt("2", 0) == 1) { textsequence = 55; }
		else { Fairy.fairy.chosen = Fairy.fairy.alert;
		// On this path 47 to 51 speak and 53 hides, resting at 54.
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Hey, we did it!";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		}
		else if (textsequence == 49) { Fairy.fairy.chosen = Fairy.fairy.slide;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "See, you can't let all that flesh get to you.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 51) { Fairy.fairy.chosen = Fairy.fairy.glitch;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Just forget everything you think you know.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 53) { Fairy.fairy.chosen = Fairy.fairy.normal;
		StopAllCoroutines(); textsequence++;
		GetComponent<Renderer>().enabled = false; }
		
		// PLACEHOLDER: HURTING YOURSELF
		else if (textsequence == 55) { Fairy.fairy.chosen = Fairy.fairy.alert;
		// Steps 55 and 57 speak and 59 hides, resting at 60; this block is also where a "2" flag
		// of 1 leads.
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "No, remember to press tab to use me!";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 57) { Fairy.fairy.chosen = Fairy.fairy.slide;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "I can show you the truth.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 59) { Fairy.fairy.chosen = Fairy.fairy.normal;
		StopAllCoroutines(); textsequence++;
		GetComponent<Renderer>().enabled = false; }
		
		// SANITY ONE
		else if (textsequence == 61) {
		// If PlayerPrefs key "3" is 0 or missing, steps 61 to 67 play and the value rests at 68.
		// Any other value jumps to 69 for the second set, which ends at 76 after the 75 hide step.
		if (PlayerPrefs.GetInt("3", 0) == 0) { Fairy.fairy.chosen = Fairy.fairy.alert;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "There's some dihydrogen monoxide down there.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else { textsequence = 69;}
		}
		else if (textsequence == 63) { Fairy.fairy.chosen = Fairy.fairy.question;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Is that bad for you?";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 65) { Fairy.fairy.chosen = Fairy.fairy.slide;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Come on, let's get going.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 67) { Fairy.fairy.chosen = Fairy.fairy.normal;
		StopAllCoroutines(); textsequence++;
		GetComponent<Renderer>().enabled = false; }
		
		// SANITY ZERO
		else if (textsequence == 69) { Fairy.fairy.chosen = Fairy.fairy.question;
		// Also reachable directly by setting 69: steps 69 to 73 speak and 75 hides, resting at 76.
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Why didn't you satisfy the condition?";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 71) { Fairy.fairy.chosen = Fairy.fairy.slide;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Did you think a descending bar was\n indicative of your physical health?";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 73) { Fairy.fairy.chosen = Fairy.fairy.angry;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "I told you to stop thinking with your flesh.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 75) { Fairy.fairy.chosen = Fairy.fairy.normal;
		StopAllCoroutines(); textsequence++;
		GetComponent<Renderer>().enabled = false; }
		
		// PLACEHOLDER: LATCH ROOM
		else if (textsequence == 77) { Fairy.fairy.chosen = Fairy.fairy.alert;
		// From 77 on, the script runs in short blocks, each ending one below the next block's
		// trigger: 81 rests at 82, 87 at 88 and 95 at 96. Each later block therefore needs its own
		// Activate.
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "By the way, you can still move\naround when you're using me.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 79) { Fairy.fairy.chosen = Fairy.fairy.glitch;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "There's something strange about this room.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 81) { Fairy.fairy.chosen = Fairy.fairy.normal;
		StopAllCoroutines(); textsequence++;
		GetComponent<Renderer>().enabled = false; }
		else if (textsequence == 83) { Fairy.fairy.chosen = Fairy.fairy.alert;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Hey, look. We're going left this time!";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 85) { Fairy.fairy.chosen = Fairy.fairy.sad;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = ".. It's quite disconcerting.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 87) { Fairy.fairy.chosen = Fairy.fairy.normal;
		StopAllCoroutines(); textsequence++;
		GetComponent<Renderer>().enabled = false; }
		else if (textsequence == 89) { Fairy.fairy.chosen = Fairy.fairy.alert;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Here, this room has two sections.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 91) { Fairy.fairy.chosen = Fairy.fairy.load;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "I'll disassemble it into parts for you.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 93) { Fairy.fairy.chosen = Fairy.fairy.slide;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Activate the latch and we can leave.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 95) { Fairy.fairy.chosen = Fairy.fairy.normal;
		StopAllCoroutines(); textsequence++;
		GetComponent<Renderer>().enabled = false; }
		
		// PLACEHOLDER: LAB ROOM!!
		else if (textsequence == 97) { Fairy.fairy.chosen = Fairy.fairy.alert;
		// Steps 97 and 99 speak and 101 hides, resting at 102.
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "There's a switch over there!";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 99) { Fairy.fairy.chosen = Fairy.fairy.slide;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Activate it in the same way you'd go through a door!";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 101) { Fairy.fairy.chosen = Fairy.fairy.normal;
		StopAllCoroutines(); textsequence++;
		GetComponent<Renderer>().enabled = false; }
		
		// PLACEHOLDER: PARSING ROOM!!
		else if (textsequence == 103) { Fairy.fairy.chosen = Fairy.fairy.load;
		// Steps 103 to 107 speak and 109 hides, resting at 110.
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Wow, too many variables here!\nI'll parse them into one string.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 105) { Fairy.fairy.chosen = Fairy.fairy.load;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "I'll just.. put this here.. and this here.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 107) { Fairy.fairy.chosen = Fairy.fairy.slide;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "That'll do!";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 109) { Fairy.fairy.chosen = Fairy.fairy.normal;
		StopAllCoroutines(); textsequence++;
		GetComponent<Renderer>().enabled = false; }
		
		else if (textsequence == 111) { Fairy.fairy.chosen = Fairy.fairy.sad;
		// Steps 111 and 113 speak and 115 hides, resting at 116.
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "This is bad!";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 113) { Fairy.fairy.chosen = Fairy.fairy.angry;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Satellites interfere with my screen!";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 115) { Fairy.fairy.chosen = Fairy.fairy.normal;
		StopAllCoroutines(); textsequence++;
		GetComponent<Renderer>().enabled = false; }
		else if (textsequence == 117) { Fairy.fairy.chosen = Fairy.fairy.glitch;
		StopAllCoroutines(); textsequence++;
		// Unlike every other step, this one fills 14 lines; Random.Range(0, 14) picks an index
		// from 0 to 13, so each run of 117 can show a different line.
		string[] Text = new string[14];
		Text[0] = "Zzt pchow tah tah tah k-poot paff!";
		Text[1] = "B-b-bzzt ka-kaw! Ka-kaw! Ch-ch-ch-ch.. pzzt.";
		Text[2] = "P-pow p-pow pow pow p-p-pow pow pow\nmuay muay muay muay kick to face.";
		Text[3] = "Zzztttt. Printer jam. Bzzzt. Ping.";
		Text[4] = "Boop boop beep boop boop boop boop boop beep beep beep boop.";
		Text[5] = "Welcome to AOL.\nYou have email.";
		Text[6] = "403. 404. 405. 406.";
		Text[7] = "Exception: An array of length '3' is expected.";
		Text[8] = "Failed to parse.";
		Text[9] = "I-Izzzt, tch-tch. Bzzzzzzt.";
		Text[10] = "S-series of\nTubes.";
		Text[11] = "Nzzzzzzt. Bzzt. Kaput.";
		Text[12] = "F..zzt. Magnets. H..zzt.. work?";
		Text[13] = "L.. Leap Day William, Leap.. Dzzt.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 119) { Fairy.fairy.chosen = Fairy.fairy.glitch;
		// This hide step keeps the glitch sprite set instead of switching back to normal, and the
		// value rests at 120.
		StopAllCoroutines(); textsequence++;
		GetComponent<Renderer>().enabled = false; }
		
		// PLACEHOLDER: SCREEN ROOM!!
		else if (textsequence == 121) { Fairy.fairy.chosen = Fairy.fairy.sad;
		// Steps 121 and 123 speak and 125 hides, resting at 126; then 127 speaks and 129 hides,
		// resting at 130.
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "More satellites! You'll have to plan ahead!";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 123) { Fairy.fairy.chosen = Fairy.fairy.alert;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Remember to think about all the conditions!";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 125) { Fairy.fairy.chosen = Fairy.fairy.normal;
		StopAllCoroutines(); textsequence++;
		GetComponent<Renderer>().enabled = false; }
		else if (textsequence == 127) { Fairy.fairy.chosen = Fairy.fairy.slide;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Ah, so much free space!";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 129) { Fairy.fairy.chosen = Fairy.fairy.normal;
		StopAllCoroutines(); textsequence++;
		GetComponent<Renderer>().enabled = false; }
		
		// PLACEHOLDER: SPACE ROOM!!
		else if (textsequence == 131) { Fairy.fairy.chosen = Fairy.fairy.slide;
		// Steps 131 to 135 speak and 137 hides, resting at 138; then 139 and 141 speak and 143
		// hides, resting at 144.
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Systems operational!";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 133) { Fairy.fairy.chosen = Fairy.fairy.load;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Here, I can do some economic appraisal for you.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 135) { Fairy.fairy.chosen = Fairy.fairy.load;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Just give me something and\nI'll tell you what it's worth.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 137) { Fairy.fairy.chosen = Fairy.fairy.normal;
		StopAllCoroutines(); textsequence++;
		GetComponent<Renderer>().enabled = false; }
		else if (textsequence == 139) { Fairy.fairy.chosen = Fairy.fairy.slide;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Wow, there's something of great value in here!";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 141) { Fairy.fairy.chosen = Fairy.fairy.slide;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Let's get it!";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 143) { Fairy.fairy.chosen = Fairy.fairy.normal;
		StopAllCoroutines(); textsequence++;
		GetComponent<Renderer>().enabled = false; }
		
		// PLACEHOLDER: SOUL ROOM!!
		else if (textsequence == 145) { Fairy.fairy.chosen = Fairy.fairy.slide;
		// The longest run: 145 through 163 speak ten lines in a row, and 165 hides, resting at
		// 166.
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Wow, that coin must be worth a lot!";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 147) { Fairy.fairy.chosen = Fairy.fairy.question;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "I wonder whose it was!";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 149) { Fairy.fairy.chosen = Fairy.fairy.normal;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "By the way, Claire!";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 151) { Fairy.fairy.chosen = Fairy.fairy.alert;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Claire!";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 153) { Fairy.fairy.chosen = Fairy.fairy.glitch;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "C-l-a-i-r-e!";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 155) { Fairy.fairy.chosen = Fairy.fairy.angry;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "CLAIRE!";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 157) { Fairy.fairy.chosen = Fairy.fairy.load;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "...";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 159) { Fairy.fairy.chosen = Fairy.fairy.question;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "What's a DETHKUBE?";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 161) { Fairy.fairy.chosen = Fairy.fairy.normal;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Because there's a DETHKUBE in this room.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 163) { Fairy.fairy.chosen = Fairy.fairy.slide;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "Just so you know.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 165) { Fairy.fairy.chosen = Fairy.fairy.normal;
		StopAllCoroutines(); textsequence++;
		GetComponent<Renderer>().enabled = false; }
		
		else if (textsequence == 167) { Fairy.fairy.chosen = Fairy.fairy.alert;
		// Steps 167 to 173 speak and 175 hides, resting at 176; 171 and 173 show the same text
		// under different sprite sets.
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "HE CAN CHANGE WHERE THE DOORS LEAD.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 169) { Fairy.fairy.chosen = Fairy.fairy.sad;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "HE'S MAKING MY PARAMETERS VARY WITH TIME.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 171) { Fairy.fairy.chosen = Fairy.fairy.angry;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "YOU HAVE TO DEFEAT HIM.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 173) { Fairy.fairy.chosen = Fairy.fairy.alert;
		StopAllCoroutines(); textsequence++;
		string[] Text = new string[1]; Text[0] = "YOU HAVE TO DEFEAT HIM.";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
		else if (textsequence == 175) { Fairy.fairy.chosen = Fairy.fairy.normal;
		StopAllCoroutines(); textsequence++;
		GetComponent<Renderer>().enabled = false; }
		
		// ANGRY COIN
		else if (textsequence == 500) { Fairy.fairy.chosen = Fairy.fairy.alert;
		// Sets 499 instead of incrementing, so TypeText's final step returns the value to 500 and
		// the line repeats with a new pitch. At 35 characters each pass lasts about 1.05 + 1.5 =
		// 2.55 seconds, and the loop ends only when textsequence is set to another value.
		StopAllCoroutines(); textsequence = 499;
		string[] Text = new string[1]; Text[0] = "Shit shit shit shit shit shit shit!";
		StartCoroutine (TypeText (Text[Random.Range(0, Text.Length)]));
		GetComponent<Renderer>().enabled = true; }
	}
}
