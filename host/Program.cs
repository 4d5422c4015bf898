// The start: plays the Unity editor's part for one entry component of src/Assets/Plugins/FlashLoader.
// usage: host [JSB_ReleaseInit|other JSB_*Init] [--frames N] [--keys FILE] [--screen F1,F2,...]
// A key file holds one press or release a line: "FRAME down|up KEY", KEY a UnityEngine.KeyCode name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

string entry = "JSB_ReleaseInit";
int frames = 600;
string keysFile = null;
HashSet<int> screens = new HashSet<int>();
for (int i = 0; i < args.Length; i++) {
	switch (args[i]) {
		case "--frames": frames = int.Parse(args[++i]); break;
		case "--keys": keysFile = args[++i]; break;
		case "--screen": screens.UnionWith(args[++i].Split(',').Select(int.Parse)); break;
		default: entry = args[i]; break;
	}
}

Assembly game = typeof(MonoBehaviour).Assembly;
Type type = game.GetTypes().FirstOrDefault(t => t.Name == entry && t.Namespace == "Assets.Plugins.FlashLoader" && typeof(MonoBehaviour).IsAssignableFrom(t));
if (type == null) {
	Console.Error.WriteLine(entry + " is not in the build.");
	return 2;
}

var keys = new List<(int frame, bool down, KeyCode key)>();
if (keysFile != null) {
	foreach (string line in File.ReadAllLines(keysFile)) {
		string[] p = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (p.Length < 3 || p[0].StartsWith("#")) continue;
		keys.Add((int.Parse(p[0]), p[1] == "down", Enum.Parse<KeyCode>(p[2], true)));
	}
}

MethodInfo printScreen = game.GetTypes().Select(t => t.GetMethod("PrintScreen", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(TextWriter) }, null)).FirstOrDefault(m => m != null);

// The editor creates the scene's object with its component and the references set in the inspector.
GameObject go = new GameObject(entry);
FieldInfo blackBar = type.GetField("m_BlackBarRef");
MonoBehaviour component = (MonoBehaviour)go.AddComponent(type);
blackBar?.SetValue(component, new GameObject("BlackBar"));

for (int frame = 1; frame <= frames; frame++) {
	foreach (var k in keys.Where(k => k.frame == frame)) Input.SetKey(k.key, k.down);
	PlayerLoop.RunFrame();
	if (screens.Contains(frame)) {
		Console.WriteLine("--- screen at frame " + frame + " ---");
		if (printScreen != null) printScreen.Invoke(null, new object[] { Console.Out });
		else Console.WriteLine("(no display list in the build yet)");
	}
}
return PlayerLoop.exceptionCount > 0 ? 1 : 0;
