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
	/// Prints the screen: labels, sprites (a child as PARENT/NAME), widget colours other than white,
	/// buttons, the GUI.Label texts of the last OnGUI pass, the sounds started and the particle bursts
	/// emitted since the previous show; in the sandbox each object's place, turn and GUITexture; in
	/// the game the car (colour, lane, place, turn, lane marker, speed, field of view, lane shifts
	/// and grazes), the effects, and during a run the road ahead, one line for the same tag at the
	/// same distance.
	/// </summary>
	public static void Show(TextWriter output) {
		foreach (GameObject go in Engine.ActiveObjects()) {
			UIWidget widget = go.GetComponent<UIWidget>();
			if (widget != null && !widget.color.Equals(Color.white)) {
				output.WriteLine("colour " + go.name + " " + Numbers(widget.color));
			}
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && label.enabled) {
				output.WriteLine("label " + go.name + ": " + label.text.Replace("\n", " / "));
			}
			UISprite sprite = go.GetComponent<UISprite>();
			string spriteName = go.transform.parent == null ? go.name : go.transform.parent.name + "/" + go.name;
			if (sprite is UIFilledSprite filled) {
				output.WriteLine("sprite " + spriteName + " fill " + filled.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
			} else if (sprite != null) {
				output.WriteLine("sprite " + spriteName);
			}
		}
		string buttons = string.Join(" ", Engine.ActiveObjects().Where(go => go.GetComponent<GUIClickEventReceiver>() != null).Select(go => go.name));
		if (buttons.Length > 0) {
			output.WriteLine("buttons: " + buttons);
		}
		foreach (string text in GUI.LastLabels) {
			output.WriteLine("gui: " + text);
		}
		foreach ((AudioSource source, float pitch) in AudioSource.TakeStarted()) {
			output.WriteLine("sound " + source.gameObject.name + " pitch " + Numbers(pitch));
		}
		foreach ((ParticleSystem system, int count) in ParticleSystem.TakeBursts()) {
			output.WriteLine("burst " + system.gameObject.name + " " + count);
		}
		GameObject car = Engine.Find("Car");
		if (car == null) {
			ShowObjects(output);
			return;
		}
		Vector3 position = car.transform.position;
		float turn = car.transform.localEulerAngles.y;
		GameObject colour = car.GetComponentInChildren<CarMeshManager>().normalMeshes.FirstOrDefault(mesh => mesh.activeSelf);
		output.WriteLine(string.Format(CultureInfo.InvariantCulture, "car: {0} lane {1} x {2:0.00} y {3:0.00} turn {4:0} marker {5:0.00} speed {6:0} fov {7:0.0} shifts {8} grazes {9}",
			colour == null ? "-" : colour.name, LaneManager.Instance.CurrentLane, position.x, position.y, (int)Math.Round(turn > 180f ? turn - 360f : turn),
			LaneManager.Instance._laneMarker.transform.position.x, GameManager.Instance.ScrollVelocity, Camera.main == null ? 0f : Camera.main.fov,
			GameManager.Instance.LaneShiftCount, GameManager.Instance.GrazeCount));
		ShowEffects(output);
		PlayerStateManager player = PlayerStateManager.Instance;
		if (player != null && player.CurrentState == player.State[(int)PlayerStateManager.StateName.Standby]) {
			return;
		}
		var ahead = Engine.ActiveObjects()
			.Where(go => go.tag != "Untagged" && go.GetComponent<Collider>() != null && go.GetComponent<Collider>().enabled)
			.Select(go => new { go.tag, go.transform.position.x, distance = go.transform.position.z - position.z })
			.Where(item => item.distance >= 0f && item.distance <= 60f)
			.GroupBy(item => item.tag + " x {0} at " + item.distance.ToString("0.0", CultureInfo.InvariantCulture))
			.OrderBy(row => row.First().distance);
		foreach (var row in ahead) {
			output.WriteLine("  " + string.Format(row.Key, string.Join(" ", row.Select(item => item.x.ToString("0.0", CultureInfo.InvariantCulture)))));
		}
	}

	/// <summary>
	/// The sandbox's objects: each one's world position and rotation (Euler angles), and a
	/// GUITexture's pixelInset and colour.
	/// </summary>
	static void ShowObjects(TextWriter output) {
		foreach (GameObject go in Engine.ActiveObjects()) {
			Vector3 position = go.transform.position;
			Vector3 angles = go.transform.rotation.eulerAngles;
			string line = "object " + go.name + " at " + Numbers(position.x, position.y, position.z) + " turn " + Numbers(angles.x, angles.y, angles.z);
			GUITexture texture = go.GetComponent<GUITexture>();
			if (texture != null) {
				Rect inset = texture.pixelInset;
				line += " inset " + Numbers(inset.x, inset.y, inset.width, inset.height) + " colour " + Numbers(texture.color);
			}
			output.WriteLine(line);
		}
	}

	static string Numbers(params float[] values) {
		return string.Join(" ", values.Select(value => value.ToString("0.00", CultureInfo.InvariantCulture)));
	}

	static string Numbers(Color colour) {
		return Numbers(colour.r, colour.g, colour.b, colour.a);
	}

	/// <summary>
	/// The effects line: listener and music on or off, the camera shake left, and the particle
	/// systems that are playing and emitting.
	/// </summary>
	static void ShowEffects(TextWriter output) {
		AudioListener listener = Engine.ActiveObjects().Select(go => go.GetComponent<AudioListener>()).FirstOrDefault(found => found != null);
		GameObject music = Engine.Find("BGM1");
		string line = "fx: sound " + (listener != null && listener.enabled ? "on" : "off");
		line += ", music " + (music != null && music.GetComponentsInChildren<AudioSource>().Any(source => source.isPlaying) ? "on" : "off");
		CamShakeScript shake = Camera.main == null ? null : Camera.main.GetComponent<CamShakeScript>();
		if (shake != null && shake.shakeIntensityAndDuration > 0f) {
			line += ", shake " + shake.shakeIntensityAndDuration.ToString("0.00", CultureInfo.InvariantCulture);
		}
		foreach (GameObject go in Engine.ActiveObjects()) {
			ParticleSystem particles = go.GetComponent<ParticleSystem>();
			if (particles != null && particles.isPlaying && particles.enableEmission) {
				line += ", " + go.name;
			}
		}
		output.WriteLine(line);
	}
}
