// Stand-in for UnityEngine.Rect (Unity is not here): an axis-aligned rectangle kept as its four edges, so
// that setting one edge leaves the opposite edge where it is.
namespace UnityEngine {
	public struct Rect {
		private float m_xMin, m_yMin, m_xMax, m_yMax;

		public Rect(float x, float y, float width, float height) {
			m_xMin = x;
			m_yMin = y;
			m_xMax = x + width;
			m_yMax = y + height;
		}

		public Rect(Rect source) : this(source.x, source.y, source.width, source.height) {
		}

		public void Set(float x, float y, float width, float height) {
			this = new Rect(x, y, width, height);
		}

		/// <summary>Moves the rectangle; its width stays.</summary>
		public float x {
			get { return m_xMin; }
			set { float w = width; m_xMin = value; m_xMax = value + w; }
		}

		/// <summary>Moves the rectangle; its height stays.</summary>
		public float y {
			get { return m_yMin; }
			set { float h = height; m_yMin = value; m_yMax = value + h; }
		}

		public float width {
			get { return m_xMax - m_xMin; }
			set { m_xMax = m_xMin + value; }
		}

		public float height {
			get { return m_yMax - m_yMin; }
			set { m_yMax = m_yMin + value; }
		}

		public float xMin { get { return m_xMin; } set { m_xMin = value; } }
		public float yMin { get { return m_yMin; } set { m_yMin = value; } }
		public float xMax { get { return m_xMax; } set { m_xMax = value; } }
		public float yMax { get { return m_yMax; } set { m_yMax = value; } }

		public Vector2 center {
			get { return new Vector2((m_xMin + m_xMax) / 2f, (m_yMin + m_yMax) / 2f); }
		}

		/// <summary>True when the two rectangles share some area (touching edges do not count).</summary>
		public bool Overlaps(Rect other) {
			return other.m_xMax > m_xMin && other.m_xMin < m_xMax && other.m_yMax > m_yMin && other.m_yMin < m_yMax;
		}

		public override string ToString() {
			return "(x:" + x + ", y:" + y + ", width:" + width + ", height:" + height + ")";
		}
	}
}
