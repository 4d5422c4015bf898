// Stand-in for UnityEngine.ScriptableObject and the inspector attributes (Unity is not here): a data asset
// class, and attributes that only mark fields and classes for the editor.
using System;

namespace UnityEngine {
	public class ScriptableObject : Object {
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute {
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute {
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class DisallowMultipleComponent : Attribute {
	}
}
