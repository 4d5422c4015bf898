/*
 * Holds the six animations used for one song option of a vote poll: intro, intro to idle, one
 * vote, lose, win and over. The constructor selects the song 1 set. setForSong1, setForSong2 or
 * setForSong3 replaces all six fields at once with the matching set.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class MetaVoteSongPollAnim {
	/// <summary>
	/// Each field starts as ModelFlashAnimationEnum.NULL, but the constructor then overwrites all
	/// six with the song 1 set.
	/// </summary>
	public ModelFlashAnimation animIntro = ModelFlashAnimationEnum.NULL;
	public ModelFlashAnimation animIntroToIdle = ModelFlashAnimationEnum.NULL;
	public ModelFlashAnimation anim1Vote = ModelFlashAnimationEnum.NULL;
	public ModelFlashAnimation animLose = ModelFlashAnimationEnum.NULL;
	public ModelFlashAnimation animWin = ModelFlashAnimationEnum.NULL;
	public ModelFlashAnimation animOver = ModelFlashAnimationEnum.NULL;

	public MetaVoteSongPollAnim()
	{
		setForSong1();
	}

	public void setForSong1(){
		animIntro = ModelFlashAnimationEnum.FX_UI_VOTE_SONG1_INTRO_ANIM;
		animIntroToIdle = ModelFlashAnimationEnum.FX_UI_VOTE_SONG1_INTRO_TO_IDLE_ANIM;
		anim1Vote = ModelFlashAnimationEnum.FX_UI_VOTE_SONG1_1VOTE_ANIM;
		animLose = ModelFlashAnimationEnum.FX_UI_VOTE_SONG1_LOSE_ANIM;
		animWin = ModelFlashAnimationEnum.FX_UI_VOTE_SONG1_WIN_ANIM;
		animOver = ModelFlashAnimationEnum.FX_UI_VOTE_SONG1_OVER_ANIM;
	}

	/// <summary>
	/// Like setForSong1, each setter assigns every field, so switching sets leaves no animation
	/// from the previous one.
	/// </summary>
	public void setForSong2(){
		animIntro = ModelFlashAnimationEnum.FX_UI_VOTE_SONG2_INTRO_ANIM;
		animIntroToIdle = ModelFlashAnimationEnum.FX_UI_VOTE_SONG2_INTRO_TO_IDLE_ANIM;
		anim1Vote = ModelFlashAnimationEnum.FX_UI_VOTE_SONG2_1VOTE_ANIM;
		animLose = ModelFlashAnimationEnum.FX_UI_VOTE_SONG2_LOSE_ANIM;
		animWin = ModelFlashAnimationEnum.FX_UI_VOTE_SONG2_WIN_ANIM;
		animOver = ModelFlashAnimationEnum.FX_UI_VOTE_SONG2_OVER_ANIM;
	}

	public void setForSong3(){
		animIntro = ModelFlashAnimationEnum.FX_UI_VOTE_SONG3_INTRO_ANIM;
		animIntroToIdle = ModelFlashAnimationEnum.FX_UI_VOTE_SONG3_INTRO_TO_IDLE_ANIM;
		anim1Vote = ModelFlashAnimationEnum.FX_UI_VOTE_SONG3_1VOTE_ANIM;
		animLose = ModelFlashAnimationEnum.FX_UI_VOTE_SONG3_LOSE_ANIM;
		animWin = ModelFlashAnimationEnum.FX_UI_VOTE_SONG3_WIN_ANIM;
		animOver = ModelFlashAnimationEnum.FX_UI_VOTE_SONG3_OVER_ANIM;
	}
}
