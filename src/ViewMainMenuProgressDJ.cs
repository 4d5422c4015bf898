/*
 * Plays a DJ animation on the main menu and now and then swaps it for another of three. The
 * constructor starts a random animation and keeps the other two in listAnim. A timed callback
 * raises hasToChangeAnim, and update allows the switch only once the current animation sits on its
 * last frame, so an animation is never cut mid-way.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

class ViewMainMenuProgressDJ:ViewBase {

    FlashAnimationView flashAnim;

    bool hasToChangeAnim;

    VectorFlash<ModelFlashAnimation> listAnim = new VectorFlash<ModelFlashAnimation>();


    public ViewMainMenuProgressDJ(Actor pActor, DisplayObject pVisual) : base(pActor, pVisual) {
        flashAnim = new FlashAnimationView(visualMc);

        listAnim.push(ModelFlashAnimationEnum.FX_CREDITS_PARTY_DJ_1_MAINMENU);
        listAnim.push(ModelFlashAnimationEnum.FX_CREDITS_PARTY_DJ_2_MAINMENU);
        listAnim.push(ModelFlashAnimationEnum.FX_CREDITS_PARTY_DJ_3_MAINMENU);

        ModelFlashAnimation m = listAnim.pickRandom();
        flashAnim.setAnim(m);
        // The pool keeps only the animations not playing, so the next pick always differs from the
        // current one.
        listAnim.remove(flashAnim.modelAnim);

        // Waits 20 * 30 = 600 units before a switch is requested; checkToChangeAnim schedules the
        // same wait again after each switch.
        CallbackWaitEffect.addWaitCallFctToActor(actor, changeAnimOnLastFrame, 20 * 30);
    }

    void checkToChangeAnim() {
        if (hasToChangeAnim == false) return;

        if (flashAnim.isOnLastFrame() == false) return;
        hasToChangeAnim = false;
        // Picking before the current animation goes back into the pool keeps it from being chosen
        // again, and the pool stays at two entries.
        ModelFlashAnimation m = listAnim.pickRandom();
        listAnim.push(flashAnim.modelAnim);
        listAnim.remove(m);
        flashAnim.setAnim(m);
        CallbackWaitEffect.addWaitCallFctToActor(actor, changeAnimOnLastFrame, 20 * 30);
    }

    public override void update() {
        base.update();
        flashAnim.update();
        checkToChangeAnim();
    }

    void changeAnimOnLastFrame() {
        this.hasToChangeAnim = true;
    }


    public override void destroy() {
        base.destroy();
        flashAnim.destroy();
    }
}
