// Stand-in for UnityEngine.Transform: parent and children, local and world position and rotation
// through the parents (scale is ignored), Translate, Rotate, LookAt and Find.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component, IEnumerable {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTrans;
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get { return parentTrans; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTrans != null) parentTrans.children.Remove(this);
				parentTrans = value;
				if (value != null) value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public Vector3 position {
			get { return parentTrans == null ? localPosition : parentTrans.position + parentTrans.rotation * localPosition; }
			set { localPosition = parentTrans == null ? value : Quaternion.Inverse(parentTrans.rotation) * (value - parentTrans.position); }
		}

		public Quaternion rotation {
			get { return parentTrans == null ? localRotation : parentTrans.rotation * localRotation; }
			set { localRotation = parentTrans == null ? value : Quaternion.Inverse(parentTrans.rotation) * value; }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(float x, float y, float z, Space relativeTo) { Translate(new Vector3(x, y, z), relativeTo); }

		public void Translate(Vector3 translation, Space relativeTo) {
			position += relativeTo == Space.World ? translation : rotation * translation;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) {
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 worldPosition) {
			Vector3 direction = worldPosition - position;
			if (direction.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(direction, Vector3.up);
		}

		/// <summary>
		/// Only direct children with exactly this name; Unity's Find also follows a slash-separated
		/// path down through grandchildren.
		/// </summary>
		public Transform Find(string childName) {
			foreach (Transform child in children) {
				if (child.name == childName) return child;
			}
			return null;
		}
	}
}
