// Stand-in for the iTween plugin (outside code): FadeTo and MoveTo, written from the game's calls.
// A tween runs as a component on the tweened object over the engine's frames, linear or eased out,
// on scaled time or, with "ignoretimescale", on unscaled time, then sends its "oncomplete".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	Renderer fading;
	float alphaFrom, alphaTo;
	Vector3 from, to;
	bool moving, local;
	float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for(int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	/// <summary>Fades the alpha of the object's renderer material to "a".</summary>
	public static void FadeTo(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args);
		tween.fading = target.GetComponent<Renderer>();
		if(tween.fading != null)
		{
			tween.alphaFrom = tween.fading.material.color.a;
			tween.alphaTo = Number(tween.args, "a", tween.alphaFrom);
		}
	}

	/// <summary>Moves the object to "x", "y" and "z", each optional, in local space with "islocal".</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args);
		tween.moving = true;
		tween.local = tween.args["islocal"] is true;
		tween.from = tween.local ? target.transform.localPosition : target.transform.position;
		tween.to = new Vector3(Number(tween.args, "x", tween.from.x), Number(tween.args, "y", tween.from.y), Number(tween.args, "z", tween.from.z));
	}

	static iTween Launch(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = Hash();
		foreach(DictionaryEntry entry in args)
		{
			tween.args[entry.Key] = entry.Value;
		}
		return tween;
	}

	static float Number(Hashtable args, string key, float otherwise) => args[key] == null ? otherwise : Convert.ToSingle(args[key]);

	void Update()
	{
		elapsed += args["ignoretimescale"] is true ? Time.unscaledDeltaTime : Time.deltaTime;
		float duration = Number(args, "time", 1f);
		float t = duration > 0f ? Math.Min(1f, elapsed / duration) : 1f;
		float k = t >= 1f || "linear".Equals(args["easetype"]) ? t : 1f - (float)Math.Pow(2, -10 * t);
		if(fading != null)
		{
			Color c = fading.material.color;
			c.a = alphaFrom + (alphaTo - alphaFrom) * k;
			fading.material.color = c;
		}
		else if(moving)
		{
			Vector3 position = from + (to - from) * k;
			if(local)
			{
				transform.localPosition = position;
			}
			else
			{
				transform.position = position;
			}
		}
		if(t >= 1f)
		{
			Destroy(this);
			if(args["oncomplete"] is string message)
			{
				(args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(message, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
