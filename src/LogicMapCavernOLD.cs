/*
 * Declares a map logic subclass with no members of its own.
 */
using UnityEngine;

public class LogicMapCavernOLD : LogicMap
{
    #region INIT
    #endregion
    #region OTHER

    #endregion

}
