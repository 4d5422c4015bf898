/// <summary>
/// Builds a fixed catalogue of ribbon definitions as static fields and files each one into lookup
/// lists as it is created. Static initializers run top to bottom, so create fills the three lists
/// in declaration order, and each ribbon's order byte is its 1-based position in ALL. Lookups by id
/// string, by zero-based index or by ribbonId scan ALL and fall back to the shared NULL ribbon
/// instead of returning null. GetRandomRibbon picks from the multiplayer or the single-player list
/// depending on how many players are active.
/// </summary>
public class ModelRibbonEnum
{
    /// <summary>
    /// Holds every ribbon made through create, in declaration order; these three lists must stay
    /// above the ribbon fields, since a ribbon initialized before them would call push on a null
    /// list and fail the whole type's static initialization.
    /// </summary>
    public static VectorFlash<ModelRibbon> ALL = new VectorFlash<ModelRibbon>() ;
    /// <summary>
    /// Ribbons offered when one player is active: those created with bCanBeChallengeRibbon true and
    /// isMultiplayerOnly false, which is 22 of the fields below.
    /// </summary>
    public static VectorFlash<ModelRibbon> SINGLE_PLAYER = new VectorFlash<ModelRibbon>();
    /// <summary>
    /// Ribbons offered when more than one player is active; every field below passes
    /// bCanBeChallengeRibbon true, so this list receives all 58 ribbons, the same ones as ALL.
    /// </summary>
    public static VectorFlash<ModelRibbon> MULTI_PLAYER = new VectorFlash<ModelRibbon>();
    /// <summary>
    /// Sentinel returned by the lookups on a miss; it is built with new rather than create, so it
    /// sits in none of the lists and carries order 0, which no created ribbon gets because orders
    /// start at 1.
    /// </summary>
    public static ModelRibbon NULL = new ModelRibbon(string.Empty, 0, TextFactory.NULL, TextFactory.NULL, 0, false);

    /// <summary>
    /// Team-bonus ribbons pass isTeamBonus true; being declared first, these five take orders 1 to
    /// 5, and they grant 10, 5, 10, 15 and 10 experience.
    /// </summary>
    public static ModelRibbon TEAM_BONUS_PLAYING_STRANGERS = create("ribbon_teamBonusStrangers", true, false, TextFactory.RIBBON_TITLE_PLAYING_WITH_STRANGERS, TextFactory.RIBBON_DESC_PLAYING_WITH_STRANGERS, 10, true);
    public static ModelRibbon TEAM_BONUS_PLAYING_1_FRIENDS = create("ribbon_teamBonus1Friend", true, false, TextFactory.RIBBON_TITLE_PLAYING_WITH_FRIEND, TextFactory.RIBBON_DESC_PLAYING_WITH_FRIEND, 5, true);
    public static ModelRibbon TEAM_BONUS_PLAYING_2_FRIENDS = create("ribbon_teamBonus2Friend", true, false, TextFactory.RIBBON_TITLE_PLAYING_WITH_FRIEND, TextFactory.RIBBON_DESC_PLAYING_WITH_FRIEND, 10, true);
    public static ModelRibbon TEAM_BONUS_PLAYING_3_FRIENDS = create("ribbon_teamBonus3Friend", true, false, TextFactory.RIBBON_TITLE_PLAYING_WITH_FRIEND, TextFactory.RIBBON_DESC_PLAYING_WITH_FRIEND, 15, true);
    public static ModelRibbon TEAM_BONUS_PLAY_ONLINE_END_UP_ALONE = create("ribbon_teamBonusOnlineNoFriends", true, false, TextFactory.RIBBON_TITLE_PLAYING_ONLINE_NO_FRIENDS, TextFactory.RIBBON_DESC_PLAYING_ONLINE_NO_FRIENDS, 10, true);
    
