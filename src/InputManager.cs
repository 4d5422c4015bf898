/*
 * Static input layer shared by menus and gameplay. With Rewired in use, queries go to
 * PlayerManager's per-player actions and to Rewired controllers; otherwise most of them fall back
 * to fixed KeyManager keys. Init must run first to set the starting prompt mode and hook the
 * controller and Steam overlay events. update should run each frame to follow switches between
 * keyboard and controller and then advance KeyManager. Two static flags are shared: inputDisabled
 * mutes the input* and isAction* queries, and hasUsedKeyboardLast picks which button icons the
 * frame getters return.
 */
using Rewired;
using Steamworks;
using System;
using System.Collections.Generic;

public class InputManager
{
    /// <summary>
    /// Set by OnGameOverlayActivated while the Steam overlay is open, and the input* and isAction*
    /// queries return false while it is set. The raw controller scans, such as
    /// AnyButtonPressedOnAnyController, do not check it.
    /// </summary>
    public static bool inputDisabled;

    /// <summary>
    /// Keyboard builds start with keyboard prompts, and without Rewired the method stops there.
    /// With Rewired the flag is set to true anyway, joysticks already connected go to the system
    /// player, and connect and disconnect events keep the assignments current.
    /// </summary>
    public static void Init()
    {
        InputManager.hasUsedKeyboardLast = false;
        if (VersionInfo.isControllerType(VersionInfo.ControllerType.KEYBOARD))
        {
            InputManager.hasUsedKeyboardLast = true;
        }
        if (!VersionInfo.isUsingRewire())
        {
            return;
        }
        // The overlay hook is created only when Steam is initialized, and its handle is kept in a
        // static field for the rest of the run.
        if (SteamManager.Initialized)
        {
            InputManager.m_GameOverlayActivated = Steamworks.Callback<GameOverlayActivated_t>.Create(new Steamworks.Callback<GameOverlayActivated_t>.DispatchDelegate(InputManager.OnGameOverlayActivated));
        }
        InputManager.hasUsedKeyboardLast = true;
        InputManager.AssignControllersToSystemPlayer();
        ReInput.ControllerDisconnectedEvent += InputManager.OnControllerDisconnected;
        ReInput.ControllerConnectedEvent += InputManager.OnControllerConnected;
    }

    /// <summary>
    /// Only joysticks are handled. The true argument has Rewired take the joystick away from any
    /// other player before the system player gets it, and PlayerManager then assigns it to a local
    /// player.
    /// </summary>
    private static void OnControllerConnected(ControllerStatusChangedEventArgs args)
    {
        if (args.controllerType == ControllerType.Joystick)
        {
            ReInput.players.SystemPlayer.controllers.AddController<Joystick>(args.controllerId, true);
            PlayerManager.instance.AssignControllertoLocalPlayerWithout(args.controllerId);
        }
    }

    /// <summary>
    /// Unlike the connect handler, this one has no controller-type filter.
    /// </summary>
    private static void OnControllerDisconnected(ControllerStatusChangedEventArgs args)
    {
        PlayerManager.instance.UnassignController(args.controllerId);
    }

    /// <summary>
    /// Covers the joysticks present at Init; joysticks connected later arrive through
    /// OnControllerConnected.
    /// </summary>
    private static void AssignControllersToSystemPlayer()
    {
        for (int i = 0; i < ReInput.controllers.Joysticks.Count; i++)
        {
            ReInput.players.GetSystemPlayer().controllers.AddController(ReInput.controllers.Joysticks[i], true);
        }
    }

    public static bool IsActionDownBySystemPlayer(ModelControlAction action)
    {
        return VersionInfo.isUsingRewire() && ReInput.players.GetSystemPlayer().GetButton(action.id);
    }

