// The packet ids the receiving logics switch on, named as they read them; each is the id of its packet in ModelPacketEnum.
public class MultiplayerPacketType
{
	public const ushort UpdateGroup = ModelPacketEnum.ID_UPDATE_PLAYERS;
	public const ushort ResurrectPlayer = ModelPacketEnum.ID_PLAYER_RESURRECT;
	public const ushort Checkpoint = ModelPacketEnum.ID_CHECKPOINT_REACHED;
	public const ushort EndLevelComplete = ModelPacketEnum.ID_END_LEVEL;
	public const ushort SendVotes = ModelPacketEnum.ID_VOTE_SEND;
	public const ushort VoteWinner = ModelPacketEnum.ID_VOTE_WINNER_RECEIVE;
	public const ushort VoteStarted = ModelPacketEnum.ID_VOTE_STARTED;
	public const ushort GameStarted = ModelPacketEnum.ID_GAME_START;
	public const ushort RibbonsAwarded = ModelPacketEnum.ID_RIBBONS_AWARDED;
	public const ushort LevelStarted = ModelPacketEnum.ID_LEVEL_START;
	public const ushort LobbyUpdate = ModelPacketEnum.ID_LOBBY_UPDATE;
	public const ushort Rewind = ModelPacketEnum.ID_REWIND;
}
