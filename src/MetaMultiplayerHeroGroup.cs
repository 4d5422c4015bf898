/*
 * Ordered set of online players, re-sorted by client id and then player index after each add.
 * Adding a client/player pair that is already present returns the existing record. Removal takes a
 * record out of the vector and destroys its hero and ghost. Bulk removal, by client or by absence
 * from a client list, steps the index back after each splice. Lookups are linear scans by ids, by
 * client and index, or by model.
 */
using UnityEngine;

public class MetaMultiplayerHeroGroup {
    public VectorFlash<MetaMultiplayerHero> metas = new VectorFlash<MetaMultiplayerHero>();

    public MetaMultiplayerHeroGroup() {

    }

    /// <summary>
    /// Drops the records without destroying their heroes or ghosts.
    /// </summary>
    public void Clear() {
        metas.clear();
    }

    public MetaMultiplayerHero addPlayer(MultiplayerClient client, int playerId, ModelPlayer modelPlayer) {
        MetaMultiplayerHero metaPlayer = getOnlinePlayer(client, playerId);
        if(metaPlayer != null) {
            return metaPlayer;
        }

        MetaMultiplayerHero h = new MetaMultiplayerHero(modelPlayer, client, playerId);
        metas.push(h);
        // For example, (client 5, player 1) sorts before (client 7, player 0), and (client 5,
        // player 0) before (client 5, player 1).
        metas.sort(sortByClientId);

        return h;
    }

    private int sortByClientId(MetaMultiplayerHero a, MetaMultiplayerHero b) {
        if(a.metaClient.clientId < b.metaClient.clientId) return -1;
        if(a.metaClient.clientId > b.metaClient.clientId) return 1;
        if(a.playerID < b.playerID) return -1;
        if(a.playerID > b.playerID) return 1;
        return 0;
    } 

    public void removeAllPlayerFromClient(MultiplayerClient client) {
        for(int i = 0; i < metas.length; i++) {
            MetaMultiplayerHero metaPlayer = metas[i];
            if(metaPlayer.metaClient.clientId == client.clientId) {
                removePlayer(metaPlayer);
                // Steps back because the splice shifted the next record into index i.
                i--;
            }
        }
    }

    void removePlayer(MetaMultiplayerHero m) {
        int index = metas.IndexOf(m);
        // A record that is not in the group is neither removed nor destroyed.
        if(index != -1) {
            metas.splice(index, 1);
            m.destroy();
        }
    }

    public MetaMultiplayerHero getFromModel(ModelPlayer modelPlayer) {
        for(int i = 0; i < metas.length; i++) {
            MetaMultiplayerHero h = metas[i];
            if(h.modelPlayer.isEquals(modelPlayer)) {
                return h;
            }
        }
        return null;
    }

    public MetaMultiplayerHero getOnlinePlayerWithIds(ulong clientId, int playerId) {
        for(int i = 0; i < metas.length; i++) {
            MetaMultiplayerHero h = metas[i];
            if(h.isEqualsIds(clientId, playerId)) {
                return h;
            }
        }
        return null;
    }

    public MetaMultiplayerHero getOnlinePlayer(MultiplayerClient client, int playerId) {
        for(int i = 0; i < metas.length; i++) {
            MetaMultiplayerHero h = metas[i];
            if(h.isEquals(client, playerId)) {
                return h;
            }
        }
        return null;
    }

    public bool removePlayersIfClientNotIn(VectorFlash<MultiplayerClient> clients) {
        bool hasChanged = false;
        for(int i = 0; i < metas.length; i++) {
            MetaMultiplayerHero metaPlayer = metas[i];
            // Presence is matched by client id only, so all players of a departed client are
            // removed.
            MultiplayerClient client = MultiplayerClient.getClientFromList(metaPlayer.metaClient.clientId, clients);

            if(client != null) {
                continue;
            }

            removePlayer(metaPlayer);
            i--;
            hasChanged = true;
        }

        return hasChanged;
    }


    public MetaMultiplayerHero pickRandom(float r) {
        // Maps r onto an index and clamps it to the valid range. For example, r 0.99 with 3
        // records gives 2, and r 1.0 gives 3, which is clamped to 2.
        int index = (int)(r * metas.length);
        index = (int)Utils.minMax(index,0, metas.length - 1);

        return metas[index];
    }
}
