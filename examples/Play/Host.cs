// The host's part: the player's input. Each command is one line: click NAME, key NAME,
// stick NAME X Y, wait N, show NAME.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Turns each typed line into input and frames for the engine, and prints what it finds.
/// </summary>
public static class Host
{
	/// <summary>Starts the game in scene 0.</summary>
	public static void Boot()
	{
		// The builder is set before the first scene starts, so scene 0 can already be built
		// through Scenes.Build.
		Engine.SceneBuilder = Scenes.Build;
		Engine.Start(0);
		// Gives the menu just built its first frame before any command is read.
		Shown();
	}

	/// <summary>A scene just built shows one frame before the player can touch it.</summary>
	static void Shown()
	{
		// This is a loop because a frame may load another scene, which marks it fresh again. Each
		// new scene therefore gets its own first frame, and the loop stops if the game quits.
		while (Scenes.fresh && !Engine.quit)
		{
			// The flag is cleared before the frame, so a load during that frame sets it again and
			// the loop runs once more.
			Scenes.fresh = false;
			Engine.Frame();
		}
	}

	public static void Execute(string line)
	{
		// Runs of spaces collapse, so "click   PlayButton" still gives two words. A blank line
		// gives none and runs no frame.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		switch (words[0])
		{
			// The when guards send a wrong word count to default. For example, "click" alone
			// prints unknown command.
			case "click" when words.Length == 2:
				// GameObject.Find returns only active objects, so a button under an inactive panel
				// is reported as missing.
				GameObject button = GameObject.Find(words[1]);
				if (button == null) { Console.WriteLine("no active object named " + words[1]); return; }
				// The message reaches any OnClick, such as UIEventListener's, which calls its
				// onClick; with DontRequireReceiver nothing fails when no component handles it.
				button.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
				Engine.Frame();
				break;
			case "key" when words.Length == 2:
				Engine.HoldKey(words[1]);
				Engine.Frame();
				break;
			// Invariant culture means "0.5" parses the same on any machine. If an axis fails to
			// parse, the line goes to default.
			case "stick" when words.Length == 4 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
					&& float.TryParse(words[3], NumberStyles.Float, CultureInfo.InvariantCulture, out float y):
				GameObject stick = GameObject.Find(words[1]);
				if (stick == null || stick.GetComponent<EasyJoystick>() == null) { Console.WriteLine("no active stick named " + words[1]); return; }
				// The axis stays set after this frame, so the stick keeps moving every later frame
				// until "stick NAME 0 0" lets it go.
				stick.GetComponent<EasyJoystick>().JoystickAxis = new Vector2(x, y);
				Engine.Frame();
				break;
			case "wait" when words.Length == 2 && int.TryParse(words[1], out int frames):
				// A count of 0 or below runs no frames, and the loop ends early if the game quits.
				for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame();
				break;
			case "show" when words.Length == 2:
				Show(words[1]);
				break;
			default:
				Console.WriteLine("unknown command: " + line.Trim());
				break;
		}
		// Commands that get this far let any scene they loaded show one frame before the next
		// command.
		Shown();
	}

	static void Show(string name)
	{
		// OrderBy puts active objects first, because false sorts before true. So if an active and
		// an inactive object share a name, the active one wins. Unlike Find, inactive objects can
		// still be shown.
		GameObject go = Engine.SceneObjects.OrderBy(g => !g.activeInHierarchy).FirstOrDefault(g => g.name == name);
		if (go == null) { Console.WriteLine("no object named " + name); return; }
		Console.WriteLine(go.name + " active=" + go.activeInHierarchy + " tag=" + go.tag + " position=" + go.transform.position);
		foreach (Component c in go.GetComponents<Component>())
			if (!(c is Transform)) Console.WriteLine("  " + c.GetType().Name + ":" + Values(c, "    "));
	}

	/// <summary>The public plain values of an object, and one level into its [Serializable] classes.</summary>
	static string Values(object o, string indent)
	{
		string plain = "", nested = "";
		foreach (MemberInfo m in o.GetType().GetMembers(BindingFlags.Instance | BindingFlags.Public))
		{
			// Members inherited from Component, Object and object are skipped, so only what the
			// component's own type hierarchy adds is listed.
			if (m.DeclaringType == typeof(Component) || m.DeclaringType == typeof(UnityEngine.Object) || m.DeclaringType == typeof(object)) continue;
			// Methods, events and indexed properties give no type and are skipped.
			Type type = m is FieldInfo f ? f.FieldType : m is PropertyInfo p && p.GetIndexParameters().Length == 0 ? p.PropertyType : null;
			if (type == null) continue;
			object value = m is FieldInfo fi ? fi.GetValue(o) : ((PropertyInfo)m).GetValue(o);
			// Plain values print on the header line. Serializable non-component classes and arrays
			// of them nest, but only while indent is set; the inner call passes null, which stops
			// at one level.
			if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Vector2) || type == typeof(Vector3))
				plain += " " + m.Name + "=" + Convert.ToString(value, CultureInfo.InvariantCulture);
			else if (indent != null && type.IsDefined(typeof(SerializableAttribute)) && value != null && !typeof(Component).IsAssignableFrom(type))
				nested += "\n" + indent + m.Name + ":" + Values(value, null);
			else if (indent != null && type.IsArray && type.GetElementType().IsDefined(typeof(SerializableAttribute)) && value != null)
			{
				int i = 0;
				// Each element is labelled with its index. For example, the five weapons print as
				// Weapons[0] to Weapons[4].
				foreach (object item in (IEnumerable)value) nested += "\n" + indent + m.Name + "[" + i++ + "]:" + Values(item, null);
			}
		}
		return plain + nested;
	}
}
