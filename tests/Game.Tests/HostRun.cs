using System;
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests {
	/// <summary>
	/// Runs the start (host) in its own process, as a person would: the game's state is static, so each
	/// run begins from nothing. Keys are "FRAME down|up KEY" lines; the output holds the screen prints.
	/// </summary>
	public class HostRun {
		public int exitCode;
		public string output;

		public static HostRun Start(string entry, int frames, string screens, params string[] keys) {
			// A fresh home: no save or player preferences from another run.
			return StartInHome(Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N")), entry, frames, screens, keys);
		}

		/// <summary>A run in the given home: a later run in the same home finds the save and player preferences.</summary>
		public static HostRun StartInHome(string home, string entry, int frames, string screens, params string[] keys) {
			string keyFile = Path.GetTempFileName();
			File.WriteAllLines(keyFile, keys);
			ProcessStartInfo info = new ProcessStartInfo("dotnet") {
				RedirectStandardOutput = true,
				RedirectStandardError = true,
				UseShellExecute = false,
			};
			info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "host.dll"));
			foreach (string a in new[] { entry, "--frames", frames.ToString(), "--keys", keyFile, "--screen", screens }) info.ArgumentList.Add(a);
			info.Environment["HOME"] = home;
			info.Environment["XDG_DATA_HOME"] = Path.Combine(home, ".local", "share");
			// The save goes there only when the folder is there (else to the working folder, shared by every run).
			Directory.CreateDirectory(Path.Combine(home, ".local", "share"));
			using Process p = Process.Start(info);
			var output = p.StandardOutput.ReadToEndAsync();
			var err = p.StandardError.ReadToEndAsync();
			// A run that hangs is stopped and fails rather than holding up the suite.
			bool ended = p.WaitForExit(120000);
			if (!ended) p.Kill(true);
			p.WaitForExit();
			return new HostRun { exitCode = ended ? p.ExitCode : -1, output = output.Result + err.Result };
		}

		/// <summary>The screen printed at that frame.</summary>
		public string Screen(int frame) {
			string mark = "--- screen at frame " + frame + " ---";
			int i = output.IndexOf(mark);
			Assert.True(i >= 0, "no screen at frame " + frame + ":\n" + output);
			int end = output.IndexOf("--- screen at frame", i + mark.Length);
			return end < 0 ? output.Substring(i) : output.Substring(i, end - i);
		}
	}
}
