/*
 * A map scene that stays disabled until its assets finish loading. start creates the ActorMapLogic
 * disabled and begins loading the map, and the load callback enables both. destroy unloads every
 * ModelFla of the map.
 */
using Assets.Plugins.Eldemex;
using UnityEngine;

public class MapScene : GameScene
{
    public GameEffect mapFx;

    public GameEffect mapFxLevelDetails;

    public ActorMapLogic actorGameLogic;

    public LogicLoadAllAssetOfModelFla loadQueueRequest;

    public ModelMap modelMap;

    public MapScene(ModelMap pModelMap)
    {
        modelMap = pModelMap;
        enabled = false;
    }

    public override void start()
    {
        base.start();
        actorGameLogic = new ActorMapLogic();
        actorGameLogic.enabled = false;
        actorGameLogic.fxMap.modelMap = modelMap;
        actorGameLogic.startLoading(modelMap, new Callback(StartMapSceneDelayed));
    }

    public override void destroy()
    {
        for (int i = 0; i < modelMap.flasToLoad.Length; i++)
        {
            ModelFla pModelFla = modelMap.flasToLoad[i];
            UI_LoadingWithTips.unloadModelFla(pModelFla);
        }
        base.destroy();
    }

    private void StartMapSceneDelayed()
    {
        enabled = true;
        actorGameLogic.enabled = true;
        putSceneOnTopOfBackGround();
        // Promo event maps turn off the friends manager.
        if (modelMap.isPromoEvent())
        {
            actorGameLogic.friendsManager.enabled = false;
        }
    }

    public void putSceneOnTopOfBackGround()
    {
    }

    public MovieClip mapLevelsDetails
    {
        get
        {
            // Reads through mapFxLevelDetails, which must be set before this property is used.
            return mapFxLevelDetails.renderComponent.animView.anim;
        }
    }
}
