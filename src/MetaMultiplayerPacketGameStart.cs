/*
 * Header-only packet announcing the game start, with no extra fields.
 */
using UnityEngine;

public class MetaMultiplayerPacketGameStart : MetaMultiplayerPacket {

    public MetaMultiplayerPacketGameStart() : base(ModelPacketEnum.GAME_START) {

    }
}
