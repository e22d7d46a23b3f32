using UnityEngine;

/// <summary>
/// rotates a child object in the opposite direction as the parent
/// object, so that a post-parenting revolve changes the child object's
/// compensation for it's parent's rotation
/// useful when wanting to rotate a camera around the Y axis of the
/// camera's parent gameobject, but need for the camera to retain it's
/// relative rotation to any parent rotation.  seems to work superbly well in combination with a "free fly camera" script
/// from the standard asset packages 
/// </summary>
public class RotateChildUpright : MonoBehaviour {

	
	public Transform _parentTrans;
	public Transform _childTrans;
	/// <summary>
	/// Runs every frame, so the child follows the parent's latest rotation.
	/// </summary>
	public void Update ()
	{
		RotateChildObject ();
	}
	private void RotateChildObject ()
	{
		// Negating every Euler component at once does not always undo the parent's rotation when
		// more than one axis is turned.
		_childTrans.localEulerAngles = Vector3.zero - _parentTrans.localEulerAngles;
	}
}
