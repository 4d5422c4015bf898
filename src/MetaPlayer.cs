/*
 * Represents one player slot: whether it is empty, local or online, whether a local player uses
 * the keyboard or a joystick, and the online identity. Input queries go to the slot's Rewired
 * player when VersionInfo.isUsingRewire() is true, and otherwise to InputManager with this slot's
 * bindings from metaActions. Assigning or releasing a joystick moves it between this player and
 * Rewired's system player, then raises PlayerManager's player-list event.
 */
using System;
using System.Collections;
using Rewired;
using Steamworks;
using UnityEngine;

public class MetaPlayer
{
    public ModelPlayer modelPlayer;

    public MetaOptionsControlPlayerActions metaActions;

    public MetaPlayerInfo metaPlayerInfo;

    public Rewired.Player rewiredPlayer;

    public ModelPlayerType modelPlayerType = ModelPlayerTypeEnum.NONE;

    public ModelPlayerControlType modelPlayerControlType = ModelPlayerControlTypeEnum.NONE;

    public string playerName = string.Empty;

    /// <summary>
    /// clientId, onlinePlayerId and onlinePlayerBp start at 0 and are set only by SetOnlinePlayer.
    /// </summary>
    public ulong clientId = 0uL;

    public int onlinePlayerId = 0;

    public uint onlinePlayerBp = 0u;

    /// <summary>
    /// In debug builds any action listed here makes isActionDone return true; entries stay until
    /// DEBUG_ClearByPassInput is called.
    /// </summary>
    public VectorFlash<ModelControlAction> debugActionPressedThisFrame = new VectorFlash<ModelControlAction>();

    /// <summary>
    /// Encode returns this table, which nothing in this class fills, and Decode reads nothing from
    /// loadData.
    /// </summary>
    private Hashtable saveData = new Hashtable();

    /// <summary>
    /// -1 means no joystick is assigned; getControllerId also reports -1 whenever the control type
    /// is not CONTROLLER.
    /// </summary>
    private int m_controllerId = -1;

    public MetaPlayer(ModelPlayer pModelPlayer)
    {
        this.modelPlayer = pModelPlayer;
        this.SetRewiredPlayerByModelPlayer(this.modelPlayer);
        this.metaPlayerInfo = new MetaPlayerInfo(this.modelPlayer);
        this.metaActions = new MetaOptionsControlPlayerActions(this.modelPlayer);
        this.metaActions.setControllerDefault();
        // Only player 1 in a build that is neither DEMO nor FREE starts as a local keyboard
        // player, named from the Steam persona when Steam is initialized. The control type is
        // assigned directly, so setControlType's keyboard defaults and the Rewired hasKeyboard
        // flag are not applied here.
        if (this.modelPlayer.isFirstPlayer() && !VersionInfo.isVersionType(VersionInfo.VersionType.DEMO) && !VersionInfo.isVersionType(VersionInfo.VersionType.FREE))
        {
            this.modelPlayerType = ModelPlayerTypeEnum.LOCAL;
            if (SteamManager.Initialized)
            {
                this.playerName = SteamFriends.GetPersonaName();
            }
            else
            {
                this.playerName = "Player 1";
            }
            this.modelPlayerControlType = ModelPlayerControlTypeEnum.KEY;
        }
    }

    public MetaPlayer(MetaPlayer playerToCopy)
    {
        this.modelPlayer = playerToCopy.modelPlayer;
        this.modelPlayerType = playerToCopy.modelPlayerType;
        this.modelPlayerControlType = playerToCopy.modelPlayerControlType;
        // metaActions and rewiredPlayer are shared with the source player, so binding changes on
        // either one show on both; MetaPlayerInfo is built anew. onlinePlayerBp and the debug list
        // keep their initial values.
        this.metaActions = playerToCopy.metaActions;
        this.metaPlayerInfo = new MetaPlayerInfo(playerToCopy.metaPlayerInfo);
        this.playerName = playerToCopy.playerName;
        this.clientId = playerToCopy.clientId;
        this.onlinePlayerId = playerToCopy.onlinePlayerId;
        this.rewiredPlayer = playerToCopy.rewiredPlayer;
        this.m_controllerId = playerToCopy.m_controllerId;
    }

    internal void DEBUG_ClearByPassInput()
    {
        this.debugActionPressedThisFrame.clear();
    }

    internal void DEBUG_ByPassAction(ModelControlAction mAction)
    {
        this.debugActionPressedThisFrame.addIfNotIn(mAction);
    }

