/*
 * Reuses PyramidSnake behaviour with caterpillar art, putting its parts 60 apart and 50 behind the
 * head. The renderer starts on the head animation in enemyVisual, and start then sets the head and
 * body models and sends the head first. setRandomPos is overridden to do nothing.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class BossFinal2Caterpillar : PyramidSnake {
    public BossFinal2Caterpillar() {
        modelBody = ModelFlashAnimationEnum.FX_CATERPILLAR_BODY_ANIM;
        distBetweenPart = 60;
        distBetweenPartHead = 50;
    }

    //=================

    public override void start() {
        base.start();
        setModelAnim(ModelFlashAnimationEnum.FX_CATERPILLAR_HEAD_ANIM, ModelFlashAnimationEnum.FX_CATERPILLAR_BODY_ANIM);
        sendHeadFirst();
        refresh();
    }

    //=============

    protected override void buildRenderer() {
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.FX_CATERPILLAR_HEAD_ANIM);
    }

    //===================

    public override void setRandomPos() {
    }

    //==============================

    #region Static

    //=================

    public static BossFinal2Caterpillar create() {
        return new BossFinal2Caterpillar();
    }

    #endregion

}
