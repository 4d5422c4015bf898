// The four player slots of the game (one MetaPlayer per ModelPlayer): who is local, online or free, which controller each holds, and the questions the menus and levels ask about them.
using System;
using System.Collections.Generic;

public class PlayerManager
{
	public static PlayerManager instance = new PlayerManager();

	/// <summary>
	/// One entry per slot, in the order of ModelPlayerEnum.ALL.
	/// </summary>
	public VectorFlash<MetaPlayer> metaPlayers = new VectorFlash<MetaPlayer>();

	public event Action PlayerListChanged;

	public PlayerManager()
	{
		for (int i = 0; i < ModelPlayerEnum.ALL.length; i++) {
			metaPlayers.push(new MetaPlayer(ModelPlayerEnum.ALL[i]));
		}
	}

	public static void TriggerPlayerListChangedEvent()
	{
		if (instance != null && instance.PlayerListChanged != null)
			instance.PlayerListChanged();
	}

	#region QUERIES
	public MetaPlayer getFromModel(ModelPlayer modelPlayer)
	{
		for (int i = 0; i < metaPlayers.length; i++) {
			if (metaPlayers[i].modelPlayer.isEquals(modelPlayer))
				return metaPlayers[i];
		}
		return null;
	}

	public MetaPlayer getFromClientIdAndPlayerId(ulong clientId, int playerId)
	{
		for (int i = 0; i < metaPlayers.length; i++) {
			MetaPlayer m = metaPlayers[i];
			if (!m.modelPlayerType.isNone() && m.clientId == clientId && m.onlinePlayerId == playerId)
				return m;
		}
		return null;
	}

	public MetaPlayer getFirstPlayer()
	{
		return metaPlayers[0];
	}

	public MetaPlayer GetFirstLocalPlayer()
	{
		for (int i = 0; i < metaPlayers.length; i++) {
			if (metaPlayers[i].modelPlayerType.isLocal())
				return metaPlayers[i];
		}
		return null;
	}

	/// <summary>
	/// The local player left without a controller (it was unplugged): the one the game waits for.
	/// </summary>
	public MetaPlayer getFirstUnassignedPlayer()
	{
		for (int i = 0; i < metaPlayers.length; i++) {
			MetaPlayer m = metaPlayers[i];
			if (m.modelPlayerType.isLocal() && m.modelPlayerControlType.isNone())
				return m;
		}
		return null;
	}

	/// <summary>
	/// The first slot whose keyboard layout is free; player 1's when every slot has a keyboard.
	/// </summary>
	public ModelPlayer getFirstPlayerWithoutKeyboard()
	{
		for (int i = 0; i < metaPlayers.length; i++) {
			if (!metaPlayers[i].hasKeyboard())
				return metaPlayers[i].modelPlayer;
		}
		return metaPlayers[0].modelPlayer;
	}

	public int getNumActivePlayers()
	{
		int n = 0;
		for (int i = 0; i < metaPlayers.length; i++) {
			if (!metaPlayers[i].modelPlayerType.isNone())
				n++;
		}
		return n;
	}

	public int getNumLocalPlayers()
	{
		int n = 0;
		for (int i = 0; i < metaPlayers.length; i++) {
			if (metaPlayers[i].modelPlayerType.isLocal())
				n++;
		}
		return n;
	}

	public int getNumOnlinePlayers()
	{
		int n = 0;
		for (int i = 0; i < metaPlayers.length; i++) {
			if (metaPlayers[i].modelPlayerType.isOnline())
				n++;
		}
		return n;
	}

	/// <summary>
	/// playerNumber counts from 1 (player 1 to 4).
	/// </summary>
	public bool isPlayerActive(int playerNumber)
	{
		MetaPlayer m = getFromModel(ModelPlayerEnum.getFromPlayerId(playerNumber));
		return m != null && !m.modelPlayerType.isNone();
	}

	public bool isAllPlayerActive()
	{
		return getNumActivePlayers() >= metaPlayers.length;
	}

	public bool IsAnyPlayerUsingController()
	{
		for (int i = 0; i < metaPlayers.length; i++) {
			if (metaPlayers[i].hasAController())
				return true;
		}
		return false;
	}
	#endregion

	#region INPUT
	/// <summary>
	/// Every slot is asked, so actions the test bots inject into any player count too.
	/// </summary>
	public bool isActionDoneByAnyPlayer(ModelControlAction action)
	{
		for (int i = 0; i < metaPlayers.length; i++) {
			if (metaPlayers[i].isActionDone(action))
				return true;
		}
		return false;
	}

	public bool isActionDownByAnyPlayer(ModelControlAction action)
	{
		for (int i = 0; i < metaPlayers.length; i++) {
			if (metaPlayers[i].isActionDown(action))
				return true;
		}
		return false;
	}