    public void SetRewiredPlayerByModelPlayer(ModelPlayer aModelPlayer)
    {
        if (VersionInfo.isUsingRewire())
        {
            // Rewired player indices start at 0 while model player ids are offset by one, so
            // playerId 1 maps to Rewired player 0. Without Rewire, rewiredPlayer is not assigned
            // here.
            this.rewiredPlayer = ReInput.players.GetPlayer(aModelPlayer.playerId - 1);
        }
    }

    public Hashtable Encode()
    {
        return this.saveData;
    }

    public void Decode(Hashtable loadData)
    {
        if (loadData == null)
        {
            return;
        }
    }

    public void unassignController(bool fallbackToHandheld = true)
    {
        // Hands the joystick back to Rewired's system player and removes it from this player;
        // modelPlayerType is left unchanged.
        ReInput.players.SystemPlayer.controllers.AddController(ControllerType.Joystick, this.m_controllerId, true);
        this.m_controllerId = -1;
        this.setControlType(ModelPlayerControlTypeEnum.NONE);
        PlayerManager.TriggerPlayerListChangedEvent();
    }

    public bool hasAController()
    {
        return this.modelPlayerControlType == ModelPlayerControlTypeEnum.CONTROLLER;
    }

    public bool hasKeyboard()
    {
        return this.modelPlayerControlType == ModelPlayerControlTypeEnum.KEY;
    }

    public void setController(int controllerId)
    {
        // Dropping the keyboard first can set modelPlayerType to NONE, which is why LOCAL is set
        // again below.
        this.unassignKeyboard();
        this.m_controllerId = controllerId;
        // Passing true removes the joystick from whichever Rewired player held it, so one joystick
        // belongs to one player.
        this.rewiredPlayer.controllers.AddController(ControllerType.Joystick, controllerId, true);
        UpdateControllerMapping();
        this.setControlType(ModelPlayerControlTypeEnum.CONTROLLER);
        this.modelPlayerType = ModelPlayerTypeEnum.LOCAL;

        if (modelPlayer.isFirstPlayer())
        {
            Joystick c = this.rewiredPlayer.controllers.GetController(ControllerType.Joystick, controllerId) as Joystick;
            VersionInfo.setControllerTypeBasedOnController(c);
        }

        PlayerManager.TriggerPlayerListChangedEvent();
    }

    /// <summary>
    /// The body is empty, so the call in setController has no effect.
    /// </summary>
    public void UpdateControllerMapping()
    {
    }

    public void SetLocalByControllerId(int controllerId)
    {
        // Assigns the id only if it matches a joystick this Rewired player already holds;
        // otherwise nothing changes.
        if (this.rewiredPlayer.controllers.joystickCount > 0)
        {
            for (int i = 0; i < this.rewiredPlayer.controllers.joystickCount; i++)
            {
                if (this.rewiredPlayer.controllers.Joysticks[i].id == controllerId)
                {
                    this.setController(controllerId);
                    return;
                }
            }
        }
    }

    public void RumbleController(float strength, float timeInSeconds)
    {
        // Rumbles only when the rumble option is on, the player uses a controller and the debug
        // switch is off. Strength is clamped to 0..1, so 1.5 becomes 1, and every motor of every
        // vibrating joystick gets that value.
        if (MetaGameProgress.instance.metaOptions.metaOptionsSettings.rumbleEnabled && this.hasAController() && !VersionInfo.DEBUG_DisableRumble)
        {
            float strength2 = Mathf.Clamp01(strength);
            int joystickCount = this.rewiredPlayer.controllers.joystickCount;
            for (int i = 0; i < joystickCount; i++)
            {
                Rewired.Joystick joystick = this.rewiredPlayer.controllers.Joysticks[i];
                if (joystick.supportsVibration)
                {
                    for (int j = 0; j < joystick.vibrationMotorCount; j++)
                    {
                        joystick.SetVibration(j, strength2, timeInSeconds);
                    }
                }
            }
        }
    }

