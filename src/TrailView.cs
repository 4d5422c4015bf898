/*
 * Lets a player browse trails on metaPlayerInfoCopy, a new MetaPlayerInfo built from theirs.
 * NextTrail and PrevTrail step the copy and refresh the selected frame, lock state and counter.
 * While the view updates, it emits particles into TrailContainer using the browsed trail's
 * particle animation, tinted with the player colour, so the preview follows the current choice.
 */
using UnityEngine;
using Rewired;

public class TrailView : ViewBase
{
    MetaPlayer metaPlayer;
    public bool selected;

  public    MetaPlayerInfo metaPlayerInfoCopy;
    public bool isTrailLocked;
    
    public TrailView(Actor pActor, DisplayObject pVisual, MetaPlayer pMetaPlayer) : base(pActor, pVisual) 
    {
        this.metaPlayer = pMetaPlayer;
        this.metaPlayerInfoCopy = new MetaPlayerInfo(metaPlayer.metaPlayerInfo) ;
        aLeft.gotoAndStop(1);
        aRight.gotoAndStop(1);
        refresh();
    }

    /// <summary>
    /// Emission direction carried across calls, starting at 180, so each particle's heading is
    /// derived from the previous one.
    /// </summary>
    float rotationParticule = 180;

    public override void destroy()
    {
        base.destroy();

        // Only alpha is reset here, since this view never moves the container.
        TrailContainer.alpha = 1;
        TrailContainer.transform.mustUpdateConcatened = true;
    }
    public void NextTrail()
    {
        metaPlayerInfoCopy.SelectNextTrail();
        refresh();
    }

    public void PrevTrail()
    {
        metaPlayerInfoCopy.SelectPrevTrail();
        refresh();
    }

    public override void refresh()
    {
        base.refresh();
        ModelPlayerTrail mTrail = metaPlayerInfoCopy.GetTrail() ;
        isTrailLocked = !mTrail.IsUnlocked() ;

        // Frame 10 marks the selected card, frame 1 the normal one.
        if (selected)
        {
            visualMc.gotoAndStop(10);
        }
        else
        {
            visualMc.gotoAndStop(1);
        }

        // update trail lock state
        if (isTrailLocked)
        {
            // A locked trail shows the lock clip and dims the container to 25%.
            mcLock.visible = true;
            TrailContainer.alpha = 0.25f;
        }
        else
        {
            mcLock.visible = false;
            TrailContainer.alpha = 1;
        }

        txt_UnlockLvl.text = "unlocked at lvl " + mTrail.levelToUnlock ;
        txtCustomizationTxt.text = mTrail.index + "/" + ModelPlayerTrailEnum.ALL.length ;
        TrailContainer.transform.mustUpdateConcatened = true;
    }

    public override void update()
    {

        base.update();
        // About half of the updates spawn a particle, so the emission rate follows the update
        // rate.
        if (MathFlash.random() < 0.5f)
        {
            createParticule(3, 0, 0.05f);
        }
    }
	void createParticule(float force,float wait ,float alphaSpeed)
	{
      // Each particle starts at a random offset of up to 10 in x and y around the container
      // origin.
      UI_Particule particule = UI_Particule.createParticule(TrailContainer, metaPlayerInfoCopy.GetTrail().particuleAnim, (MathFlash.random() * 20f - 10f) , (MathFlash.random() * 20f-10f));
		particule.physicComponent = PhysicComponent.addToActor(particule);

		// Steers the heading from its previous value with GetHomingAngle; the result feeds both
		// velocity components.
		rotationParticule = Utils.GetHomingAngle(rotationParticule, 1, 0, 0, 0, 0.5f);
		// Base velocity is the heading's direction scaled by force.
		particule.physicComponent.vx = MyMath.myCos(rotationParticule) * force;
		particule.physicComponent.vy = MyMath.mySin(rotationParticule) * force;

		// Adds jitter of up to half the force each way: with force 3, each component shifts by a
		// value between -1.5 and 1.5.
		particule.physicComponent.vx += MathFlash.random() * force - (force * 0.5f);
		particule.physicComponent.vy += MathFlash.random() * force - (force * 0.5f);
		
		// The particle shrinks from scale 1 toward 0 at ease 0.05, and destroyActorOnEnd removes
		// it when it gets there.
		EffectScaleBackTo1 scaleback1 = EffectScaleBackTo1.addToActor(particule, new float?(1), new float?(1));
		scaleback1.ease = 0.05f;
		scaleback1.scaleGotoX = 0;
		scaleback1.scaleGotoY = 0;
		scaleback1.destroyActorOnEnd = true;

		Utils.setColorUnity(particule.renderComponent.animView.anim, metaPlayer.modelPlayer.color);
		
		// Fading starts after wait (0 from update) at alphaFadeSpeed (0.05 from update);
		// LogicSlowDownFadeOut is added on top.
		LogicFadeInAlphaToDestroy logic = LogicFadeInAlphaToDestroy.addToActor(particule);
		logic.wait = wait;
		logic.alphaFadeSpeed = alphaSpeed;
        LogicSlowDownFadeOut.addToActor(particule);
		
	}
  

    public MovieClip TrailContainer
    {
        get { return (MovieClip) visualMc.getChildByName("TrailContainer"); }
    }
    public MovieClip mcLock
    {
        get { return (MovieClip) visualMc.getChildByName("lock"); }
    }
    public TextField txt_UnlockLvl
    {
        get { return (TextField) mcLock.getChildByName("txt_UnlockLvl"); }
    }

    public MovieClip aLeft
    {
        get { return (MovieClip) visualMc.getChildByName("aLeft"); }
    }

    public MovieClip aRight
    {
        get { return (MovieClip) visualMc.getChildByName("aRight"); }
    }

    public MovieClip mcCustomizationTxt
    {
        get { return (MovieClip) visualMc.getChildByName("mcCustomizationTxt"); }
    }
    public TextField txtCustomizationTxt
    {
        get { return (TextField) mcCustomizationTxt.getChildByName("CustomizationTxt"); }
    }
}
