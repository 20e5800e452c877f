// The start: boots the menu scene on a folder and lets a person press buttons by typed commands,
// one a line on standard input (see the README).
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Each input line is one command; an exception prints its type and message, and the loop goes
	/// on.
	/// </summary>
	static void Main(string[] args)
	{
		Scenes.Boot(args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "game-scripts"));
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
			}
		}
	}

	public static void Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// dot splits the second word at its dots, as Name.field for set; the length test leaves it
		// empty on a one-word line.
		var dot = words.Length > 1 ? words[1].Split('.') : new string[0];
		if (words.Length == 0)
			return;
		// "wait 1.5" runs Math.Round(1.5 / 0.02) = 75 frames.
		if (words[0] == "wait" && words.Length == 2)
			Engine.Run(Number(words[1]));
		else if (words[0] == "hold" && words.Length == 3 && Enum.TryParse(words[1], out KeyCode key))
		{
			// The key counts as held only for the frames of this command.
			Engine.Held.Add(key);
			Engine.Run(Number(words[2]));
			Engine.Held.Remove(key);
		}
		else if (words[0] == "show" && words.Length == 2)
			Show(words[1]);
		else if (words[0] == "set" && words.Length > 2 && dot.Length == 2 && Script(dot[0], s => s.GetType().GetField(dot[1]) != null) is MonoBehaviour target)
		{
			var f = target.GetType().GetField(dot[1]);
			f.SetValue(target, Convert.ChangeType(string.Join(" ", words.Skip(2)), f.FieldType, CultureInfo.InvariantCulture));
		}
		else if (words.Length <= 2 && words[0].Split('.') is var call && call.Length == 2 && Script(call[0], s => s.GetType().GetMethod(call[1]) != null) is MonoBehaviour script)
			Press(script, script.GetType().GetMethod(call[1]), words.Length > 1 ? words[1] : null);
		else
			Console.WriteLine("Can't do: " + line);
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	// The script on the object of that name, else the first live script whose type has that name.
	static MonoBehaviour Script(string name, Func<MonoBehaviour, bool> fits)
	{
		// fits filters before the name match, so a name selects only a script that has the wanted
		// member; ties go to the first in object and component order.
		var scripts = Engine.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(fits).ToList();
		return scripts.FirstOrDefault(s => s.gameObject.name == name) ?? scripts.FirstOrDefault(s => s.GetType().Name == name);
	}

	static void Press(MonoBehaviour script, MethodInfo method, string arg)
	{
		if (!script.gameObject.activeInHierarchy)
		{
			Console.WriteLine(script.gameObject.name + " is not shown");
			return;
		}
		// Every parameter receives the same single argument: a GameObject parameter takes the
		// first live object of that name and throws if there is none, and any other is converted
		// from the text.
		var args = method.GetParameters().Select(p => p.ParameterType == typeof(GameObject)
			? Engine.Objects.First(o => o.name == arg) : Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
		// DoNotWrapExceptions lets the method's own exception reach Main's message; a returned
		// IEnumerator is started as a coroutine, which runs to its first yield at once.
		if (method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
			script.StartCoroutine(routine);
	}

	static void Show(string name)
	{
		var found = Script(name, s => true);
		if (found == null)
		{
			Console.WriteLine("Nothing named " + name);
			return;
		}
		foreach (var s in found.gameObject.GetComponents<Component>())
			foreach (var f in s.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				var value = f.GetValue(s);
				// A referenced non-script component whose own object is inactive is marked hidden;
				// a destroyed one converts to false and is not marked.
				bool hidden = value is Component c && !(c is MonoBehaviour) && c && !c.gameObject.activeSelf;
				Console.WriteLine(s.GetType().Name + "." + f.Name + " = " + Describe(value) + (hidden ? " (hidden)" : ""));
			}
	}

	static string Describe(object value)
	{
		// Cases are tried in order, so the specific types must stay above UnityEngine.Object,
		// which would otherwise catch them and print only their name.
		switch (value)
		{
			case UnityEngine.UI.Text text: return text.text;
			case UnityEngine.UI.RawImage image: return image.texture ? image.texture.name ?? Describe(image.texture) : "none";
			case UnityEngine.UI.Image image: return image.fillAmount.ToString(CultureInfo.InvariantCulture);
			case Animation animation: return animation.lastPlayed;
			case AudioSource audio: return audio.isPlaying ? "playing" : "stopped";
			case GameObject go: return go.activeSelf ? "active" : "inactive";
			case MonoBehaviour script: return script.gameObject.activeSelf ? "active" : "inactive";
			case Texture2D texture: return texture.width + " x " + texture.height;
			case Renderer renderer when renderer.material.floats.Count > 0:
				// Each stored float is named by looking its id up in Shader.ids, so a property set
				// through PropertyToID prints as its name followed by its value.
				return string.Join(", ", renderer.material.floats.Select(p => Shader.ids.First(n => n.Value == p.Key).Key + " " + Describe(p.Value)));
			case UnityEngine.Object asset: return asset.name;
			case ICollection items: return items.Count + " items";
			case ValueType v when v.GetType().Namespace == "UnityEngine":
				// A UnityEngine struct is printed field by field; for example, public fields 1, 0
				// and 0 give (1, 0, 0).
				return "(" + string.Join(", ", v.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => Describe(f.GetValue(v)))) + ")";
			default: return Convert.ToString(value, CultureInfo.InvariantCulture);
		}
	}
}
