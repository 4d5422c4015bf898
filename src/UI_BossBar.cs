/*
 * Boss health bar. It is hidden on frame 1 until open sends it to its last frame. Each update
 * scales hpMc horizontally by prct and, once fully open, fades the whole bar by 0.001 per update
 * down to alpha 0.5. takeDmg flashes the health bar white, and close returns the goto target to
 * frame 1.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class UI_BossBar : UIBase
{
    //========================================================
    //VAR
    //========================================================
    public LogicGotoFrame logicGoto;
    public LogicAlphaOnOff logicAlpha;
    /// <summary>
    /// Fraction of health shown, applied as hpMc.scaleX on every update; 0.25 draws a quarter-width
    /// bar.
    /// </summary>
    public float prct = 1f;
    //========================================================
    //CREATE
    //========================================================
    public UI_BossBar()
        : base(ModelFlashAnimationEnum.UI_BOSS_BAR)
    {
        this.renderComponent.animView.gotoAndStop(1);
        logicGoto = new LogicGotoFrame(1, this.visual);
        // Keeps the bar hidden while it sits on frame 1.
        logicGoto.invisibleOnFirstFrame = true;
        logicAlpha = new LogicAlphaOnOff(flashBarMc);
        logicAlpha.easeSpeed = .01f;
        addComponent(logicGoto);
        addComponent(logicAlpha);
        logicAlpha.isOn = false;
        // quickGoto applies the off state at once, so the flash bar does not fade out at creation.
        logicAlpha.quickGoto();
        this.visual.visible = false;
        px = 21f;
        py = 684f;
        refresh();
    }

    public void open()
    {
        this.logicGoto.setFrameToLast();
    }

    public override void update()
    {
        base.update();
        this.hpMc.scaleX = this.prct;
        this.checkToUpdateAlpha();
    }

    private void checkToUpdateAlpha()
    {
        if (!this.logicGoto.isOnLastFrame())
        {
            return;
        }

        // The fade stops at 0.5; from 1.0 that takes 500 updates.
        if (this.visual.alpha <= .5f)
        {
            return;
        }
        this.visual.alpha -= 0.001f;
    }

    public void close()
    {
        this.logicGoto.frame = 1;
    }
    //========================================================
    //DAMAGE
    //========================================================
    public void takeDmg()
    {
        // The white flash lasts 15 and affects only hpMc, not the whole bar.
        EffectFadeOut.addToActorWithSpecificMc(this, hpMc, 15, 0xffffff);
    }
    //========================================================
    //FCTS
    //========================================================
    public DisplayObject hpMc
    {
        get
        {
            return visual.getChildByName("hpMc");
        }

    }

    public DisplayObject flashBarMc
    {
        get
        {
            return visual.getChildByName("flashBarMc");
        }

    }
}
