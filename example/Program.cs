// The host's part: builds the scene the engine would load, then runs a frame of 0.1 s for each line of input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// Resets the engine's static scene and input, then wires a camera, an InputScript, two Image
	/// buttons and three note templates. Frame(0) runs Start of each behaviour in the scene, then a
	/// first Update with deltaTime 0.
	/// </summary>
	public static InputScript BuildScene() {
		Engine.Reset();
		GameObject camera = new GameObject("camera");
		camera.AddComponent<Camera>();
		InputScript input = new GameObject("input").AddComponent<InputScript>();
		input.premiumButton = Button("premium");
		input.normalButton = Button("normal");
		input.whiteKey = Note("white");
		input.blackKey = Note("black");
		input.scratch = Note("scratch");
		// The note templates stay out of the scene, so Frame never updates them and Notes lists
		// only the copies that Instantiate adds.
		Engine.scene.AddRange(new[] { camera, input.gameObject, input.premiumButton, input.normalButton });
		// The engine's first frame at load: Start runs before any click.
		Engine.Frame(0);
		return input;
	}

	static GameObject Button(string name) {
		GameObject button = new GameObject(name);
		button.AddComponent<Image>();
		button.AddComponent<ButtonScript>();
		return button;
	}

	static GameObject Note(string name) {
		GameObject note = new GameObject(name);
		note.AddComponent<NotesScript>();
		return note;
	}

	/// <summary>
	/// Goes in scene order and gives each note a leading space, its name and its position, e.g. "
	/// white (-3.0, 5.0, 0.0)"; the result is empty when no note exists.
	/// </summary>
	public static string Notes() {
		return string.Concat(Engine.scene.Where(o => o.GetComponent<NotesScript>() != null).Select(o => " " + o.name + " " + o.transform.position));
	}

	public static void Main() {
		InputScript input = BuildScene();
		string line;
		while ((line = Console.ReadLine()) != null) {
			// A key name counts for this line's frame only, since Frame clears keysDown, while
			// "name=value" keeps that axis until it is set again; unknown words are skipped.
			foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
				string[] axis = word.Split('=');
				if (word == "premium" || word == "normal") input.SetInputType(word);
				else if (axis.Length == 2 && float.TryParse(axis[1], out float value)) Input.axes[axis[0]] = value;
				else if (Enum.GetNames<KeyCode>().Contains(word)) Input.keysDown.Add(Enum.Parse<KeyCode>(word));
			}
			Engine.Frame(0.1f);
			Console.WriteLine("premium {0} normal {1} |{2}", input.premiumButton.GetComponent<Image>().color,
				input.normalButton.GetComponent<Image>().color, Notes());
		}
	}
}
