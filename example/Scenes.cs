// The start's scenes: it does the part of the engine's scene files, building the menu and play
// scenes from the real scripts with blank placeholders in place of the editor's objects and art.
using System;
using System.Linq;
using System.Reflection;
using MoreMountains.HighroadEngine;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
{
	// Objects that the scripts only ever show start hidden, as in the scene files.
	static readonly string[] Hidden = { "GoTumb", "GoRing", "heartt4", "soundMenuObject" };

	/// <summary>A fresh player on the given folder: registers the scenes and the resource, loads the menu and runs its first frame.</summary>
	public static void Boot(string folder)
	{
		Engine.Reset();
		Application.persistentDataPath = folder;
		Engine.AddScene("Menu", Menu);
		Engine.AddScene("LoadingScreen", Play);
		var challenge = new GameObject("Challenge1");
		Add(challenge, typeof(Challenge));
		Engine.AddResource("Challenge1", challenge);
		SceneManager.LoadScene("Menu");
		Engine.Frame();
	}

	static void Menu()
	{
		var data = new GameObject("GameData");
		foreach (var type in new[] { typeof(BGSound), typeof(ExistingDBScript), typeof(UpdateSQLData), typeof(GoogleMobileAdsDemoScript) })
			Add(data, type);

		var ui = (UIManagerSplash)Add(new GameObject("UIManagerSplash"), typeof(UIManagerSplash));
		foreach (var panel in typeof(UIManagerSplash).GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.GetValue(ui)).OfType<MonoBehaviour>())
			panel.gameObject.SetActive(panel == ui.splashPanel);
		ui.splashPanel.SettingBackground.rectTransform.localScale = new Vector3(0, 0, 0);

		var button = new GameObject("FloatingButton");
		((RectTransform)button.transform).rect = new Rect(0, 0, 300, 100);
		var image = button.AddComponent<UnityEngine.UI.Image>();
		image.sprite = new Sprite { name = "FloatingButton", rect = new Rect(0, 0, 100, 50) };
		image.preserveAspect = true;
		button.AddComponent<BoxCollider2D>();
		button.AddComponent<ConstantForce2D>();
		Add(button, typeof(BoxColliderSize));
		((CForce)Add(button, typeof(CForce))).speed = 40;
	}

	static void Play()
	{
		Add(new GameObject("DemonstratorManager"), typeof(DemonstratorManager));
		Add(new GameObject("UIManager"), typeof(UIManager));
		Add(new GameObject("MissionManager"), typeof(MissionManager));
		var wheel = new GameObject("Wheel");
		wheel.AddComponent<Rigidbody>();
		((ExampleWheelController)Add(wheel, typeof(ExampleWheelController))).acceleration = 2;
	}

	/// <summary>
	/// Adds the script and wires each public field the editor would: a blank placeholder named after
	/// the field, a child of the script's object. A field that the owning script also has, by the
	/// same name and type, gets the owner's object, so both name the same screen element.
	/// </summary>
	public static Component Add(GameObject go, Type type, Component owner = null)
	{
		var script = go.AddComponent(type);
		foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance).OrderBy(f => typeof(MonoBehaviour).IsAssignableFrom(f.FieldType)))
		{
			var same = owner?.GetType().GetField(f.Name);
			if (same != null && same.FieldType == f.FieldType)
				f.SetValue(script, same.GetValue(owner));
			else if (f.FieldType.IsArray)
			{
				var items = Array.CreateInstance(f.FieldType.GetElementType(), Count(f.Name));
				for (int i = 0; i < items.Length; i++)
					items.SetValue(Placeholder(script, f.Name + i, f.FieldType.GetElementType()), i);
				f.SetValue(script, items);
			}
			else if (Placeholder(script, f.Name, f.FieldType) is object placeholder)
				f.SetValue(script, placeholder);
		}
		return script;
	}

	// As many as the scripts index.
	static int Count(string field)
	{
		return field == "challengeTexture" ? 15 : field == "Planner" ? 6 : field == "cupShape" ? 2 : field.EndsWith("Shape") ? 3 : 0;
	}

	static object Placeholder(Component owner, string name, Type type)
	{
		if (type == typeof(Texture))
			return new Texture { name = name };
		if (type == typeof(Material))
			return new Material(Shader.Find(name)) { name = name };
		if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
			return null;
		var go = new GameObject(name);
		go.transform.parent = owner.transform;
		if (Hidden.Contains(name))
			go.SetActive(false);
		if (type == typeof(GameObject))
			return go;
		return typeof(MonoBehaviour).IsAssignableFrom(type) ? Add(go, type, owner) : go.AddComponent(type);
	}
}