    /// <summary>
    /// Rank ribbons have empty title and description text and grant 1, 5, 10 and 20 experience
    /// going from C up to S.
    /// </summary>
    public static ModelRibbon RIBBON_RANK_C = create("ribbon_rankC", true, false, TextFactory.EMPTY, TextFactory.EMPTY, 1, false);
    public static ModelRibbon RIBBON_RANK_B = create("ribbon_rankB", true, false, TextFactory.EMPTY, TextFactory.EMPTY, 5, false);
    public static ModelRibbon RIBBON_RANK_A = create("ribbon_rankA", true, false, TextFactory.EMPTY, TextFactory.EMPTY, 10, false);
    public static ModelRibbon RIBBON_RANK_S = create("ribbon_rankS", true, false, TextFactory.EMPTY, TextFactory.EMPTY, 20, false);
    public static ModelRibbon RIBBON_COMPLETE_CHALLENGE = create("ribbon_completeChallenge", true, false, TextFactory.RIBBON_TITLE_COMPLETE_CHALLENGE, TextFactory.RIBBON_DESC_COMPLETE_CHALLENGE, 30, true);
    /// <summary>
    /// Flagged multiplayer-only, so it lands in MULTI_PLAYER but not in SINGLE_PLAYER.
    /// </summary>
    public static ModelRibbon RIBBON_ALL_RANK_A_OR_MORE = create("ribbon_RankAOrMore", true, true, TextFactory.EMPTY, TextFactory.EMPTY, 10, false);
    /// <summary>
    /// From here most calls drop the last argument, so isTeamBonus takes its default of false.
    /// </summary>
    public static ModelRibbon RIBBON_NODASH = create("ribbon_NoDash", true, false, TextFactory.RIBBON_TITLE_NODASH, TextFactory.RIBBON_DESC_NODASH, 10);
    public static ModelRibbon RIBBON_0_RIBBON = create("ribbon_0_Ribbon", true, false, TextFactory.RIBBON_TITLE_0_RIBBON, TextFactory.RIBBON_DESC_0_RIBBON, 5);
    public static ModelRibbon RIBBON_DEAM_TEAM = create("ribbon_Dream_Team", true, true, TextFactory.RIBBON_TITLE_DREAM_TEAM, TextFactory.RIBBON_DESC_DREAM_TEAM, 8, true);
    public static ModelRibbon RIBBON_COME_GET_ME = create("ribbon_Come_Get_Me", true, false, TextFactory.RIBBON_TITLE_COME_GET_ME, TextFactory.RIBBON_DESC_COME_GET_ME, 8);
    public static ModelRibbon RIBBON_DANGERZONE = create("ribbon_DangerZone", true, false, TextFactory.RIBBON_TITLE_DANGERZONE, TextFactory.RIBBON_DESC_DANGERZONE, 8);
    public static ModelRibbon RIBBON_ON_THE_EDGE = create("ribbon_OnTheEdge", true, false, TextFactory.RIBBON_TITLE_ON_THE_EDGE, TextFactory.RIBBON_DESC_ON_THE_EDGE, 7);
    public static ModelRibbon RIBBON_BFF = create("ribbon_BFF", true, true, TextFactory.RIBBON_TITLE_BFF, TextFactory.RIBBON_DESC_BFF, 7);
    public static ModelRibbon RIBBON_NEVER_SAY_DIE = create("ribbon_NeverSayDie", true, true, TextFactory.RIBBON_TITLE_NEVERSAYDIE, TextFactory.RIBBON_DESC_NEVERSAYDIE, 6);
    public static ModelRibbon RIBBON_SOLE_SURVIVOR = create("ribbon_Sole_Survivor", true, false, TextFactory.RIBBON_TITLE_SOLE_SURVIVOR, TextFactory.RIBBON_DESC_SOLE_SURVIVOR, 6);
    public static ModelRibbon RIBBON_DONT_STOP = create("ribbon_Dont_Stop", true, false, TextFactory.RIBBON_TITLE_DONT_STOP, TextFactory.RIBBON_DESC_DONT_STOP, 5);
    public static ModelRibbon RIBBON_SPEED_KING = create("ribbon_Speed_King", true, false, TextFactory.RIBBON_TITLE_SPEED_KING, TextFactory.RIBBON_DESC_SPEED_KING, 5);
    public static ModelRibbon RIBBON_NO_SHAPE_LEFT_BEHIND = create("ribbon_NoShapeLeftBehind", true, true, TextFactory.RIBBON_TITLE_NO_SHAPE_LEFT_BEHIND, TextFactory.RIBBON_DESC_NO_SHAPE_LEFT_BEHIND, 5);
    public static ModelRibbon RIBBON_MY_TURN = create("ribbon_ResurectAll", true, true, TextFactory.RIBBON_TITLE_MY_TURN, TextFactory.RIBBON_DESC_MY_TURN, 5);
    public static ModelRibbon RIBBON_STRONG_FINISH = create("ribbon_StrongFinish", true, true, TextFactory.RIBBON_TITLE_STRONG_FINISH, TextFactory.RIBBON_DESC_STRONG_FINISH, 5);
    public static ModelRibbon RIBBON_I_GOT_YOUR_BACK = create("ribbon_IGotYourBack", true, true, TextFactory.RIBBON_TITLE_I_GOT_YOUR_BACK, TextFactory.RIBBON_DESC_I_GOT_YOUR_BACK, 5);
    public static ModelRibbon RIBBON_FEARLESS = create("ribbon_Fearless", true, true, TextFactory.RIBBON_TITLE_FEARLESS, TextFactory.RIBBON_DESC_FEARLESS, 5);
    public static ModelRibbon RIBBON_SLOW_POKE = create("ribbon_SlowPoke", true, false, TextFactory.RIBBON_TITLE_SLOW_POKE, TextFactory.RIBBON_DESC_SLOW_POKE, 5);
    public static ModelRibbon RIBBON_POWER_PLAY = create("ribbon_Power_Play", true, true, TextFactory.RIBBON_TITLE_POWER_PLAY, TextFactory.RIBBON_DESC_POWER_PLAY, 4);
    public static ModelRibbon RIBBON_TEAM_CARRIER = create("ribbon_TeamCarrier", true, true, TextFactory.RIBBON_TITLE_TEAM_CARRIER, TextFactory.RIBBON_DESC_TEAM_CARRIER, 4);
    public static ModelRibbon RIBBON_FIRST = create("ribbon_First", true, true, TextFactory.RIBBON_TITLE_FIRST, TextFactory.RIBBON_DESC_FIRST, 4);
    public static ModelRibbon RIBBON_CLOSE_SHAVE = create("ribbon_CloseShave", true, true, TextFactory.RIBBON_TITLE_CLOSE_SHAVE, TextFactory.RIBBON_DESC_CLOSE_SHAVE, 4);
    public static ModelRibbon RIBBON_HUH_GUYS = create("ribbon_HuhGuys", true, true, TextFactory.RIBBON_TITLE_HUH_GUYS, TextFactory.RIBBON_DESC_HUH_GUYS, 3);
    public static ModelRibbon RIBBON_SACRIFICE = create("ribbon_Sacrifice", true, true, TextFactory.RIBBON_TITLE_SACRIFICE, TextFactory.RIBBON_DESC_SACRIFICE, 2);
    public static ModelRibbon RIBBON_DEAD_WEIGHT = create("ribbon_DeadWeight", true, true, TextFactory.RIBBON_TITLE_DEADWEIGHT, TextFactory.RIBBON_DESC_DEADWEIGHT, 1);
    public static ModelRibbon RIBBON_ONE_MORE_TIME = create("ribbon_OneMoreTime", true, true, TextFactory.RIBBON_TITLE_ONEMORETIME, TextFactory.RIBBON_DESC_ONEMORETIME, 1);
    public static ModelRibbon RIBBON_FIRST_BLOOD = create("ribbon_First_Blood", true, true, TextFactory.RIBBON_TITLE_FIRST_BLOOD, TextFactory.RIBBON_DESC_FIRST_BLOOD, 1);
    public static ModelRibbon RIBBON_BAD_GAMEDESIGN = create("ribbon_Bad_GameDesign", true, false, TextFactory.RIBBON_TITLE_BAD_GAMEDESIGN, TextFactory.RIBBON_DESC_BAD_GAMEDESIGN, 1);
    public static ModelRibbon RIBBON_DEATH_WISH = create("ribbon_Death_Wish", true, false, TextFactory.RIBBON_TITLE_DEATH_WISH, TextFactory.RIBBON_DESC_DEATH_WISH, 1);
    public static ModelRibbon RIBBON_SUPERVISOR = create("ribbon_Supervisor", true, true, TextFactory.RIBBON_TITLE_SUPERVISOR, TextFactory.RIBBON_DESC_SUPERVISOR, 1);
    public static ModelRibbon RIBBON_ROUGH_DAY = create("ribbon_RoughDay", true, true, TextFactory.RIBBON_TITLE_ROUGH_DAY, TextFactory.RIBBON_DESC_ROUGH_DAY, 1);
    public static ModelRibbon RIBBON_ONLY_DEAD = create("ribbon_Only_Dead", true, true, TextFactory.RIBBON_TITLE_ONLY_DEAD, TextFactory.RIBBON_DESC_ONLY_DEAD, 1);
    public static ModelRibbon RIBBON_NO_REMORSE = create("ribbon_No_Remorse", true, true, TextFactory.RIBBON_TITLE_NO_REMORSE, TextFactory.RIBBON_DESC_NO_REMORSE, 1);
    public static ModelRibbon RIBBON_SAVED_BY_THEBELL = create("ribbon_SavedByTheBell", true, true, TextFactory.RIBBON_TITLE_SAVED_BY_THEBELL, TextFactory.RIBBON_DESC_SAVED_BY_THEBELL, 1);
    public static ModelRibbon RIBBON_AW_CMON = create("ribbon_AwCmon", true, true, TextFactory.RIBBON_TITLE_AW_CMON, TextFactory.RIBBON_DESC_AW_CMON, 1);
    public static ModelRibbon RIBBON_WAIT_WHAT = create("ribbon_WaitWhat", true, false, TextFactory.RIBBON_TITLE_WAIT_WHAT, TextFactory.RIBBON_DESC_WAIT_WHAT, 1);
    /// <summary>
    /// Passes isTeamBonus true explicitly, like the team-bonus group and the challenge and
    /// dream-team entries above.
    /// </summary>
    public static ModelRibbon RIBBON_GAMEOVER = create("ribbon_GameOver", true, true, TextFactory.RIBBON_TITLE_GAMEOVER_COMEBACK, TextFactory.RIBBON_DESC_GAMEOVER_COMEBACK, 7, true);
    public static ModelRibbon RIBBON_LATE_TO_THE_PARTY = create("ribbon_LateToTheParty", true, true, TextFactory.RIBBON_TITLE_LATE_TO_THE_PARTY, TextFactory.RIBBON_DESC_LATE_TO_THE_PARTY, 1);
    /// <summary>
    /// The rescue series grants experience equal to its step, 1 through 10; as the last fields,
    /// RIBBON_RESCUE_10 ends up with order 58.
    /// </summary>
    public static ModelRibbon RIBBON_RESCUE_1 = create("ribbon_Rescue1", true, true, TextFactory.RIBBON_TITLE_RESCUE_1, TextFactory.RIBBON_DESC_RESCUE_1 , 1);
    public static ModelRibbon RIBBON_RESCUE_2 = create("ribbon_Rescue2", true, true, TextFactory.RIBBON_TITLE_RESCUE_2, TextFactory.RIBBON_DESC_RESCUE_2, 2);
    public static ModelRibbon RIBBON_RESCUE_3 = create("ribbon_Rescue3", true, true, TextFactory.RIBBON_TITLE_RESCUE_3, TextFactory.RIBBON_DESC_RESCUE_3, 3);
    public static ModelRibbon RIBBON_RESCUE_4 = create("ribbon_Rescue4", true, true, TextFactory.RIBBON_TITLE_RESCUE_4, TextFactory.RIBBON_DESC_RESCUE_4, 4);
    public static ModelRibbon RIBBON_RESCUE_5 = create("ribbon_Rescue5", true, true, TextFactory.RIBBON_TITLE_RESCUE_5, TextFactory.RIBBON_DESC_RESCUE_5, 5);
    public static ModelRibbon RIBBON_RESCUE_6 = create("ribbon_Rescue6", true, true, TextFactory.RIBBON_TITLE_RESCUE_6, TextFactory.RIBBON_DESC_RESCUE_6, 6);
    public static ModelRibbon RIBBON_RESCUE_7 = create("ribbon_Rescue7", true, true, TextFactory.RIBBON_TITLE_RESCUE_7, TextFactory.RIBBON_DESC_RESCUE_7, 7);
    public static ModelRibbon RIBBON_RESCUE_8 = create("ribbon_Rescue8", true, true, TextFactory.RIBBON_TITLE_RESCUE_8, TextFactory.RIBBON_DESC_RESCUE_8, 8);
    public static ModelRibbon RIBBON_RESCUE_9 = create("ribbon_Rescue9", true, true, TextFactory.RIBBON_TITLE_RESCUE_9, TextFactory.RIBBON_DESC_RESCUE_9, 9);
    public static ModelRibbon RIBBON_RESCUE_10 = create("ribbon_Rescue10", true, true, TextFactory.RIBBON_TITLE_RESCUE_10, TextFactory.RIBBON_DESC_RESCUE_10, 10);

