using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Game.Tests {
	/// <summary>Every JSB_* start of src/Assets/Plugins/FlashLoader runs from the host without an exception.</summary>
	public class EveryStartTests {
		static readonly string[] starts = {
			"JSB_ReleaseInit", "JSB_ReleaseTestInit", "JSB_BalancingInit", "JSB_DebugInit", "JSB_DebugBedInit",
			"JSB_DebugFenritixInit", "JSB_DebugMapLoaderInit", "JSB_DebugPrinomexInit", "JSB_ForAudioGuys", "JSB_MapDevInit", "JSB_OnlineTestInit",
			"JSB_PromoInit", "JSB_PAXSouthInit", "JSB_PromoGDC18Init", "JSB_PromoPAXEast18Init",
			"JSB_UnitTestIntro", "JSB_UnitTestLevel", "JSB_UnitTestOnlineInit", "JSB_UnitTestPartyMode",
		};

		[Fact]
		public void EachStartRunsWithoutException() {
			// One Return, as a person would past a title. No more: a second one takes the debug bed's
			// completed game into the story select map (see above).
			var failed = new ConcurrentBag<string>();
			Parallel.ForEach(starts, new ParallelOptions { MaxDegreeOfParallelism = 4 }, start => {
				HostRun run = HostRun.Start(start, 1800, "1800", "700 down Return", "704 up Return");
				if (run.exitCode != 0) failed.Add(start + " exit " + run.exitCode + ":\n" + run.output);
				else if (!run.output.Contains("--- screen at frame 1800 ---")) failed.Add(start + " did not reach frame 1800");
			});
			Assert.True(failed.IsEmpty, string.Join("\n\n", failed.OrderBy(s => s)));
		}
	}
}
