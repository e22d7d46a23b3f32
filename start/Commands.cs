using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The typed commands: key, hold, click, mouse, wait, show and # comments. Every command runs one
/// frame too.
/// </summary>
public static class Commands {
	public static void Run(string line, TextWriter output) {
		string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) {
			return;
		}
		KeyCode key;
		switch (words[0]) {
		case "key":
			if (words.Length < 2 || !Enum.TryParse(words[1], out key)) {
				output.WriteLine("unknown key: " + line);
				return;
			}
			Input.Press(key);
			Engine.RunFrame();
			break;
		case "hold":
			if (words.Length < 3 || !Enum.TryParse(words[1], out key)) {
				output.WriteLine("usage: hold KEY SECONDS");
				return;
			}
			Input.Hold(key, Seconds(words[2]));
			Engine.RunSeconds(Seconds(words[2]));
			break;
		case "click":
			if (words.Length < 2 || !Engine.Click(words[1])) {
				output.WriteLine("nothing to click named " + (words.Length < 2 ? "" : words[1]));
			}
			Engine.RunFrame();
			break;
		case "mouse":
			if (words.Length < 3) {
				output.WriteLine("usage: mouse X Y");
				return;
			}
			Input.MoveMouse(Seconds(words[1]), Seconds(words[2]));
			Engine.RunFrame();
			break;
		case "wait":
			Engine.RunSeconds(words.Length < 2 ? 0f : Seconds(words[1]));
			break;
		case "show":
			Show(output);
			Engine.RunFrame();
			break;
		default:
			output.WriteLine("unknown command: " + line);
			break;
		}
	}

	static float Seconds(string text) {
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Prints the screen: labels, sprites, buttons, the GUI.Label texts of the last OnGUI pass and
	/// the road ahead of the car.
	/// </summary>
	public static void Show(TextWriter output) {
		foreach (GameObject go in Engine.ActiveObjects()) {
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && label.enabled) {
				output.WriteLine("label " + go.name + ": " + label.text.Replace("\n", " / "));
			}
			UISprite sprite = go.GetComponent<UISprite>();
			if (sprite is UIFilledSprite filled) {
				output.WriteLine("sprite " + go.name + " fill " + filled.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
			} else if (sprite != null) {
				output.WriteLine("sprite " + go.name);
			}
		}
		string buttons = string.Join(" ", Engine.ActiveObjects().Where(go => go.GetComponent<GUIClickEventReceiver>() != null).Select(go => go.name));
		if (buttons.Length > 0) {
			output.WriteLine("buttons: " + buttons);
		}
		foreach (string text in GUI.LastLabels) {
			output.WriteLine("gui: " + text);
		}
		GameObject car = Engine.Find("Car");
		if (car == null || LaneManager.Instance == null) {
			return;
		}
		Vector3 position = car.transform.position;
		output.WriteLine(string.Format(CultureInfo.InvariantCulture, "car: lane {0} x {1:0.00} y {2:0.00}", LaneManager.Instance.CurrentLane, position.x, position.y));
		var ahead = Engine.ActiveObjects()
			.Where(go => go.tag != "Untagged" && go.GetComponent<Collider>() != null && go.GetComponent<Collider>().enabled)
			.Select(go => new { go.tag, go.transform.position.x, distance = go.transform.position.z - position.z })
			.Where(item => item.distance >= 0f && item.distance <= 60f)
			.OrderBy(item => item.distance);
		foreach (var item in ahead) {
			output.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} x {1:0.0} at {2:0.0}", item.tag, item.x, item.distance));
		}
	}
}
