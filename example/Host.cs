/*
 * Runs the game from the console, one typed line at a time. Main registers the scenes, asks for
 * the title page and runs one frame so that the scene is built and started. It then hands each
 * line to Do. Do turns "wait" into frames, "move", "drop" and "poop" into input messages to the
 * object tagged bird, and "click" into a call on the first scene script with a public method of
 * that name. "show" prints the shared static state, the visible texts, images and triggers, and
 * the sounds heard since the last show, then clears that list.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: a console program that does the engine's part. It loads the title page, then turns
/// each typed line into frames, the bird's input or a button click, and shows what a player sees.
/// </summary>
public static class Host
{
	static void Main()
	{
		Scenes.Register();
		SceneManager.LoadScene("TitlePage");
		// LoadScene only sets the pending scene, so without this frame no title page objects would
		// exist before the first command.
		Engine.Frame();
		Console.WriteLine("Title page. Commands: wait S, move X Y, drop, poop, click NAME [TEXT], show, quit.");
		string line;
		// Ends on Application.Quit, on end of input, or on a line that reads quit once trimmed.
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Console.Write(Do(line));
	}

	/// <summary>
	/// Carries out one typed line and returns what it prints.
	/// </summary>
	public static string Do(string line)
	{
		// The limit of 3 keeps the rest of the line as one word, so "click EnterHighScore Ann Lee"
		// passes "Ann Lee". An empty line gives no words, matches no case and falls to "Not
		// understood".
		string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words.FirstOrDefault())
			{
				case "wait":
					// Seconds become frames at 60 a second: "wait 1.5" runs 90 frames and "wait
					// 0.1" runs 6. A negative time runs none.
					for (int i = (int)Math.Round(Number(words[1]) * 60); i > 0 && !Engine.quit; i--)
						Engine.Frame();
					return "";
				case "move":
					// A missing word raises IndexOutOfRangeException and a word that is not a
					// number raises FormatException. Both end in "Not understood".
					return Input("OnMove", new Vector2(Number(words[1]), Number(words[2])));
				case "drop":
					return Input("OnDrop", 1f);
				case "poop":
					return Input("OnPoop", 1f);
				case "click":
					return Click(words[1], words.Length > 2 ? words[2] : null);
				case "show":
					return Show();
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
		}
		// Reached for an unknown word and after a caught exception. Because Click invokes with
		// DoNotWrapExceptions, such an exception thrown inside a clicked script method also lands
		// here.
		return "Not understood: " + line + "\n";
	}

	/// <summary>
	/// Invariant culture, so "0.5" reads the same in any locale.
	/// </summary>
	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	// The bird's PlayerInput sends each action as a message.
	static string Input(string message, object value)
	{
		GameObject bird = Engine.objects.Find(go => go.tag == "bird");
		if (bird == null)
			return "There is no bird.\n";
		// The receiver reads the value with Get<T>, a plain cast, so the boxed type must match: a
		// Vector2 for moves and 1f for a press.
		bird.SendMessage(message, new InputValue(value));
		return "";
	}

	// A button or field calls a public method of a script in the scene, a field with its text.
	static string Click(string name, string text)
	{
		// Objects are searched in scene order and components in the order they were added, so the
		// first match wins. DeclaredOnly keeps inherited methods such as Invoke from being
		// clickable.
		foreach (MonoBehaviour b in Engine.objects.SelectMany(go => go.GetComponents<MonoBehaviour>()))
		{
			MethodInfo m = b.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (m != null)
			{
				// A method with no parameters gets no arguments. Otherwise it gets one, the typed
				// text, or "" when none was typed.
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new object[] { text ?? "" }, null);
				return "";
			}
		}
		return "No button " + name + " here.\n";
	}

	static string Show()
	{
		StringBuilder s = new StringBuilder();
		// The fader survives scene loads and may not exist yet; when it doesn't, its alpha shows
		// as 0.00.
		Fader fader = Engine.objects.Select(go => go.GetComponent<Fader>()).FirstOrDefault(f => f != null);
		s.AppendLine($"scene {Engine.sceneName}, fader {fader?.alpha ?? 0f:0.00}, timeScale {Time.timeScale}");
		s.AppendLine($"game state {CS_startGameACC.gGameState}, hunger {CS_startGameACC.gCurrentHunger}, droppings {CS_startGameACC.gCurrentPoop}, "
			+ $"worms delivered {CS_startGameACC.gwormDelivered}, poop bonus {CS_startGameACC.gPoopBonus}, snakes delivered {CS_startGameACC.gSnakeDelivered}, score {globalCS.gCurrentScore}");
		// Lists every public field of globalCS by reflection, so a field added there shows up here
		// too.
		s.AppendLine(string.Join(", ", typeof(globalCS).GetFields().Select(f => f.Name + " " + f.GetValue(null))) + ", gShow " + CS_MenuControl.gShow);
		GameObject bird = Engine.objects.Find(go => go.tag == "bird");
		s.AppendLine(bird == null ? "bird: none" : $"bird: {bird.transform.position.x:0.00} {bird.transform.position.y:0.00}");
		foreach (GameObject go in Engine.objects)
		{
			if (go.GetComponent<Text>() != null)
				s.AppendLine($"text {go.name}: {go.GetComponent<Text>().text}");
			if (go.GetComponent<Image>() != null)
				s.AppendLine($"image {go.name}: {go.GetComponent<Image>().sprite?.name}");
			if (go.GetComponent<Animator>() != null && go.GetComponent<Animator>().lastTrigger != null)
				s.AppendLine($"animator {go.name}: {go.GetComponent<Animator>().lastTrigger}");
		}
		s.AppendLine("touchable: " + string.Join(", ", Engine.objects.Where(go => go.GetComponent<Collider2D>() != null).Select(go => $"{go.name} {go.transform.position.x:0.00} {go.transform.position.y:0.00}")));
		// Counts objects by name, e.g. "Worm 3".
		s.AppendLine("objects: " + string.Join(", ", Engine.objects.GroupBy(go => go.name).Select(g => g.Key + " " + g.Count())));
		s.AppendLine("sounds: " + string.Join(", ", AudioSource.played));
		// Cleared so that each show lists only the sounds played since the previous one.
		AudioSource.played.Clear();
		return s.ToString();
	}
}
