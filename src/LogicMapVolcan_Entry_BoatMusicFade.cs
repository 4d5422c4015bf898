/*
 * Each update, while the boat's control is enabled, sets the boat music volume from the boat's x
 * between a lava plant and the exclamation clip. isInBoat guards against a missing boat or
 * control. Disabling boatControl, as the exclamation trigger does, leaves the volume at its last
 * value.
 */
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
    /// Volume rises from 0.25 near the plant (plantX) to 1.0 at the exclamation (exclamationX). For
    /// example, with exclamationX=1000, plantX=200 and the boat at 600: 400/800=0.5, and 0.5*0.75+0.25=0.625.
    /// </summary>
    private float getPrct()
    {
        float x = logicMapVolcan.boat.px;
        float exclamationX = logicMapVolcan.anim_Boat_Exclamation.x;
        float plantX = logicMapVolcan.lavaPlantMountain_03.x;
        float span = exclamationX - plantX;
        float distToExclamation = exclamationX - x;
        // ratio is 0 with the boat at exclamationX and 1 at plantX. Positions past either end are
        // clamped, so the result stays between 0.25 and 1.0.
        float ratio = distToExclamation / span;
        return Utils.minMax(ratio, 0f, 1f) * 0.75f + 0.25f;
    }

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
