// Stand-in for iTween, the tweening asset (this project's copy adds the PARAM_LIST keys). Written from
// the game's calls: each tween is a component on the tweened object that runs over frames, with delay,
// ease, loop, and the oncomplete/onupdate callbacks sent by name. Keys may be PARAM_LIST values or
// iTween's lower-case strings.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeInQuad, easeOutQuad, easeInOutQuad, easeInQuart, easeOutQuart, easeOutQuint, easeInExpo,
		easeOutExpo, easeInOutSine, easeInBack, easeOutBack, easeOutBounce, linear
	}

	public enum LoopType { none, loop, pingPong }

	public enum PARAM_LIST { X, Y, Z, TIME, DELAY, EASE_TYPE, LOOP_TYPE, COLOR, PATH, IS_LOCAL, FROM, TO, CALL_UPDATE_METHOD }

	static readonly string[] PARAM_KEYS = { "x", "y", "z", "time", "delay", "easetype", "looptype", "color", "path", "islocal", "from", "to", "onupdate" };

	enum Kind { Move, Scale, Rotate, Color, Value, PunchRotation, ShakePosition }

	Kind mKind;
	Hashtable mArgs;
	float mTime;
	float mDelay;
	float mElapsed;
	bool mRunning;
	bool mPaused;
	bool mReverse;
	EaseType mEase;
	LoopType mLoop;
	bool mLocal;
	Vector3 mFrom;
	Vector3 mTo;
	Vector3[] mPath;
	Color mFromColor;
	Color mToColor;
	float mFromValue;
	float mToValue;

	#region Entry points

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		// An odd trailing argument is dropped here; iTween logs an error and returns null when the
		// count is odd.
		for (int i = 0; i + 1 < args.Length; i += 2) table[Key(args[i])] = args[i + 1];
		return table;
	}

	static string Key(object key)
	{
		return key is PARAM_LIST p ? PARAM_KEYS[(int)p] : key.ToString().ToLowerInvariant();
	}

	static Hashtable Clean(Hashtable args)
	{
		Hashtable table = new Hashtable();
		foreach (DictionaryEntry e in args) table[Key(e.Key)] = e.Value;
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, Clean(args)); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, Clean(args)); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.Rotate, Clean(args)); }
	/// <summary>
	/// Only this object's colour changes here; iTween also tweens the children unless
	/// includechildren is false.
	/// </summary>
	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, Kind.Color, Clean(args)); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, Kind.Value, Clean(args)); }
	public static void PunchRotation(GameObject target, Hashtable args) { Launch(target, Kind.PunchRotation, Clean(args)); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, Kind.ShakePosition, Clean(args)); }

	/// <summary>Puts the object at the given place at once and tweens it back to where it was.</summary>
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		args = Clean(args);
		bool local = Bool(args, "islocal");
		Vector3 now = local ? target.transform.localPosition : target.transform.position;
		Vector3 from = Axes(args, now);
		if (local) target.transform.localPosition = from; else target.transform.position = from;
		args["x"] = now.x; args["y"] = now.y; args["z"] = now.z;
		Launch(target, Kind.Move, args);
	}

	/// <summary>Sets the scale at once and tweens it back to what it was.</summary>
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		args = Clean(args);
		Vector3 now = target.transform.localScale;
		target.transform.localScale = Axes(args, now);
		args["x"] = now.x; args["y"] = now.y; args["z"] = now.z;
		Launch(target, Kind.Scale, args);
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>())
		{
			t.mPaused = true;
			Destroy(t);
		}
	}

	public static void Pause(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>()) t.mPaused = true;
	}

	public static void Resume(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>()) t.mPaused = false;
	}

	static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		iTween t = target.AddComponent<iTween>();
		t.mKind = kind;
		t.mArgs = args;
		// Only time sets the length here; a speed key, which iTween uses to work out the time, is
		// ignored.
		t.mTime = Float(args, "time", 1f);
		t.mDelay = Float(args, "delay", 0f);
		// Ease and loop type must be enum values here, or the cast throws; iTween also takes their
		// names as strings.
		t.mEase = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : (kind == Kind.Value || kind >= Kind.PunchRotation ? EaseType.linear : EaseType.easeOutExpo);
		t.mLoop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		t.mLocal = Bool(args, "islocal");
	}

	#endregion

	#region Arguments

	static float Float(Hashtable args, string key, float def)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : def;
	}

	static bool Bool(Hashtable args, string key)
	{
		return args.ContainsKey(key) && (bool)args[key];
	}

	static Vector3 Axes(Hashtable args, Vector3 now)
	{
		return new Vector3(Float(args, "x", now.x), Float(args, "y", now.y), Float(args, "z", now.z));
	}

	#endregion

	#region Running

	iTween[] Others()
	{
		return Array.FindAll(GetComponents<iTween>(), t => t != this && t.mRunning && t.mKind == mKind);
	}

	/// <summary>Reads where the tween starts, once its delay is over; a newer tween of the same kind replaces an older one.</summary>
	void Begin()
	{
		foreach (iTween other in Others()) Destroy(other);
		mRunning = true;
		mElapsed = 0;
		Transform tr = transform;
		switch (mKind)
		{
			case Kind.Move:
				mFrom = mLocal ? tr.localPosition : tr.position;
				mPath = mArgs["path"] as Vector3[];
				mTo = mPath != null && mPath.Length > 0 ? mPath[mPath.Length - 1] : Axes(mArgs, mFrom);
				break;
			case Kind.Scale:
				mFrom = tr.localScale;
				mTo = Axes(mArgs, mFrom);
				break;
			case Kind.Rotate:
				mFrom = mLocal ? tr.localEulerAngles : tr.eulerAngles;
				Vector3 to = Axes(mArgs, mFrom);
				mTo = new Vector3(Near(mFrom.x, to.x), Near(mFrom.y, to.y), Near(mFrom.z, to.z));
				break;
			case Kind.PunchRotation:
				mFrom = tr.localEulerAngles;
				mTo = Axes(mArgs, Vector3.zero);
				break;
			case Kind.ShakePosition:
				mFrom = mLocal ? tr.localPosition : tr.position;
				mTo = Axes(mArgs, Vector3.zero);
				break;
			case Kind.Color:
				mFromColor = ReadColor();
				mToColor = mArgs.ContainsKey("color") ? (Color)mArgs["color"] : mFromColor;
				break;
			case Kind.Value:
				// Only numbers are tweened here, read with Convert.ToSingle; iTween's ValueTo also
				// tweens Vector2, Vector3, Color and Rect values.
				mFromValue = Float(mArgs, "from", 0f);
				mToValue = Float(mArgs, "to", 0f);
				break;
		}
	}

	/// <summary>The end angle nearest to the start, so that a turn goes the short way.</summary>
	static float Near(float from, float to)
	{
		float d = Mathf.Repeat(to - from + 180f, 360f) - 180f;
		return from + d;
	}

	void Update()
	{
		if (mPaused) return;
		if (!mRunning)
		{
			mDelay -= Time.deltaTime;
			if (mDelay > 0) return;
			Begin();
		}
		mElapsed += Time.deltaTime;
		float p = mTime <= 0 ? 1f : Mathf.Clamp01(mElapsed / mTime);
		Apply(mReverse ? 1 - p : p);
		if (p < 1f) return;

		if (mLoop == LoopType.none)
		{
			Destroy(this);
			Callback("oncomplete", "oncompletetarget", mArgs.ContainsKey("oncompleteparams") ? mArgs["oncompleteparams"] : null);
			return;
		}
		if (mLoop == LoopType.pingPong) mReverse = !mReverse;
		else if (mKind != Kind.PunchRotation && mKind != Kind.ShakePosition) Apply(0);
		mElapsed = 0;
		mDelay = Float(mArgs, "delay", 0f);
		mRunning = mDelay <= 0;
	}

	void Apply(float p)
	{
		float e = Ease(mEase, p);
		Transform tr = transform;
		switch (mKind)
		{
			case Kind.Move:
				Vector3 pos = mPath != null && mPath.Length > 0 ? OnPath(e) : mFrom + (mTo - mFrom) * e;
				if (mLocal) tr.localPosition = pos; else tr.position = pos;
				break;
			case Kind.Scale:
				tr.localScale = mFrom + (mTo - mFrom) * e;
				break;
			case Kind.Rotate:
				Vector3 rot = mFrom + (mTo - mFrom) * e;
				if (mLocal) tr.localEulerAngles = rot; else tr.eulerAngles = rot;
				break;
			case Kind.PunchRotation:
				// A swing that dies away: three half-waves whose size falls to nothing at the end.
				tr.localEulerAngles = mFrom + mTo * (Mathf.Sin(p * Mathf.PI * 3f) * (1f - p));
				break;
			case Kind.ShakePosition:
				Vector3 shake = p >= 1f ? Vector3.zero : new Vector3(UnityEngine.Random.Range(-mTo.x, mTo.x), UnityEngine.Random.Range(-mTo.y, mTo.y), UnityEngine.Random.Range(-mTo.z, mTo.z)) * (1f - p);
				if (mLocal) tr.localPosition = mFrom + shake; else tr.position = mFrom + shake;
				break;
			case Kind.Color:
				WriteColor(Color.Lerp(mFromColor, mToColor, e));
				break;
			case Kind.Value:
				Callback("onupdate", "onupdatetarget", mFromValue + (mToValue - mFromValue) * e);
				break;
		}
	}

	/// <summary>Moves along the path's points, an even share of the progress for each leg.</summary>
	Vector3 OnPath(float e)
	{
		// The legs are straight lines here; iTween moves along a smoothed curve through the points
		// instead.
		if (mPath.Length == 1) return mPath[0];
		float f = Mathf.Clamp01(e) * (mPath.Length - 1);
		int i = Math.Min((int)f, mPath.Length - 2);
		return Vector3.Lerp(mPath[i], mPath[i + 1], f - i);
	}

	Color ReadColor()
	{
		tk2dBaseSprite sprite = GetComponent<tk2dBaseSprite>();
		if (sprite != null) return sprite.color;
		SpriteRenderer sr = GetComponent<SpriteRenderer>();
		if (sr != null) return sr.color;
		TextMesh text = GetComponent<TextMesh>();
		if (text != null) return text.color;
		Renderer r = GetComponent<Renderer>();
		return r != null ? r.material.color : Color.white;
	}

	void WriteColor(Color c)
	{
		tk2dBaseSprite sprite = GetComponent<tk2dBaseSprite>();
		if (sprite != null) { sprite.color = c; return; }
		SpriteRenderer sr = GetComponent<SpriteRenderer>();
		if (sr != null) { sr.color = c; return; }
		TextMesh text = GetComponent<TextMesh>();
		if (text != null) { text.color = c; return; }
		Renderer r = GetComponent<Renderer>();
		if (r != null) r.material.color = c;
	}

	void Callback(string method, string targetKey, object value)
	{
		if (!mArgs.ContainsKey(method)) return;
		GameObject target = mArgs.ContainsKey(targetKey) ? (GameObject)mArgs[targetKey] : gameObject;
		if (target) target.SendMessage((string)mArgs[method], value, SendMessageOptions.DontRequireReceiver);
	}

	static float Ease(EaseType type, float t)
	{
		const float s = 1.70158f;
		switch (type)
		{
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeOutQuad: return -t * (t - 2);
			case EaseType.easeInOutQuad: return t < 0.5f ? 2 * t * t : -1 + (4 - 2 * t) * t;
			case EaseType.easeInQuart: return t * t * t * t;
			case EaseType.easeOutQuart: return 1 - (float)Math.Pow(1 - t, 4);
			case EaseType.easeOutQuint: return 1 - (float)Math.Pow(1 - t, 5);
			case EaseType.easeInExpo: return t <= 0 ? 0 : (float)Math.Pow(2, 10 * (t - 1));
			case EaseType.easeOutExpo: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
			case EaseType.easeInOutSine: return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1);
			case EaseType.easeInBack: return t * t * ((s + 1) * t - s);
			case EaseType.easeOutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
			case EaseType.easeOutBounce:
				if (t < 1 / 2.75f) return 7.5625f * t * t;
				if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
				if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
				t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
			default: return t;
		}
	}

	#endregion
}
