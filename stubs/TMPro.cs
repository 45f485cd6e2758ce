// Stand-in for the text mesh component (TMPro): it keeps its text and colours; nothing is drawn.
using UnityEngine;

namespace TMPro
{
	public struct VertexGradient
	{
		public Color topLeft, topRight, bottomLeft, bottomRight;

		public VertexGradient(Color topLeft, Color topRight, Color bottomLeft, Color bottomRight)
		{
			this.topLeft = topLeft;
			this.topRight = topRight;
			this.bottomLeft = bottomLeft;
			this.bottomRight = bottomRight;
		}
	}

	public class TextMeshPro : MonoBehaviour
	{
		public string text = string.Empty;
		public Color color = Color.white;
		public VertexGradient colorGradient;
	}
}
