/*
 * The host: it does Unity's part for the scripts in src/. It loads the start-up scene, or the
 * scene named as its argument, then reads one command a line and runs frames of 1/60 s:
 *   wait S            runs S seconds of frames
 *   mouse X Y         moves the pointer to that screen pixel
 *   down, up          press and release the mouse button
 *   escape            presses Escape for one frame
 *   click METHOD NAME calls METHOD on the scripts of the active object NAME, as a button's OnClick
 *   hit A | B         reports a contact between the active objects A and B
 *   look              prints each active object with a UI component and what it shows
 * It ends at the end of its input, or when the game calls Application.Quit.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "Logo");
		for (string line; !Engine.quit && (line = Console.ReadLine()) != null;) Do(line);
	}

	// A launch: static fields start fresh, as when the game starts, and the first scene loads.
	public static void Start(string scene)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Fresh(typeof(Engine).Assembly);
		Fresh(typeof(LevelScript).Assembly);
		Scenes.Register();
		Engine.LoadLevel(scene);
	}

	public static void Do(string line)
	{
		var words = line.Trim().Split(' ', 2);
		var rest = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "wait":
				for (int n = (int)Math.Round(float.Parse(rest) * 60); n > 0 && !Engine.quit; n--) Engine.Frame();
				break;
			case "mouse":
				var xy = rest.Split(' ');
				Input.mousePosition = new Vector3(float.Parse(xy[0]), float.Parse(xy[1]));
				break;
			case "down":
			case "up":
				Input.held = words[0] == "down";
				break;
			case "escape":
				Input.keys.Add(KeyCode.Escape);
				Engine.Frame();
				Input.keys.Remove(KeyCode.Escape);
				break;
			case "click":
				var method = rest.Split(' ', 2);
				Find(method[1])?.SendMessage(method[0]);
				break;
			case "hit":
				var pair = rest.Split(" | ");
				GameObject a = Find(pair[0]), b = Find(pair[1]);
				if (a && b && !Engine.Contact(a, b)) Console.WriteLine("no contact");
				break;
			case "look":
				Look();
				break;
			case "":
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	static GameObject Find(string name)
	{
		var g = GameObject.Find(name);
		if (!g) Console.WriteLine("no active object: " + name);
		return g;
	}

	static void Look()
	{
		foreach (var g in Engine.objects.Where(g => g.activeInHierarchy))
		{
			var text = g.GetComponent<Text>();
			var slider = g.GetComponent<Slider>();
			var image = g.GetComponent<Image>();
			var raw = g.GetComponent<RawImage>();
			if (!text && !slider && !image && !raw && !g.GetComponent<Button>()) continue;
			var line = g.name;
			if (text && text.enabled) line += ": " + text.text;
			if (slider) line += ": " + slider.value;
			if (image && image.enabled) line += ": fill " + image.fillAmount;
			if (raw && raw.enabled) line += ": " + raw.texture;
			Console.WriteLine(line);
		}
	}

	// Every static field starts over, as when the game starts: set to its default, then its initialiser runs again.
	static void Fresh(Assembly assembly)
	{
		foreach (var t in assembly.GetTypes().Where(t => !t.ContainsGenericParameters && !t.Name.StartsWith("<")))
		{
			foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => !f.IsLiteral && !f.IsInitOnly))
				f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (t.TypeInitializer == null) continue;
			var again = new DynamicMethod("", null, Type.EmptyTypes, t.Module, true);
			var il = again.GetILGenerator();
			il.Emit(OpCodes.Call, t.TypeInitializer);
			il.Emit(OpCodes.Ret);
			again.Invoke(null, null);
		}
	}
}
