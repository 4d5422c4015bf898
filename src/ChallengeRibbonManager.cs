/*
 * Attaches per-hero ribbon trackers to a level and turns the completed ones into ribbons on the
 * pending level result. The constructor registers the component and hooks a late-join callback.
 * CreateRibbons rebuilds the tracker list for local heroes, and onNewPlayer appends trackers for
 * players who join mid-level. CheckUnlockedRibbons evaluates every tracker, adds result-wide and
 * challenge ribbons, and then either runs CheckGroupRibbons at once or leaves it for later when
 * playing online with several active players. CheckGroupRibbons finalizes the level, applies XP
 * and saves, and groupRibbonChecked stops it from running twice per check cycle.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChallengeRibbonManager : ActorComponent
{
    ActorNormalLevelLogic challengeLevelLogic;


    List<RibbonBase> allRibbons;

    public MetaBeatPointChallengeResult metaBeatChallengeResult;


    Callback onNewPlayerCallback;

    /// <summary>
    /// Set by CheckGroupRibbons and cleared by CheckUnlockedRibbons, so the finalize-and-save
    /// sequence runs at most once per evaluation cycle.
    /// </summary>
    bool groupRibbonChecked;

    public ChallengeRibbonManager(ActorNormalLevelLogic pActor, MetaBeatPointChallengeResult pResult)
    {
        challengeLevelLogic = pActor;

        challengeLevelLogic.addComponent(this);

        metaBeatChallengeResult = pResult;

        allRibbons = new List<RibbonBase>();


        // The delegate is built once and kept, so every later call to addNewPlayerCallback assigns
        // this same instance.
        onNewPlayerCallback = new Callback(onNewPlayer);
        addNewPlayerCallback();

        groupRibbonChecked = false;
    }

    public void addNewPlayerCallback()
    {
        // Without a new-player checker, late joiners get no ribbon trackers and no late-arrival
        // ribbon.
        if (challengeLevelLogic.logicCheckForNewPlayers == null)
        {
            return;
        }
        // The handler is assigned rather than added, so it takes the place of whatever handler was
        // set before.
        challengeLevelLogic.logicCheckForNewPlayers.onNewPlayer = onNewPlayerCallback;
    }

    public override void destroy()
    {
        base.destroy();

        DisableCallbacks();
    }

    public void CreateRibbons()
    {
        // The previous trackers are about to be discarded, so their callbacks are turned off first
        // to stop them from still reacting to game events.
        DisableCallbacks();

        List<Hero> allPlayers = new List<Hero>();

        // Every entry in the hero manager's actor list is cast to Hero, so the list must hold only
        // heroes.
        for (int i = 0; i < GameScene.instance.heroManager.actorList.Length; i++)
        {
            allPlayers.Add((Hero)GameScene.instance.heroManager.actorList[i]);
        }

        allRibbons = new List<RibbonBase>();

        for (int j = 0; j < allPlayers.Count; j++)
        {
            Hero currentHero = allPlayers[j];
            MetaPlayer currentMetaPlayer = PlayerManager.instance.getFromModel(currentHero.modelPlayer);

            // Only local players get trackers here; remote players are skipped.
            if (!currentMetaPlayer.modelPlayerType.isLocal())
                continue;

            addRibbonLogicToPlayer(currentHero);
        }

        // Re-hooks the late-join callback after the rebuild, because it was not set while the
        // trackers were being replaced.
        addNewPlayerCallback();
    }

    /// <summary>
    /// Appends one tracker per ribbon type for this hero, each bound to its ribbon enum value.
    /// Calling it twice for the same hero duplicates every tracker.
    /// </summary>
    void addRibbonLogicToPlayer(Hero currentHero)
    {
        allRibbons.Add(new Ribbon_NoDash(currentHero, ModelRibbonEnum.RIBBON_NODASH));

        allRibbons.Add(new Ribbon_NoDamage(currentHero, ModelRibbonEnum.RIBBON_RANK_S));

        allRibbons.Add(new Ribbon_NoDeath(currentHero, ModelRibbonEnum.RIBBON_RANK_A));

        allRibbons.Add(new Ribbon_RankB(currentHero, ModelRibbonEnum.RIBBON_RANK_B));

        allRibbons.Add(new Ribbon_DontStop(currentHero, ModelRibbonEnum.RIBBON_DONT_STOP));

        allRibbons.Add(new Ribbon_SpeedKing(currentHero, ModelRibbonEnum.RIBBON_SPEED_KING));

        allRibbons.Add(new Ribbon_ComeGetMe(currentHero, ModelRibbonEnum.RIBBON_COME_GET_ME));

        allRibbons.Add(new Ribbon_OnTheEdge(currentHero, ModelRibbonEnum.RIBBON_ON_THE_EDGE));

        allRibbons.Add(new Ribbon_BFF(currentHero, ModelRibbonEnum.RIBBON_BFF));

        // Never Say Die is left out of boss battles, and Supervisor below is handled the same way.
        if (!challengeLevelLogic.metaSong.modelSong.isBossBattle())
        {
            allRibbons.Add(new Ribbon_NeverSayDie(currentHero, ModelRibbonEnum.RIBBON_NEVER_SAY_DIE));
        }

        allRibbons.Add(new Ribbon_SoleSurvivor(currentHero, ModelRibbonEnum.RIBBON_SOLE_SURVIVOR));

        allRibbons.Add(new Ribbon_NoShapeLeftBehind(currentHero, ModelRibbonEnum.RIBBON_NO_SHAPE_LEFT_BEHIND));

        allRibbons.Add(new Ribbon_DangerZone(currentHero, ModelRibbonEnum.RIBBON_DANGERZONE));

        allRibbons.Add(new Ribbon_MyTurn(currentHero, ModelRibbonEnum.RIBBON_MY_TURN));

        allRibbons.Add(new Ribbon_StrongFinish(currentHero, ModelRibbonEnum.RIBBON_STRONG_FINISH));

        allRibbons.Add(new Ribbon_IGotYourBack(currentHero, ModelRibbonEnum.RIBBON_I_GOT_YOUR_BACK));

        allRibbons.Add(new Ribbon_Fearless(currentHero, ModelRibbonEnum.RIBBON_FEARLESS));

        allRibbons.Add(new Ribbon_TeamCarrier(currentHero, ModelRibbonEnum.RIBBON_TEAM_CARRIER));

        allRibbons.Add(new Ribbon_SlowPoke(currentHero, ModelRibbonEnum.RIBBON_SLOW_POKE));

        allRibbons.Add(new Ribbon_First(currentHero, ModelRibbonEnum.RIBBON_FIRST));


        allRibbons.Add(new Ribbon_CloseShave(currentHero, ModelRibbonEnum.RIBBON_CLOSE_SHAVE));

        allRibbons.Add(new Ribbon_HuhGuys(currentHero, ModelRibbonEnum.RIBBON_HUH_GUYS));

        allRibbons.Add(new Ribbon_Sacrifice(currentHero, ModelRibbonEnum.RIBBON_SACRIFICE));

        allRibbons.Add(new Ribbon_DeadWeight(currentHero, ModelRibbonEnum.RIBBON_DEAD_WEIGHT));

        allRibbons.Add(new Ribbon_OneMoreTime(currentHero, ModelRibbonEnum.RIBBON_ONE_MORE_TIME));


        allRibbons.Add(new Ribbon_FirstDeath(currentHero, ModelRibbonEnum.RIBBON_FIRST_BLOOD));

        allRibbons.Add(new Ribbon_BadGameDesign(currentHero, ModelRibbonEnum.RIBBON_BAD_GAMEDESIGN));

        allRibbons.Add(new Ribbon_DeathWish(currentHero, ModelRibbonEnum.RIBBON_DEATH_WISH));

        if (!challengeLevelLogic.metaSong.modelSong.isBossBattle())
        {
            allRibbons.Add(new Ribbon_Supervisor(currentHero, ModelRibbonEnum.RIBBON_SUPERVISOR));
        }

        allRibbons.Add(new Ribbon_CompleteDeadAlone(currentHero, ModelRibbonEnum.RIBBON_ONLY_DEAD));

        allRibbons.Add(new Ribbon_SavedByTheBell(currentHero, ModelRibbonEnum.RIBBON_SAVED_BY_THEBELL));

        allRibbons.Add(new Ribbon_AwCmon(currentHero, ModelRibbonEnum.RIBBON_AW_CMON));

        allRibbons.Add(new Ribbon_WaitWhat(currentHero, ModelRibbonEnum.RIBBON_WAIT_WHAT));

        // The ten rescue trackers differ only in the number passed, 1 through 10. The final flag
        // is true only for the tenth.
        allRibbons.Add(new Ribbon_RescueFriend(currentHero, ModelRibbonEnum.RIBBON_RESCUE_1, 1, false));
        allRibbons.Add(new Ribbon_RescueFriend(currentHero, ModelRibbonEnum.RIBBON_RESCUE_2, 2, false));
        allRibbons.Add(new Ribbon_RescueFriend(currentHero, ModelRibbonEnum.RIBBON_RESCUE_3, 3, false));
        allRibbons.Add(new Ribbon_RescueFriend(currentHero, ModelRibbonEnum.RIBBON_RESCUE_4, 4, false));
        allRibbons.Add(new Ribbon_RescueFriend(currentHero, ModelRibbonEnum.RIBBON_RESCUE_5, 5, false));
        allRibbons.Add(new Ribbon_RescueFriend(currentHero, ModelRibbonEnum.RIBBON_RESCUE_6, 6, false));
        allRibbons.Add(new Ribbon_RescueFriend(currentHero, ModelRibbonEnum.RIBBON_RESCUE_7, 7, false));
        allRibbons.Add(new Ribbon_RescueFriend(currentHero, ModelRibbonEnum.RIBBON_RESCUE_8, 8, false));
        allRibbons.Add(new Ribbon_RescueFriend(currentHero, ModelRibbonEnum.RIBBON_RESCUE_9, 9, false));
        allRibbons.Add(new Ribbon_RescueFriend(currentHero, ModelRibbonEnum.RIBBON_RESCUE_10, 10, true));
    }

    void onNewPlayer()
    {
        ModelPlayer newPlayerModel = challengeLevelLogic.logicCheckForNewPlayers.modelPlayerAdded;
        MetaBeatPointsResultForOneLevel metaResult = metaBeatChallengeResult.getPendingLvl();

        // Syncs the pending result with the player manager before the ribbon is added, so the new
        // player's model can be found in it.
        metaResult.setModelAccordingToPlayerManager(metaBeatChallengeResult);

        metaResult.addRibbonToPlayer(newPlayerModel, ModelRibbonEnum.RIBBON_LATE_TO_THE_PARTY);

        Hero newPlayer = challengeLevelLogic.logicPlayers.getPlayer(newPlayerModel);

        if (challengeLevelLogic.metaSong != null && challengeLevelLogic.metaSong.modelSong != null)
        {
            // This is guarded because addRibbonLogicToPlayer reads metaSong.modelSong to check for
            // a boss battle.
            addRibbonLogicToPlayer(newPlayer);
        }
    }

    public void ClearRibbons()
    {
        // Calls Clear on each tracker and keeps them in the list.
        for (int i = 0; i < allRibbons.Count; i++)
        {
            allRibbons[i].Clear();
        }
    }

    /// <summary>
    /// Order matters: the individual trackers are evaluated first, then the result-wide checks,
    /// then the challenge ribbon. Only after that is the group step run or deferred.
    /// </summary>
    public void CheckUnlockedRibbons()
    {
        MetaBeatPointsResultForOneLevel metaResult = metaBeatChallengeResult.getPendingLvl();

        for (int i = 0; i < allRibbons.Count; i++)
        {
            RibbonBase currentRibbon = allRibbons[i];
            currentRibbon.CheckCompletion();

            if (currentRibbon.isCompleted)
            {
                metaResult.addRibbonToPlayer(currentRibbon.modelPlayerToCheck, currentRibbon.ribbonToUnlock);
            }
        }

        metaResult.CheckVoidRibbon();
        metaResult.CheckNoRewindRibbon();

        // bonus ribbon based on multiplayer play
        metaResult.checkPlayingOnlineBonus(metaBeatChallengeResult.modelGamePlay);

        checkChallengeRibbons();

        // Reset before the branch so that CheckGroupRibbons can run for this cycle, whether it is
        // called now or later.
        groupRibbonChecked = false;

        // For example, with one online player and two active players the group step is deferred.
        // If only one player is active, it runs immediately.
        if (PlayerManager.instance.getNumOnlinePlayers() > 0 && PlayerManager.instance.getNumActivePlayers() > 1)
        {
            // We are playing online. Ribbons will be handed as soon as we receive result from others
            metaResult.ClearReceivedPlayerList();
        }
        else
        {
            CheckGroupRibbons();
        }
    }

    /// <summary>
    /// Gives the completion ribbon only for challenges whose level index is at least 2, so an index
    /// of 0 or 1 returns without any change. It also increments the profile's completed-challenge
    /// counter each time it gets past these checks.
    /// </summary>
    void checkChallengeRibbons()
    {
        if (!metaBeatChallengeResult.isChallenge())
        {
            return;
        }

        if (metaBeatChallengeResult.getLevelIndex() < 2)
        {
            return;
        }

        MetaBeatPointsResultForOneLevel metaResult = metaBeatChallengeResult.getPendingLvl();

        metaResult.AddRibbonToAllPlayer(MetaRibbon.createWithDiff(ModelRibbonEnum.RIBBON_COMPLETE_CHALLENGE, metaBeatChallengeResult.modelGameDiff));

        MetaGameProgress.instance.checkForRankAEverywhere(metaBeatChallengeResult);

        MetaGameProgress.instance.metaPlayerProfile.numChallengeCompleted++;
    }

    /// <summary>
    /// Public so that it can be called again once the other players' results arrive. The guard
    /// makes repeat calls in the same cycle do nothing.
    /// </summary>
    public void CheckGroupRibbons()
    {
        if (groupRibbonChecked)
        {
            return;
        }

        groupRibbonChecked = true;

        MetaBeatPointsResultForOneLevel metaResult = metaBeatChallengeResult.getPendingLvl();

        metaResult.CheckAllRankARibbon();

        // The rank S and no-dash check only applies when the gameplay is a challenge.
        if (metaBeatChallengeResult.modelGamePlay.isChallenge())
        {
            metaResult.CheckRankSAndNoDashAchievement();
        }

        metaResult.CheckLateToPartyRibbon();

        // Sorting comes after every group ribbon has been added and before the result is managed
        // and completed.
        metaResult.SortAllRibbons();

        challengeLevelLogic.ManageResult();

        metaBeatChallengeResult.completePendingLvl(challengeLevelLogic);

        metaBeatChallengeResult.applyXpToProgress();

        // Saving comes last so that the stored progress includes the completed level and the
        // applied XP.
        SaveGameManager.instance.Save();
    }

    /// <summary>
    /// Lets callers tell whether the deferred group step has already run for the current cycle.
    /// </summary>
    public bool IsGroupRibbonsChecked
    {
        get
        {
            return groupRibbonChecked;
        }
    }

    public void ActivateCallbacks()
    {
        // Forwards to each tracker currently in the list, including any that onNewPlayer appended.
        for (int i = 0; i < allRibbons.Count; i++)
        {
            allRibbons[i].ActivateCallbacks();
        }
    }

    public void DisableCallbacks()
    {
        for (int i = 0; i < allRibbons.Count; i++)
        {
            allRibbons[i].DisableCallbacks();
        }
    }

}