    public ModelRibbonEnum()
    {
    }

    /// <summary>
    /// Makes a ribbon, stamps it with the next order number and files it in the lists; it needs ALL
    /// to be non-null, so it only works once the list fields above are initialized. With
    /// bCanBeChallengeRibbon false a ribbon would go into ALL only, and isMultiplayerOnly matters
    /// only when bCanBeChallengeRibbon is true.
    /// </summary>
    public static ModelRibbon create(string pId, bool bCanBeChallengeRibbon, bool isMultiplayerOnly,  TextInstance pTitle, TextInstance pDesc, uint pRibbonExp, bool isTeamBonus = false)
    {
        // Order is the count before pushing plus one: the first ribbon gets 1, and the sixth,
        // RIBBON_RANK_C, gets 6; the byte cast would wrap once more than 255 ribbons existed.
        byte theOrder = (byte)(ALL.Length + 1);
        ModelRibbon newRibbon = new ModelRibbon(pId, theOrder, pTitle, pDesc, pRibbonExp, isTeamBonus);
        ALL.push(newRibbon);
        // Challenge ribbons always go to MULTI_PLAYER; only those not flagged multiplayer-only
        // also go to SINGLE_PLAYER.
        if (bCanBeChallengeRibbon)
        {
            MULTI_PLAYER.push(newRibbon);
            if(!isMultiplayerOnly)
                SINGLE_PLAYER.push(newRibbon);
        }
            
        return newRibbon;
    }

