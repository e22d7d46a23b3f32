/*
 * Holds a bounded integer level with a floor fixed at 0, a maximum, the PlayerPrefs key it is
 * stored under and an optional per-level price list. Increment and Decrement stop at the bounds,
 * CycleUp and CycleDown wrap around, and Set accepts only in-range values.
 */
using UnityEngine;

public class RangedInt
{
	/// <summary>
	/// Replaced by the constructor's argument, which may be null.
	/// </summary>
	private int[] costToUpgrade = new int[5];

	public RangedInt(int initialValue, int maximumValue, string playerPrefFieldName, int[] costToUpgradeToNextLevel) {
		// MinLevel is always 0 and initialValue is not range-checked, so a level that starts at 2
		// with a max of 2 still cycles down to 0.
		MinLevel = 0;
		MaxLevel = maximumValue;
		CurrentLevel = initialValue;
		PrefName = playerPrefFieldName;
		costToUpgrade = costToUpgradeToNextLevel;
	}

	public int CurrentLevel {
		get;
		private set;
	}

	public int MinLevel {
		get;
		private set;
	}

	public int MaxLevel {
		get;
		private set;
	}

	//currently used for player pref management and upgrade/achievement manager script
	public string PrefName {
		get;
		private set;
	}
	
	//SELECT POINT METHODS
	public bool Increment() {
		if (CurrentLevel < MaxLevel) {
			CurrentLevel++;
			return true;
		}
		return false;
	}

	public bool Decrement() {
		if (CurrentLevel > MinLevel) {
			CurrentLevel--;
			return true;
		}
		return false;
	}
	
	public int CycleUp() {
		if (CurrentLevel < MaxLevel) {
			CurrentLevel++;
		} else {
			CurrentLevel = MinLevel;
		}
		return CurrentLevel;
	}

	public int CycleUp(int indexLimitOverride) {
		// Wraps to MinLevel once either limit is reached: with a max of 5 and an override of 2 it
		// cycles 0, 1, 2, 0.
		if (CurrentLevel < MaxLevel && CurrentLevel < indexLimitOverride) {
			CurrentLevel++;
		} else {
			CurrentLevel = MinLevel;
		}
		return CurrentLevel;
	}

	public int CycleDown(int indexLimitOverride) {
		if (CurrentLevel > MinLevel) {
			CurrentLevel--;
		} else {
			// From MinLevel it jumps to the override, which is not checked against MaxLevel.
			CurrentLevel = indexLimitOverride;
		}
		return CurrentLevel;
	}

	public int CycleDown() {
		if (CurrentLevel > MinLevel) {
			CurrentLevel--;
		}
		else {
			CurrentLevel = MaxLevel;
		}
		return CurrentLevel;
	}
	
	//additional select methods
	public bool Set(int newValue) {
		if (newValue >= MinLevel && newValue <= MaxLevel) {
			CurrentLevel = newValue;
			return true;
		}
		return false;
	}
	
	public void Reset() {
		CurrentLevel = MinLevel;
	}

	public void SetToMax() {
		CurrentLevel = MaxLevel;
	}

	//SELECT COMPARE METHODS
	public bool IsMin() {
		return CurrentLevel == MinLevel ? true : false;
	}
	
	public bool IsMax() {
		return CurrentLevel == MaxLevel ? true : false;
	}

	//only for upgrades atm. 
	public int CostOfUpgradingToNextLevel(){
		if (costToUpgrade == null) {
			Debug.Log("warning: cost array is null. returning default value");
			return 0;
		}

		// The price is indexed by the current level; a level past the array's end costs 0. Each
		// call logs every entry in the array.
		if (CurrentLevel < costToUpgrade.Length) {
			foreach (int item in costToUpgrade) {
				Debug.Log("cost for next level is..." + item);
			}
			return costToUpgrade [CurrentLevel];
		} else {
			return 0;
		}
	}
}
