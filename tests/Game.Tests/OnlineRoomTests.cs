/*
 * Drives the game's room code with up to three simulated users in one process: creating and
 * searching rooms, joining, publishing room data, exchanging packets, matchmaking, topology and
 * host migration. Each User takes a fresh id from a shared counter, and act() makes it the current
 * Steam identity, so every call runs as whichever user acted last. The helpers wrap the
 * matchmaker's callback API and catch results in locals. The asserts that follow straight away
 * expect those callbacks to have fired before the call returns. Each test ends by acting as every
 * user in turn and disposing their matchmakers.
 */
using System.Collections.Generic;
using Steamworks;
using UnityEngine.Networking;
using Xunit;

namespace Game.Tests {
	/// <summary>
	/// Behind the licence check: the game's own room classes (SteamMatchmaker, MultiplayerRoom,
	/// MultiplayerRoomState, SteamNetwork, the packets) run in this process over the Steamworks stand-in's
	/// lobbies and packets, two users played through SteamUser.ActAs, each with its own matchmaker.
	/// </summary>
	public class OnlineRoomTests {
		/// <summary>
		/// Static and never reset, so ids stay distinct across all tests in the run: the first User
		/// gets 9000, the next 9001, and so on.
		/// </summary>
		static ulong nextUser = 9000;

		class User {
			public CSteamID id;
			public string name;
			public SteamMatchmaker matchmaker;

			/// <summary>
			/// act() runs before the SteamMatchmaker is constructed, so the matchmaker is created
			/// while this user is the current identity.
			/// </summary>
			public User(string personaName) {
				id = new CSteamID(nextUser++);
				name = personaName;
				act();
				matchmaker = new SteamMatchmaker();
			}

			/// <summary>
			/// Every later Steamworks call, on any user's matchmaker, runs as whoever called this
			/// last; calling it is needed before acting on a user's behalf.
			/// </summary>
			public void act() {
				SteamUser.ActAs(id, name);
			}
		}

		/// <summary>
		/// Assert.NotNull fails the test if the creation callback did not fire during the call or
		/// delivered null. The arguments 1 and 1234 are passed through as they stand.
		/// </summary>
		static MultiplayerRoomData createCommunityRoom(User host, string roomName, string password) {
			MultiplayerRoomData created = null;
			host.act();
			host.matchmaker.CreateCommunityRoom(1, 1234, roomName, password, new Callback<MultiplayerRoomData>(d => created = d));
			Assert.NotNull(created);
			return created;
		}

		/// <summary>
		/// Returns null if the callback never fires; callers then fail on Assert.Single or
		/// Assert.Empty rather than here.
		/// </summary>
		static List<MultiplayerRoomData> search(User user, string text) {
			List<MultiplayerRoomData> found = null;
			user.act();
			user.matchmaker.GetCommunityRoomList(text, new Callback<List<MultiplayerRoomData>>(l => found = l));
			return found;
		}

		/// <summary>
		/// Returns null when the join callback does not fire or passes null; only some callers
		/// assert on the result.
		/// </summary>
		static MultiplayerRoomData join(User user, ulong roomId) {
			MultiplayerRoomData joined = null;
			user.act();
			user.matchmaker.JoinRoom(roomId, new Callback<MultiplayerRoomData>(d => joined = d));
			return joined;
		}

		/// <summary>
		/// Callers list guests before the host, e.g. leave(guest, host), so the host's matchmaker
		/// is disposed last.
		/// </summary>
		static void leave(params User[] users) {
			foreach (User u in users) {
				u.act();
				u.matchmaker.Dispose();
			}
		}

