// Stand-in for Steamworks.NET's SteamNetworking.
// Peer-to-peer packets between users of this machine's service, kept in in-memory queues (one per user and channel),
// reachable without SteamAPI.Init. Calls act as SteamUser.GetSteamID().
using System;
using System.Collections.Generic;

namespace Steamworks {
	public enum EP2PSend {
		k_EP2PSendUnreliable = 0,
		k_EP2PSendUnreliableNoDelay = 1,
		k_EP2PSendReliable = 2,
		k_EP2PSendReliableWithBuffering = 3
	}

	public static class SteamNetworking {
		private struct Packet {
			public CSteamID from;
			public byte[] data;
		}

		private static readonly Dictionary<ulong, Dictionary<int, Queue<Packet>>> queues = new Dictionary<ulong, Dictionary<int, Queue<Packet>>>();

		/// <summary>
		/// Queues the first cubData bytes for the remote user; in memory nothing is lost or reordered, so every send
		/// type arrives as a reliable one would. False when the remote user is unknown to the service.
		/// </summary>
		public static bool SendP2PPacket(CSteamID steamIDRemote, byte[] pubData, uint cubData, EP2PSend eP2PSendType, int nChannel = 0) {
			if (!SteamUser.IsKnown(steamIDRemote) || pubData == null || cubData > pubData.Length) return false;
			Packet packet = new Packet();
			packet.from = SteamUser.GetSteamID();
			packet.data = new byte[cubData];
			Array.Copy(pubData, packet.data, (int)cubData);
			Queue(steamIDRemote, nChannel).Enqueue(packet);
			return true;
		}

		public static bool IsP2PPacketAvailable(out uint pcubMsgSize, int nChannel = 0) {
			Queue<Packet> queue = Queue(SteamUser.GetSteamID(), nChannel);
			pcubMsgSize = queue.Count > 0 ? (uint)queue.Peek().data.Length : 0u;
			return queue.Count > 0;
		}

		/// <summary>Takes the oldest packet for the current user; false (and it stays queued) when none or cubDest is too small.</summary>
		public static bool ReadP2PPacket(byte[] pubDest, uint cubDest, out uint pcubMsgSize, out CSteamID psteamIDRemote, int nChannel = 0) {
			Queue<Packet> queue = Queue(SteamUser.GetSteamID(), nChannel);
			pcubMsgSize = 0u;
			psteamIDRemote = CSteamID.Nil;
			if (queue.Count == 0 || queue.Peek().data.Length > cubDest || pubDest == null || cubDest > pubDest.Length) return false;
			Packet packet = queue.Dequeue();
			Array.Copy(packet.data, pubDest, packet.data.Length);
			pcubMsgSize = (uint)packet.data.Length;
			psteamIDRemote = packet.from;
			return true;
		}

		/// <summary>Sessions need no handshake in memory, so any known user is accepted.</summary>
		public static bool AcceptP2PSessionWithUser(CSteamID steamIDRemote) {
			return SteamUser.IsKnown(steamIDRemote);
		}

		/// <summary>Drops what that user sent to the current user and has not been read yet.</summary>
		public static bool CloseP2PSessionWithUser(CSteamID steamIDRemote) {
			Dictionary<int, Queue<Packet>> channels;
			if (!queues.TryGetValue(SteamUser.GetSteamID().m_SteamID, out channels)) return false;
			foreach (int channel in new List<int>(channels.Keys)) {
				channels[channel] = new Queue<Packet>(new List<Packet>(channels[channel]).FindAll(delegate (Packet p) { return p.from != steamIDRemote; }));
			}
			return true;
		}

		private static Queue<Packet> Queue(CSteamID user, int channel) {
			Dictionary<int, Queue<Packet>> channels;
			if (!queues.TryGetValue(user.m_SteamID, out channels)) {
				channels = new Dictionary<int, Queue<Packet>>();
				queues[user.m_SteamID] = channels;
			}
			Queue<Packet> queue;
			if (!channels.TryGetValue(channel, out queue)) {
				queue = new Queue<Packet>();
				channels[channel] = queue;
			}
			return queue;
		}
	}
}
