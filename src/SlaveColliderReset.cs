/*
 * Clears the flags of every listed SlaveCollider when this component is enabled, when it is
 * disabled, or only when SetActive is called directly, as ActivationEvent chooses.
 */
using UnityEngine;

public class SlaveColliderReset : MonoBehaviour {
	
	public enum ActivationType { Manual, OnEnable, OnDisable };
	public ActivationType ActivationEvent;
	public SlaveCollider[] _gameObjectsForActivation;

	void OnEnable()
	{
        if (ActivationEvent == ActivationType.OnEnable)
        {
            SetActive();
        }
	}
	void OnDisable()
	{
		if (ActivationEvent == ActivationType.OnDisable)
        {
            SetActive();
        }
	}
	
    public void SetActive() 
	{
		foreach (SlaveCollider slaveCollider in _gameObjectsForActivation) 
		{
			slaveCollider.Reset();
		}
	}		
}
