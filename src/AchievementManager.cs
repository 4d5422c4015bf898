/*
 * Unlocks or clears a Steam achievement by passing the ModelAchievement's string id to
 * SteamUserStats. It then calls StoreStats straight after each change, so the new state is sent to
 * Steam rather than held only in the running session.
 */
using Steamworks;
using UnityEngine;

public class AchievementManager
{
    public AchievementManager() { }

    public static void UnlockAchievement(ModelAchievement achievementToUnlock)
    {
        AchievementManager.UnlockSteamAchievement(achievementToUnlock.id);
    }

    public static void ClearAchievement(ModelAchievement achievementToClear)
    {
        AchievementManager.ClearSteamAchievement(achievementToClear.id);
    }

    private static void UnlockSteamAchievement(string achievementId)
    {
        SteamUserStats.SetAchievement(achievementId);
        SteamUserStats.StoreStats();
    }

    private static void ClearSteamAchievement(string achievementId)
    {
        SteamUserStats.ClearAchievement(achievementId);
        SteamUserStats.StoreStats();
    }
}
