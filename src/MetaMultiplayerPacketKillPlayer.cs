using UnityEngine;

/// <summary>
/// Header-only on the wire; ToSerialize is not overridden here.
/// </summary>
public class MetaMultiplayerPacketKillPlayer : MetaMultiplayerPacket {

    public int playerId;

    public MetaMultiplayerPacketKillPlayer() : base(ModelPacketEnum.PLAYER_DIED) {

    }
}