		[Fact]
		public void CommunityRoomIsFoundBySearchAndCarriesItsPassword() {
			User host = new User("host");
			User guest = new User("guest");
			MultiplayerRoomData created = createCommunityRoom(host, "Night Owls 7Q", "hoot");
			Assert.Equal(MultiplayerModeEnum.OnlineWithCommunity, created.mode);

			// Matching ignores case and needs only part of the name: "owls 7q" finds "Night Owls
			// 7Q", while "no such room 7Q" finds nothing.
			List<MultiplayerRoomData> found = search(guest, "owls 7q");
			Assert.Single(found);
			Assert.Equal(created.id, found[0].id);
			Assert.Equal("Night Owls 7Q", found[0].roomName);
			// The password prompt (ViewCommunityEnterPassword) compares what is typed with this.
			Assert.Equal("hoot", found[0].password);
			Assert.Empty(search(guest, "no such room 7Q"));

			// Global matchmaking lists no community room.
			List<MultiplayerRoomData> global = null;
			// No act() here: the guest is still the current identity from the search above.
			guest.matchmaker.GetRoomList(new Callback<List<MultiplayerRoomData>>(l => global = l));
			Assert.DoesNotContain(global, r => r.id == created.id);

			MultiplayerRoomData joined = join(guest, found[0].id);
			Assert.NotNull(joined);
			List<MultiplayerClient> members = guest.matchmaker.GetRoomMembers();
			Assert.Equal(2, members.Count);
			Assert.Contains(members, m => m.clientId == host.id.m_SteamID && m.isHost && !m.isMe && m.playerName == "host");
			Assert.Contains(members, m => m.clientId == guest.id.m_SteamID && !m.isHost && m.isMe && m.isReady);
			leave(guest, host);
		}

		[Fact]
		public void RoomDataSetByTheHostReachesTheGuest_TheGuestCannotSetIt() {
			User host = new User("host");
			User guest = new User("guest");
			MultiplayerRoomData created = createCommunityRoom(host, "Data 7R", "");
			join(guest, created.id);
			List<MultiplayerRoomData> seen = new List<MultiplayerRoomData>();
			// The callback collects every room-data update the guest sees, so the test can check
			// both the latest entry and the count.
			guest.matchmaker.RegisterRoomDataUpdateCallback(new Callback<MultiplayerRoomData>(d => seen.Add(d)));

			host.act();
			host.matchmaker.SetGameStarted();
			host.matchmaker.SetSongsPlayedRoomData(new List<ushort> { 3, 5 });
			// The last update carries both host changes, the started flag and the songs list.
			Assert.True(seen[seen.Count - 1].isGameStarted);
			Assert.Equal(new List<ushort> { 3, 5 }, seen[seen.Count - 1].songsPlayedInRun);

			int before = seen.Count;
			guest.act();
			// A guest's set produces no update (the count stays the same). Reading the data back
			// afterwards still shows the host's true.
			guest.matchmaker.SetGameStarted(false);
			Assert.Equal(before, seen.Count);
			MultiplayerRoomData data = null;
			guest.matchmaker.RegisterRoomDataUpdateCallback(new Callback<MultiplayerRoomData>(d => data = d));
			guest.matchmaker.GetRoomData(created.id);
			Assert.True(data.isGameStarted);
			leave(guest, host);
		}

