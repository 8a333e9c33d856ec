/*
 * Wraps UnityEngine.Random behind static members with the same names so that draws can be traced.
 * The value property and both Range overloads pass their result through AnnounceValue, which
 * raises OnNext with the number and the current stack trace. The vector, rotation and color
 * members instead write a Debug.Log line. Setting seed reseeds Unity's generator and also rebuilds
 * the private System.Random from the new seed.
 */
using System;
using System.Diagnostics;

public class Random : System.Random {

	// Keep track of the seed
	private static int _seed;
	private static System.Random rnd;

	/// <summary>
	/// Runs once before the class is first used. Two loads within the same tick get equal seeds,
	/// and so equal rnd sequences.
	/// </summary>
	static Random() {
		_seed = Environment.TickCount;
		rnd = new System.Random (_seed);
	}

    // Optional delegate for value announce debugging
    public static event Action<float, string> OnNext;
    /// <summary>
    /// Returns its input unchanged, since subscribers only observe. The null check comes first, so
    /// a stack trace is built only when someone has subscribed.
    /// </summary>
    private static float AnnounceValue (float _value) {
        if (OnNext != null)
            OnNext (_value, Environment.StackTrace);
        return _value;
    }
    /// <summary>
    /// OnNext takes a float, so the int is converted implicitly. Values beyond 16,777,216 in
    /// magnitude may reach subscribers rounded, while the caller still gets the exact int.
    /// </summary>
    private static int AnnounceValue (int _value) {
        if (OnNext != null)
            OnNext (_value, Environment.StackTrace);
        return _value;
    }

    // Properties, static methods and static properties

    public static float value {
        get { return AnnounceValue (UnityEngine.Random.value); }
    }

	public static int seed{
		get{ 
			return UnityEngine.Random.seed;
		}
		set{ 
            // Inside this setter, value is the incoming seed, not the static value property, so
            // the warning prints the new seed.
            UnityEngine.Debug.LogWarning ("Seen modified: " + value);
			UnityEngine.Random.seed = value;
			_seed = value;
			rnd = new System.Random (_seed);
		}
	}

	public static float Range(float _min, float _max) {
		return AnnounceValue (UnityEngine.Random.Range (_min, _max));
	}

	/// <summary>
	/// Unity's int Range excludes the maximum: Range(0, 3) yields 0, 1 or 2.
	/// </summary>
	public static int Range(int _min, int _max) {
        return AnnounceValue (UnityEngine.Random.Range (_min, _max));
	}

	// insideUnitCircle
	public static UnityEngine.Vector2 insideUnitCircle {
		// Unlike value and Range, this member and those below log a fixed message instead of
		// raising OnNext, so subscribers never see these draws.
		get { 
			UnityEngine.Debug.Log ("Random: insideUnitCircle");
			return UnityEngine.Random.insideUnitCircle; 
		}
	}

	// insideUnitSphere
	public static UnityEngine.Vector3 insideUnitSphere {
		get { 
			UnityEngine.Debug.Log ("Random: insideUnitSphere");
			return UnityEngine.Random.insideUnitSphere; 
		}
	}

	// onUnitSphere
	public static UnityEngine.Vector3 onUnitSphere {
		get { 
			UnityEngine.Debug.Log ("Random: onUnitSphere");
			return UnityEngine.Random.onUnitSphere; 
		}
	}

	// rotation
	public static UnityEngine.Quaternion rotation {
		get { 
			UnityEngine.Debug.Log ("Random: rotation");
			return UnityEngine.Random.rotation; 
		}
	}

	// rotationUniform
	public static UnityEngine.Quaternion rotationUniform {
		get { 
			UnityEngine.Debug.Log ("Random: rotationUniform");
			return UnityEngine.Random.rotationUniform; 
		}
	}

	// ColorHSV
	public static UnityEngine.Color ColorHSV() {
		UnityEngine.Debug.Log ("Random: ColorHSV");
		return UnityEngine.Random.ColorHSV (); 
	}


	// ColorHSV h
	public static UnityEngine.Color ColorHSV(float hueMin, float hueMax) {
		UnityEngine.Debug.Log ("Random: ColorHSV h");
		return UnityEngine.Random.ColorHSV(hueMin, hueMax); 
	}


	// ColorHSV hs
	public static UnityEngine.Color ColorHSV(float hueMin, float hueMax, float saturationMin, float saturationMax) {
		UnityEngine.Debug.Log ("Random: ColorHSV hs");
		return UnityEngine.Random.ColorHSV(hueMin, hueMax, saturationMin, saturationMax); 
	}

	// ColorHSV hsv
	public static UnityEngine.Color ColorHSV(float hueMin, float hueMax, float saturationMin, float saturationMax, float valueMin, float valueMax) {
		UnityEngine.Debug.Log ("Random: ColorHSV hsv");
		return UnityEngine.Random.ColorHSV(hueMin, hueMax, saturationMin, saturationMax, valueMin, valueMax); 
	}

	// ColorHSV hsva
	public static UnityEngine.Color ColorHSV(float hueMin, float hueMax, float saturationMin, float saturationMax, float valueMin, float valueMax, float alphaMin, float alphaMax) {
		UnityEngine.Debug.Log ("Random: ColorHSV hsva");
		return UnityEngine.Random.ColorHSV(hueMin, hueMax, saturationMin, saturationMax, valueMin, valueMax, alphaMin, alphaMax); 
	}

}
