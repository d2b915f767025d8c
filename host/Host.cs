// The host: starts the engine stand-in with the four scenes and turns typed commands into what a player
// would cause: button clicks, pointer clicks, keys, the rider's contacts, waiting, and a look at the screen.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host {

	/// <summary>
	/// Scene indexes follow this array, so LoadScene(0) builds Splash; the game's types come from
	/// the assembly holding MainMenu, and a second of frames runs before any command.
	/// </summary>
	public static void Start(string prefsFile) {
		Engine.Reset(typeof(MainMenu).Assembly, prefsFile);
		Engine.Scenes = new Action[] { Scenes.Splash, Scenes.Menu, Scenes.Game, Scenes.Store };
		SceneManager.LoadScene(0);
		Wait(1);
	}

	// One command, then one frame.
	public static void Do(string line) {
		// Splitting once keeps the rest of the line whole, so "look Canvas" gives the command look
		// and the argument Canvas; an empty line gives the word "" and does nothing.
		var word = line.Trim().Split(' ', 2);
		var arg = word.Length > 1 ? word[1].Trim() : null;
		try {
			switch (word[0]) {
				case "": break;
				case "click": Click(arg); break;
				case "touch": Touch(arg); break;
				case "key": Engine.Press(Enum.Parse<KeyCode>(arg, true)); break;
				case "wait": Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
				case "look": Look(arg); break;
				default:
					if (!word[0].Contains('.')) throw new Exception("Unknown command: " + line);
					Call(word[0], arg);
					break;
			}
		}
		catch (Exception e) {
			// Reflection wraps the game's own exception in TargetInvocationException, so the inner
			// message is printed; after any error the frame below still runs.
			Console.WriteLine((e is TargetInvocationException ? e.InnerException : e).Message);
		}
		Engine.Frame();
	}

	static void Wait(float seconds) {
		// Seconds are rounded to whole frames, so zero, a negative time or less than half a frame
		// runs none.
		for (int i = (int)Math.Round(seconds / Engine.FrameSeconds); i > 0; i--) Engine.Frame();
	}

	static GameObject Named(string name) => Engine.Find(name) ?? throw new Exception("No object " + name);

	// Type.Method [arg]: as a button's On Click would call it on the live component of that type.
	static void Call(string name, string arg) {
		var dot = name.IndexOf('.');
		var type = typeof(MainMenu).Assembly.GetType(name[..dot]) ?? throw new Exception("No type " + name[..dot]);
		// Whether an argument was given picks the overload: the first public method of that name
		// with one parameter, or else one with none.
		var m = type.GetMethods().FirstOrDefault(x => x.Name == name[(dot + 1)..] && x.GetParameters().Length == (arg == null ? 0 : 1))
			?? throw new Exception("No method " + name);
		// Instance methods run on the live component that Engine.Find returns for the type.
		var target = m.IsStatic ? null : Engine.Find(type) ?? throw new Exception("No live " + type.Name);
		// The invariant culture makes "0.5" parse as a half whatever the system locale.
		m.Invoke(target, arg == null ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) });
	}

	static void Click(string name) {
		var g = Named(name);
		if (!g.activeInHierarchy) throw new Exception(name + " is not shown");
		var handlers = g.components.OfType<IPointerClickHandler>().ToList();
		if (handlers.Count == 0) throw new Exception("Nothing to click on " + name);
		foreach (var h in handlers) h.OnPointerClick(new PointerEventData());
	}

	// The rider meets the object's collider.
	static void Touch(string name) {
		var c = Named(name).GetComponent<Collider>();
		if (c is null || !c.enabled) throw new Exception("No enabled collider on " + name);
		Engine.Find(typeof(BodyTrigger)).gameObject.SendMessage("OnTriggerEnter", c);
	}

	static void Look(string name) {
		// Without a name every active root object is printed; a named object is printed even while
		// inactive, though only its active children follow.
		foreach (var g in name == null ? Engine.objects.Where(g => g.transform.parent is null && g.activeSelf).ToList() : new() { Named(name) })
			Print(g, "");
	}

	static void Print(GameObject g, string indent) {
		var text = g.GetComponent<Text>();
		var button = g.GetComponent<Button>();
		Console.WriteLine(indent + g.name + (text ? ": " + text.text : "") + (button && !button.interactable ? " (not interactable)" : ""));
		foreach (var t in g.transform.children.Where(t => t.gameObject.activeSelf)) Print(t.gameObject, indent + "  ");
	}
}
