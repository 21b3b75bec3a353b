// The engine's part for the store screen: saves the Key=Value arguments, loads the scene, sends
// Start and Update, prints where each texture ended up, then feeds the "x,y" and "back" arguments.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	static readonly string[] textures = { "StoreBg", "Title", "BackBtn", "HomeBtn", "LUnlockBtn", "LUnlockBuyBtn",
		"MoreGameBtn", "NoAdsBtn", "NoAdsBuyBtn", "SoundBtn", "BoardBg" };

	public static void Main (string[] args) {
		Load (args);
		foreach (var arg in args) Tap (arg);
	}

	public static void Load (string[] args) {
		foreach (var pair in args.Where (a => a.Contains ('=')).Select (a => a.Split ('='))) {
			if (int.TryParse (pair [1], out int number)) PlayerPrefs.SetInt (pair [0], number);
			else PlayerPrefs.SetString (pair [0], pair [1]);
		}
		Application.LoadLevel ("Store");
		var objects = textures.Select (name => new GameObject (name)).ToArray ();
		foreach (var o in objects) o.AddComponent<GUITexture> ();
		new GameObject ("Store").AddComponent<Store> ();
		new GameObject ("WebViewTest").AddComponent<WebViewTest> ();
		foreach (var o in GameObject.scene.ToArray ()) o.SendMessage ("Start");
		// The last tween ends at 1.6 s, on frame 96.
		for (int frame = 0; frame < 100; frame++) Frame ();
		foreach (var o in objects) {
			var r = o.guiTexture.GetScreenRect ();
			Console.WriteLine (o.activeSelf ? $"{o.name} {r.x}, {r.y}, {r.width} x {r.height}" : o.name + " hidden");
		}
	}

	/// <summary>Holds the mouse button down at "x,y", or presses the back key, for one frame.</summary>
	public static void Tap (string arg) {
		var xy = arg.Split (',');
		if (arg == "back") Input.escapeDown = true;
		else if (xy.Length == 2) {
			Input.mousePosition = new Vector3 (float.Parse (xy [0]), float.Parse (xy [1]), 0);
			Input.mouseHeld = true;
		}
		else return;
		Frame ();
		Input.mouseHeld = Input.escapeDown = false;
	}

	static void Frame () {
		foreach (var o in GameObject.scene.ToArray ().Where (o => o.activeSelf)) o.SendMessage ("Update");
	}
}
