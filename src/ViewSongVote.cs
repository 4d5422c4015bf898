/// <summary>
/// Displays one song option in a song vote: its title and artist on a flash animation, a spectrum
/// clip whose alpha follows a tween, and a slide-out motion. The owner picks the state with
/// setIntro, setIntroToIdle, set1Vote, setWin, setLose, setOver or setWinOrOut, each routed through
/// setAnim, which also refreshes the texts. While startVoting is active, each update asks the
/// LogicChallengeVote whether a hero stands on this song's spot and switches between the one-vote
/// and lose animations. After animOut or animOutLeft, each update speeds the clip up along x until
/// isOut reports it has left the screen.
/// </summary>
public class ViewSongVote : ViewBase
	{
		public FlashAnimationView animView;

		public MetaVoteSongPollAnim metaSongVoteAnim = new MetaVoteSongPollAnim();

		public ModelStoryCheckpoint modelSong = ModelStoryCheckpointEnum.NULL;

		public TweenNumberComponent alphaNumber;

		public bool checkForHeroes;

		public LogicChallengeVote logicVote;

		/// <summary>
		/// Per-frame x step while sliding out; outSpeedGrav is added to it every update, so the
		/// motion accelerates.
		/// </summary>
		public float outSpeed = 1f;

		public float outSpeedGrav = 1f;

		public bool isAnimOut;

		public MovieClip titleMc
		{
			get
			{
				return (MovieClip)animView.anim.getChildByName("titleMc");
			}
		}

		public TextField titleTxt
		{
			get
			{
				return titleMc.getChildByName("titleTxt") as TextField;
			}
		}

		public MovieClip artistMc
		{
			get
			{
				return animView.anim.getChildByName("artistMc") as MovieClip;
			}
		}

		public TextField artistTxt
		{
			get
			{
				return artistMc.getChildByName("artistTxt") as TextField;
			}
		}

		public MovieClip spectrumMc
		{
			get
			{
				return visual.getChildByName("spectrumMc") as MovieClip;
			}
		}

		public ViewSongVote(Actor pActor, DisplayObject pVisual, LogicChallengeVote pLogicVote)
			: base(pActor, pVisual)
		{
			logicVote = pLogicVote;
			animView = new FlashAnimationView(visual);
			// Starts one game width to the right of the origin.
			visual.x = ResolutionManager.getGameWidth();
			alphaNumber = actor.addComponent(new TweenNumberComponent()) as TweenNumberComponent;
			alphaNumber.gotoValue = 0f;
			alphaNumber.value = 0f;
			// Small ease, so the spectrum alpha moves slowly toward gotoValue.
			alphaNumber.ease = 0.015f;
			spectrumMc.alpha = 0f;
		}

		public override void destroy()
		{
			base.destroy();
			animView.destroy();
			visual.transform.mustUpdateConcatened = true;
		}

		public void startVoting()
		{
			checkForHeroes = true;
		}

		public void stopVoting()
		{
			checkForHeroes = false;
		}

		public override void update()
		{
			base.update();
			animView.update();
			spectrumMc.alpha = alphaNumber.value;
			if (checkForHeroes)
			{
				checkVote();
			}
			if (isAnimOut)
			{
				// With the default gravity of 1 and x starting at 1280 on a 1280-wide game, the
				// steps are 2, 3, 4, ..., so x reaches 2560 after 50 frames.
				outSpeed += outSpeedGrav;
				visual.x += outSpeed;
			}
		}

		private void checkVote()
		{
			if (isAtLeastOnHeroInSpot())
			{
				set1Vote();
			}
			else
			{
				setLose();
			}
		}

		public bool isOut()
		{
			// The sign of outSpeed gives the direction: rightward slides finish at twice the game
			// width, and leftward slides (animOutLeft) finish at x <= 0.
			if (outSpeed > 0f)
			{
				return visual.x >= (float)(ResolutionManager.getGameWidth() * 2);
			}
			return visual.x <= 0f;
		}

		private bool isAtLeastOnHeroInSpot()
		{
			return logicVote.isAtLeastOneHeroInSpot(modelSong);
		}

		public bool isMajorityOfHeroInSpot()
		{
			return logicVote.isMajorityInSpot(modelSong);
		}

		public void setIntroToIdle()
		{
			// Only a view still in its intro moves to intro-to-idle; any other state is left as
			// is.
			if (!animView.modelAnim.isEquals(metaSongVoteAnim.animIntro))
			{
				return;
			}
			setAnim(metaSongVoteAnim.animIntroToIdle);
			alphaNumber.gotoValue = 0f;
		}

		public void setIntro()
		{
			setAnim(metaSongVoteAnim.animIntro);
			// Fades the spectrum toward 0.15 alpha; setIntroToIdle fades it back toward 0.
			alphaNumber.gotoValue = 0.15f;
		}

		public void animOut()
		{
			isAnimOut = true;
		}

		public void set1Vote()
		{
			setAnim(metaSongVoteAnim.anim1Vote);
		}

		public void setWin()
		{
			setAnim(metaSongVoteAnim.animWin);
		}

		public void setLose()
		{
			setAnim(metaSongVoteAnim.animLose);
		}

		internal void animBeatBig()
		{
		}

		internal void animBeatMedium()
		{
		}

		private void shakeTitle(int force)
		{
			// titleMc is looked up inside animView.anim, so nothing is kicked until an animation
			// is set.
			if (animView.hasAnim())
			{
				EffectKickBackUI.addToActor(actor, titleMc, 0f, force);
			}
		}

		private void shakeArtist(int force)
		{
			if (animView.hasAnim())
			{
				EffectKickBackUI.addToActor(actor, artistMc, 0f, force);
			}
		}

		public void setOver()
		{
			setAnim(metaSongVoteAnim.animOver);
		}

		public void setWinOrOut(ModelStoryCheckpoint modelWinner)
		{
			// The winner plays its win animation; every other option slides off to the right.
			if (modelWinner.isEquals(modelSong))
			{
				setAnim(metaSongVoteAnim.animWin);
			}
			else
			{
				animOut();
			}
		}

		public void setAnim(ModelFlashAnimation modelAnim)
		{
			animView.setAnim(modelAnim);
			// Each state animation plays once, advancing by frame rather than by time.
			animView.isLooping = false;
			animView.timeBased = false;
			refresh();
		}

		public override void refresh()
		{
			base.refresh();
			// The texts are filled only when both a song and an animation exist, since titleMc and
			// artistMc live inside the animation.
			if (modelSong == null)
			{
				return;
			}
			if (!animView.hasAnim())
			{
				return;
			}
			titleTxt.text = modelSong.name.ToUpper();
			titleTxt.setFontPicking(FontPick.STORY_SELECT);
			artistTxt.text = modelSong.artist;
			artistTxt.setFontPicking(FontPick.STORY_SELECT);
		}

		public void animOutLeft()
		{
			// With gravity -1, outSpeed goes 1, 0, -1, -2, ..., so the clip pauses for one frame
			// and then speeds up to the left.
			outSpeedGrav = -1f;
			animOut();
		}
	}
