/*
 * At Awake, maps each string in Keys to the SFXSequencePlayer at the same index and exposes the
 * table through a static Instance. Get returns the player for a key, or logs and returns null when
 * the key is absent.
 */
using System.Collections.Generic;
using UnityEngine;

public class SFXSharepoint : MonoBehaviour {
	
	public static SFXSharepoint Instance;
	public SFXSequencePlayer[] SFXScripts = new SFXSequencePlayer[2];
	public string[] Keys = new string[2];
	private Dictionary<string, SFXSequencePlayer> SFXScaledDict = new Dictionary<string, SFXSequencePlayer>();
	  
	void Awake() 
	{
		Instance = this;
		BuildLists();
	}
	
	void BuildLists() 
	{
		if (Keys.Length != SFXScripts.Length) 
		{
			Debug.Log("error: KeyList size doesn't match with ScriptList size");
			return;
		}
		for (int i = 0; i < Keys.Length; ++i) 
		{
			// Dictionary.Add throws on a repeated key, and arrays of different lengths leave the
			// table empty.
			SFXScaledDict.Add(Keys[i], SFXScripts[i]);
		}
	}
		
	public SFXSequencePlayer Get(string key) 
	{
		SFXSequencePlayer source;
		if (SFXScaledDict.TryGetValue(key, out source))
		{
            return source;
        }
		Debug.Log("failed to find key " + key + " in lookup table");
		return null;
	}
}