		[Fact]
		public void PacketsWrittenByOneMemberAreReadBackByTheOther() {
			User host = new User("host");
			User guest = new User("guest");
			MultiplayerRoomData created = createCommunityRoom(host, "Packets 7S", "");
			MultiplayerRoomData joined = join(guest, created.id);

			host.act();
			MultiplayerRoom hostRoom = new MultiplayerRoom(created, host.matchmaker);
			SteamNetwork hostNet = new SteamNetwork();
			hostNet.InitializeConnection(hostRoom);
			// m_Network is assigned only on the host's room, after its connection is initialised;
			// the guest's room keeps its network in guestNet alone.
			hostRoom.m_Network = hostNet;
			guest.act();
			MultiplayerRoom guestRoom = new MultiplayerRoom(joined, guest.matchmaker);
			SteamNetwork guestNet = new SteamNetwork();
			guestNet.InitializeConnection(guestRoom);
			List<byte[]> received = new List<byte[]>();
			// The uint argument is ignored; only the raw bytes are kept for decoding below.
			guestNet.RegisterReceivePacketCallback(new Callback<byte[], uint>((d, n) => received.Add(d)));

			host.act();
			MetaMultiplayerPacketSendVotes votes = new MetaMultiplayerPacketSendVotes();
			votes.clientId = host.id.m_SteamID;
			votes.votesInId = new List<string> { "song A", "song B" };
			hostRoom.sendPacketReliable(votes);
			MetaMultiplayerPacketCheckpoint checkpoint = new MetaMultiplayerPacketCheckpoint();
			checkpoint.clientId = host.id.m_SteamID;
			checkpoint.checkPointPos = 42;
			hostRoom.sendPacketUnreliable(checkpoint);
			// A level's frame: the music position and each player's state in one group.
			MetaMultiplayerPacketUpdateGroup group = new MetaMultiplayerPacketUpdateGroup();
			group.clientId = host.id.m_SteamID;
			group.musicPos = 12345;
			MetaMultiplayerPacketUpdate p1 = new MetaMultiplayerPacketUpdate();
			p1.px = 100.5f;
			p1.py = -20f;
			p1.hasDashed = true;
			p1.life = 2;
			MetaMultiplayerPacketUpdate p2 = new MetaMultiplayerPacketUpdate();
			p2.px = 640f;
			p2.isHitted = true;
			p2.life = 0;
			group.addUpdatePacket(p1);
			group.addUpdatePacket(p2);
			hostRoom.sendPacketUnreliable(group);

			// Nothing reaches the sender itself.
			hostNet.RegisterReceivePacketCallback(new Callback<byte[], uint>((d, n) => Assert.Fail("echo")));
			hostNet.PollReceivePackets();

			guest.act();
			guestNet.PollReceivePackets();
			// All three arrive in send order, whether sent reliably or not, which the index-based
			// reads below depend on.
			Assert.Equal(3, received.Count);

			NetworkReader reader = new NetworkReader(received[0]);
			// Each packet begins with a UInt16 type tag that must be read before fromByteArray
			// decodes the rest.
			Assert.Equal(MultiplayerPacketType.SendVotes, reader.ReadUInt16());
			MetaMultiplayerPacketSendVotes votesRead = new MetaMultiplayerPacketSendVotes();
			votesRead.fromByteArray(reader);
			Assert.Equal(host.id.m_SteamID, votesRead.clientId);
			Assert.Equal(new List<string> { "song A", "song B" }, votesRead.votesInId);

			reader = new NetworkReader(received[1]);
			Assert.Equal(MultiplayerPacketType.Checkpoint, reader.ReadUInt16());
			MetaMultiplayerPacketCheckpoint checkpointRead = new MetaMultiplayerPacketCheckpoint();
			checkpointRead.fromByteArray(reader);
			Assert.Equal(42, checkpointRead.checkPointPos);

			reader = new NetworkReader(received[2]);
			Assert.Equal(MultiplayerPacketType.UpdateGroup, reader.ReadUInt16());
			MetaMultiplayerPacketUpdateGroup groupRead = new MetaMultiplayerPacketUpdateGroup();
			groupRead.fromByteArray(reader);
			Assert.Equal(12345, groupRead.musicPos);
			Assert.False(groupRead.inLobby);
			Assert.Equal(2, groupRead.updatePackets.length);
			MetaMultiplayerPacketUpdate r1 = groupRead.updatePackets[0];
			// The test never set r1.clientId; it reads back as the group's client id.
			Assert.Equal(host.id.m_SteamID, r1.clientId);
			Assert.Equal(100.5f, r1.px);
			Assert.Equal(-20f, r1.py);
			Assert.True(r1.hasDashed);
			Assert.False(r1.isHitted);
			// life is compared as a float: the 2 written comes back as 2f.
			Assert.Equal(2f, r1.life);
			MetaMultiplayerPacketUpdate r2 = groupRead.updatePackets[1];
			Assert.Equal(640f, r2.px);
			// r2.py was never set and reads back as -1.
			Assert.Equal(-1f, r2.py);
			Assert.True(r2.isHitted);
			Assert.Equal(0f, r2.life);

			hostNet.Dispose();
			guestNet.Dispose();
			leave(guest, host);
		}

