// The game's text entries: each entry read by the screens, its English text (plain, made from the entry's name; the language files are not here) and the current language.
using System.Collections.Generic;

public class TextFactory
{
	/// <summary>
	/// Every entry by its id (the display stand-in fills text fields named after an entry from it).
	/// </summary>
	public static Dictionary<string, TextInstance> ALL = new Dictionary<string, TextInstance>();
	/// <summary>
	/// Starts as English; init replaces it only when it is null or isNull.
	/// </summary>
	public static ModelLanguage CRNT_LANG = ModelLanguageEnum.ENGLISH;

	/// <summary>
	/// ALL and CRNT_LANG are declared above these fields because static initializers run in textual
	/// order; with ALL below them, create would index a null dictionary. Each field here is the
	/// same instance that ALL holds under its id.
	/// </summary>
	public static TextInstance ALL_BP_WILL_BE_LOST = create("ALL_BP_WILL_BE_LOST");
	public static TextInstance ASSIGN_NEW_CONTROLLER_HEADER = create("ASSIGN_NEW_CONTROLLER_HEADER");
	public static TextInstance ASSIGN_NEW_CONTROLLER_MSG1 = create("ASSIGN_NEW_CONTROLLER_MSG1");
	public static TextInstance ASSIGN_NEW_CONTROLLER_MSG2 = create("ASSIGN_NEW_CONTROLLER_MSG2");
	/// <summary>
	/// With one argument the English text is derived from the id: "AUTO_BACKTOMAP_0" loses "AUTO_"
	/// and "_0" and reads "backtomap".
	/// </summary>
	public static TextInstance AUTO_BACKTOMAP_0 = create("AUTO_BACKTOMAP_0");
	public static TextInstance AUTO_BACKTOTITLE_0 = create("AUTO_BACKTOTITLE_0");
	public static TextInstance AUTO_BY_0 = create("AUTO_BY_0");
	public static TextInstance AUTO_CHALLENGE_RUN = create("AUTO_CHALLENGE_RUN");
	public static TextInstance AUTO_COMMUNITY_DESC = create("AUTO_COMMUNITY_DESC");
	public static TextInstance AUTO_CONTINUE_0 = create("AUTO_CONTINUE_0");
	/// <summary>
	/// Only "AUTO_" comes off, so this reads "debug complete all", and the UT entries read "debug
	/// ut none", "debug ut party" and so on.
	/// </summary>
	public static TextInstance AUTO_DEBUG_COMPLETE_ALL = create("AUTO_DEBUG_COMPLETE_ALL");
	public static TextInstance AUTO_DEBUG_COMPLETE_GAME = create("AUTO_DEBUG_COMPLETE_GAME");
	public static TextInstance AUTO_DEBUG_DISPLAY_ALL = create("AUTO_DEBUG_DISPLAY_ALL");
	public static TextInstance AUTO_DEBUG_DISPLAY_FPS = create("AUTO_DEBUG_DISPLAY_FPS");
	public static TextInstance AUTO_DEBUG_LIVES = create("AUTO_DEBUG_LIVES");
	public static TextInstance AUTO_DEBUG_UT_CHALLENGE = create("AUTO_DEBUG_UT_CHALLENGE");
	public static TextInstance AUTO_DEBUG_UT_CHALLENGE_LOCAL = create("AUTO_DEBUG_UT_CHALLENGE_LOCAL");
	public static TextInstance AUTO_DEBUG_UT_NONE = create("AUTO_DEBUG_UT_NONE");
	public static TextInstance AUTO_DEBUG_UT_PARTY = create("AUTO_DEBUG_UT_PARTY");
	public static TextInstance AUTO_DEBUG_UT_PLAYLIST = create("AUTO_DEBUG_UT_PLAYLIST");
	public static TextInstance AUTO_DEBUG_UT_STORY = create("AUTO_DEBUG_UT_STORY");
	public static TextInstance AUTO_GLOBAL_MATCHMAKING_DESC = create("AUTO_GLOBAL_MATCHMAKING_DESC");
	public static TextInstance AUTO_JOIN_CREATE_FRIENDS = create("AUTO_JOIN_CREATE_FRIENDS");
	public static TextInstance AUTO_LEAVE_CHALLENGE_0 = create("AUTO_LEAVE_CHALLENGE_0");
	public static TextInstance AUTO_LEAVE_PARTY_MODE_0 = create("AUTO_LEAVE_PARTY_MODE_0");
	public static TextInstance AUTO_LEAVE_PLAYLIST_0 = create("AUTO_LEAVE_PLAYLIST_0");
	public static TextInstance AUTO_LETSGO_0 = create("AUTO_LETSGO_0");
	/// <summary>
	/// Given its own English text, which keeps the "[x]" placeholder; the derived text would be
	/// only "next unlock".
	/// </summary>
	public static TextInstance AUTO_NEXT_UNLOCK_0 = create("AUTO_NEXT_UNLOCK_0", "next unlock at level [x]");
	public static TextInstance AUTO_ONLINE_GLOBAL_MATCHMAKING = create("AUTO_ONLINE_GLOBAL_MATCHMAKING");
	public static TextInstance AUTO_OPTION_CASUAL_MODE_MENU_OPTION = create("AUTO_OPTION_CASUAL_MODE_MENU_OPTION");
	public static TextInstance AUTO_PARTY_0 = create("AUTO_PARTY_0");
	/// <summary>
	/// Number words stay as written: this reads "player four".
	/// </summary>
	public static TextInstance AUTO_PLAYER_FOUR = create("AUTO_PLAYER_FOUR");
	public static TextInstance AUTO_PLAYER_ONE = create("AUTO_PLAYER_ONE");
	public static TextInstance AUTO_PLAYER_THREE = create("AUTO_PLAYER_THREE");
	public static TextInstance AUTO_PLAYER_TWO = create("AUTO_PLAYER_TWO");
	public static TextInstance AUTO_RESTART_TRACK_0 = create("AUTO_RESTART_TRACK_0");
	public static TextInstance AUTO_WAITING_PLAYER = create("AUTO_WAITING_PLAYER");
	/// <summary>
	/// No listed prefix matches, so the whole id becomes the text: "back to map header".
	/// </summary>
	public static TextInstance BACK_TO_MAP_HEADER = create("BACK_TO_MAP_HEADER");
	public static TextInstance BACK_TO_MAP_MSG1 = create("BACK_TO_MAP_MSG1");
	public static TextInstance BACK_TO_TITLE_HEADER = create("BACK_TO_TITLE_HEADER");
	public static TextInstance BACK_TO_TITLE_MSG1 = create("BACK_TO_TITLE_MSG1");
	/// <summary>
	/// Digits stay and every underscore becomes a space: "boss 1 txt 1".
	/// </summary>
	public static TextInstance BOSS_1_TXT_1 = create("BOSS_1_TXT_1");
	public static TextInstance BOSS_1_TXT_2 = create("BOSS_1_TXT_2");
	public static TextInstance BOSS_1_TXT_3 = create("BOSS_1_TXT_3");
	public static TextInstance CHAPTER_SELECT = create("CHAPTER_SELECT");
	public static TextInstance COMPLETE_IN_STORY_MODE = create("COMPLETE_IN_STORY_MODE");
	/// <summary>
	/// Explicit text with "[x]"; the derived one would read "controller control for player".
	/// </summary>
	public static TextInstance CONTROLLER_CONTROL_FOR_PLAYER = create("CONTROLLER_CONTROL_FOR_PLAYER", "controller control for player [x]");
	public static TextInstance CONTROLLER_TYPE_CONTROLLER = create("CONTROLLER_TYPE_CONTROLLER");
	public static TextInstance CONTROLLER_TYPE_KEY = create("CONTROLLER_TYPE_KEY");
	public static TextInstance CONTROLLER_TYPE_NONE = create("CONTROLLER_TYPE_NONE");
	/// <summary>
	/// EMPTY gets an empty English text instead of the derived "empty".
	/// </summary>
	public static TextInstance EMPTY = create("EMPTY", "");
	/// <summary>
	/// "ERROR_MSG_" is not in the prefix list, so this reads "error msg generic online".
	/// </summary>
	public static TextInstance ERROR_MSG_GENERIC_ONLINE = create("ERROR_MSG_GENERIC_ONLINE");
	public static TextInstance ERROR_MSG_HOST_LEFT = create("ERROR_MSG_HOST_LEFT");
	public static TextInstance ERROR_MSG_HOST_LEFT_DESC = create("ERROR_MSG_HOST_LEFT_DESC");
	public static TextInstance ERROR_MSG_HOST_LEFT_DESC_2 = create("ERROR_MSG_HOST_LEFT_DESC_2");
	public static TextInstance ERROR_MSG_ONLINE_ERROR_JOINING = create("ERROR_MSG_ONLINE_ERROR_JOINING");
	public static TextInstance ERROR_MSG_ONLINE_GENERIC_MATCHMAKING = create("ERROR_MSG_ONLINE_GENERIC_MATCHMAKING");
	public static TextInstance ERROR_MSG_ONLINE_INACTIVITY_DESC = create("ERROR_MSG_ONLINE_INACTIVITY_DESC");
	public static TextInstance ERROR_MSG_ONLINE_INACTIVITY_DESC_2 = create("ERROR_MSG_ONLINE_INACTIVITY_DESC_2");
	public static TextInstance ERROR_MSG_ONLINE_NO_ROOM_FOUND = create("ERROR_MSG_ONLINE_NO_ROOM_FOUND");
	public static TextInstance ERROR_MSG_ONLINE_ROOM_FULL = create("ERROR_MSG_ONLINE_ROOM_FULL");
	public static TextInstance ERROR_MSG_ONLINE_TRY_AGAIN_STEAM = create("ERROR_MSG_ONLINE_TRY_AGAIN_STEAM");
	public static TextInstance ERROR_MSG_WAITING_HOST_DESC = create("ERROR_MSG_WAITING_HOST_DESC");
	public static TextInstance ERROR_MSG_WAITING_HOST_LEAVE = create("ERROR_MSG_WAITING_HOST_LEAVE");
	/// <summary>
	/// "ID_ACTION_" comes off whole, giving "dash", because it is tested before the shorter "ID_".
	/// </summary>
	public static TextInstance ID_ACTION_DASH = create("ID_ACTION_DASH");
	public static TextInstance ID_ACTION_DOWN = create("ID_ACTION_DOWN");
	public static TextInstance ID_ACTION_LEFT = create("ID_ACTION_LEFT");
	public static TextInstance ID_ACTION_RIGHT = create("ID_ACTION_RIGHT");
	public static TextInstance ID_ACTION_UP = create("ID_ACTION_UP");
	public static TextInstance ID_ADD_REMOVE_SONG_PLAYLIST = create("ID_ADD_REMOVE_SONG_PLAYLIST");
	/// <summary>
	/// Only "ID_" matches here, giving "axis x" and "axis y".
	/// </summary>
	public static TextInstance ID_AXIS_X = create("ID_AXIS_X");
	public static TextInstance ID_AXIS_Y = create("ID_AXIS_Y");
	public static TextInstance ID_BACK = create("ID_BACK");
	public static TextInstance ID_CONFIRM = create("ID_CONFIRM");
	public static TextInstance ID_INVITE_FRIENDS = create("ID_INVITE_FRIENDS");
	/// <summary>
	/// "ID_KEYBOARD_" is removed, giving "backspace", "pagedown", "numlock" and the like.
	/// </summary>
	public static TextInstance ID_KEYBOARD_BACKSPACE = create("ID_KEYBOARD_BACKSPACE");
	public static TextInstance ID_KEYBOARD_CAPS = create("ID_KEYBOARD_CAPS");
	public static TextInstance ID_KEYBOARD_CTRL = create("ID_KEYBOARD_CTRL");
	public static TextInstance ID_KEYBOARD_DELETE = create("ID_KEYBOARD_DELETE");
	public static TextInstance ID_KEYBOARD_END = create("ID_KEYBOARD_END");
	public static TextInstance ID_KEYBOARD_ENTER = create("ID_KEYBOARD_ENTER");
	public static TextInstance ID_KEYBOARD_HOME = create("ID_KEYBOARD_HOME");
	public static TextInstance ID_KEYBOARD_INSERT = create("ID_KEYBOARD_INSERT");
	public static TextInstance ID_KEYBOARD_NUMLOCK = create("ID_KEYBOARD_NUMLOCK");
	public static TextInstance ID_KEYBOARD_PAGEDOWN = create("ID_KEYBOARD_PAGEDOWN");
	public static TextInstance ID_KEYBOARD_PAGEUP = create("ID_KEYBOARD_PAGEUP");
	public static TextInstance ID_KEYBOARD_SHIFT = create("ID_KEYBOARD_SHIFT");
	public static TextInstance ID_KEYBOARD_SPACE = create("ID_KEYBOARD_SPACE");
	public static TextInstance ID_KEYBOARD_TAB = create("ID_KEYBOARD_TAB");
	public static TextInstance ID_NEXT = create("ID_NEXT");
	public static TextInstance ID_OPTIONS = create("ID_OPTIONS");
	/// <summary>
	/// "ID_OPTION_" is tested before "ID_"; in the other order this would read "option fullscreen"
	/// instead of "fullscreen".
	/// </summary>
	public static TextInstance ID_OPTION_FULLSCREEN = create("ID_OPTION_FULLSCREEN");
	public static TextInstance ID_OPTION_HACK_THE_MAINFRAME = create("ID_OPTION_HACK_THE_MAINFRAME");
	public static TextInstance ID_OPTION_LANGUAGE = create("ID_OPTION_LANGUAGE");
	public static TextInstance ID_OPTION_MUSIC = create("ID_OPTION_MUSIC");
	public static TextInstance ID_OPTION_RESOLUTION = create("ID_OPTION_RESOLUTION");
	public static TextInstance ID_OPTION_RUMBLE_ENABLED = create("ID_OPTION_RUMBLE_ENABLED");
	public static TextInstance ID_OPTION_SCREEN_WHITE_FLASH = create("ID_OPTION_SCREEN_WHITE_FLASH");
	public static TextInstance ID_OPTION_SFX = create("ID_OPTION_SFX");
	public static TextInstance ID_PAUSE = create("ID_PAUSE");
	public static TextInstance ID_PRESS_BUTTON = create("ID_PRESS_BUTTON");
	public static TextInstance ID_PRESS_KEY = create("ID_PRESS_KEY");
	public static TextInstance ID_PREVIOUS = create("ID_PREVIOUS");
	/// <summary>
	/// Only "ID_" matches: "start online game".
	/// </summary>
	public static TextInstance ID_START_ONLINE_GAME = create("ID_START_ONLINE_GAME");
	/// <summary>
	/// Derived, this would read "join x room"; the explicit text has "[x]" in place of the x.
	/// </summary>
	public static TextInstance JOIN_X_ROOM = create("JOIN_X_ROOM", "join [x] room");
	public static TextInstance KEYBOARD_CONTROL_FOR_PLAYER = create("KEYBOARD_CONTROL_FOR_PLAYER", "keyboard control for player [x]");
	public static TextInstance LEAVE_CHALLENGE_HEADER = create("LEAVE_CHALLENGE_HEADER");
	public static TextInstance LEAVE_PARTY_MODE_HEADER = create("LEAVE_PARTY_MODE_HEADER");
	public static TextInstance LEAVE_PARTY_MODE_MSG1 = create("LEAVE_PARTY_MODE_MSG1");
	public static TextInstance LEAVE_PLAYLIST_HEADER = create("LEAVE_PLAYLIST_HEADER");
	public static TextInstance LEAVE_STAGE_HEADER = create("LEAVE_STAGE_HEADER");
	public static TextInstance LEAVE_STAGE_MSG1 = create("LEAVE_STAGE_MSG1");
	public static TextInstance LOBBY_STARTING_SOON = create("LOBBY_STARTING_SOON");
	public static TextInstance LOBBY_WAITING_NEXT_SONG = create("LOBBY_WAITING_NEXT_SONG");
	public static TextInstance LOCAL_PLAYER_READY = create("LOCAL_PLAYER_READY");
	public static TextInstance LOCAL_WIRELESS = create("LOCAL_WIRELESS");
	public static TextInstance NEW_GAME = create("NEW_GAME");
	/// <summary>
	/// NULL is also given "", where the derived text would be "null"; it is stored in ALL under
	/// "NULL" like any other id.
	/// </summary>
	public static TextInstance NULL = create("NULL", "");
	/// <summary>
	/// Reads "obtain [x] bp"; derived it would be "obtain bp".
	/// </summary>
	public static TextInstance OBTAIN_BP = create("OBTAIN_BP", "obtain [x] bp");
	public static TextInstance ONLINE_PLAYER_READY = create("ONLINE_PLAYER_READY");
	public static TextInstance ONLINE_WITH_COMMUNITY = create("ONLINE_WITH_COMMUNITY");
	public static TextInstance ONLINE_WITH_FRIENDS = create("ONLINE_WITH_FRIENDS");
	/// <summary>
	/// "PS4_" is not stripped: "ps4 presence in practice".
	/// </summary>
	public static TextInstance PS4_PRESENCE_IN_PRACTICE = create("PS4_PRESENCE_IN_PRACTICE");
	public static TextInstance PS4_PRESENCE_ONLINE = create("PS4_PRESENCE_ONLINE");
	public static TextInstance QUIT_GAME_HEADER = create("QUIT_GAME_HEADER");
	public static TextInstance QUIT_GAME_MSG1 = create("QUIT_GAME_MSG1");
	public static TextInstance QUIT_GAME_MSG2 = create("QUIT_GAME_MSG2");
	/// <summary>
	/// REQUIREMENT entries without their own text read as their full id, e.g. "requirement beat
	/// challenge rank a".
	/// </summary>
	public static TextInstance REQUIREMENT_BEAT_CHALLENGE_RANK_A = create("REQUIREMENT_BEAT_CHALLENGE_RANK_A");
	/// <summary>
	/// The counted requirements pass their own text containing "[x]".
	/// </summary>
	public static TextInstance REQUIREMENT_DASH = create("REQUIREMENT_DASH", "dash [x] times");
	public static TextInstance REQUIREMENT_FINISH_WITH_RANK_S_AND_NO_DASH = create("REQUIREMENT_FINISH_WITH_RANK_S_AND_NO_DASH");
	public static TextInstance REQUIREMENT_GET_RANK_A = create("REQUIREMENT_GET_RANK_A", "get rank a [x] times");
	public static TextInstance REQUIREMENT_GET_RANK_B = create("REQUIREMENT_GET_RANK_B", "get rank b [x] times");
	public static TextInstance REQUIREMENT_GET_RANK_S = create("REQUIREMENT_GET_RANK_S", "get rank s [x] times");
	/// <summary>
	/// Given text though it has no placeholder; derived it would begin with "requirement".
	/// </summary>
	public static TextInstance REQUIREMENT_GET_RANK_S_EVERY_LEVEL = create("REQUIREMENT_GET_RANK_S_EVERY_LEVEL", "get rank s on every level");
	public static TextInstance REQUIREMENT_NO_DASH = create("REQUIREMENT_NO_DASH");
	public static TextInstance REQUIREMENT_PLAYLIST_20 = create("REQUIREMENT_PLAYLIST_20");
	public static TextInstance REQUIREMENT_PLAYLIST_BOSS_RUN = create("REQUIREMENT_PLAYLIST_BOSS_RUN");
	public static TextInstance REQUIREMENT_PLAY_CHALLENGES = create("REQUIREMENT_PLAY_CHALLENGES", "play [x] challenges");
	public static TextInstance REQUIREMENT_SAVE_FRIENDS = create("REQUIREMENT_SAVE_FRIENDS", "save [x] friends");
	public static TextInstance RESTART_TRACK_HEADER = create("RESTART_TRACK_HEADER");
	public static TextInstance RESTART_TRACK_MSG1 = create("RESTART_TRACK_MSG1");
	/// <summary>
	/// "RIBBON_DESC_" is not in the prefix list, so descriptions keep it: "ribbon desc 0 ribbon",
	/// "ribbon desc bff".
	/// </summary>
	public static TextInstance RIBBON_DESC_0_RIBBON = create("RIBBON_DESC_0_RIBBON");
	public static TextInstance RIBBON_DESC_AW_CMON = create("RIBBON_DESC_AW_CMON");
	public static TextInstance RIBBON_DESC_BAD_GAMEDESIGN = create("RIBBON_DESC_BAD_GAMEDESIGN");
	public static TextInstance RIBBON_DESC_BFF = create("RIBBON_DESC_BFF");
	public static TextInstance RIBBON_DESC_CLOSE_SHAVE = create("RIBBON_DESC_CLOSE_SHAVE");
	public static TextInstance RIBBON_DESC_COME_GET_ME = create("RIBBON_DESC_COME_GET_ME");
	public static TextInstance RIBBON_DESC_COMPLETE_CHALLENGE = create("RIBBON_DESC_COMPLETE_CHALLENGE");
	public static TextInstance RIBBON_DESC_DANGERZONE = create("RIBBON_DESC_DANGERZONE");
	public static TextInstance RIBBON_DESC_DEADWEIGHT = create("RIBBON_DESC_DEADWEIGHT");
	public static TextInstance RIBBON_DESC_DEATH_WISH = create("RIBBON_DESC_DEATH_WISH");
	public static TextInstance RIBBON_DESC_DONT_STOP = create("RIBBON_DESC_DONT_STOP");
	public static TextInstance RIBBON_DESC_DREAM_TEAM = create("RIBBON_DESC_DREAM_TEAM");
	public static TextInstance RIBBON_DESC_FEARLESS = create("RIBBON_DESC_FEARLESS");
	public static TextInstance RIBBON_DESC_FIRST = create("RIBBON_DESC_FIRST");
	public static TextInstance RIBBON_DESC_FIRST_BLOOD = create("RIBBON_DESC_FIRST_BLOOD");
	public static TextInstance RIBBON_DESC_GAMEOVER_COMEBACK = create("RIBBON_DESC_GAMEOVER_COMEBACK");
	public static TextInstance RIBBON_DESC_HUH_GUYS = create("RIBBON_DESC_HUH_GUYS");
	public static TextInstance RIBBON_DESC_I_GOT_YOUR_BACK = create("RIBBON_DESC_I_GOT_YOUR_BACK");
	public static TextInstance RIBBON_DESC_LATE_TO_THE_PARTY = create("RIBBON_DESC_LATE_TO_THE_PARTY");
	public static TextInstance RIBBON_DESC_MY_TURN = create("RIBBON_DESC_MY_TURN");
	public static TextInstance RIBBON_DESC_NEVERSAYDIE = create("RIBBON_DESC_NEVERSAYDIE");
	public static TextInstance RIBBON_DESC_NODASH = create("RIBBON_DESC_NODASH");
	public static TextInstance RIBBON_DESC_NO_REMORSE = create("RIBBON_DESC_NO_REMORSE");
	public static TextInstance RIBBON_DESC_NO_SHAPE_LEFT_BEHIND = create("RIBBON_DESC_NO_SHAPE_LEFT_BEHIND");
	public static TextInstance RIBBON_DESC_ONEMORETIME = create("RIBBON_DESC_ONEMORETIME");
	public static TextInstance RIBBON_DESC_ONLY_DEAD = create("RIBBON_DESC_ONLY_DEAD");
	public static TextInstance RIBBON_DESC_ON_THE_EDGE = create("RIBBON_DESC_ON_THE_EDGE");
	public static TextInstance RIBBON_DESC_PLAYING_ONLINE_NO_FRIENDS = create("RIBBON_DESC_PLAYING_ONLINE_NO_FRIENDS");
	public static TextInstance RIBBON_DESC_PLAYING_WITH_FRIEND = create("RIBBON_DESC_PLAYING_WITH_FRIEND");
	public static TextInstance RIBBON_DESC_PLAYING_WITH_STRANGERS = create("RIBBON_DESC_PLAYING_WITH_STRANGERS");
	public static TextInstance RIBBON_DESC_POWER_PLAY = create("RIBBON_DESC_POWER_PLAY");
	public static TextInstance RIBBON_DESC_RESCUE_1 = create("RIBBON_DESC_RESCUE_1");
	/// <summary>
	/// Ends in "10", not "_0", so no suffix is cut: "ribbon desc rescue 10".
	/// </summary>
	public static TextInstance RIBBON_DESC_RESCUE_10 = create("RIBBON_DESC_RESCUE_10");
	public static TextInstance RIBBON_DESC_RESCUE_2 = create("RIBBON_DESC_RESCUE_2");
	public static TextInstance RIBBON_DESC_RESCUE_3 = create("RIBBON_DESC_RESCUE_3");
	public static TextInstance RIBBON_DESC_RESCUE_4 = create("RIBBON_DESC_RESCUE_4");
	public static TextInstance RIBBON_DESC_RESCUE_5 = create("RIBBON_DESC_RESCUE_5");
	public static TextInstance RIBBON_DESC_RESCUE_6 = create("RIBBON_DESC_RESCUE_6");
	public static TextInstance RIBBON_DESC_RESCUE_7 = create("RIBBON_DESC_RESCUE_7");
	public static TextInstance RIBBON_DESC_RESCUE_8 = create("RIBBON_DESC_RESCUE_8");
	public static TextInstance RIBBON_DESC_RESCUE_9 = create("RIBBON_DESC_RESCUE_9");
	public static TextInstance RIBBON_DESC_ROUGH_DAY = create("RIBBON_DESC_ROUGH_DAY");
	public static TextInstance RIBBON_DESC_SACRIFICE = create("RIBBON_DESC_SACRIFICE");
	public static TextInstance RIBBON_DESC_SAVED_BY_THEBELL = create("RIBBON_DESC_SAVED_BY_THEBELL");
	public static TextInstance RIBBON_DESC_SLOW_POKE = create("RIBBON_DESC_SLOW_POKE");
	public static TextInstance RIBBON_DESC_SOLE_SURVIVOR = create("RIBBON_DESC_SOLE_SURVIVOR");
	public static TextInstance RIBBON_DESC_SPEED_KING = create("RIBBON_DESC_SPEED_KING");
	public static TextInstance RIBBON_DESC_STRONG_FINISH = create("RIBBON_DESC_STRONG_FINISH");
	public static TextInstance RIBBON_DESC_SUPERVISOR = create("RIBBON_DESC_SUPERVISOR");
	public static TextInstance RIBBON_DESC_TEAM_CARRIER = create("RIBBON_DESC_TEAM_CARRIER");
	public static TextInstance RIBBON_DESC_WAIT_WHAT = create("RIBBON_DESC_WAIT_WHAT");
	/// <summary>
	/// Titles lose "RIBBON_TITLE_": this reads "0 ribbon"; the leading "0_" is untouched because
	/// only a trailing "_0" is cut.
	/// </summary>
	public static TextInstance RIBBON_TITLE_0_RIBBON = create("RIBBON_TITLE_0_RIBBON");
	public static TextInstance RIBBON_TITLE_AW_CMON = create("RIBBON_TITLE_AW_CMON");
	public static TextInstance RIBBON_TITLE_BAD_GAMEDESIGN = create("RIBBON_TITLE_BAD_GAMEDESIGN");
	public static TextInstance RIBBON_TITLE_BFF = create("RIBBON_TITLE_BFF");
	public static TextInstance RIBBON_TITLE_CLOSE_SHAVE = create("RIBBON_TITLE_CLOSE_SHAVE");
	public static TextInstance RIBBON_TITLE_COME_GET_ME = create("RIBBON_TITLE_COME_GET_ME");
	public static TextInstance RIBBON_TITLE_COMPLETE_CHALLENGE = create("RIBBON_TITLE_COMPLETE_CHALLENGE");
	public static TextInstance RIBBON_TITLE_DANGERZONE = create("RIBBON_TITLE_DANGERZONE");
	public static TextInstance RIBBON_TITLE_DEADWEIGHT = create("RIBBON_TITLE_DEADWEIGHT");
	public static TextInstance RIBBON_TITLE_DEATH_WISH = create("RIBBON_TITLE_DEATH_WISH");
	public static TextInstance RIBBON_TITLE_DONT_STOP = create("RIBBON_TITLE_DONT_STOP");
	public static TextInstance RIBBON_TITLE_DREAM_TEAM = create("RIBBON_TITLE_DREAM_TEAM");
	public static TextInstance RIBBON_TITLE_FEARLESS = create("RIBBON_TITLE_FEARLESS");
	public static TextInstance RIBBON_TITLE_FIRST = create("RIBBON_TITLE_FIRST");
	public static TextInstance RIBBON_TITLE_FIRST_BLOOD = create("RIBBON_TITLE_FIRST_BLOOD");
	public static TextInstance RIBBON_TITLE_GAMEOVER_COMEBACK = create("RIBBON_TITLE_GAMEOVER_COMEBACK");
	public static TextInstance RIBBON_TITLE_HUH_GUYS = create("RIBBON_TITLE_HUH_GUYS");
	public static TextInstance RIBBON_TITLE_I_GOT_YOUR_BACK = create("RIBBON_TITLE_I_GOT_YOUR_BACK");
	public static TextInstance RIBBON_TITLE_LATE_TO_THE_PARTY = create("RIBBON_TITLE_LATE_TO_THE_PARTY");
	public static TextInstance RIBBON_TITLE_MY_TURN = create("RIBBON_TITLE_MY_TURN");
	public static TextInstance RIBBON_TITLE_NEVERSAYDIE = create("RIBBON_TITLE_NEVERSAYDIE");
	public static TextInstance RIBBON_TITLE_NODASH = create("RIBBON_TITLE_NODASH");
	public static TextInstance RIBBON_TITLE_NO_REMORSE = create("RIBBON_TITLE_NO_REMORSE");
	public static TextInstance RIBBON_TITLE_NO_SHAPE_LEFT_BEHIND = create("RIBBON_TITLE_NO_SHAPE_LEFT_BEHIND");
	public static TextInstance RIBBON_TITLE_ONEMORETIME = create("RIBBON_TITLE_ONEMORETIME");
	public static TextInstance RIBBON_TITLE_ONLY_DEAD = create("RIBBON_TITLE_ONLY_DEAD");
	public static TextInstance RIBBON_TITLE_ON_THE_EDGE = create("RIBBON_TITLE_ON_THE_EDGE");
	public static TextInstance RIBBON_TITLE_PLAYING_ONLINE_NO_FRIENDS = create("RIBBON_TITLE_PLAYING_ONLINE_NO_FRIENDS");
	public static TextInstance RIBBON_TITLE_PLAYING_WITH_FRIEND = create("RIBBON_TITLE_PLAYING_WITH_FRIEND");
	public static TextInstance RIBBON_TITLE_PLAYING_WITH_STRANGERS = create("RIBBON_TITLE_PLAYING_WITH_STRANGERS");
	public static TextInstance RIBBON_TITLE_POWER_PLAY = create("RIBBON_TITLE_POWER_PLAY");
	public static TextInstance RIBBON_TITLE_RESCUE_1 = create("RIBBON_TITLE_RESCUE_1");
	/// <summary>
	/// Reads "rescue 10"; the suffix rule needs the exact ending "_0".
	/// </summary>
	public static TextInstance RIBBON_TITLE_RESCUE_10 = create("RIBBON_TITLE_RESCUE_10");
	public static TextInstance RIBBON_TITLE_RESCUE_2 = create("RIBBON_TITLE_RESCUE_2");
	public static TextInstance RIBBON_TITLE_RESCUE_3 = create("RIBBON_TITLE_RESCUE_3");
	public static TextInstance RIBBON_TITLE_RESCUE_4 = create("RIBBON_TITLE_RESCUE_4");
	public static TextInstance RIBBON_TITLE_RESCUE_5 = create("RIBBON_TITLE_RESCUE_5");
	public static TextInstance RIBBON_TITLE_RESCUE_6 = create("RIBBON_TITLE_RESCUE_6");
	public static TextInstance RIBBON_TITLE_RESCUE_7 = create("RIBBON_TITLE_RESCUE_7");
	public static TextInstance RIBBON_TITLE_RESCUE_8 = create("RIBBON_TITLE_RESCUE_8");
	public static TextInstance RIBBON_TITLE_RESCUE_9 = create("RIBBON_TITLE_RESCUE_9");
	public static TextInstance RIBBON_TITLE_ROUGH_DAY = create("RIBBON_TITLE_ROUGH_DAY");
	public static TextInstance RIBBON_TITLE_SACRIFICE = create("RIBBON_TITLE_SACRIFICE");
	public static TextInstance RIBBON_TITLE_SAVED_BY_THEBELL = create("RIBBON_TITLE_SAVED_BY_THEBELL");
	public static TextInstance RIBBON_TITLE_SLOW_POKE = create("RIBBON_TITLE_SLOW_POKE");
	public static TextInstance RIBBON_TITLE_SOLE_SURVIVOR = create("RIBBON_TITLE_SOLE_SURVIVOR");
	public static TextInstance RIBBON_TITLE_SPEED_KING = create("RIBBON_TITLE_SPEED_KING");
	public static TextInstance RIBBON_TITLE_STRONG_FINISH = create("RIBBON_TITLE_STRONG_FINISH");
	public static TextInstance RIBBON_TITLE_SUPERVISOR = create("RIBBON_TITLE_SUPERVISOR");
	public static TextInstance RIBBON_TITLE_TEAM_CARRIER = create("RIBBON_TITLE_TEAM_CARRIER");
	public static TextInstance RIBBON_TITLE_WAIT_WHAT = create("RIBBON_TITLE_WAIT_WHAT");
	public static TextInstance STORY_MODE = create("STORY_MODE");
	/// <summary>
	/// No prefix applies: "tip 10".
	/// </summary>
	public static TextInstance TIP_10 = create("TIP_10");
	public static TextInstance TIP_11 = create("TIP_11");
	public static TextInstance TIP_12 = create("TIP_12");
	public static TextInstance TIP_13 = create("TIP_13");
	public static TextInstance TIP_14 = create("TIP_14");
	public static TextInstance TIP_15 = create("TIP_15");
	public static TextInstance TIP_16 = create("TIP_16");
	public static TextInstance TIP_17 = create("TIP_17");
	public static TextInstance TIP_2 = create("TIP_2");
	public static TextInstance TIP_3 = create("TIP_3");
	public static TextInstance TIP_4 = create("TIP_4");
	public static TextInstance TIP_5 = create("TIP_5");
	public static TextInstance TIP_6 = create("TIP_6");
	public static TextInstance TIP_7 = create("TIP_7");
	public static TextInstance TIP_8 = create("TIP_8");
	public static TextInstance TIP_9 = create("TIP_9");
	/// <summary>
	/// Reads "waiting connecting to server".
	/// </summary>
	public static TextInstance WAITING_CONNECTING_TO_SERVER = create("WAITING_CONNECTING_TO_SERVER");
	/// <summary>
	/// Reads "you sure question".
	/// </summary>
	public static TextInstance YOU_SURE_QUESTION = create("YOU_SURE_QUESTION");

