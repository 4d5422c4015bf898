using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Steamworks;

[DisallowMultipleComponent]
public class SteamManager : MonoBehaviour {

	private static SteamManager s_instance;
	private static bool s_EverInialized;

	private bool m_bInitialized;

	// Steam app id placeholder
	private static AppId_t m_SteamAppId = new AppId_t(0u);
    /// <summary>
    /// Lobby to join, set from the +connect_lobby argument at launch or from an in-game invite.
    /// </summary>
    public static ulong InvitedLobbyId = 0;
    Steamworks.Callback<GameLobbyJoinRequested_t> inviteCallback;
    Callback inviteGameCallback = null;


    /// <summary>
    /// The getter creates a GameObject whenever none exists; Awake then registers the new one.
    /// </summary>
    private static SteamManager Instance {
        get {
            if (s_instance == null)
            {
                return new GameObject("SteamManager").AddComponent<SteamManager>();
            }
            else
            {
                return s_instance;
            }
        }
    }

    public static bool Initialized {
        get {
            return Instance.m_bInitialized;
        }
    }

    private static void SteamAPIDebugTextHook(int nSeverity, System.Text.StringBuilder pchDebugText) {
        Debug.LogWarning(pchDebugText);
    }

    Steamworks.SteamAPIWarningMessageHook_t m_SteamAPIWarningMessageHook;

	/// <summary>
	/// Steps run in order: singleton guard, one init per session, restart through Steam, API init,
	/// then read invite args.
	/// </summary>
	void Awake() {
        // Only one instance of SteamManager at a time!
        if (s_instance != null)
        {
            Destroy(gameObject);
            return;
        }
        s_instance = this;

        // s_EverInialized is set only after a successful Init, so a failed start does not block a
        // later one.
        if (s_EverInialized) {
			// This is almost always an error.
			// The most common case where this happens is when SteamManager gets destroyed because of Application.Quit(),
			// and then some Steamworks code in some other OnDestroy gets called afterwards, creating a new SteamManager.
			// You should never call Steamworks functions in OnDestroy, always prefer OnDisable if possible.
			throw new System.Exception("Tried to Initialize the SteamAPI twice in one session!");
		}

		DontDestroyOnLoad(gameObject);

		if (!Packsize.Test()) {
			Debug.LogError("[Steamworks.NET] Packsize Test returned false, the wrong version of Steamworks.NET is being run in this platform.", this);
		}

		if (!DllCheck.Test()) {
			Debug.LogError("[Steamworks.NET] DllCheck Test returned false, One or more of the Steamworks binaries seems to be the wrong version.", this);
		}

		try {
			// If Steam is not running or the game wasn't started through Steam, SteamAPI_RestartAppIfNecessary starts the
			// Steam client and also launches this game again if the User owns it. This can act as a rudimentary form of DRM.
			if (SteamAPI.RestartAppIfNecessary(m_SteamAppId)) {
				Application.Quit();
				return;
			}
		} catch (DllNotFoundException e) { // We catch this exception here, as it will be the first occurrence of it.
			Debug.LogError("[Steamworks.NET] Could not load [lib]steam_api.dll/so/dylib. It's likely not in the correct location. Refer to the README for more details.\n" + e, this);

			Application.Quit();
			return;
		}

		// Initializes the Steamworks API.
		// If this returns false then this indicates one of the following conditions:
		// [*] The Steam client isn't running. A running Steam client is required to provide implementations of the various Steamworks interfaces.
		// [*] The Steam client couldn't determine the App ID of game. If you're running your application from the executable or debugger directly then you must have a [code-inline]steam_appid.txt[/code-inline] in your game directory next to the executable, with your app ID in it and nothing else. Steam will look for this file in the current working directory. If you are running your executable from a different directory you may need to relocate the [code-inline]steam_appid.txt[/code-inline] file.
		// [*] Your application is not running under the same OS user context as the Steam client, such as a different user or administration access level.
		// [*] Ensure that you own a license for the App ID on the currently active Steam account. Your game must show up in your Steam library.
		// [*] Your App ID is not completely set up, i.e. in Release State: Unavailable, or it's missing default packages.
		// Valve's documentation for this is located here:
		// https://partner.steamgames.com/doc/sdk/api#initialization_and_shutdown
		m_bInitialized = SteamAPI.Init();
		if (!m_bInitialized) {
			Debug.LogError("[Steamworks.NET] SteamAPI_Init() failed. Refer to Valve's documentation or the comment above this line for more information.", this);
			Application.Quit();
			return;
		}

		s_EverInialized = true;
       
        // Only reached when initialization succeeded.
        SteamUtils.SetOverlayNotificationPosition(ENotificationPosition.k_EPositionBottomRight);

        string[] args = Environment.GetCommandLineArgs();
        for (int i = 0; i < args.Length; i++)
        {
            if(args[i] == "+connect_lobby")
            {
                // If +connect_lobby is the last argument, args[i + 1] throws.
                string lobbyIdStr = args[i + 1];
                // On a parse failure TryParse writes 0, meaning no invite.
                ulong.TryParse(lobbyIdStr, out InvitedLobbyId);
                break;
            }
        }

        // The handle is kept in a field so the callback lasts until it is disposed in OnDestroy.
        inviteCallback = Steamworks.Callback<GameLobbyJoinRequested_t>.Create(OnInviteRequested);
    }