		[Fact]
		public void MatchmakingJoinsAnOpenRoomButNotAStartedOne_FriendsFindTheirFriendsRoom() {
			User first = new User("first");
			User second = new User("second");
			User third = new User("third");
			MultiplayerRoomData made = null;
			first.act();
			// With no open room yet, a random join yields a room in global matchmaking mode, which
			// the second user then joins.
			first.matchmaker.JoinRandomRoom(1, 1, new Callback<MultiplayerRoomData>(d => made = d));
			Assert.Equal(MultiplayerModeEnum.OnlineGlobalMatchmaking, made.mode);

			MultiplayerRoomData joined = null;
			second.act();
			second.matchmaker.JoinRandomRoom(2, 1, new Callback<MultiplayerRoomData>(d => joined = d));
			Assert.Equal(made.id, joined.id);

			first.act();
			// Once the first room is marked started, the third user's random join lands in a
			// different room.
			first.matchmaker.SetGameStarted();
			MultiplayerRoomData other = null;
			third.act();
			third.matchmaker.JoinRandomRoom(3, 1, new Callback<MultiplayerRoomData>(d => other = d));
			Assert.NotEqual(made.id, other.id);
			third.matchmaker.LeaveRoom();

			// A friends-only room is listed to friends, not to matchmaking.
			MultiplayerRoomData friendsRoom = null;
			first.act();
			// The true argument makes the room friends-only, as the mode assert confirms.
			first.matchmaker.CreateRoom(1, 5, true, new Callback<MultiplayerRoomData>(d => friendsRoom = d));
			Assert.Equal(MultiplayerModeEnum.OnlineWithFriends, friendsRoom.mode);
			List<MultiplayerRoomData> rooms = null;
			third.act();
			third.matchmaker.GetRoomList(new Callback<List<MultiplayerRoomData>>(l => rooms = l));
			Assert.DoesNotContain(rooms, r => r.id == friendsRoom.id);
			third.matchmaker.GetFriendsRoomList(new Callback<List<MultiplayerRoomData>>(l => rooms = l));
			Assert.Contains(rooms, r => r.id == friendsRoom.id);
			third.matchmaker.GetUserRoom(first.id.m_SteamID, new Callback<List<MultiplayerRoomData>>(l => rooms = l));
			Assert.Equal(friendsRoom.id, rooms[0].id);
			leave(third, second, first);
		}

		[Fact]
		public void TheHostSendsTheTopologyWhenAGuestIsReady_TheGuestTakesItsSlotFromIt() {
			// PlayerManager is a shared singleton; slot 0 is given the keyboard here, and every
			// slot is unassigned at the end so the next test starts clear.
			PlayerManager players = PlayerManager.instance;
			players.metaPlayers[0].setKeyboard();
			User host = new User("host");
			User guest = new User("guest");
			MultiplayerRoomData created = createCommunityRoom(host, "Topology 7U", "");
			host.act();
			MultiplayerRoom hostRoom = new MultiplayerRoom(created, host.matchmaker);
			SteamNetwork hostNet = new SteamNetwork();
			hostNet.InitializeConnection(hostRoom);
			hostRoom.m_Network = hostNet;
			// The host has the topology at once; the guest gets it only after a poll.
			Assert.True(hostRoom.roomState.hasTopology);

			MultiplayerRoomData joined = join(guest, created.id);
			// The host's game counted the guest's player and published the room's player count.
			Assert.Equal(2, joined.numPlayers);
			MultiplayerRoom guestRoom = new MultiplayerRoom(joined, guest.matchmaker);
			guestRoom.InitializeConnection();
			Assert.False(guestRoom.roomState.hasTopology);

			// This poll reads the host's topology packet. It goes through SteamNetwork.Instance,
			// because the guest's room set up its own connection without a local SteamNetwork.
			SteamNetwork.Instance.PollReceivePackets();
			Assert.True(guestRoom.roomState.hasTopology);
			// The host's player keeps the first slot, this machine's player takes the second.
			Assert.True(players.metaPlayers[0].modelPlayerType.isOnline());
			Assert.Equal(host.id.m_SteamID, players.metaPlayers[0].clientId);
			Assert.Equal("host", players.metaPlayers[0].playerName);
			Assert.True(players.metaPlayers[1].modelPlayerType.isLocal());
			Assert.Equal(guest.id.m_SteamID, players.metaPlayers[1].clientId);

			guestRoom.disconnect();
			host.act();
			hostRoom.disconnect();
			leave(guest, host);
			for (int i = 0; i < players.metaPlayers.length; i++) {
				players.metaPlayers[i].unassignKeyboard();
			}
		}