	/// <summary>
	/// True when one player holds every listed action at once.
	/// </summary>
	public bool isActionListDownByAnyPlayer(ModelControlAction[] actions)
	{
		for (int i = 0; i < metaPlayers.length; i++) {
			bool all = true;
			for (int j = 0; j < actions.Length; j++) {
				if (!metaPlayers[i].isActionDown(actions[j])) {
					all = false;
					break;
				}
			}
			if (all)
				return true;
		}
		return false;
	}

	public void SetNavVibrationToAllPlayers()
	{
		rumbleAll(0.2f, 0.05f);
	}

	public void SetSelectVibrationToAllPlayers()
	{
		rumbleAll(0.4f, 0.1f);
	}

	public void SetBackVibrationToAllPlayers()
	{
		rumbleAll(0.3f, 0.1f);
	}

	public void SetHitVibrationToPlayer(ModelPlayer modelPlayer)
	{
		MetaPlayer m = getFromModel(modelPlayer);
		if (m != null && m.modelPlayerType.isLocal())
			m.RumbleController(1f, 0.3f);
	}

	private void rumbleAll(float strength, float timeInSeconds)
	{
		for (int i = 0; i < metaPlayers.length; i++) {
			if (metaPlayers[i].modelPlayerType.isLocal())
				metaPlayers[i].RumbleController(strength, timeInSeconds);
		}
	}
	#endregion

	#region LOCAL PLAYERS
	/// <summary>
	/// The controller joins as the next free slot; a controller a player already holds gives that
	/// player back. Null when every slot is taken.
	/// </summary>
	public MetaPlayer assignControllerToNextPlayer(int controllerId)
	{
		if (controllerId != -1) {
			for (int i = 0; i < metaPlayers.length; i++) {
				if (metaPlayers[i].getControllerId() == controllerId)
					return metaPlayers[i];
			}
		}
		for (int i = 0; i < metaPlayers.length; i++) {
			MetaPlayer m = metaPlayers[i];
			if (m.modelPlayerType.isNone()) {
				m.setController(controllerId);
				return m;
			}
		}
		return null;
	}

	/// <summary>
	/// A reconnected controller goes to the first local player that lost its own.
	/// </summary>
	public void AssignControllertoLocalPlayerWithout(int controllerId)
	{
		MetaPlayer m = getFirstUnassignedPlayer();
		if (m != null)
			m.setController(controllerId);
	}

	public void UnassignController(int controllerId)
	{
		for (int i = 0; i < metaPlayers.length; i++) {
			MetaPlayer m = metaPlayers[i];
			if (m.hasAController() && m.getControllerId() == controllerId)
				m.unassignController(true);
		}
	}

	public void disconnectPlayer(ModelPlayer modelPlayer)
	{
		MetaPlayer m = getFromModel(modelPlayer);
		if (m == null)
			return;
		m.ClearPlayer();
		TriggerPlayerListChangedEvent();
	}

	public void disconnectAll()
	{
		for (int i = 0; i < metaPlayers.length; i++) {
			metaPlayers[i].ClearPlayer();
		}
		TriggerPlayerListChangedEvent();
	}

	public void DisconnectAllLocalPlayersButFirst()
	{
		MetaPlayer first = GetFirstLocalPlayer();
		for (int i = 0; i < metaPlayers.length; i++) {
			MetaPlayer m = metaPlayers[i];
			if (m != first && m.modelPlayerType.isLocal())
				m.ClearPlayer();
		}
		TriggerPlayerListChangedEvent();
	}

	/// <summary>
	/// Local players move down into free slots, so they are players 1, 2, ... again with the same
	/// keyboard or controller.
	/// </summary>
	public void FillGapsInPlayerList()
	{
		for (int i = 0; i < metaPlayers.length; i++) {
			if (!metaPlayers[i].modelPlayerType.isNone())
				continue;
			for (int j = i + 1; j < metaPlayers.length; j++) {
				MetaPlayer from = metaPlayers[j];
				if (!from.modelPlayerType.isLocal())
					continue;
				movePlayerTo(from, metaPlayers[i]);
				break;
			}
		}
		TriggerPlayerListChangedEvent();
	}

	private void movePlayerTo(MetaPlayer from, MetaPlayer to)
	{
		bool keyboard = from.hasKeyboard();
		int controllerId = from.getControllerId();
		string name = from.playerName;
		ulong clientId = from.clientId;
		int onlineId = from.onlinePlayerId;
		from.ClearPlayer();
		if (keyboard) {
			to.setKeyboard();
		} else {
			to.setController(controllerId);
		}
		to.playerName = name;
		to.clientId = clientId;
		to.onlinePlayerId = onlineId;
	}

	/// <summary>
	/// Each slot takes its own input player again and controller players get their controller
	/// back on it.
	/// </summary>
	public void ResetRewiredPlayers()
	{
		for (int i = 0; i < metaPlayers.length; i++) {
			MetaPlayer m = metaPlayers[i];
			m.SetRewiredPlayerByModelPlayer(m.modelPlayer);
			if (m.hasAController())
				m.setController(m.getControllerId());
		}
	}
	#endregion

