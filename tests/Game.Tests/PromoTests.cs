using Xunit;

namespace Game.Tests {
	/// <summary>The promo-event starts. Demo (attract) mode is reached only in builds no start makes (PREVIEW, DEMO, STORE_WEB).</summary>
	public class PromoTests {
		[Fact]
		public void PromoMenuOffersOnlyOnlineChallenge_EventBuildGoesStraightToTutorialChapter() {
			// JSB_PromoInit: the main menu wires only the challenge button (selected first), the
			// challenge menu only online matchmaking, which stops at the licence check.
			HostRun promo = HostRun.Start("JSB_PromoInit", 1800, "1000,1400,1800",
				"700 down Return", "704 up Return", "1300 down Return", "1304 up Return", "1500 down Return", "1504 up Return");
			Assert.Equal(0, promo.exitCode);
			Assert.Contains("challengeModeBtn [ButtonSelect] frame 1/2 at 0,0 SELECTED", promo.Screen(1000));
			Assert.Contains("globalMatchMakingBtn [ButtonSelect] frame 1/2 at 0,0 SELECTED", promo.Screen(1400));
			Assert.Contains("FX_PIRATED_GAME", promo.Screen(1800));

			// JSB_PromoGDC18Init: story mode starts at the tutorial chapter whatever the progress.
			HostRun gdc = HostRun.Start("JSB_PromoGDC18Init", 1800, "1000,1800",
				"700 down Return", "704 up Return", "1300 down Return", "1304 up Return");
			Assert.Equal(0, gdc.exitCode);
			Assert.Contains("storyModeBtn [ButtonSelect] frame 1/2 at 0,0 SELECTED", gdc.Screen(1000));
			string level = gdc.Screen(1800);
			Assert.Contains("UI_INGAME_ANIM", level);
			Assert.DoesNotContain("UI_MAINMENU_02", level);
		}
	}
}
