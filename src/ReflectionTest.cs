/*
 * Looks up, by name, a public method and property on an inspector-assigned component once at
 * start, then on each W press calls that method and logs the property's value through reflection.
 */
using UnityEngine;
using System.Reflection;

public class ReflectionTest : MonoBehaviour {
	public string MethodToGetInTarget = "Dog";
	public string PropertyToGetInTarget = "HasEaten";
	public MonoBehaviour TargetObjectScript;
	private MethodInfo methodInfo;
	private PropertyInfo propertyInfo;
	
	// Use this for initialization
	void Start () {
		EstablishMethodRef();
		EstablishPropertyRef();
}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.W)){
			TriggerMethodRef();
			PrintPropertyRefContent();
		}
	}
	private void TriggerMethodRef(){
		if(methodInfo != null){
			// Null arguments, since the method is called with no parameters.
			methodInfo.Invoke(TargetObjectScript, null);
		}
	}
	private void PrintPropertyRefContent(){
		if(propertyInfo != null){
			Debug.Log("property info value=" + propertyInfo.GetValue(TargetObjectScript, null));
		}
	}
	private bool EstablishMethodRef(){
		// GetMethod with only a name finds public members and throws if the name matches more than
		// one overload.
		methodInfo = TargetObjectScript.GetType().GetMethod(MethodToGetInTarget);
		if(methodInfo != null){
			return true;
		}
		else{
			Debug.Log("Could not locate method, methodInfo is null");
			return false;
		}
	}
	private bool EstablishPropertyRef(){
		propertyInfo = TargetObjectScript.GetType().GetProperty(PropertyToGetInTarget);
		if(propertyInfo != null){
			return true;
		}
		else{
			Debug.Log("Could not locate property, propertyInfo is null");
			return false;
		}
	}
}
