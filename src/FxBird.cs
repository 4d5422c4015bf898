/*
 * Builds a bird effect actor that plays a fly animation on the back effect layer and attaches a
 * look component and a move component, which other components reach through these public fields.
 * The head property gives the look component a named child clip to rotate.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using flash.display;

public class FxBird : GameEffect
{
    #region VARIABLES
    public LogicBirdLook logicBirdLook;
    public LogicBirdMove logicBirdMove;
    #endregion

    #region INIT 

    public FxBird():base()
    {
        renderComponent=RenderComponent.addToActor(this, CameraFlashContainers.instance.backFxVisual,  Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_BIRD_FLY_ANIM);
        logicBirdLook = addComponent(new LogicBirdLook(this)) as LogicBirdLook;
        logicBirdMove = addComponent(new LogicBirdMove(this)) as LogicBirdMove;
    }
    #endregion
    #region GETTER
    public MovieClip headMc
    {
        get
        {
            // Returns null while no animation clip is loaded, and also when the clip has no child
            // named headMc.
            if (renderComponent.animView.anim==null)return null;
            return renderComponent.animView.anim.getChildByName("headMc") as MovieClip;
        }
    }
    #endregion
}
