using UnityEngine;

/// <summary>
/// This is a framework class that is intended to significantly reduce the complexity
/// typically associated with the "state pattern" programming tool used by
/// many game developers.  finite state machines become more important to
/// understanding complex transitions as the number of transitions rises, but
/// also become more complicated, and often confusing, which in turn creators
/// demands a more self-documenting and encapsulated response to the problem
/// of tracking state transitions.  keeping transitions on a per-class basis keeps
/// the transition details in a tidy, portable, and easily maintained framework
/// </summary>
public abstract class StateManagerGeneric : MonoBehaviour {
	/// <summary>
	/// the list of doable states (gameobjects), ordered by their association with
	/// integer value output by the state machine formula, which serves to provide
	/// output for switch case that chooses which state should become active at
	/// any given time.
	/// These gameobjects are where we end up looking when we say what
	/// state the current machine is in at any given time (by enquiring with
	/// the "currentState" property)
	/// </summary>
	public GameObject[] State;
	/// <summary>
	/// An index into State; it has to lie within 0 to State.Length - 1.
	/// </summary>
	public int InitialState;
	public GameObject CurrentState{get; private set;}
	
	
	/// <summary>
	/// Every state object is turned off in Awake, before any Start runs, so only the chosen state
	/// turns on afterwards.
	/// </summary>
	private void Awake ()
	{
		Initialize ();
	}
	protected void Initialize(){
		//ensure all states begin in an inactivated state
		foreach (GameObject activationObject in State) {
			activationObject.SetActive(false);
		}
		// An invalid index is only logged, and the states stay inactive.
		if(RangeCheckNumberOfStates(InitialState) == false){
			Debug.Log ("warning: initial state index not in range of defined states");
			return;
		}
	}
	private void Start(){
		// There is no range check here, so an InitialState out of range throws here.
		State[InitialState].SetActive(true);
		CurrentState = State[InitialState];
	}
	

	/// <summary>
	/// transitions to the numbered state within the array
	/// </summary>
	/// <param name='newState'>
	/// New state.
	/// </param>
	protected void TransitionToState(int newState){
		// Everything is turned off before the range check, so a bad index leaves every state
		// inactive while CurrentState still names the old state.
		foreach (GameObject activationObject in State) {//mute any possible activation from a prior state
			activationObject.SetActive(false);
		}
		if(RangeCheckNumberOfStates(newState) == false){
			Debug.Log ("warning: new state index not in range of defined states");
			return;
		}
		// Each transition turns the new state off and on again, so its OnDisable and OnEnable run
		// even when it was already the current state.
		State[newState].SetActive(true);
		CurrentState = State[newState];
	}

	
	private bool RangeCheckNumberOfStates(int arg){
		// Example: with 3 states, 0, 1 and 2 pass, while -1 and 3 fail.
		if(0 <= arg && arg < State.Length){
			return true;
		}
		else{
			return false;
		}
	}

}
