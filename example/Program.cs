/*
 * Lays out the first scene, then reads one command per line from standard input, echoes it and
 * prints its result. Each command either runs frames of Engine, presses a key for one frame, or
 * finds a component by type name and uses reflection to call a method, deliver a trigger hit or
 * list its fields. Each command gives one reply: "ok", an error line, or for show and prefs the
 * listing itself.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: lays out the first scene, then plays Unity's part for the commands read from standard
/// input: wait SECONDS, key KEYCODE, click COMPONENT METHOD [ARG], hit COMPONENT OBJECT, show COMPONENT, prefs.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		// Install must run first, because it sets the build list and the layout action that Load
		// uses.
		Scenes.Install ();
		// Loads build entry 0, which is Splash.
		Engine.Load (Engine.Levels[0]);
		string line;
		while ((line = Console.ReadLine ()) != null)
		{
			// Splitting with empty entries removed allows repeated spaces; a blank line gives no
			// words, so it is neither echoed nor answered.
			var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			Console.WriteLine ("> " + line.Trim ());
			Console.WriteLine (Command (words));
		}
	}

	static string Command (string[] words)
	{
		float seconds;
		KeyCode key;
		// The number is parsed with the invariant culture, so "0.5" means half a second on any
		// locale; wait 1 runs Round(1 / 0.02) = 50 frames.
		if (words[0] == "wait" && words.Length == 2 && float.TryParse (words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			Engine.Run (seconds);
		else if (words[0] == "key" && words.Length == 2 && Enum.TryParse (words[1], out key))
		{
			// Engine clears pressed keys at the end of each frame, so the press is seen only by
			// the single 0.02 s frame run next.
			Engine.Press (key);
			Engine.Run (0.02f);
		}
		else if (words[0] == "click" && words.Length >= 3)
		{
			var component = Find (words[1]);
			// The lookup finds only public methods.
			var method = component == null ? null : component.GetType ().GetMethod (words[2]);
			if (method == null)
				return component == null ? "no active component " + words[1] : "no method " + words[2];
			int number;
			// A fourth word becomes the only argument: an int when it parses ("3" gives 3),
			// otherwise the raw string ("City" gives "City"). Any words after the fourth are
			// ignored.
			var args = words.Length < 4 ? new object[0] : new object[] { int.TryParse (words[3], out number) ? number : words[3] };
			return Call (component, method, args);
		}
		else if (words[0] == "hit" && words.Length == 3)
		{
			var component = Find (words[1]);
			var other = GameObject.Find (words[2]);
			if (component == null || other == null)
				return component == null ? "no active component " + words[1] : "no active object " + words[2];
			// Non-public methods are searched too, since a trigger handler need not be public; the
			// other object's Collider is passed, or null when it has none.
			var method = component.GetType ().GetMethod ("OnTriggerEnter", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method == null ? words[1] + " takes no hit" : Call (component, method, other.GetComponent<Collider> ());
		}
		else if (words[0] == "show" && words.Length == 2)
		{
			var component = Find (words[1]);
			if (component == null)
				return "no active component " + words[1];
			// Only fields declared by the component's own class are listed, static ones included,
			// and static fields are read with a null target.
			var fields = component.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
			// Show returns null for value types it cannot print, and those fields are dropped from
			// the listing.
			return string.Join ("\n", fields.Select (f => Show (f.Name, f.GetValue (f.IsStatic ? null : component))).Where (s => s != null));
		}
		else if (words[0] == "prefs" && words.Length == 1)
			return string.Join ("\n", Engine.Prefs.OrderBy (p => p.Key).Select (p => p.Key + ": " + p.Value));
		else
			return "unknown command: " + string.Join (" ", words);
		// Only wait and key reach this line, and they report ok after their frames have run.
		return "ok";
	}

	static Component Find (string typeName)
	{
		// The name must be a full type name in the assembly that holds UIManager. The result is a
		// component of that type on the first active object, or null.
		var type = typeof (UIManager).Assembly.GetType (typeName);
		return type == null ? null : (Component)UnityEngine.Object.FindObjectOfType (type);
	}

	static string Call (Component component, MethodInfo method, params object[] args)
	{
		try
		{
			method.Invoke (component, args);
			return "ok";
		}
		catch (Exception e)
		{
			// Invoke wraps an exception thrown by the method in TargetInvocationException, so the
			// inner exception is reported when there is one.
			var error = e.InnerException ?? e;
			return error.GetType ().Name + ": " + error.Message;
		}
	}

	static string Show (string name, object value)
	{
		// Convert with the invariant culture prints 0.5f as 0.5 and true as True.
		if (value is bool || value is int || value is float || value is string)
			return name + ": " + Convert.ToString (value, CultureInfo.InvariantCulture);
		if (value is GameObject)
			return name + ": " + (((GameObject)value).activeSelf ? "on" : "off");
		if (value is Text)
			return name + ": " + ((Text)value).text;
		if (value is Image)
			return name + ": fill " + ((Image)value).fillAmount.ToString (CultureInfo.InvariantCulture) + ", sprite " + (((Image)value).sprite ? ((Image)value).sprite.name : "none");
		if (value is Slider)
			return name + ": " + ((Slider)value).value.ToString (CultureInfo.InvariantCulture);
		if (value is AudioSource)
			return name + ": " + (((AudioSource)value).mute ? "muted" : "not muted");
		return null;
	}
}
