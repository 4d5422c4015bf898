/*
 * A serializable record of which ribbons each player collected in a challenge, keyed by player id,
 * with no ribbon repeated for a player.
 */
using System.Collections.Generic;
using System;

[Serializable]
public class MetaChallengeResult
{
    public Dictionary<int, List<byte>> collectedRibbons; //Key: Player id - Value: ribbonId
    public MetaChallengeResult()
    {
        collectedRibbons = new Dictionary<int, List<byte>>();
    }

    public void CollectRibbon(ModelPlayer pModelPlayer, ModelRibbon pModelRibbon)
    {
        // The first ribbon creates the player's list, and later ones are added only if absent, so
        // collecting ribbon 3 twice leaves [3].
        if (!collectedRibbons.ContainsKey(pModelPlayer.playerId))
        {
            List<byte> ribbonsByPLayer = new List<byte>()
            {
                pModelRibbon.ribbonId
            };
            collectedRibbons.Add(pModelPlayer.playerId, ribbonsByPLayer);
        }
        else
        {
            if (!collectedRibbons[pModelPlayer.playerId].Contains(pModelRibbon.ribbonId))
                collectedRibbons[pModelPlayer.playerId].Add(pModelRibbon.ribbonId);
        }
    }

    public void InjectRibbons(Dictionary<int, List<byte>> ribbonsDict)
    {
        foreach (KeyValuePair<int, List<byte>> entry in ribbonsDict)
        {
            int playerId = entry.Key;
            // Replaces a player's whole list with the given one instead of merging; players absent
            // from ribbonsDict keep their lists.
            collectedRibbons[playerId] = entry.Value;
        }
    }
}
