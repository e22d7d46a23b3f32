/*
 * Holds no members, and its private constructor prevents instances from being created.
 */
using UnityEngine;

public class MyGameObject {
	private MyGameObject() {}
}