    /// <summary>
    /// Linear scan of ALL by string id; with duplicate ids the earlier-declared ribbon wins, and an
    /// unknown id yields NULL rather than null.
    /// </summary>
    public static ModelRibbon getFromId(string id)
    {
        for (int i = 0; i < ALL.length; i++)
        {
            ModelRibbon lModelRibbon = ALL[i];
            if (id == lModelRibbon.id)
            {
                return lModelRibbon;
            }
        }
        return ModelRibbonEnum.NULL;
    }

    /// <summary>
    /// Index is zero-based into ALL, so it equals the order number minus one: index 5 gives
    /// RIBBON_RANK_C; anything outside 0 to ALL.Length - 1 yields NULL instead of throwing.
    /// </summary>
    public static ModelRibbon getFromIndex(int index)
    {
        if (index >= ALL.Length)
        {
            return NULL;
        }
        if(index < 0)
        {
            return NULL;
        }
        return ALL[index];
    }

    /// <summary>
    /// Matches on the ribbon's own ribbonId property rather than on list position, returning the
    /// first match or NULL.
    /// </summary>
    public static ModelRibbon getFromRibbonId(byte ribbonId)
    {
        for (int i = 0; i < ALL.length; i++)
        {
            ModelRibbon lModelRibbon = ALL[i];
            if (ribbonId == lModelRibbon.ribbonId)
            {
                return lModelRibbon;
            }
        }
        return ModelRibbonEnum.NULL;
    }

   
    /// <summary>
    /// Scales a value from MyMath.randomFromNumPlayed to a list index, which stays inside the list
    /// only while that value is at least 0 and below 1. With more than one active player it draws
    /// from all 58 ribbons, otherwise from the 22 single-player ones, so a value of 0.5 gives index
    /// 29 in the multiplayer list and index 11 in the single-player list.
    /// </summary>
    public static ModelRibbon GetRandomRibbon(int numPlayed)
    {
        float rand = MyMath.randomFromNumPlayed(numPlayed);
        int index;
        // One active player, or none, falls through to the single-player branch.
        if (PlayerManager.instance.getNumActivePlayers() > 1)
        {
            index = UnityEngine.Mathf.FloorToInt(rand * MULTI_PLAYER.length);
            return MULTI_PLAYER[index];
        }
        else
        {            
            index = UnityEngine.Mathf.FloorToInt(rand * SINGLE_PLAYER.length);
            return SINGLE_PLAYER[index];
        }
            
    }
}
