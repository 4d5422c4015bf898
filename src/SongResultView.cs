/*
 * Fills one completed-song row. SetInfos picks frame 1 for the song just completed and frame 2 for
 * the others, then writes the song title, artist and the challenge ribbon's description. The
 * experience text is the fixed string 50xp, whatever the ribbon.
 */
using UnityEngine ;

public class SongResultView : ViewBase
{
	public SongResultView(Actor pActor, DisplayObject pVisual) : base(pActor, pVisual)
	{
	}

	public void SetInfos(ModelStoryCheckpoint pCompletedSong, ModelRibbon pChallengeRibbon, bool pCurrentCompletedSong)
	{
		visualMc.gotoAndStop(pCurrentCompletedSong ? 1 : 2);
		txt_SongTitle.text = pCompletedSong.name;
		txt_SongArtist.text = pCompletedSong.artist;
		txt_ChallengeRibbonDesc.text = pChallengeRibbon.getDesc();
		txt_ChallengeRibbonExp.text = "50xp";
	}

	public TextField txt_SongTitle
	{
		get { return (TextField) visualMc.getChildByName("txt_SongTitle"); }
	}
	public TextField txt_SongArtist
	{
		get { return (TextField) visualMc.getChildByName("txt_SongArtist"); }
	}
	public TextField txt_ChallengeRibbonDesc
	{
		get { return (TextField) visualMc.getChildByName("txt_ChallengeRibbonDesc"); }
	}
	public TextField txt_ChallengeRibbonExp
	{
		get { return (TextField) visualMc.getChildByName("txt_ChallengeRibbonExp"); }
	}
}
