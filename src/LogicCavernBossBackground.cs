/*
 * Keeps two copies of a background loop 1474 units tall stacked under the camera. Each update
 * aligns them to the tile index containing the camera's py, so the pair always covers that tile
 * and the next one.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
public class LogicCavernBossBackground : ActorComponent
{
    #region VARIABLES
    public VectorFlash<GameEffect> backList = new VectorFlash<GameEffect>();
    float heightLoop = 1474;

    #endregion
    #region INIT
    public LogicCavernBossBackground():base()
    {

    }
    public override void start()
    {
        base.start();
        initBack();
    }
    #endregion

    #region OVERRIDE
    public override void update()
    {
        base.update();
        int cam_py=(int)CameraFlash.mainCamera.py;
        // Floor keeps negatives correct: camera py 2000 gives index 1 and tiles at 1474 and 2948,
        // while py -100 gives index -1 and tiles at -1474 and 0.
        int mid_id = (int)MathFlash.floor(cam_py / heightLoop);
        for (int i = 0; i < backList.length; i++)
        {
            GameEffect eff = backList[i];
            eff.py = heightLoop * (mid_id + i);
        }
    }
    #endregion
    #region METHODS
    public void initBack()
    {
        for (int i = 0; i < 2; i++)
        {
            GameEffect eff = creatSingleBack();
            backList.push(eff);
            // These starting positions of 0 and -1474 hold only until the first update realigns
            // the pair.
            eff.py = heightLoop * (-i);
            eff.refresh();
        }
    }
    GameEffect creatSingleBack()
    {
        GameEffect gfx = GameEffect.createFx(CameraFlashContainers.instance.backFxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_CAVERNBOSS_BACKGROUNDLOOP_ANIM, 0, 0);
        return gfx;
    }
    #endregion
}
