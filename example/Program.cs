using System;
using UnityEngine;

// The start: builds the room of the level given (0 to 15, default 0) and plays it from typed keys, one
// command a line: left N, right N, up N, jump N, wait N (N frames of 0.02 s, default 1), tab, fairy ID, claire ID.
public static class Program {
	public static void Main(string[] args) {
		Room.Build(args.Length > 0 ? int.Parse(args[0]) : 0);
		Room.Step();
		string line;
		while ((line = System.Console.ReadLine()) != null) {
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			int n = words.Length > 1 ? int.Parse(words[1]) : 1;
			string axis = words[0] == "left" || words[0] == "right" ? "Horizontal" : words[0] == "up" ? "Vertical" : words[0] == "jump" ? "A" : null;
			if (axis != null) Input.SetAxis(axis, words[0] == "left" ? -1f : 1f);
			if (words[0] == "tab") Input.PressKey(KeyCode.Tab);
			if (words[0] == "fairy") Fairytext.fairy.Activate(n);
			else if (words[0] == "claire") Room.claire.GetComponent<RudeBear>().Activate(n);
			else for (int i = 0; i < n; i++) Room.Step();
			if (axis != null) Input.SetAxis(axis, 0f);
			Print();
		}
	}

	static void Print() {
		var p = Room.claire.transform.position;
		System.Console.WriteLine("t=" + Time.time.ToString("0.00") + " Claire at " + p + " level " + Room.console.GetComponent<Console>().levelnumber);
		if (Room.topleft.GetComponent<GUIText>().enabled) System.Console.WriteLine("  console: " + Room.topleft.GetComponent<GUIText>().text.Replace("\n", "\n           "));
		if (Room.fairyText.GetComponent<Renderer>().enabled) System.Console.WriteLine("  fairy: " + Room.fairyText.GetComponent<TextMesh>().text);
		var rude = Room.claire.GetComponent<RudeBear>().rudetext;
		if (rude.renderer.enabled) System.Console.WriteLine("  Claire: " + rude.GetComponent<TextMesh>().text);
	}
}