	/// <summary>
	/// Derives the English text from the id, then registers through the two-argument form, so every
	/// entry reaches ALL the same way.
	/// </summary>
	public static TextInstance create(string id) {
		return create(id, englishFromId(id));
	}

	/// <summary>
	/// Registration uses the indexer, so a repeated id replaces the earlier ALL entry while the
	/// field created first keeps its own instance.
	/// </summary>
	public static TextInstance create(string id, string english) {
		TextInstance t = new TextInstance(id, english);
		ALL[id] = t;
		return t;
	}

	/// <summary>
	/// "AUTO_BACKTOMAP_0" reads "backtomap", "ID_OPTION_MUSIC" reads "music", "RIBBON_TITLE_BFF" reads "bff".
	/// </summary>
	private static string englishFromId(string id) {
		string s = id;
		// Order matters: the longer "ID_..." prefixes come before "ID_", so "ID_OPTION_MUSIC"
		// loses "ID_OPTION_" and reads "music" rather than "option music".
		string[] prefixes = new string[] { "AUTO_", "ID_OPTION_", "ID_ACTION_", "ID_KEYBOARD_", "ID_", "RIBBON_TITLE_" };
		for (int i = 0; i < prefixes.Length; i++) {
			if (s.StartsWith(prefixes[i])) {
				s = s.Substring(prefixes[i].Length);
				// Only one prefix comes off; whatever follows is kept even if it begins with
				// another listed prefix.
				break;
			}
		}
		// Cuts only a literal trailing "_0": "AUTO_LETSGO_0" becomes "LETSGO" and then "letsgo",
		// while "TIP_10" is left whole.
		if (s.EndsWith("_0"))
			s = s.Substring(0, s.Length - 2);
		// Underscores become spaces and letters go to lower case, e.g. "RESTART_TRACK" becomes
		// "restart track".
		return s.Replace('_', ' ').ToLower();
	}

	/// <summary>
	/// Starts in the first language when none was chosen yet (a saved choice replaces it on load).
	/// </summary>
	public static void init() {
		// CRNT_LANG starts as ENGLISH, so this fallback applies only if it was set to null, or to
		// a language whose isNull is true, before init runs.
		if (CRNT_LANG == null || CRNT_LANG.isNull)
			CRNT_LANG = ModelLanguageEnum.getFromIndex(0);
	}

	/// <summary>
	/// The translated tables would come from the "language" bundle; it is not here, so every
	/// language but the hodor test language keeps the English text built in above.
	/// </summary>
	public static void tryToLoadDataFromBundles() {
	}
}
