/*
 * Creates the cavern boss effect actor on construction and puts it at x 0, halfway down the game
 * height.
 */
using UnityEngine;

public class LogicCavernBoss : ActorComponent
{
    #region VARIABLES
    public FxMapCavernBoss fxBoss;
    #endregion

    #region INIT

    public LogicCavernBoss()
        : base()
    {
        fxBoss = new FxMapCavernBoss();
        fxBoss.px = 0;
        fxBoss.py = ResolutionManager.getGameHeight() * 0.5f;
    }

    #endregion
}