    /// <summary>
    /// Without Rewired this defers to KeyManager. With Rewired a left mouse press this frame
    /// counts, and the loop checks only joystick and keyboard controllers, so other mouse buttons
    /// are ignored.
    /// </summary>
    public static bool AnyButtonPressedOnAnyController()
    {
        if (!VersionInfo.isUsingRewire())
        {
            return KeyManager.IsAnyKeyPressed();
        }
        bool mouseButtonDown = UnityEngine.Input.GetMouseButtonDown(0);
        if (mouseButtonDown)
        {
            return true;
        }
        foreach (Controller controller in ReInput.controllers.Controllers)
        {
            if (controller.type == ControllerType.Joystick || controller.type == ControllerType.Keyboard)
            {
                if (controller.GetAnyButtonDown())
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Checks joysticks only, and update uses it to switch prompts to the controller set. A
    /// joystick also counts when its last active time is not earlier than Rewired's current
    /// unscaled time, so recorded activity counts even without a button press this frame.
    /// </summary>
    public static bool isAnyButtonPressedOnAnyController()
    {
        if (!VersionInfo.isUsingRewire())
        {
            return false;
        }
        foreach (Controller controller in ReInput.controllers.Joysticks)
        {
            if (controller.GetAnyButtonDown())
            {
                return true;
            }
            float idleTime = ReInput.time.unscaledTime - controller.GetLastTimeActive();
            if (idleTime <= 0f)
            {
                return true;
            }
        }
        return false;
    }

    public static bool isAnyButtonPressedOnKeyBoard()
    {
        if (!VersionInfo.isUsingRewire())
        {
            return false;
        }
        // Reads Rewired's keyboard controller; update uses the result to switch prompts back to
        // the keyboard set.
        Rewired.Keyboard keyboard = ReInput.controllers.Keyboard;
        return keyboard.GetAnyButtonDown();
    }

    /// <summary>
    /// Returns the id of the first joystick with a button down this frame. With the default of
    /// true, a pressed joystick that belongs to another player is skipped and the scan goes on, so
    /// only joysticks still held by the system player can join.
    /// </summary>
    public static int newPlayerWantsToJoinWithAnyControllerButton(bool onlyAssignedToSystemPlayer = true)
    {
        if (!VersionInfo.isUsingRewire())
        {
            return -1;
        }
        foreach (Controller controller in ReInput.controllers.Joysticks)
        {
            if (controller.GetAnyButtonDown())
            {
                if (onlyAssignedToSystemPlayer)
                {
                    if (ReInput.controllers.IsControllerAssignedToPlayer(ControllerType.Joystick, controller.id, ReInput.players.SystemPlayer.id))
                    {
                        return controller.id;
                    }
                }
                else
                {
                    return controller.id;
                }
            }
        }
        return -1;
    }

    public static int newPlayerWantsToJoinWithStartOrAButton()
    {
        if (!VersionInfo.isUsingRewire())
        {
            return -1;
        }
        // JOIN_GAME is read from the system player, which Init and OnControllerConnected fill with
        // joysticks. The first joystick among the sources that triggered the action is returned,
        // and a keyboard-only press gives -1.
        if (ReInput.players.SystemPlayer.GetButtonDown(ModelControlActionEnum.JOIN_GAME.id))
        {
            IList<InputActionSourceData> currentInputSources = ReInput.players.SystemPlayer.GetCurrentInputSources(ModelControlActionEnum.JOIN_GAME.id);
            for (int i = 0; i < currentInputSources.Count; i++)
            {
                if (currentInputSources[i].controllerType == ControllerType.Joystick)
                {
                    return currentInputSources[i].controller.id;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Unlike the other join helpers, this one ignores the Rewired setting and inputDisabled and
    /// accepts every controller type, keyboard and mouse included.
    /// </summary>
    public static int getAnyPlayerWantsToJoinWithAnyButton()
    {
        foreach (Controller controller in ReInput.controllers.Controllers)
        {
            if (controller.GetAnyButtonDown())
            {
                return controller.id;
            }
        }
        return -1;
    }

    private static void OnGameOverlayActivated(GameOverlayActivated_t pCallback)
    {
        // Steam reports a nonzero m_bActive while the overlay is shown, so input stays muted until
        // the overlay closes.
        if (pCallback.m_bActive != 0)
        {
            InputManager.inputDisabled = true;
        }
        else
        {
            InputManager.inputDisabled = false;
        }
    }

    public static bool IsAllPlayerDisconnectedButPlayer1()
    {
        return false;
    }

    /// <summary>
    /// Returns the first joystick that no player is assigned, or -1 when every joystick is claimed
    /// or none is connected.
    /// </summary>
    public static int GetNextUnassignedController()
    {
        foreach (Controller controller in ReInput.controllers.Joysticks)
        {
            if (!ReInput.controllers.IsControllerAssigned(ControllerType.Joystick, controller))
            {
                return controller.id;
            }
        }
        return -1;
    }

    /// <summary>
    /// True only when no controller is active at the current unscaled time. An empty controller
    /// list also gives true, while a build without Rewired gives false.
    /// </summary>
    public static bool isAllControllerInactive()
    {
        if (!VersionInfo.isUsingRewire())
        {
            return false;
        }
        foreach (Controller controller in ReInput.controllers.Controllers)
        {
            float idleTime = ReInput.time.unscaledTime - controller.GetLastTimeActive();
            if (idleTime <= 0f)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// The six actions are passed to PlayerManager as one list, and PlayerManager decides how they
    /// must combine.
    /// </summary>
    public static bool inputSecretDisconnectAll()
    {
        return !InputManager.inputDisabled && PlayerManager.instance.isActionListDownByAnyPlayer(new ModelControlAction[]
        {
            ModelControlActionEnum.UI_SECRET_DISCONNECT_ALL_1,
            ModelControlActionEnum.UI_SECRET_DISCONNECT_ALL_2,
            ModelControlActionEnum.UI_SECRET_DISCONNECT_ALL_3,
            ModelControlActionEnum.UI_SECRET_DISCONNECT_ALL_4,
            ModelControlActionEnum.UI_SECRET_DISCONNECT_ALL_5,
            ModelControlActionEnum.UI_SECRET_DISCONNECT_ALL_6
        });
    }

    /// <summary>
    /// Story chapter paging reuses other bindings: previous shares the playlist button and next
    /// shares the options button, so both checks fire on the same press.
    /// </summary>
    public static bool inputStoryChapterPrev()
    {
        return InputManager.inputAddRemoveSongPlaylist();
    }

    public static bool inputStoryChapterNext()
    {
        return InputManager.inputOptions();
    }

    public static bool inputPause()
    {
        // Without Rewired only the P key pauses; the methods below map the playlist action to Q,
        // options to O and the secret promo action to E in the same way.
        return !InputManager.inputDisabled && (VersionInfo.isUsingRewire() ? PlayerManager.instance.isActionDoneByAnyPlayer(ModelControlActionEnum.UI_PAUSE) : KeyManager.IsKeyPressed(Keyboard.P));
    }

    public static bool inputOk()
    {
        return !InputManager.inputDisabled && PlayerManager.instance.isActionDoneByAnyPlayer(ModelControlActionEnum.UI_CONFIRM);
    }

    public static bool inputAddRemoveSongPlaylist()
    {
        return !InputManager.inputDisabled && (VersionInfo.isUsingRewire() ? PlayerManager.instance.isActionDoneByAnyPlayer(ModelControlActionEnum.UI_ADD_REMOVE_SONG_PLAYLIST) : KeyManager.IsKeyPressed(Keyboard.Q));
    }

    public static bool inputBack()
    {
        return !InputManager.inputDisabled && PlayerManager.instance.isActionDoneByAnyPlayer(ModelControlActionEnum.UI_BACK);
    }

    public static bool inputOptions()
    {
        return !InputManager.inputDisabled && (VersionInfo.isUsingRewire() ? PlayerManager.instance.isActionDoneByAnyPlayer(ModelControlActionEnum.UI_OPTIONS) : KeyManager.IsKeyPressed(Keyboard.O));
    }

    public static bool inputPromoSecretSwitchControllerApplet()
    {
        return !InputManager.inputDisabled && PlayerManager.instance.isActionDoneByAnyPlayer(ModelControlActionEnum.PROMO_OPEN_SWITCH_CONTROLLER_APPLET);
    }

    public static bool inputInviteFriends()
    {
        return !InputManager.inputDisabled && PlayerManager.instance.isActionDoneByAnyPlayer(ModelControlActionEnum.UI_INVITE_FRIENDS);
    }

    /// <summary>
    /// The JustPressed form asks Rewired for a done action and the plain form for a held one; on
    /// the keyboard path both use KeyManager.IsKeyDown.
    /// </summary>
    public static bool inputSecretOptionsPromoeventJustPressed()
    {
        return !InputManager.inputDisabled && (VersionInfo.isUsingRewire() ? PlayerManager.instance.isActionDoneByAnyPlayer(ModelControlActionEnum.UI_SECRET_PROMO_ACTION) : KeyManager.IsKeyDown(Keyboard.E));
    }

    public static bool inputSecretOptionsPromoevent()
    {
        return !InputManager.inputDisabled && (VersionInfo.isUsingRewire() ? PlayerManager.instance.isActionDownByAnyPlayer(ModelControlActionEnum.UI_SECRET_PROMO_ACTION) : KeyManager.IsKeyDown(Keyboard.E));
    }

    /// <summary>
    /// Each direction accepts the keys in its paired KeyManager list. The Held variants below use
    /// the down queries, the same ones isActionDone uses for actions that can be held.
    /// </summary>
    public static bool inputUiRight()
    {
        return !InputManager.inputDisabled && (VersionInfo.isUsingRewire() ? PlayerManager.instance.isActionDoneByAnyPlayer(ModelControlActionEnum.RIGHT) : KeyManager.IsKeyPressedAtLeast(KeyManager.RIGHT_AND_D));
    }

    public static bool inputUiLeft()
    {
        return !InputManager.inputDisabled && (VersionInfo.isUsingRewire() ? PlayerManager.instance.isActionDoneByAnyPlayer(ModelControlActionEnum.LEFT) : KeyManager.IsKeyPressedAtLeast(KeyManager.LEFT_AND_A));
    }

    public static bool inputUiUp()
    {
        return !InputManager.inputDisabled && (VersionInfo.isUsingRewire() ? PlayerManager.instance.isActionDoneByAnyPlayer(ModelControlActionEnum.UP) : KeyManager.IsKeyPressedAtLeast(KeyManager.UP_AND_W));
    }

    public static bool inputUiDown()
    {
        return !InputManager.inputDisabled && (VersionInfo.isUsingRewire() ? PlayerManager.instance.isActionDoneByAnyPlayer(ModelControlActionEnum.DOWN) : KeyManager.IsKeyPressedAtLeast(KeyManager.DOWN_AND_S));
    }

    public static bool inputUiUpHeld()
    {
        return !InputManager.inputDisabled && (VersionInfo.isUsingRewire() ? PlayerManager.instance.isActionDownByAnyPlayer(ModelControlActionEnum.UP) : KeyManager.IsKeyDownAtLeast(KeyManager.UP_AND_W));
    }

    public static bool inputUiDownHeld()
    {
        return !InputManager.inputDisabled && (VersionInfo.isUsingRewire() ? PlayerManager.instance.isActionDownByAnyPlayer(ModelControlActionEnum.DOWN) : KeyManager.IsKeyDownAtLeast(KeyManager.DOWN_AND_S));
    }

    public static bool inputUiLeftHeld()
    {
        return !InputManager.inputDisabled && (VersionInfo.isUsingRewire() ? PlayerManager.instance.isActionDownByAnyPlayer(ModelControlActionEnum.LEFT) : KeyManager.IsKeyDownAtLeast(KeyManager.LEFT_AND_A));
    }

    public static bool inputUiRightHeld()
    {
        return !InputManager.inputDisabled && (VersionInfo.isUsingRewire() ? PlayerManager.instance.isActionDownByAnyPlayer(ModelControlActionEnum.RIGHT) : KeyManager.IsKeyDownAtLeast(KeyManager.RIGHT_AND_D));
    }

    public static bool inputDebugShowCollision()
    {
        // Works only in debug builds, through the Home key.
        return !InputManager.inputDisabled && VersionInfo.isDebug && KeyManager.IsKeyDown(Keyboard.HOME);
    }

    public static bool inputDEBUG_MULTIPLY()
    {
        return !InputManager.inputDisabled && KeyManager.IsKeyPressed(Keyboard.NUMPAD_MULTIPLY);
    }

    /// <summary>
    /// Reads only the action's keyboard keys and never Rewired. Actions marked canBeHoldDown use
    /// the down query, so they keep returning true while held; other actions report just the press.
    /// </summary>
    public static bool isActionDone(MetaControlAction metaAction)
    {
        if (InputManager.inputDisabled)
        {
            return false;
        }
        if (metaAction == null)
        {
            return false;
        }
        if (metaAction.modelAction.canBeHoldDown)
        {
            return KeyManager.IsKeyDownAtLeast(metaAction.keyboardKeys);
        }
        return KeyManager.IsKeyPressedAtLeast(metaAction.keyboardKeys);
    }

    public static bool isActionDown(MetaControlAction metaAction)
    {
        if (InputManager.inputDisabled)
        {
            return false;
        }
        if (metaAction == null)
        {
            return false;
        }
        return KeyManager.IsKeyDownAtLeast(metaAction.keyboardKeys);
    }

    public static bool isActionReleased(MetaControlAction metaAction)
    {
        if (InputManager.inputDisabled)
        {
            return false;
        }
        if (metaAction == null)
        {
            return false;
        }
        return KeyManager.IsKeyReleasedAtLeast(metaAction.keyboardKeys);
    }

    /// <summary>
    /// Returns the per-player action settings from the PlayerManager entry for this model.
    /// </summary>
    public static MetaOptionsControlPlayerActions getOptionsControl(ModelPlayer modelPlayer)
    {
        return PlayerManager.instance.getFromModel(modelPlayer).metaActions;
    }

    /// <summary>
    /// If a key and a joystick button are both pressed in the same frame, the keyboard check runs
    /// first and the controller check can then switch back, so the controller prompts win. The
    /// switch to controller prompts also requires some player to be using a controller.
    /// </summary>
    public static void update()
    {
        if (InputManager.isAnyButtonPressedOnKeyBoard())
        {
            KeyManager.lastInputWasMouse = false;
            if (!InputManager.hasUsedKeyboardLast)
            {
                InputManager.showKeyboardBoardControl();
            }
        }
        if (InputManager.isAnyButtonPressedOnAnyController())
        {
            KeyManager.lastInputWasMouse = false;
            if (InputManager.hasUsedKeyboardLast && PlayerManager.instance.IsAnyPlayerUsingController())
            {
                InputManager.showControllerControl();
            }
        }
        KeyManager.update();
    }

    /// <summary>
    /// Both setters refresh the whole UI so that visible button prompts redraw with the new icon
    /// set.
    /// </summary>
    public static void showKeyboardBoardControl()
    {
        InputManager.hasUsedKeyboardLast = true;
        UIBase.manager.refresh();
    }

    public static void showControllerControl()
    {
        InputManager.hasUsedKeyboardLast = false;
        UIBase.manager.refresh();
    }

    /// <summary>
    /// Keyboard prompts use frame 4; otherwise the frame depends on the controller type.
    /// </summary>
    public static int getFrameOfButtonPlatform()
    {
        if (InputManager.hasUsedKeyboardLast)
        {
            return 4;
        }
        return InputManager.getFrameOfButtonPlatformExcludingKeyboard();
    }

    internal static bool isControlKeyBoard()
    {
        return InputManager.hasUsedKeyboardLast;
    }

    /// <summary>
    /// SONY gives 1, SWITCH 2, XBOX 3 and NINTENDO 4, and any other type falls back to 1.
    /// </summary>
    public static int getFrameOfControllerPlatform()
    {
        if (VersionInfo.controllerType == VersionInfo.ControllerType.SONY)
        {
            return 1;
        }
        if (VersionInfo.controllerType == VersionInfo.ControllerType.SWITCH)
        {
            return 2;
        }
        if (VersionInfo.controllerType == VersionInfo.ControllerType.XBOX)
        {
            return 3;
        }
        if (VersionInfo.controllerType == VersionInfo.ControllerType.NINTENDO)
        {
            return 4;
        }
        return 1;
    }

    public static int getFrameOfButtonPlatformExcludingKeyboard()
    {
        // NINTENDO maps to 1, and every other type uses its enum value as the frame number.
        if (VersionInfo.controllerType == VersionInfo.ControllerType.NINTENDO)
        {
            return 1;
        }
        return (int)VersionInfo.controllerType;
    }

    public static int getFrameOfIsKeyboardOrController()
    {
        // Returns 1 for keyboard and 2 for controller.
        return (!InputManager.hasUsedKeyboardLast) ? 2 : 1;
    }

    public static bool inputSecretSkip()
    {
        // The secret skip is unavailable in CONSUMER_FINAL builds.
        return !InputManager.inputDisabled && !VersionInfo.isVersionType(VersionInfo.VersionType.CONSUMER_FINAL) && PlayerManager.instance.isActionDoneByAnyPlayer(ModelControlActionEnum.UI_SECRET_SKIP_ACTION);
    }

    public static bool inputPrevious()
    {
        return !InputManager.inputDisabled && PlayerManager.instance.isActionDoneByAnyPlayer(ModelControlActionEnum.UI_PREVIOUS);
    }

    public static bool inputNext()
    {
        return !InputManager.inputDisabled && PlayerManager.instance.isActionDoneByAnyPlayer(ModelControlActionEnum.UI_NEXT);
    }

    public static bool IsAnyButtonPressed()
    {
        return !InputManager.inputDisabled && (VersionInfo.isUsingRewire() ? PlayerManager.instance.isActionDoneByAnyPlayer(ModelControlActionEnum.UI_ANY_FACEBUTTON) : KeyManager.IsAnyKeyPressed());
    }

    public static bool IsAnyButtonDown()
    {
        return !InputManager.inputDisabled && (VersionInfo.isUsingRewire() ? PlayerManager.instance.isActionDoneByAnyPlayer(ModelControlActionEnum.UI_ANY_FACEBUTTON) : KeyManager.IsAnyKeyPressed());
    }

    /// <summary>
    /// Starts true and is set again in Init; update, showKeyboardBoardControl and
    /// showControllerControl switch it later.
    /// </summary>
    public static bool hasUsedKeyboardLast = true;

    protected static Steamworks.Callback<GameOverlayActivated_t> m_GameOverlayActivated;
}