    public void RumbleController(float strength, float timeInSeconds, float leftRatio, float rightRatio)
    {
        if (MetaGameProgress.instance.metaOptions.metaOptionsSettings.rumbleEnabled && this.hasAController() && !VersionInfo.DEBUG_DisableRumble)
        {
            float power = Mathf.Clamp01(strength);
            int joystickCount = this.rewiredPlayer.controllers.joystickCount;
            for (int i = 0; i < joystickCount; i++)
            {
                Rewired.Joystick joystick = this.rewiredPlayer.controllers.Joysticks[i];
                if (joystick.supportsVibration)
                {
                    // With two or more motors, power is split by ratio: strength 0.8 with ratios
                    // 0.5 and 2 gives left 0.4 and right 0.8, since the ratio 2 is clamped to 1.
                    if (joystick.vibrationMotorCount > 1)
                    {
                        float leftPower = power * Mathf.Clamp01(leftRatio);
                        float rightPower = power * Mathf.Clamp01(rightRatio);
                        joystick.SetVibration(leftPower, rightPower, timeInSeconds, timeInSeconds);
                    }
                    else
                    {
                        // Single-motor joysticks ignore the ratios and get full power on motor 0.
                        joystick.SetVibration(0, power, timeInSeconds);
                    }
                }
            }
        }
    }

    public void setKeyboard()
    {
        // Releasing the controller first returns its joystick to the system player before the
        // switch to KEY.
        if (this.hasAController())
        {
            this.unassignController(true);
        }
        this.setControlType(ModelPlayerControlTypeEnum.KEY);
        this.modelPlayerType = ModelPlayerTypeEnum.LOCAL;
    }

    public void unassignKeyboard()
    {
        // Only a keyboard player is reset; the Rewired hasKeyboard flag set by setControlType
        // keeps its value.
        if (this.hasKeyboard())
        {
            this.setControlType(ModelPlayerControlTypeEnum.NONE);
            this.modelPlayerType = ModelPlayerTypeEnum.NONE;
        }
    }

    public void SetOnlinePlayer(string pPlayerName, ulong pClientId, int pPlayerId, uint pBp)
    {
        // Fills only an empty slot; a local or online player keeps its data and the call does
        // nothing.
        if (this.modelPlayerType.isNone())
        {
            this.modelPlayerType = ModelPlayerTypeEnum.ONLINE;
            this.playerName = pPlayerName;
            this.clientId = pClientId;
            this.onlinePlayerId = pPlayerId;
            this.onlinePlayerBp = pBp;
        }
    }

    public void ClearPlayer()
    {
        // Neither branch resets onlinePlayerBp, and an online player keeps its control type.
        if (this.modelPlayerType.isOnline())
        {
            this.modelPlayerType = ModelPlayerTypeEnum.NONE;
            this.playerName = string.Empty;
            this.clientId = 0uL;
            this.onlinePlayerId = 0;
        }
        else if (this.modelPlayerType.isLocal())
        {
            this.modelPlayerType = ModelPlayerTypeEnum.NONE;
            // The type is set to NONE before the joystick is released; the release also sets the
            // control type to NONE and raises the player-list event.
            this.unassignController(false);
            this.playerName = string.Empty;
            this.clientId = 0uL;
            this.onlinePlayerId = 0;
        }
    }

    public void ClearLocalPlayerIfNoController()
    {
        // A local keyboard player owns no joystick either, so it is cleared too.
        if (this.modelPlayerType.isLocal() && this.rewiredPlayer.controllers.joystickCount <= 0)
        {
            this.ClearPlayer();
        }
    }

    public int getControllerId()
    {
        if (this.hasAController())
        {
            return this.m_controllerId;
        }
        return -1;
    }

    public void setControlType(ModelPlayerControlType pModelPlayerControlType)
    {
        // Only KEY has side effects: keyboard bindings reset to the first available keys and
        // Rewired keyboard input is enabled; other types only change the field.
        if (pModelPlayerControlType.isKey())
        {
            this.metaActions.setKeyBoardDefaultsToFirstAvailable();
            this.rewiredPlayer.controllers.hasKeyboard = true;
        }
        this.modelPlayerControlType = pModelPlayerControlType;
    }

    public bool isAnyButtonDownOrAxisUsed()
    {
        if (this.rewiredPlayer.GetAnyButton())
        {
            return true;
        }
        // An axis inactive time of 0 on either move axis counts as moving.
        if (this.rewiredPlayer.GetAxisTimeInactive(ModelControlActionEnum.AXIS_MOVE_X.id) == 0f || this.rewiredPlayer.GetAxisTimeInactive(ModelControlActionEnum.AXIS_MOVE_Y.id) == 0f)
        {
            return true;
        }
        return false;
    }

    public bool isActionDone(ModelControlAction model)
    {
        // The debug bypass is checked first, so a listed action counts as pressed even with no
        // input.
        if (this.DEBUG_checkForByPass(model))
        {
            return true;
        }
        if (VersionInfo.isUsingRewire())
        {
            // The action's id is used as the Rewired action name; GetButtonDown is true only on
            // the frame the button goes down.
            return this.rewiredPlayer.GetButtonDown(model.id);
        }
        return InputManager.isActionDone(this.metaActions.getMetaFromModel(model));
    }