		[Fact]
		public void TheGamesJoinRequestRefusesAFullRoomAndJoinsOneWithSpace() {
			// The request needs a dummy actor; one is created only if none exists yet.
			if (MainGame.dummyActor == null)
				MainGame.dummyActor = new Actor();
			User host = new User("host");
			User guest = new User("guest");
			MultiplayerRoomData created = createCommunityRoom(host, "Full 7V", "");
			// No act() is needed: the host is still current from createCommunityRoom. A count of 4
			// makes the room refuse the join below.
			host.matchmaker.SetNumPlayersRoomData(4);

			guest.act();
			MetaExternalRequestMatchMaking request = new MetaExternalRequestMatchMaking();
			request.joinRoom(created.id);
			Assert.True(request.isCompleted);
			Assert.Null(request.joinedRoom);
			Assert.Equal(TextFactory.ERROR_MSG_ONLINE_ROOM_FULL.getText(), request.errorMsg);

			host.act();
			host.matchmaker.SetNumPlayersRoomData(2);
			guest.act();
			// The refused request is cleared before a fresh one replaces it. Lowering the count to
			// 2 lets the second join succeed.
			request.clear();
			request = new MetaExternalRequestMatchMaking();
			bool joined = false;
			request.successCallback = new Callback(() => joined = true);
			request.joinRoom(created.id);
			Assert.True(joined);
			Assert.Equal(created.id, request.joinedRoom.roomData.id);
			// The lobby now holds the host and the guest.
			Assert.Equal(2, SteamMatchmaking.GetNumLobbyMembers(new CSteamID(created.id)));

			request.joinedRoom.disconnect();
			request.clear();
			// The request joined through the shared SteamMatchmaker.Instance rather than the
			// guest's own matchmaker, so that instance is disposed here and only the host goes
			// through leave.
			SteamMatchmaker.Instance.Dispose();
			leave(host);
		}

		[Fact]
		public void WhenTheHostLeavesTheGuestBecomesHost() {
			User host = new User("host");
			User guest = new User("guest");
			MultiplayerRoomData created = createCommunityRoom(host, "Migrate 7T", "");
			MultiplayerRoomData joined = join(guest, created.id);
			guest.act();
			MultiplayerRoom guestRoom = new MultiplayerRoom(joined, guest.matchmaker);
			Assert.False(guestRoom.roomState.IsHost());
			Assert.True(guestRoom.roomState.IsHostClientId(host.id.m_SteamID));
			List<bool> changes = new List<bool>();
			guestRoom.RegisterOnRoomTopologyChangedCallback(new Callback<bool>(b => changes.Add(b)));

			host.act();
			// The host leaving is seen on the guest side as two topology changes, collected in
			// order.
			host.matchmaker.LeaveRoom();

			guest.act();
			// A leave, then the host change.
			Assert.Equal(new List<bool> { false, true }, changes);
			Assert.Equal(1, guestRoom.roomState.allClients.length);
			Assert.True(guestRoom.roomState.IsHost());
			Assert.True(guestRoom.roomState.IsHostClientId(guest.id.m_SteamID));
			// The new host publishes the room data.
			guest.matchmaker.SetRoomSeed(77);
			Assert.Equal(77, guestRoom.roomData.seed);
			leave(guest, host);
		}
	}
}
