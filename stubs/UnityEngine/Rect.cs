// Stand-in for UnityEngine's Rect: an axis-aligned screen/GUI rectangle (x, y, width, height).

namespace UnityEngine {
	public struct Rect {
		float m_XMin;
		float m_YMin;
		float m_Width;
		float m_Height;

		public Rect(float left, float top, float width, float height) {
			m_XMin = left; m_YMin = top; m_Width = width; m_Height = height;
		}

		public float x { get { return m_XMin; } set { m_XMin = value; } }
		public float y { get { return m_YMin; } set { m_YMin = value; } }
		public float width { get { return m_Width; } set { m_Width = value; } }
		public float height { get { return m_Height; } set { m_Height = value; } }

		// Setting a min edge keeps the opposite edge in place; setting a max edge changes the size.
		public float xMin { get { return m_XMin; } set { float oldXMax = xMax; m_XMin = value; m_Width = oldXMax - m_XMin; } }
		public float yMin { get { return m_YMin; } set { float oldYMax = yMax; m_YMin = value; m_Height = oldYMax - m_YMin; } }
		public float xMax { get { return m_Width + m_XMin; } set { m_Width = value - m_XMin; } }
		public float yMax { get { return m_Height + m_YMin; } set { m_Height = value - m_YMin; } }

		public static Rect MinMaxRect(float left, float top, float right, float bottom) {
			return new Rect(left, top, right - left, bottom - top);
		}

		// Inside when x in [xMin, xMax) and y in [yMin, yMax); z is ignored.
		public bool Contains(Vector3 point) {
			return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;
		}

		public static bool operator ==(Rect lhs, Rect rhs) {
			return lhs.x == rhs.x && lhs.y == rhs.y && lhs.width == rhs.width && lhs.height == rhs.height;
		}
		public static bool operator !=(Rect lhs, Rect rhs) { return !(lhs == rhs); }
		public override bool Equals(object other) { return other is Rect && this == (Rect)other; }
		public override int GetHashCode() {
			return x.GetHashCode() ^ (width.GetHashCode() << 2) ^ (y.GetHashCode() >> 2) ^ (height.GetHashCode() >> 1);
		}

		public override string ToString() {
			return "(x:" + Vector3.Fmt(x, "F2") + ", y:" + Vector3.Fmt(y, "F2") + ", width:" + Vector3.Fmt(width, "F2") + ", height:" + Vector3.Fmt(height, "F2") + ")";
		}
	}
}
