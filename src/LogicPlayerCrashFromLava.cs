/*
 * Lava version of the bridge crash, with jump height 150 and ease 0.02. CrashPlayer locks map
 * navigation and adds blinking, a color flash, a random hit sound, controller vibration, camera
 * shake and a lava hit sound. When the base crash finishes, the hero squashes, is placed on
 * targetNode, and navigation comes back after a wait of 10.
 */
using UnityEngine;
using Rewired;


internal class LogicPlayerCrashFromLava : LogicPlayerCrashFromBridge
{
    bool autoSound = true;
    public LogicPlayerCrashFromLava(LogicMap i_logicMap, MetaMapNode pTargetNode, System.Action i_OnEnd):
        base(i_logicMap, pTargetNode, i_OnEnd)
    {
        jumpHeight = 150;
        prctEase = 0.02f;
    }
    public override void CrashPlayer()
    {
        base.CrashPlayer();
        // Navigation stays off until PutControlBack runs after FinishCrash.
        logicMap.logicNavigateInMap.enabled = false;

        EffectBlinking.addToActor(logicMap.actorMapLogic.heroCursor, 60, 0xFF2071);
        EffectFlashColor.create(0xFF2071, 5);
        ModelSoundEnum.playRandomHit();
        PlayerManager.instance.SetHitVibrationToPlayer(ModelPlayerEnum.PLAYER_1);
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 15, 15);

        if (autoSound)
        {
            JukeBox.playSound(ModelSoundEnum.SFX_HEX_ISLAND_PRINOMEX_JUMP_LAVA_HIT);
        }
    }
    
    protected override void FinishCrash()
    {
        base.FinishCrash();
        logicMap.actorMapLogic.heroCursor.heroRenderer.animIdleSquash();
        logicMap.logicNavigateInMap.quickPlaceHeroOnNode(targetNode);
        CallbackWaitEffect.addWaitCallFctToActor(logicMap.actorMapLogic, PutControlBack, 10);
    }
    private void PutControlBack()
    {
        logicMap.logicNavigateInMap.enabled = true;
    }
}
