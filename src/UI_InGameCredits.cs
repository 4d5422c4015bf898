/*
 * Shows the song title and artist credits over an animation, with an optional challenge panel that
 * flips through random ribbon descriptions before it settles on the current ribbon's description.
 * The constructor fills the texts and sets the frame budgets. On each update, the intro first
 * jumps to frame 216 once it passes frame 35; after that the flipping effect and a close countdown
 * run, and when the countdown ends playback resumes at frame 217. The end callback registered on
 * the animation then destroys the UI.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;
public class UI_InGameCredits : UIBase
{
	public ModelStoryCheckpoint modelSong;

	private ModelRibbon currentChallengeRibbon;

	private System.Collections.Generic.List<string> possibleRibbons;

	private bool CasinoEffect;

	private int totalCasinoTime;

	private int delayTextChange;

	private const int DELAY_BETWEEN_TEXTSWITCH = 3;

	private bool startCredits;

	private bool end;

	private int frameToClose;

	public UI_InGameCredits(ModelStoryCheckpoint pModelSong, ModelRibbon i_CurrentRibbon = null)
		: base(ModelFlashAnimationEnum.UI_INGAMELEVELCREDITS_ANIM)
	{
		modelSong = pModelSong;
		currentChallengeRibbon = i_CurrentRibbon;
		// Runs once the animation finishes, which can only follow update resuming playback at
		// frame 217 after frameToClose reaches zero.
		renderComponent.animView.addEndCallback(new Callback(destroy));
		renderComponent.animView.fps = 120f;
		CasinoEffect = false;
		if (i_CurrentRibbon == null)
		{
			challengePanelMc.visible = false;
			// Counted in update calls after the intro jump, not in animation frames.
			frameToClose = 180;
		}
		else
		{
			CasinoEffect = true;
			challengePanelMc.visible = true;
			challengeTxt.text = currentChallengeRibbon.getDesc();
			// With a ribbon the budget is 230 instead of 180, so 130 calls remain after the
			// 100-call flipping effect ends.
			frameToClose = 230;
		}
		totalCasinoTime = 100;
		// Starting at 0 makes the first flipping update switch text at once (0 becomes -1). Later
		// switches come every 3 calls, giving about 34 switches in 100 calls.
		delayTextChange = 0;
		startCredits = true;
		end = false;
		FeedStringList();
		refresh();
	}

	private void FeedStringList()
	{
		// Rebuilt from ModelRibbonEnum.ALL, so each description is drawn at most once per pass.
		// Update calls this again when every entry has been shown.
		possibleRibbons = new System.Collections.Generic.List<string>();
		for (int i = 0; i < ModelRibbonEnum.ALL.Length; i++)
		{
			possibleRibbons.Add(ModelRibbonEnum.ALL[i].getDesc());
		}
	}

	public override void update()
	{
		base.update();
		// The startCredits flag makes this jump happen once; until then neither the flipping
		// effect nor the close countdown runs.
		if (startCredits && renderComponent.animView.getCurrentFrame() > 35)
		{
			renderComponent.animView.gotoAndStop(216);
			startCredits = false;
		}
		if (CasinoEffect && !startCredits)
		{
			totalCasinoTime--;
			delayTextChange--;
			if (delayTextChange <= 0)
			{
				delayTextChange = DELAY_BETWEEN_TEXTSWITCH;
				int index = Random.Range(0, possibleRibbons.Count);
				challengeTxt.text = possibleRibbons[index];
				// Removing the shown entry prevents repeats until the pool is refilled.
				possibleRibbons.RemoveAt(index);
				if (possibleRibbons.Count <= 0)
				{
					FeedStringList();
				}
			}
			if (totalCasinoTime <= 0)
			{
				CasinoEffect = false;
				// Whatever was flipping, the panel ends on the real ribbon's description.
				challengeTxt.text = currentChallengeRibbon.getDesc();
			}
		}
		if (!startCredits && !end)
		{
			frameToClose--;
			if (frameToClose <= 0)
			{
				renderComponent.animView.gotoAndPlay(217);
				end = true;
			}
		}
		// Keeps the challenge panel on the same frame as the main visual every tick.
		challengePanelMc.gotoAndStop(visual.currentFrame);
	}

	public override void refresh()
	{
		base.refresh();
		titleTxt.text = modelSong.name;
		titleTxt2.text = modelSong.name;
		artistTxt.text = modelSong.artist;
		artistTxt2.text = modelSong.artist;
		byTxt.text = TextFactory.AUTO_BY_0.getText();
		by2Txt.text = TextFactory.AUTO_BY_0.getText();
		titleTxt.setFontPicking(FontPick.GOTHIC_20);
		titleTxt2.setFontPicking(FontPick.GOTHIC_20);
		artistTxt.setFontPicking(FontPick.GOTHIC_20);
		artistTxt2.setFontPicking(FontPick.GOTHIC_20);
		byTxt.setFontPicking(FontPick.GOTHIC_CAPS_12);
		by2Txt.setFontPicking(FontPick.GOTHIC_CAPS_12);
		// Visible only in story mode with assist mode enabled; see isCasualMode.
		casualModeMc.visible = isCasualMode();
	}

	private bool isCasualMode()
	{
		if (!MetaGameProgress.instance.modelTypeOfGame.isStoryMode())
		{
			return false;
		}
		if (!MetaGameProgress.instance.metaOptions.metaOptionsSettings.assistModeEnabled)
		{
			return false;
		}
		return true;
	}

	public MovieClip challengePanelMc => (MovieClip)visual.getChildByName("challengePanelMc");

	public MovieClip artistMc => (MovieClip)visual.getChildByName("artistMc");

	public TextField artistTxt => (TextField)artistMc.getChildByName("artistTxt");

	public TextField artistTxt2 => (TextField)artistMc.getChildByName("artistTxt2");

	public TextField byTxt => (TextField)artistMc.getChildByName("byTxt");

	public TextField by2Txt => (TextField)artistMc.getChildByName("by2Txt");

	public MovieClip titleMc => (MovieClip)visual.getChildByName("titleMc");

	public TextField titleTxt => (TextField)titleMc.getChildByName("titleTxt");

	public TextField titleTxt2 => (TextField)titleMc.getChildByName("titleTxt2");

	public MovieClip challengeDescMc => (MovieClip)challengePanelMc.getChildByName("challengeDescMc");

	public TextField challengeTxt => (TextField)challengeDescMc.getChildByName("challengeTxt");

	public MovieClip challengeTxtMc => (MovieClip)challengePanelMc.getChildByName("challengeTxtMc");

	public MovieClip casualModeMc => (MovieClip)visual.getChildByName("casualModeMc");
}
