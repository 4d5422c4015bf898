using UnityEngine;

public class LogicMapVolcan_Entry_BoatMusicFade : ActorComponent
{
    private LogicMapVolcan_Entry logicMapVolcan;

    public LogicMapVolcan_Entry_BoatMusicFade(LogicMapVolcan_Entry logicMapVolcan_Entry)
    {
        logicMapVolcan = logicMapVolcan_Entry;
    }

    public override void update()
    {
        base.update();
        checkToFadeBoatVolume();
    }

    private void checkToFadeBoatVolume()
    {
        if (isInBoat())
        {
            logicMapVolcan.logicMusicAmbiance.logicMusicBoat.musicComponent.sfxViewDynamic.volume = getPrct();
        }
    }

    /// <summary>
    /// Volume rises from 0.25 near the plant at x3 to 1.0 at the exclamation x2. For example, with
    /// x2=1000, x3=200 and the boat at 600: 400/800=0.5, and 0.5*0.75+0.25=0.625.
    /// </summary>
    private float getPrct()
    {
        float x = logicMapVolcan.boat.px;
        float x2 = logicMapVolcan.anim_Boat_Exclamation.x;
        float x3 = logicMapVolcan.lavaPlantMountain_03.x;
        // Gives a division by zero if both clips share the same x.
        float num = x2 - x3;
        float num2 = x2 - x;
        float num3 = num2 / num;
        return Utils.minMax(num3, 0f, 1f) * 0.75f + 0.25f;
    }

    /// <summary>
    /// Volume is changed only while the player steers the boat; the exclamation turns boatControl
    /// off, which leaves the fade as it was.
    /// </summary>
    private bool isInBoat()
    {
        if (logicMapVolcan.boat == null)
        {
            return false;
        }
        if (logicMapVolcan.boat.boatControl == null)
        {
            return false;
        }
        if (!logicMapVolcan.boat.boatControl.enabled)
        {
            return false;
        }
        return true;
    }
}
