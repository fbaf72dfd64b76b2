// The start: does the host's part for the game. It loads the scenes, then reads commands one a
// line from standard input: wait SECONDS, touch NAME, tap NAME MESSAGE, tilt X Y, show NAME.
// PlayerPrefs are kept in prefs.txt in the working directory.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityStandIn;

// Registration must come first: LoadLevel looks the name up among the registered scenes, and an
// unknown name queues index -1, which loads nothing.
Scenes.Register();
Engine.UsePrefsFile("prefs.txt");
Application.LoadLevel("Logo");
// LoadLevel only queues the scene; Flush builds it and wakes its active scripts before the first
// command is read.
Engine.Flush();
string line;
while((line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	// Every word after the command becomes a float, or NaN if it does not parse: "wait x" gives
	// NaN, which fails the >= 0 test and falls to default.
	float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
	// GameObject.Find returns only active objects, so touch and tap can't reach inactive ones;
	// show uses Engine.Named so that it sees those too.
	GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
	switch(words.FirstOrDefault())
	{
		// A blank line splits to no words, so FirstOrDefault gives null and the line is skipped.
		case null:
			break;
		case "wait" when numbers.Length == 1 && numbers[0] >= 0:
			Engine.Run(numbers[0]);
			break;
		case "tilt" when numbers.Length == 2 && !numbers.Contains(float.NaN):
			Input.acceleration = new Vector3(numbers[0], numbers[1], 0f);
			break;
		case "touch" when target != null && GameObject.Find("Player") is GameObject player:
			if(!Engine.Touch(player, target))
			{
				Console.WriteLine("no contact: " + words[1] + " has no enabled collider");
			}
			// Loads any level that the contact asked for before the next command is read.
			Engine.Flush();
			break;
		case "tap" when target != null && words.Length == 3:
			target.SendMessage(words[2]);
			Engine.Flush();
			break;
		case "show" when words.Length == 2 && Engine.Named(words[1]) is GameObject shown:
			Show(shown);
			break;
		default:
			Console.WriteLine("unknown command or object: " + line);
			break;
	}
}

static void Show(GameObject o)
{
	Console.WriteLine(o.name + ": active " + o.activeInHierarchy + ", position " + o.transform.position + ", rotation " + o.transform.eulerAngles);
	foreach(Component c in o.GetComponents<Component>())
	{
		// Transform maps to null and is left out, since the header line already shows its position
		// and rotation; types not listed print only their name.
		string state = c switch
		{
			TextMesh t => "text \"" + t.text?.Replace("\n", "\\n") + "\"",
			UnityEngine.UI.Text t => "text \"" + t.text + "\"",
			Renderer r => "enabled " + r.enabled + ", material " + r.material.name + ", alpha " + r.material.color.a.ToString("0.##", CultureInfo.InvariantCulture) + ", texture " + r.material.mainTexture?.name,
			Animation a => "last played " + a.lastPlayed,
			Animator a => "fade " + a.GetInteger("fade"),
			UnityEngine.UI.Button b => "interactable " + b.interactable,
			Collider2D c2 => "enabled " + c2.enabled,
			ParticleEmitter p => "emit " + p.emit,
			AudioSource s => "played " + s.isPlaying + ", clip " + s.clip?.name,
			Rigidbody r => "velocity " + r.velocity,
			Rigidbody2D r => "velocity " + r.velocity + ", kinematic " + r.isKinematic,
			Ads a => "cached " + a.adCached + ", banner " + a.bannerShown + ", interstitial " + a.adShown,
			Transform => null,
			_ => ""
		};
		if(state != null)
		{
			Console.WriteLine("  " + c.GetType().Name + " " + state);
		}
	}
}
