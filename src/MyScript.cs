using UnityEngine;

public class MyScript {
	private MyScript() {}
	
	private static readonly string TAG = "MyScript";
	
	/// <summary>
	/// Logs warning if detects duplicated singletons.
	/// Use:
	/// T = this monobehaviour you're trying to make singleton
	/// instance = intialize a public static variable whose type is T
	/// instanceCtr = initialize an integer to 0 within singleton
	/// </summary>
	public static void SetupSingletonForMonoBehaviour<T>(T thisCallingObject, ref T singletonVariable, ref int instanceCtrVariable) {
		singletonVariable = thisCallingObject;
		instanceCtrVariable++;
		
		if (instanceCtrVariable > 1) {
			Debug.Log(TAG + " warning: detected mutliple instances of " + typeof(T));
		}
	}

	/// <summary>
	/// Maps argValue from [argMin, argMax] onto [effectMin, effectMax] after clamping. Example: 5
	/// in [0,10] onto [1,3] gives 2.
	/// </summary>
	public static float SFXScale (float argValue, float argMin, float argMax, float effectMin, float effectMax){
		if (argValue < argMin) {
			argValue = argMin;
		} else if (argValue > argMax){
			argValue = argMax;
		}
		
		float _subMinArg = argValue - argMin;
		float _subMaxArg = argMax - argMin;
		// When argMin equals argMax the range is zero, _subMinArg is also 0, and effectMin is
		// returned.
		float _fraction = _subMinArg;
		
		if (_subMaxArg != 0) {
			_fraction = _subMinArg / _subMaxArg;
		}
		
		float _difference = effectMax - effectMin;
		return effectMin + (_difference * _fraction);
	}
}
