// Stand-in for UnityEngine's LayerMask: a bit mask of physics layers, convertible to and from int.
namespace UnityEngine {
	public struct LayerMask {
		int m_Mask;

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask(int intVal) { LayerMask m = new LayerMask(); m.m_Mask = intVal; return m; }
	}
}
