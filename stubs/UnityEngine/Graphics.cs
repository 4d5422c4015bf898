// Stand-in for UnityEngine.Material, Shader, RenderTexture and Graphics (Unity is not here): nothing is
// drawn; a material keeps the parameters set on it.
using System.Collections.Generic;

namespace UnityEngine {
	public class Shader : Object {
		/// <summary>The shader of that name (every shader the game names is there, as in its build).</summary>
		public static Shader Find(string name) {
			return new Shader { name = name };
		}
	}

	public class Material : Object {
		public Shader shader;
		private readonly Dictionary<string, Vector4[]> vectorArrays = new Dictionary<string, Vector4[]>();

		public Material(Shader shader) {
			this.shader = shader;
		}

		public void SetVectorArray(string name, Vector4[] values) {
			vectorArrays[name] = (Vector4[])values.Clone();
		}
	}

	public class RenderTexture : Object {
	}

	public static class Graphics {
		/// <summary>Copies source to dest through mat: there are no pixels here, so nothing is copied.</summary>
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat) {
		}
	}
}
