/*
 * Draws the map background and owns its logic; start reads modelMap for the animation and to
 * create the LogicMap, so modelMap must be set before start.
 */
using UnityEngine;

public class FxMap : Actor
{
    public ModelMap modelMap;
    public LogicMap logicMap;
    public ActorMapLogic actorGameLogic;


    public FxMap(ActorMapLogic pActorGameLogic) : base()
    {
        MainGame.instance.gameSceneManager.gameScene.fxManager.add(this);
        actorGameLogic = pActorGameLogic;
    }

    public override void start()
    {
        base.start();
        renderComponent = RenderComponent.addToActor(this, CameraFlash.mainCamera.gameVisualContainer.backgroundVisual,
            modelMap.animId);
        logicMap = modelMap.createLogic(actorGameLogic);
        addComponent(logicMap);
        logicMap.start();
    }
}
