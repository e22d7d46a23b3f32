/*
 * Shared key-value store used by UI and state scripts to pass values such as button-press flags.
 * The first enabled instance's Awake publishes itself and fills six typed dictionaries from
 * inspector key arrays. Afterwards, setters only overwrite keys that already exist, and getters
 * return a default for unknown keys. Neither throws; both log a message. So keys must be
 * registered in the arrays before Awake, and callers must use the same strings.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataSharepoint : MonoBehaviour {
	public static DataSharepoint Instance;
	/// <summary>
	/// Each dictionary holds one value type; the same key string can appear in several of them
	/// independently.
	/// </summary>
	private Dictionary<string, bool> boolDict = new Dictionary<string, bool>();
	private Dictionary<string, RangedInt> rangedIntDict = new Dictionary<string, RangedInt>();
	private Dictionary<string, int> intDict = new Dictionary<string, int>();
	private Dictionary<string, ReferableInt> referableIntDict = new Dictionary<string, ReferableInt>();
	private Dictionary<string, ReferableFloat> referableFloatDict = new Dictionary<string, ReferableFloat>();
	private Dictionary<string, ReferableString> referableStringDict = new Dictionary<string, ReferableString>();
	
	/// <summary>
	/// Fixed length of each key array as created in code; inspector data can change the length.
	/// </summary>
	private static readonly int listSize = 30;
	
	/// <summary>
	/// Filled in the inspector; each entry becomes a key in the matching dictionary at Awake.
	/// </summary>
	public string[] BoolKeys = new string[listSize];
	public string[] IntKeys = new string[listSize];
	public string[] RangedIntKeys = new string[listSize];
	public string[] ReferableIntKeys = new string[listSize];
	public string[] ReferableFloatKeys = new string[listSize];
	public string[] ReferableStringKeys = new string[listSize];
	
	void Awake () {
		Instance = this;
		BuildLists();
	}

	/// <summary>
	/// Dictionary.Add throws on a repeated or null key, so entries within each array must be
	/// distinct and non-null, or Awake stops and the later lists stay unbuilt.
	/// </summary>
	void BuildLists() {
		foreach(string k in BoolKeys) {
			// Bools start false and ints start 0; the reference types start null until a Set call
			// stores an object.
			boolDict.Add(k, false);
		}
		foreach(string k in IntKeys) {
			intDict.Add(k, 0);
		}
		foreach(string k in RangedIntKeys) {
			rangedIntDict.Add(k, null);
		}
		foreach(string k in ReferableIntKeys) {
			referableIntDict.Add(k, null);
		}
		foreach(string k in ReferableFloatKeys) {
			referableFloatDict.Add(k, null);
		}
		foreach(string k in ReferableStringKeys) {
			referableStringDict.Add(k, null);
		}
	}
	
	/// <summary>
	/// The setters never create keys: an unknown key is logged and false is returned, leaving the
	/// store unchanged.
	/// </summary>
	public bool SetBool(string key, bool newValue) {
		if (boolDict.ContainsKey(key)) {
			boolDict[key] = newValue;
			return true;
		} else {
			Debug.Log("failed to find key " + key + " in lookup table");
			return false;
		}
	}
	
	public bool SetInt(string key, int newValue) {
		if (intDict.ContainsKey(key)) {
			intDict[key] = newValue;
			return true;
		} else {
			Debug.Log("failed to find key " + key + " in lookup table");
			return false;
		}
	}
	
	/// <summary>
	/// The reference is stored as given, so the caller and later readers share the same object.
	/// </summary>
	public bool SetReferableInt(string key, ReferableInt newValue) {
		if (referableIntDict.ContainsKey(key)) {
			referableIntDict[key] = newValue;
			return true;
		} else {
			Debug.Log("failed to find key " + key + " in lookup table");
			return false;
		}
	}
	
	public bool SetReferableFloat(string key, ReferableFloat newValue) {
		if (referableFloatDict.ContainsKey(key)) {
			referableFloatDict[key] = newValue;
			return true;
		} else {
			Debug.Log("failed to find key " + key + " in lookup table");
			return false;
		}
	}
	
	public bool SetReferableString(string key, ReferableString newValue) {
		if (referableStringDict.ContainsKey(key)) {
			referableStringDict[key] = newValue;
			return true;
		} else {
			Debug.Log("failed to find key " + key + " in lookup table");
			return false;
		}
	}
	
	public bool SetRangedInt(string key, RangedInt newValue) {
		if (rangedIntDict.ContainsKey(key)) {
			rangedIntDict[key] = newValue;
			return true;
		} else {
			Debug.Log("failed to find key " + key + " in lookup table");
			return false;
		}
	}
	
	//GETTERS
	
	public bool GetBool(string key) {
		bool tempBool;
		if(boolDict.TryGetValue(key, out tempBool)) {
			return tempBool;
		}
		Debug.Log("failed to find key " + key + " in lookup table");
		return false;
	}
	
	public int GetInt(string key) {
		int tempInt;
		if(intDict.TryGetValue(key, out tempInt)) {
			return tempInt;
		}
		Debug.Log("failed to find key " + key + " in lookup table");
		// As with bools, an unknown key gives the same 0 as a stored zero.
		return 0;
	}
	
	public ReferableInt GetReferableInt(string key) {
		ReferableInt tempRefInt;
		if(referableIntDict.TryGetValue(key, out tempRefInt) && tempRefInt != null) {
			return tempRefInt;
		} else if (tempRefInt == null) {
			Debug.Log("key " + key + " was set to a null object");
			return null;
		} else {
			Debug.Log("failed to find key " + key + " in lookup table");
			return null;
		}
	}
	
	public ReferableFloat GetReferableFloat(string key) {
		ReferableFloat tempRefFloat;
		if(referableFloatDict.TryGetValue(key, out tempRefFloat) && tempRefFloat != null) {
			return tempRefFloat;
		} else if (tempRefFloat == null) {
			Debug.Log("key " + key + " was set to a null object");
			return null;
		} else {
			Debug.Log("failed to find key " + key + " in lookup table");
			return null;
		}
	}
	
	public ReferableString GetReferableString(string key) {
		ReferableString tempRefString;
		if(referableStringDict.TryGetValue(key, out tempRefString) && tempRefString != null) {
			return tempRefString;
		} else if (tempRefString == null) {
			Debug.Log("key " + key + " was set to a null object");
			return null;
		} else {
			Debug.Log("failed to find key " + key + " in lookup table");
			return null;
		}
	}
	
	public RangedInt GetRangedInt(string key) {
		RangedInt tempRangeInt;
		if(rangedIntDict.TryGetValue(key, out tempRangeInt) && tempRangeInt != null) {
			return tempRangeInt;
		} else if (tempRangeInt == null) {
			Debug.Log("key " + key + " was set to a null object");
			return null;
		} else {
			Debug.Log("failed to find key " + key + " in lookup table");
			return null;
		}
	}
	
}