    private bool DEBUG_checkForByPass(ModelControlAction model)
    {
        if (!VersionInfo.isDebug)
        {
            return false;
        }
        if (this.debugActionPressedThisFrame.IndexOf(model) != -1)
        {
            return true;
        }
        return false;
    }

    public bool isActionDown(ModelControlAction model)
    {
        if (VersionInfo.isUsingRewire())
        {
            // Reports held state and, unlike isActionDone, ignores the debug bypass list.
            return this.rewiredPlayer.GetButton(model.id);
        }
        return InputManager.isActionDown(this.metaActions.getMetaFromModel(model));
    }

    public bool isDashingInput()
    {
        return this.isActionDone(ModelControlActionEnum.DASH);
    }

    public bool isFireworkInput()
    {
        return this.isActionDone(ModelControlActionEnum.FIREWORK);
    }

    public bool isActive()
    {
        return !this.modelPlayerControlType.isNone();
    }

    public bool isControllerActive()
    {
        if (this.modelPlayerType.isLocal() && (this.hasAController() || this.hasKeyboard()))
        {
            Controller lastActiveController = this.rewiredPlayer.controllers.GetLastActiveController();
            if (lastActiveController != null)
            {
                // Counts only input at this very moment: last active at 12.5 with unscaled time
                // 12.5 gives 0 and true, while at 12.52 it is already false.
                float timeSinceActive = ReInput.time.unscaledTime - lastActiveController.GetLastTimeActive();
                if (timeSinceActive <= 0f)
                {
                    return true;
                }                
            }
        }
        return false;
    }

    public float getAxisOfAction(ModelControlAction model)
    {
        if (VersionInfo.isUsingRewire())
        {
            return this.rewiredPlayer.GetAxis(model.id);
        }
        if (model.isEquals(ModelControlActionEnum.AXIS_MOVE_X))
        {
            // Without Rewired the axis is digital: LEFT wins over RIGHT when both are held, giving
            // -1.
            if (InputManager.isActionDown(this.metaActions.getMetaFromModel(ModelControlActionEnum.LEFT)))
            {
                return -1f;
            }
            if (InputManager.isActionDown(this.metaActions.getMetaFromModel(ModelControlActionEnum.RIGHT)))
            {
                return 1f;
            }
            return 0f;
        }
        else
        {
            if (!model.isEquals(ModelControlActionEnum.AXIS_MOVE_Y))
            {
                return 0f;
            }
            // UP gives -1 and DOWN gives +1, with UP winning when both are held; any action other
            // than the two move axes yields 0.
            if (InputManager.isActionDown(this.metaActions.getMetaFromModel(ModelControlActionEnum.UP)))
            {
                return -1f;
            }
            if (InputManager.isActionDown(this.metaActions.getMetaFromModel(ModelControlActionEnum.DOWN)))
            {
                return 1f;
            }
            return 0f;
        }
    }

    public bool isDisconnectInput()
    {
        if (this.modelPlayerControlType.isNone())
        {
            return false;
        }
        // Only controller players can disconnect this way, by holding UI_DISCONNECT; keyboard
        // players never do.
        if (this.modelPlayerControlType.isController() && this.isActionDown(ModelControlActionEnum.UI_DISCONNECT))
        {
            return true;
        }
        return false;
    }

    public bool canRemap()
    {
        if (this.modelPlayerControlType.isKey())
        {
            return true;
        }
        // isKnownController always returns true, so only keyboard players can remap.
        if (this.modelPlayerControlType.isController() && !this.isKnownController())
        {
            return true;
        }
        return false;
    }

    public bool isKnownController()
    {
        return true;
    }

    public int getFrameOfKnownController()
    {
        return InputManager.getFrameOfControllerPlatform();
    }

    public bool isLocalGuestPlayer()
    {
        MetaPlayer firstLocalPlayer = PlayerManager.instance.GetFirstLocalPlayer();
        // False when there is no local player; otherwise true for every local player except the
        // first.
        return !(firstLocalPlayer == null) && firstLocalPlayer != this;
    }

    public bool isLocalMainPlayer()
    {
        MetaPlayer firstLocalPlayer = PlayerManager.instance.GetFirstLocalPlayer();
        return !(firstLocalPlayer == null) && firstLocalPlayer == this;
    }

    public bool isFirstPlayer()
    {
        return this.modelPlayer.id == ModelPlayerEnum.PLAYER_1.id;
    }
}