    void OnInviteRequested(GameLobbyJoinRequested_t gameLobbyJoinRequested)
    {
        InvitedLobbyId = gameLobbyJoinRequested.m_steamIDLobby.m_SteamID;
        
        // Only one listener at a time; registering again replaces it.
        if (inviteGameCallback != null)
            inviteGameCallback.call();
    }

    public static void RegisterInviteLobbyCallback(Callback inviteLobbyCallback)
    {
        SteamManager.Instance.inviteGameCallback = inviteLobbyCallback;
    }

    /// <summary>
    /// Lists immediate friends who are in a valid lobby of this same app id; the result is empty
    /// when none match.
    /// </summary>
    public static List<MetaFriend> GetFriendList()
    {
        List<MetaFriend> metaFriendsList = new List<MetaFriend>();

        int friendCount = SteamFriends.GetFriendCount(EFriendFlags.k_EFriendFlagImmediate);
        for (int i = 0; i < friendCount; i++)
        {
            CSteamID friendSteamID = SteamFriends.GetFriendByIndex(i, EFriendFlags.k_EFriendFlagImmediate);
            FriendGameInfo_t friendGameInfo;

            if (SteamFriends.GetFriendGamePlayed(friendSteamID, out friendGameInfo))
            {
                if (friendGameInfo.m_steamIDLobby.IsValid())
                {
                    if(friendGameInfo.m_gameID.AppID().Equals(m_SteamAppId))
                    {
                        MetaFriend friend;
                        friend.friendId = friendSteamID.m_SteamID;
                        friend.friendName = SteamFriends.GetFriendPersonaName(friendSteamID);
                        metaFriendsList.Add(friend);
                    }
                }
            }
        }
        return metaFriendsList;
    }

    /// <summary>
    /// After a recompile in the editor, s_instance is reset while the component survives, so it is
    /// set again here.
    /// </summary>
    void OnEnable() {
        if (s_instance == null) {
            s_instance = this;
        }

        if (!m_bInitialized) {
            return;
        }
		
		if (m_SteamAPIWarningMessageHook == null) {
			// Set up our callback to receive warning messages from Steam.
			// You must launch with "-debug_steamapi" in the launch args to receive warnings.
			m_SteamAPIWarningMessageHook = new SteamAPIWarningMessageHook_t(SteamAPIDebugTextHook);
			SteamClient.SetWarningMessageHook(m_SteamAPIWarningMessageHook);
		}
    }
    
	void OnDestroy() {
        // Only the registered instance shuts Steam down; a duplicate removed in Awake leaves it
        // running.
        if (s_instance != this) {
            return;
        }

        s_instance = null;

        if (!m_bInitialized) {
            return;
        }
        // The invite callback is disposed before SteamAPI.Shutdown.
        if (inviteCallback != null)
        {
            inviteCallback.Dispose();
            inviteCallback = null;
        }
        SteamAPI.Shutdown();
	}

	void Update() {
		if (!m_bInitialized) {
			return;
		}
		
		// Run Steam client callbacks
		SteamAPI.RunCallbacks();
	}
}
