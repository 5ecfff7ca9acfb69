/*
 * Runs the game's scripts from text commands read on standard input. The static constructor
 * registers Build as the scene builder, so each level load clears the scene and rebuilds it. Build
 * creates named objects and scripts through Make, which also fills each script's public fields by
 * reflection with objects named after those fields. Command handles one line: load a level, run
 * frames, send a message, set an x position, fake a trigger contact, or print the scene. Main
 * loads level 0, then reports each failing command as one error line and keeps reading.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// Objects of the current level by name; Make reuses an entry, so every field with the same
	/// name shares one object.
	/// </summary>
	static Dictionary<string, GameObject> made;

	static Program () {
		Application.sceneBuilder = Build;
	}

	public static void Main () {
		Application.LoadLevel (0);
		for (string line; (line = Console.ReadLine ()) != null;) {
			try {
				Command (line);
			} catch (Exception e) {
				// Script methods run through reflection, whose exceptions arrive wrapped, so the
				// inner message is shown when there is one.
				Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
			}
		}
	}

	public static void Command (string line) {
		// A missing argument throws IndexOutOfRangeException, which Main reports; a blank line
		// matches no case.
		var w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.Length > 0 ? w[0] : "") {
		case "load":
			Application.LoadLevel (int.Parse (w[1]));
			break;
		case "wait":
			// RunFrames runs 60 frames per second, so "wait 0.5" runs 30 frames.
			Application.RunFrames (float.Parse (w[1], CultureInfo.InvariantCulture));
			break;
		case "click":
			// Find skips inactive objects, so clicking a hidden one throws NullReferenceException.
			GameObject.Find (w[1]).SendMessage (w[2]);
			break;
		case "move":
			var t = GameObject.Find (w[1]).transform;
			t.position = new Vector3 (float.Parse (w[2], CultureInfo.InvariantCulture), t.position.y, t.position.z);
			break;
		case "touch":
			// "touch A B" calls A's OnTriggerEnter2D with B's Collider2D.
			GameObject.Find (w[1]).SendMessage ("OnTriggerEnter2D", GameObject.Find (w[2]).GetComponent<Collider2D> ());
			break;
		case "show":
			Show ();
			break;
		}
	}

	static void Show () {
		Console.WriteLine ("level " + Application.loadedLevel + " timeScale " + Number (Time.timeScale));
		foreach (var o in Application.scene) {
			var t = o.transform;
			var line = o.name + (o.activeSelf ? " on" : " off") + " pos=" + Pair (t.position) + " local=" + Pair (t.localPosition) + " scale=" + Pair (t.localScale);
			var text = o.GetComponent<Text> ();
			if (text != null)
				line += " text=\"" + text.text + "\"";
			if (o.GetComponent<Player> ()?.isPlaying == true)
				line += " playing";
			Console.WriteLine (line);
		}
		var prefs = "prefs";
		foreach (var p in PlayerPrefs.saved)
			prefs += " " + p.Key + "=" + p.Value;
		Console.WriteLine (prefs);
	}

	static string Number (float f) {
		return f.ToString ("0.##", CultureInfo.InvariantCulture);
	}

	static string Pair (Vector3 v) {
		return Number (v.x) + "," + Number (v.y);
	}

	public static void Build (int level) {
		made = new Dictionary<string, GameObject> ();
		Make ("Settings", typeof (SettingsScript));
		Make ("AudioCheck", typeof (CheckAudio));
		Make ("Close", typeof (CloseScript));
		foreach (var name in new[] { "Main_Music", "Char_Music", "Level_Complete", "Level_Failed", "Coins_Collect" })
			Make (name, typeof (AudioSource));
		if (level == 0) {
			Make ("play1").transform.position = new Vector3 (0, -60, 0);
			Make ("Title1").transform.position = new Vector3 (0, 120, 0);
			Make ("Home", typeof (HomeManager));
			// The indexer throws unless some Make above already created this name, which here can
			// only have come through a script's field.
			made["levelPanel"].SetActive (false);
			return;
		}
		// Later fields named bikePos resolve to the bike itself.
		made["bikePos"] = Make ("bike", typeof (Collider2D), typeof (ScoreScript), typeof (FinalScoreScript));
		Make ("tire", typeof (Collider2D)).tag = "tire";
		foreach (var name in new[] { "coin1", "coin2", "coin3" })
			Make (name, typeof (Collider2D)).tag = "coin";
		Make ("CoinParticle", typeof (ParticleSystem));
		Make ("target", typeof (Collider2D), typeof (Target));
		Make ("targetPos").transform.position = new Vector3 (290, 0, 0);
		foreach (var name in new[] { "CaptureImagePos", "ScorePanelPos", "CrashCaptureImagePos", "CrashScorePanelPos" })
			Make (name).transform.position = new Vector3 (0, 80, 0);
		Make ("UI", typeof (UIManager));
		Make ("GameManager", typeof (GameManager));
		Make ("AudioManager", typeof (AudioManager));
		foreach (var name in new[] { "pausePanel", "crashPanel", "clearPanel" })
			made[name].SetActive (false);
	}

	/// <summary>
	/// AddComponent runs Awake before the field loop, so a script's Awake still sees these fields
	/// unset; they are filled by the time Start runs.
	/// </summary>
	static GameObject Make (string name, params Type[] parts) {
		if (!made.TryGetValue (name, out var o))
			made[name] = o = new GameObject (name);
		foreach (var type in parts) {
			var part = o.GetComponent (type) ?? o.AddComponent (type);
			if (part is MonoBehaviour)
				foreach (var f in type.GetFields (BindingFlags.Public | BindingFlags.Instance)) {
					if (f.FieldType == typeof (GameObject))
						f.SetValue (part, Make (f.Name));
					else if (f.FieldType == typeof (string))
						f.SetValue (part, "https://example.com/" + f.Name);
					else if (f.FieldType.IsSubclassOf (typeof (Component)))
						f.SetValue (part, Make (f.Name, f.FieldType).GetComponent (f.FieldType));
				}
		}
		return o;
	}
}