	#region ONLINE
	/// <summary>
	/// The local players take this machine's online name and client id; their online player ids
	/// count from 0 in slot order.
	/// </summary>
	public void AddOnlineInfosToLocalPlayers(string playerName, ulong clientId)
	{
		int n = 0;
		for (int i = 0; i < metaPlayers.length; i++) {
			MetaPlayer m = metaPlayers[i];
			if (!m.modelPlayerType.isLocal())
				continue;
			m.playerName = playerName;
			m.clientId = clientId;
			m.onlinePlayerId = n;
			n++;
		}
		TriggerPlayerListChangedEvent();
	}

	/// <summary>
	/// Each of the client's players not in a slot yet takes the first free slot.
	/// </summary>
	public void AddClientPlayer(MultiplayerClient client)
	{
		for (int j = 0; j < client.numPlayers; j++) {
			if (getFromClientIdAndPlayerId(client.clientId, j) != null)
				continue;
			MetaPlayer free = getFirstFreePlayer();
			if (free == null)
				break;
			free.SetOnlinePlayer(client.playerName, client.clientId, j, client.bp);
		}
		TriggerPlayerListChangedEvent();
	}

	public void RemoveClientPlayers(MultiplayerClient client)
	{
		for (int i = 0; i < metaPlayers.length; i++) {
			MetaPlayer m = metaPlayers[i];
			if (m.modelPlayerType.isOnline() && m.clientId == client.clientId)
				m.ClearPlayer();
		}
		TriggerPlayerListChangedEvent();
	}

	public void ClearOnlineInformation()
	{
		for (int i = 0; i < metaPlayers.length; i++) {
			MetaPlayer m = metaPlayers[i];
			if (m.modelPlayerType.isOnline()) {
				m.ClearPlayer();
			} else {
				m.clientId = 0uL;
				m.onlinePlayerId = 0;
			}
		}
		TriggerPlayerListChangedEvent();
	}

	/// <summary>
	/// The host's topology decides the slots: this machine's players move to the slots it gives
	/// them and the other clients' players fill theirs. Local players it does not list keep a free
	/// slot.
	/// </summary>
	public void UpdateFromMemberList(List<RoomMemberTopoData> memberList, VectorFlash<MultiplayerClient> allClients)
	{
		List<MetaPlayer> locals = new List<MetaPlayer>();
		for (int i = 0; i < metaPlayers.length; i++) {
			MetaPlayer m = metaPlayers[i];
			if (m.modelPlayerType.isLocal())
				locals.Add(new MetaPlayer(m));
		}
		for (int i = 0; i < metaPlayers.length; i++) {
			metaPlayers[i].ClearPlayer();
		}

		for (int i = 0; i < memberList.Count; i++) {
			RoomMemberTopoData member = memberList[i];
			MetaPlayer slot = getFromModel(ModelPlayerEnum.getFromId(member.modelPlayerId));
			if (slot == null)
				continue;
			MetaPlayer local = takeLocal(locals, member.clientId, member.onlinePlayerId);
			if (local != null) {
				restoreLocal(local, slot);
				continue;
			}
			MultiplayerClient client = MultiplayerClient.getClientFromList(member.clientId, allClients);
			string name = client != null ? client.playerName : string.Empty;
			uint bp = client != null ? client.bp : 0u;
			slot.SetOnlinePlayer(name, member.clientId, member.onlinePlayerId, bp);
		}

		for (int i = 0; i < locals.Count; i++) {
			MetaPlayer free = getFirstFreePlayer();
			if (free == null)
				break;
			restoreLocal(locals[i], free);
		}
		TriggerPlayerListChangedEvent();
	}

	private MetaPlayer takeLocal(List<MetaPlayer> locals, ulong clientId, int onlinePlayerId)
	{
		for (int i = 0; i < locals.Count; i++) {
			if (locals[i].clientId == clientId && locals[i].onlinePlayerId == onlinePlayerId) {
				MetaPlayer m = locals[i];
				locals.RemoveAt(i);
				return m;
			}
		}
		return null;
	}

	private void restoreLocal(MetaPlayer saved, MetaPlayer slot)
	{
		if (saved.hasKeyboard()) {
			slot.setKeyboard();
		} else {
			slot.setController(saved.getControllerId());
		}
		slot.playerName = saved.playerName;
		slot.clientId = saved.clientId;
		slot.onlinePlayerId = saved.onlinePlayerId;
	}

	private MetaPlayer getFirstFreePlayer()
	{
		for (int i = 0; i < metaPlayers.length; i++) {
			if (metaPlayers[i].modelPlayerType.isNone())
				return metaPlayers[i];
		}
		return null;
	}
	#endregion
}
