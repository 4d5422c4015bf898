// Registry of the game's sound effects, with the small helpers that pick and play the common ones.
using UnityEngine;

/// <summary>
/// Every sound effect the scripts play. The id is the field name, which is also the name of the
/// sound file that validateFiles looks for.
/// </summary>
public class ModelSoundEnum
{
    /// <summary>
    /// Must stay the first field: every create call below pushes into it.
    /// </summary>
    public static VectorFlash<ModelSound> ALL = new VectorFlash<ModelSound>();

    /// <summary>
    /// Each create call appends to ALL as its initializer runs, and static initializers run top to
    /// bottom, so an entry's index in ALL is its position in this list. This first entry sits at
    /// index 0. Inserting, removing or moving an entry shifts the index of every entry after it,
    /// which matters to any code that keeps a sound by its index rather than by its field.
    /// </summary>
    public static ModelSound ID_MUSIC_DIE_NOT_OVER = create("ID_MUSIC_DIE_NOT_OVER");
    /// <summary>
    /// As with the other entries, the string repeats the field name exactly. A spelling change on
    /// one side only makes validateFiles look for a file under the new string while the field keeps
    /// its old name.
    /// </summary>
    public static ModelSound ID_SFX_APPEAR_IN_MAP1 = create("ID_SFX_APPEAR_IN_MAP1");
    public static ModelSound ID_SFX_BASS_BOOM = create("ID_SFX_BASS_BOOM");
    public static ModelSound ID_SFX_BOAT_INTRO = create("ID_SFX_BOAT_INTRO");
    public static ModelSound ID_SFX_CANNON_FIRE = create("ID_SFX_CANNON_FIRE");
    public static ModelSound ID_SFX_EXPLOSION_5 = create("ID_SFX_EXPLOSION_5");
    /// <summary>
    /// ID_SFX_HIT_1 and the entry below make up the two-member hitSounds pool, so renaming or
    /// removing either changes what playRandomHit can pick.
    /// </summary>
    public static ModelSound ID_SFX_HIT_1 = create("ID_SFX_HIT_1");
    public static ModelSound ID_SFX_HIT_2 = create("ID_SFX_HIT_2");
    public static ModelSound ID_SFX_MAP_TRIANGLE_APPEAR = create("ID_SFX_MAP_TRIANGLE_APPEAR");
    public static ModelSound ID_SFX_MAP_TRIANGLE_MOVE_2 = create("ID_SFX_MAP_TRIANGLE_MOVE_2");
    public static ModelSound ID_SFX_MYSTERY_3 = create("ID_SFX_MYSTERY_3");
    public static ModelSound ID_SFX_POWERUP_2 = create("ID_SFX_POWERUP_2");
    public static ModelSound ID_SFX_UI_PRESS_START_1 = create("ID_SFX_UI_PRESS_START_1");
    /// <summary>
    /// create does not check for repeated ids. Declaring a second field with the same string would
    /// register a second ModelSound, add it to ALL, and make validateFiles report that file twice
    /// if it is missing.
    /// </summary>
    public static ModelSound ID_SFX_UI_PRESS_START_2 = create("ID_SFX_UI_PRESS_START_2");

    /// <summary>
    /// SFX_CHALLENGE_BOSS_GLITCH is one of the two members of glitchSounds. The other member comes
    /// from the industry group, so that pool mixes entries from separate groups.
    /// </summary>
    public static ModelSound SFX_CHALLENGE_BOSS_GLITCH = create("SFX_CHALLENGE_BOSS_GLITCH");
    public static ModelSound SFX_CHALLENGE_BOSS_PUNCH = create("SFX_CHALLENGE_BOSS_PUNCH");
    public static ModelSound SFX_CHALLENGE_COMPLETE = create("SFX_CHALLENGE_COMPLETE");
    public static ModelSound SFX_CHEAT_DETECTED = create("SFX_CHEAT_DETECTED");
    public static ModelSound SFX_GENERIC_TRANSITION_WOOSH_01 = create("SFX_GENERIC_TRANSITION_WOOSH_01");
    /// <summary>
    /// SFX_GRAB_COIN_2 is the only member of rewardCoinSounds, so playRandomGrabCoin has this
    /// single entry to choose from.
    /// </summary>
    public static ModelSound SFX_GRAB_COIN_2 = create("SFX_GRAB_COIN_2");
    public static ModelSound SFX_HEX_CHALLENGE_GAMEOVER = create("SFX_HEX_CHALLENGE_GAMEOVER");
    public static ModelSound SFX_HEX_CHALLENGE_LOOP_REWARD_GRADE = create("SFX_HEX_CHALLENGE_LOOP_REWARD_GRADE");
    public static ModelSound SFX_HEX_CHALLENGE_RIBBON_TO_COIN = create("SFX_HEX_CHALLENGE_RIBBON_TO_COIN");
    public static ModelSound SFX_HEX_GAMEOVER_FAKE_PLAYER_BOSS_CRUSH = create("SFX_HEX_GAMEOVER_FAKE_PLAYER_BOSS_CRUSH");
    public static ModelSound SFX_HEX_LEVEL_COMPLETE_CHALLENGE = create("SFX_HEX_LEVEL_COMPLETE_CHALLENGE");
    public static ModelSound SFX_HEX_LEVEL_COMPLETE_TUTO = create("SFX_HEX_LEVEL_COMPLETE_TUTO");
    public static ModelSound SFX_HEX_LEVEL_TRANSITION_OUT = create("SFX_HEX_LEVEL_TRANSITION_OUT");
    public static ModelSound SFX_HEX_LEVEL_TRANSITION_OUT_FAST = create("SFX_HEX_LEVEL_TRANSITION_OUT_FAST");
    public static ModelSound SFX_HEX_TITLE_SCREEN_LOGO_ENTER = create("SFX_HEX_TITLE_SCREEN_LOGO_ENTER");
    public static ModelSound SFX_HEX_UI_CASUAL_MODE_ON = create("SFX_HEX_UI_CASUAL_MODE_ON");
    /// <summary>
    /// The three cursor entries from here down feed the UI helpers. SFX_HEX_UI_CURSOR_BACK is
    /// played by playUIBackSound.
    /// </summary>
    public static ModelSound SFX_HEX_UI_CURSOR_BACK = create("SFX_HEX_UI_CURSOR_BACK");
    /// <summary>
    /// This is the only member of uiMoveSounds, so playRandomUIMove plays this clip.
    /// </summary>
    public static ModelSound SFX_HEX_UI_CURSOR_MOVE = create("SFX_HEX_UI_CURSOR_MOVE");
    /// <summary>
    /// SFX_HEX_UI_CURSOR_OK is played by playUIOkSound, playUIOkSoundLoud and onClickSound.
    /// Replacing this one field changes all three helpers.
    /// </summary>
    public static ModelSound SFX_HEX_UI_CURSOR_OK = create("SFX_HEX_UI_CURSOR_OK");
    /// <summary>
    /// This entry is reached only through playUIOkSoundSmall among the helpers in this class.
    /// </summary>
    public static ModelSound SFX_HEX_UI_CURSOR_OK_SMALL = create("SFX_HEX_UI_CURSOR_OK_SMALL");
    public static ModelSound SFX_HEX_UNLOCK_NEW_SONG = create("SFX_HEX_UNLOCK_NEW_SONG");
    public static ModelSound SFX_HEX_UNLOCK_NEW_SONG_2 = create("SFX_HEX_UNLOCK_NEW_SONG_2");
    public static ModelSound SFX_INTRO_LOOP = create("SFX_INTRO_LOOP");
    public static ModelSound SFX_INTRO_STINGER = create("SFX_INTRO_STINGER");
    public static ModelSound SFX_PIRATE_MSG = create("SFX_PIRATE_MSG");
    public static ModelSound SFX_PIRATE_MSG_2 = create("SFX_PIRATE_MSG_2");
    public static ModelSound SFX_UI_CHALLENGE_BOSS_BATTLE = create("SFX_UI_CHALLENGE_BOSS_BATTLE");

    /// <summary>
    /// From here the entries are grouped by name prefix. The blank lines between groups are layout
    /// only: every entry still goes into the same ALL list in declaration order.
    /// </summary>
    public static ModelSound SFX_HEX_EARTHQUAKE_LOOP = create("SFX_HEX_EARTHQUAKE_LOOP");
    public static ModelSound SFX_HEX_EXCLAMATION = create("SFX_HEX_EXCLAMATION");
    public static ModelSound SFX_HEX_GENERIC_BOAT_SWIM_LOOP = create("SFX_HEX_GENERIC_BOAT_SWIM_LOOP");
    public static ModelSound SFX_HEX_GENERIC_LIGHTNING = create("SFX_HEX_GENERIC_LIGHTNING");
    public static ModelSound SFX_HEX_GENERIC_PLAYER_FLYING = create("SFX_HEX_GENERIC_PLAYER_FLYING");
    public static ModelSound SFX_HEX_GENERIC_PRINOMEX_FLIP = create("SFX_HEX_GENERIC_PRINOMEX_FLIP");
    public static ModelSound SFX_HEX_GENERIC_PRINOMEX_FLIP_2 = create("SFX_HEX_GENERIC_PRINOMEX_FLIP_2");
    public static ModelSound SFX_HEX_GENERIC_PRINOMEX_FLIP_OUT = create("SFX_HEX_GENERIC_PRINOMEX_FLIP_OUT");
    public static ModelSound SFX_HEX_GENERIC_PRINOMEX_TOWER_FAST = create("SFX_HEX_GENERIC_PRINOMEX_TOWER_FAST");
    public static ModelSound SFX_HEX_GENERIC_TRIANGLE_BREAK_SOMETHING = create("SFX_HEX_GENERIC_TRIANGLE_BREAK_SOMETHING");
    /// <summary>
    /// SFX_HEX_PLAYER_BOUNCE and SFX_HEX_PLAYER_BOUNCES_BIG together form bounceHelicoSounds, the
    /// pool behind playRandomBounceHelico.
    /// </summary>
    public static ModelSound SFX_HEX_PLAYER_BOUNCE = create("SFX_HEX_PLAYER_BOUNCE");
    public static ModelSound SFX_HEX_PLAYER_BOUNCES_BIG = create("SFX_HEX_PLAYER_BOUNCES_BIG");
    public static ModelSound SFX_HEX_PLAYER_BTN_SHOW = create("SFX_HEX_PLAYER_BTN_SHOW");
    public static ModelSound SFX_HEX_PLAYER_CURSING = create("SFX_HEX_PLAYER_CURSING");
    public static ModelSound SFX_HEX_PLAYER_JUMP_SIDES = create("SFX_HEX_PLAYER_JUMP_SIDES");
    public static ModelSound SFX_HEX_PLAYER_JUMP_UP = create("SFX_HEX_PLAYER_JUMP_UP");
    public static ModelSound SFX_HEX_PLAYER_MOVE_BETWEEN_NODES = create("SFX_HEX_PLAYER_MOVE_BETWEEN_NODES");
    public static ModelSound SFX_HEX_PLAYER_PRINOMEX_HERO_CONTROL = create("SFX_HEX_PLAYER_PRINOMEX_HERO_CONTROL");
    public static ModelSound SFX_HEX_PLAYER_SHATTER = create("SFX_HEX_PLAYER_SHATTER");
    public static ModelSound SFX_HEX_PLAYER_TRANSITION_FINISH = create("SFX_HEX_PLAYER_TRANSITION_FINISH");

    /// <summary>
    /// The BIG_TRIANGLE, MAP and TUTO_MAP entries form one group. Like every other group, each
    /// entry is registered only by its own create call.
    /// </summary>
    public static ModelSound SFX_HEX_BIG_TRIANGLE_APPEAR = create("SFX_HEX_BIG_TRIANGLE_APPEAR");
    public static ModelSound SFX_HEX_BIG_TRIANGLE_APPEAR_NEAR_SOCKETS = create("SFX_HEX_BIG_TRIANGLE_APPEAR_NEAR_SOCKETS");
    public static ModelSound SFX_HEX_BIG_TRIANGLE_GET_IN_SOCKET = create("SFX_HEX_BIG_TRIANGLE_GET_IN_SOCKET");
    public static ModelSound SFX_HEX_BIG_TRIANGLE_GET_OUT_OF_SOCKETS = create("SFX_HEX_BIG_TRIANGLE_GET_OUT_OF_SOCKETS");
    public static ModelSound SFX_HEX_BIG_TRIANGLE_TURNING = create("SFX_HEX_BIG_TRIANGLE_TURNING");
    public static ModelSound SFX_HEX_BIG_TRIANGLE_TURNING_STOP = create("SFX_HEX_BIG_TRIANGLE_TURNING_STOP");
    public static ModelSound SFX_HEX_MAP_NODE_OPEN = create("SFX_HEX_MAP_NODE_OPEN");
    public static ModelSound SFX_HEX_MAP_NODE_SELECT = create("SFX_HEX_MAP_NODE_SELECT");
    public static ModelSound SFX_HEX_MAP_TAP_GENERIC_B = create("SFX_HEX_MAP_TAP_GENERIC_B");
    public static ModelSound SFX_HEX_MAP_TRANSITION_IN_POST_TUTO = create("SFX_HEX_MAP_TRANSITION_IN_POST_TUTO");
    public static ModelSound SFX_HEX_MAP_TRIANGLE_CREATE_NODE = create("SFX_HEX_MAP_TRIANGLE_CREATE_NODE");
    public static ModelSound SFX_HEX_MAP_TRIANGLE_EXIT_SCREEN = create("SFX_HEX_MAP_TRIANGLE_EXIT_SCREEN");
    public static ModelSound SFX_HEX_MAP_TRIANGLE_MOVE = create("SFX_HEX_MAP_TRIANGLE_MOVE");
    public static ModelSound SFX_HEX_MAP_TRIANGLE_UNLOCK_HIT = create("SFX_HEX_MAP_TRIANGLE_UNLOCK_HIT");
    public static ModelSound SFX_HEX_MAP_TUTO_TRIANGLE_ENTER_NODE = create("SFX_HEX_MAP_TUTO_TRIANGLE_ENTER_NODE");
    public static ModelSound SFX_HEX_TUTO_MAP_PATH_BUILD_BOSS = create("SFX_HEX_TUTO_MAP_PATH_BUILD_BOSS");
    public static ModelSound SFX_HEX_TUTO_MAP_TRANSITION_FINISH_HIT = create("SFX_HEX_TUTO_MAP_TRANSITION_FINISH_HIT");
    public static ModelSound SFX_HEX_TUTO_MAP_TRIANGLE_ACTIVATE = create("SFX_HEX_TUTO_MAP_TRIANGLE_ACTIVATE");
    public static ModelSound SFX_HEX_TUTO_MAP_TRIANGLE_CREATE_SPECIAL = create("SFX_HEX_TUTO_MAP_TRIANGLE_CREATE_SPECIAL");

    /// <summary>
    /// The PARADISE entries are registered here. No pool or helper in this class refers to any of
    /// them, so they are reached only through their fields or through ALL.
    /// </summary>
    public static ModelSound SFX_HEX_PARADISE_BANG_BRUTAL = create("SFX_HEX_PARADISE_BANG_BRUTAL");
    public static ModelSound SFX_HEX_PARADISE_BANG_WAVE = create("SFX_HEX_PARADISE_BANG_WAVE");
    public static ModelSound SFX_HEX_PARADISE_BOSS_LAND = create("SFX_HEX_PARADISE_BOSS_LAND");
    public static ModelSound SFX_HEX_PARADISE_BOSS_LASER_CHARGE = create("SFX_HEX_PARADISE_BOSS_LASER_CHARGE");
    public static ModelSound SFX_HEX_PARADISE_BOSS_LASER_FIRE = create("SFX_HEX_PARADISE_BOSS_LASER_FIRE");
    public static ModelSound SFX_HEX_PARADISE_BOSS_PUNCH = create("SFX_HEX_PARADISE_BOSS_PUNCH");
    public static ModelSound SFX_HEX_PARADISE_BUILDING_PLAYER_EJECT = create("SFX_HEX_PARADISE_BUILDING_PLAYER_EJECT");
    public static ModelSound SFX_HEX_PARADISE_FIREWORKS = create("SFX_HEX_PARADISE_FIREWORKS");
    public static ModelSound SFX_HEX_PARADISE_FRIEND_CLIMB_SLIDE = create("SFX_HEX_PARADISE_FRIEND_CLIMB_SLIDE");
    public static ModelSound SFX_HEX_PARADISE_FRIEND_FALL_DROP_PLAYER = create("SFX_HEX_PARADISE_FRIEND_FALL_DROP_PLAYER");
    public static ModelSound SFX_HEX_PARADISE_OUTRO_TRANSITION = create("SFX_HEX_PARADISE_OUTRO_TRANSITION");
    public static ModelSound SFX_HEX_PARADISE_PATH_CONSTRUCTION = create("SFX_HEX_PARADISE_PATH_CONSTRUCTION");
    public static ModelSound SFX_HEX_PARADISE_PLAYER_FLYING = create("SFX_HEX_PARADISE_PLAYER_FLYING");
    public static ModelSound SFX_HEX_PARADISE_PRINOMEX_BOSS_APPEAR_1 = create("SFX_HEX_PARADISE_PRINOMEX_BOSS_APPEAR_1");
    public static ModelSound SFX_HEX_PARADISE_PRINOMEX_BOSS_APPEAR_2 = create("SFX_HEX_PARADISE_PRINOMEX_BOSS_APPEAR_2");
    public static ModelSound SFX_HEX_PARADISE_PRINOMEX_BOSS_APPEAR_3 = create("SFX_HEX_PARADISE_PRINOMEX_BOSS_APPEAR_3");
    public static ModelSound SFX_HEX_PARADISE_PRINOMEX_BOSS_APPEAR_4 = create("SFX_HEX_PARADISE_PRINOMEX_BOSS_APPEAR_4");
    public static ModelSound SFX_HEX_PARADISE_PRINOMEX_BOSS_PROUT = create("SFX_HEX_PARADISE_PRINOMEX_BOSS_PROUT");
    public static ModelSound SFX_HEX_PARADISE_PRINOMEX_BOSS_PUNCH = create("SFX_HEX_PARADISE_PRINOMEX_BOSS_PUNCH");
    public static ModelSound SFX_HEX_PARADISE_PRINOMEX_BOSS_PUNCH_BIG = create("SFX_HEX_PARADISE_PRINOMEX_BOSS_PUNCH_BIG");
    public static ModelSound SFX_HEX_PARADISE_PRINOMEX_BOSS_PUNCH_FLOWER_1ST = create("SFX_HEX_PARADISE_PRINOMEX_BOSS_PUNCH_FLOWER_1ST");
    public static ModelSound SFX_HEX_PARADISE_PRINOMEX_BOSS_SCREAM_TO_PUNCH = create("SFX_HEX_PARADISE_PRINOMEX_BOSS_SCREAM_TO_PUNCH");
    public static ModelSound SFX_HEX_PARADISE_PRINOMEX_FLOWER_APPEAR = create("SFX_HEX_PARADISE_PRINOMEX_FLOWER_APPEAR");
    public static ModelSound SFX_HEX_PARADISE_PRINOMEX_FRIEND_GET_OUT_WATER = create("SFX_HEX_PARADISE_PRINOMEX_FRIEND_GET_OUT_WATER");
    public static ModelSound SFX_HEX_PARADISE_PRINOMEX_FRIEND_JUMP_IN_WATER = create("SFX_HEX_PARADISE_PRINOMEX_FRIEND_JUMP_IN_WATER");
    public static ModelSound SFX_HEX_PARADISE_PRINOMEX_FRIEND_PANIC = create("SFX_HEX_PARADISE_PRINOMEX_FRIEND_PANIC");
    public static ModelSound SFX_HEX_PARADISE_PRINOMEX_FRIEND_PANIC_GRAB_YOU = create("SFX_HEX_PARADISE_PRINOMEX_FRIEND_PANIC_GRAB_YOU");
    public static ModelSound SFX_HEX_PARADISE_PRINOMEX_FRIEND_RUN = create("SFX_HEX_PARADISE_PRINOMEX_FRIEND_RUN");
    public static ModelSound SFX_HEX_PARADISE_PRINOMEX_FRIEND_RUN_FAST = create("SFX_HEX_PARADISE_PRINOMEX_FRIEND_RUN_FAST");
    public static ModelSound SFX_HEX_PARADISE_PRINOMEX_GENERIC_RUMBLE = create("SFX_HEX_PARADISE_PRINOMEX_GENERIC_RUMBLE");
    public static ModelSound SFX_HEX_PARADISE_PRINOMEX_JUMP_TO_TREE = create("SFX_HEX_PARADISE_PRINOMEX_JUMP_TO_TREE");
    public static ModelSound SFX_HEX_PARADISE_PRINOMEX_PLAYER_FLY_OFF = create("SFX_HEX_PARADISE_PRINOMEX_PLAYER_FLY_OFF");
    public static ModelSound SFX_HEX_PARADISE_PRINOMEX_PUNCH_SMALLER_1 = create("SFX_HEX_PARADISE_PRINOMEX_PUNCH_SMALLER_1");
    public static ModelSound SFX_HEX_PARADISE_PRINOMEX_PUNCH_SMALLER_2 = create("SFX_HEX_PARADISE_PRINOMEX_PUNCH_SMALLER_2");
    public static ModelSound SFX_HEX_PARADISE_PRINOMEX_SLIDE_APPEAR = create("SFX_HEX_PARADISE_PRINOMEX_SLIDE_APPEAR");
    public static ModelSound SFX_HEX_PARADISE_PRINOMEX_SLIDE_TRIANGLE_ACTIVATE = create("SFX_HEX_PARADISE_PRINOMEX_SLIDE_TRIANGLE_ACTIVATE");
    public static ModelSound SFX_HEX_PARADISE_PRINOMEX_TREE_GETTING_RIPPED = create("SFX_HEX_PARADISE_PRINOMEX_TREE_GETTING_RIPPED");
    public static ModelSound SFX_HEX_PARADISE_PUNCH = create("SFX_HEX_PARADISE_PUNCH");
    public static ModelSound SFX_HEX_PARADISE_ROCK_CRASH = create("SFX_HEX_PARADISE_ROCK_CRASH");
    public static ModelSound SFX_HEX_PARADISE_SPLASH = create("SFX_HEX_PARADISE_SPLASH");
    public static ModelSound SFX_HEX_PARADISE_SUN_APPEAR = create("SFX_HEX_PARADISE_SUN_APPEAR");
    public static ModelSound SFX_HEX_PARADISE_TREE_APPEAR = create("SFX_HEX_PARADISE_TREE_APPEAR");
    /// <summary>
    /// These two SFX_PRINOMEX entries lack the HEX part of the prefix. Their strings still repeat
    /// their field names, so validateFiles looks for them under these exact names.
    /// </summary>
    public static ModelSound SFX_PRINOMEX_TREE_TAP_X2 = create("SFX_PRINOMEX_TREE_TAP_X2");
    public static ModelSound SFX_PRINOMEX_TREE_TAP_X4 = create("SFX_PRINOMEX_TREE_TAP_X4");

    /// <summary>
    /// The INDUSTRY group begins here. Two entries at its end, SFX_INDUSTRY_HIT_SWITCH_HARD and
    /// SFX_INDUSTRY_PART4_HELICO_LIFT_OFF, drop the HEX part of the prefix.
    /// </summary>
    public static ModelSound SFX_HEX_INDUSTRY_ALARM_BAD = create("SFX_HEX_INDUSTRY_ALARM_BAD");
    public static ModelSound SFX_HEX_INDUSTRY_ALARM_INTRUDER = create("SFX_HEX_INDUSTRY_ALARM_INTRUDER");
    public static ModelSound SFX_HEX_INDUSTRY_BIG_HUG3 = create("SFX_HEX_INDUSTRY_BIG_HUG3");
    public static ModelSound SFX_HEX_INDUSTRY_BLADES_LOOP = create("SFX_HEX_INDUSTRY_BLADES_LOOP");
    public static ModelSound SFX_HEX_INDUSTRY_CLAW_BREAKING = create("SFX_HEX_INDUSTRY_CLAW_BREAKING");
    /// <summary>
    /// SFX_HEX_INDUSTRY_CONVEYOR_GLITCH is the second member of glitchSounds, alongside the
    /// challenge boss glitch.
    /// </summary>
    public static ModelSound SFX_HEX_INDUSTRY_CONVEYOR_GLITCH = create("SFX_HEX_INDUSTRY_CONVEYOR_GLITCH");
    public static ModelSound SFX_HEX_INDUSTRY_CONVEYOR_GLITCH_GOOD = create("SFX_HEX_INDUSTRY_CONVEYOR_GLITCH_GOOD");
    public static ModelSound SFX_HEX_INDUSTRY_CORRUPTING_BLOOP = create("SFX_HEX_INDUSTRY_CORRUPTING_BLOOP");
    public static ModelSound SFX_HEX_INDUSTRY_DOOR_CLOSE = create("SFX_HEX_INDUSTRY_DOOR_CLOSE");
    public static ModelSound SFX_HEX_INDUSTRY_FALL_ON_METAL = create("SFX_HEX_INDUSTRY_FALL_ON_METAL");
    public static ModelSound SFX_HEX_INDUSTRY_FRIEND_CORRUPT = create("SFX_HEX_INDUSTRY_FRIEND_CORRUPT");
    public static ModelSound SFX_HEX_INDUSTRY_FRIEND_FALL = create("SFX_HEX_INDUSTRY_FRIEND_FALL");
    public static ModelSound SFX_HEX_INDUSTRY_GEAR_SPIN_ERROR = create("SFX_HEX_INDUSTRY_GEAR_SPIN_ERROR");
    public static ModelSound SFX_HEX_INDUSTRY_HAMMER_PRESS_DROP = create("SFX_HEX_INDUSTRY_HAMMER_PRESS_DROP");
    public static ModelSound SFX_HEX_INDUSTRY_HELICOPTER_OKAY = create("SFX_HEX_INDUSTRY_HELICOPTER_OKAY");
    public static ModelSound SFX_HEX_INDUSTRY_HELICOPTER_PANIC = create("SFX_HEX_INDUSTRY_HELICOPTER_PANIC");
    public static ModelSound SFX_HEX_INDUSTRY_HELICO_RESCUE_PLAYER = create("SFX_HEX_INDUSTRY_HELICO_RESCUE_PLAYER");
    public static ModelSound SFX_HEX_INDUSTRY_HELICO_TAP = create("SFX_HEX_INDUSTRY_HELICO_TAP");
    public static ModelSound SFX_HEX_INDUSTRY_HELICO_TAP_LAND = create("SFX_HEX_INDUSTRY_HELICO_TAP_LAND");
    public static ModelSound SFX_HEX_INDUSTRY_LATCH_OPEN = create("SFX_HEX_INDUSTRY_LATCH_OPEN");
    public static ModelSound SFX_HEX_INDUSTRY_MACHINE_ACTIVATE = create("SFX_HEX_INDUSTRY_MACHINE_ACTIVATE");
    public static ModelSound SFX_HEX_INDUSTRY_PART1_CONSTRUCTION = create("SFX_HEX_INDUSTRY_PART1_CONSTRUCTION");
    public static ModelSound SFX_HEX_INDUSTRY_PART1_PATH_COMPLETE = create("SFX_HEX_INDUSTRY_PART1_PATH_COMPLETE");
    public static ModelSound SFX_HEX_INDUSTRY_PART2_HUG = create("SFX_HEX_INDUSTRY_PART2_HUG");
    public static ModelSound SFX_HEX_INDUSTRY_PART2_HUG2 = create("SFX_HEX_INDUSTRY_PART2_HUG2");
    public static ModelSound SFX_HEX_INDUSTRY_PART3_CHEERS_LOOP = create("SFX_HEX_INDUSTRY_PART3_CHEERS_LOOP");
    public static ModelSound SFX_HEX_INDUSTRY_PART3_EARS = create("SFX_HEX_INDUSTRY_PART3_EARS");
    public static ModelSound SFX_HEX_INDUSTRY_PART3_FRIEND_EARS_FALL = create("SFX_HEX_INDUSTRY_PART3_FRIEND_EARS_FALL");
    public static ModelSound SFX_HEX_INDUSTRY_PART3_PIPES = create("SFX_HEX_INDUSTRY_PART3_PIPES");
    public static ModelSound SFX_HEX_INDUSTRY_PART3_RED_STROBE_LOOP = create("SFX_HEX_INDUSTRY_PART3_RED_STROBE_LOOP");
    public static ModelSound SFX_HEX_INDUSTRY_PART3_TRIANGLE_SPINNING = create("SFX_HEX_INDUSTRY_PART3_TRIANGLE_SPINNING");
    public static ModelSound SFX_HEX_INDUSTRY_PART3_VACUUM = create("SFX_HEX_INDUSTRY_PART3_VACUUM");
    public static ModelSound SFX_HEX_INDUSTRY_PART4_FINALBOSS_PATH_CONSTRUCTION = create("SFX_HEX_INDUSTRY_PART4_FINALBOSS_PATH_CONSTRUCTION");
    public static ModelSound SFX_HEX_INDUSTRY_PART4_FINALBOSS_PATH_CONSTRUCTION_END = create("SFX_HEX_INDUSTRY_PART4_FINALBOSS_PATH_CONSTRUCTION_END");
    public static ModelSound SFX_HEX_INDUSTRY_PART4_FRIEND_PUNCH_GROUND = create("SFX_HEX_INDUSTRY_PART4_FRIEND_PUNCH_GROUND");
    public static ModelSound SFX_HEX_INDUSTRY_PART4_HIGH_FIVE = create("SFX_HEX_INDUSTRY_PART4_HIGH_FIVE");
    public static ModelSound SFX_HEX_INDUSTRY_PART4_SELECT_FINAL_BOSS = create("SFX_HEX_INDUSTRY_PART4_SELECT_FINAL_BOSS");
    public static ModelSound SFX_HEX_INDUSTRY_PART4_SELECT_FINAL_BOSS_2 = create("SFX_HEX_INDUSTRY_PART4_SELECT_FINAL_BOSS_2");
    public static ModelSound SFX_HEX_INDUSTRY_PART4_SIGN_LAST_BOSS = create("SFX_HEX_INDUSTRY_PART4_SIGN_LAST_BOSS");
    public static ModelSound SFX_HEX_INDUSTRY_PART4_SPLASH_LAUGH = create("SFX_HEX_INDUSTRY_PART4_SPLASH_LAUGH");
    public static ModelSound SFX_HEX_INDUSTRY_PIPE_CLANK = create("SFX_HEX_INDUSTRY_PIPE_CLANK");
    public static ModelSound SFX_HEX_INDUSTRY_PLATFORM_ROTATE = create("SFX_HEX_INDUSTRY_PLATFORM_ROTATE");
    public static ModelSound SFX_HEX_INDUSTRY_PLAYER_HIT_METAL = create("SFX_HEX_INDUSTRY_PLAYER_HIT_METAL");
    public static ModelSound SFX_HEX_INDUSTRY_PLAYER_PANIC = create("SFX_HEX_INDUSTRY_PLAYER_PANIC");
    public static ModelSound SFX_HEX_INDUSTRY_PRINOMEX_BOAT_BACK = create("SFX_HEX_INDUSTRY_PRINOMEX_BOAT_BACK");
    public static ModelSound SFX_HEX_INDUSTRY_PRINOMEX_BOAT_SHOW_UP = create("SFX_HEX_INDUSTRY_PRINOMEX_BOAT_SHOW_UP");
    public static ModelSound SFX_HEX_INDUSTRY_PRINOMEX_FRIEND_FALL_ON_METAL = create("SFX_HEX_INDUSTRY_PRINOMEX_FRIEND_FALL_ON_METAL");
    public static ModelSound SFX_HEX_INDUSTRY_PRINOMEX_SEWER_LOOP = create("SFX_HEX_INDUSTRY_PRINOMEX_SEWER_LOOP");
    public static ModelSound SFX_HEX_INDUSTRY_SPLASH = create("SFX_HEX_INDUSTRY_SPLASH");
    public static ModelSound SFX_HEX_INDUSTRY_SQUEEZE = create("SFX_HEX_INDUSTRY_SQUEEZE");
    public static ModelSound SFX_HEX_INDUSTRY_WATER_DOWN = create("SFX_HEX_INDUSTRY_WATER_DOWN");
    public static ModelSound SFX_INDUSTRY_HIT_SWITCH_HARD = create("SFX_INDUSTRY_HIT_SWITCH_HARD");
    public static ModelSound SFX_INDUSTRY_PART4_HELICO_LIFT_OFF = create("SFX_INDUSTRY_PART4_HELICO_LIFT_OFF");

    /// <summary>
    /// The ISLAND and VOLCANO entries share this block. Since ALL is a single list, the block
    /// boundary has no effect on indexes apart from following the textual order.
    /// </summary>
    public static ModelSound SFX_HEX_ISLAND_BOAT_TRANSFORM = create("SFX_HEX_ISLAND_BOAT_TRANSFORM");
    public static ModelSound SFX_HEX_ISLAND_ENTRY_DUNK = create("SFX_HEX_ISLAND_ENTRY_DUNK");
    public static ModelSound SFX_HEX_ISLAND_PRINOMEX_BREAK = create("SFX_HEX_ISLAND_PRINOMEX_BREAK");
    public static ModelSound SFX_HEX_ISLAND_PRINOMEX_BREAK_LAST_PART = create("SFX_HEX_ISLAND_PRINOMEX_BREAK_LAST_PART");
    public static ModelSound SFX_HEX_ISLAND_PRINOMEX_JUMP_LAVA_HIT = create("SFX_HEX_ISLAND_PRINOMEX_JUMP_LAVA_HIT");
    public static ModelSound SFX_HEX_ISLAND_PRINOMEX_PATH_CONSTRUCTION = create("SFX_HEX_ISLAND_PRINOMEX_PATH_CONSTRUCTION");
    public static ModelSound SFX_HEX_ISLAND_PRINOMEX_PATH_UNLOCK = create("SFX_HEX_ISLAND_PRINOMEX_PATH_UNLOCK");
    /// <summary>
    /// This entry is the only member of islandLavaTone, a public pool declared after all the
    /// entries.
    /// </summary>
    public static ModelSound SFX_HEX_ISLAND_PRINOMEX_PLANT_PIANO = create("SFX_HEX_ISLAND_PRINOMEX_PLANT_PIANO");
    public static ModelSound SFX_HEX_ISLAND_PRINOMEX_PLAYER_DROP = create("SFX_HEX_ISLAND_PRINOMEX_PLAYER_DROP");
    public static ModelSound SFX_HEX_ISLAND_RAIN_INSIDE_LOOP = create("SFX_HEX_ISLAND_RAIN_INSIDE_LOOP");
    public static ModelSound SFX_HEX_ISLAND_RAIN_OUTSIDE_LOOP = create("SFX_HEX_ISLAND_RAIN_OUTSIDE_LOOP");
    public static ModelSound SFX_HEX_ISLAND_SPLASH = create("SFX_HEX_ISLAND_SPLASH");
    public static ModelSound SFX_HEX_ISLAND_SPLASH_ALT = create("SFX_HEX_ISLAND_SPLASH_ALT");
    public static ModelSound SFX_HEX_ISLAND_VOLCAN_CUTSCENE = create("SFX_HEX_ISLAND_VOLCAN_CUTSCENE");
    public static ModelSound SFX_HEX_VOLCANO_CORRUPTING_BLOOP = create("SFX_HEX_VOLCANO_CORRUPTING_BLOOP");
    public static ModelSound SFX_HEX_VOLCANO_ENEMY_PULL_PATH = create("SFX_HEX_VOLCANO_ENEMY_PULL_PATH");
    public static ModelSound SFX_HEX_VOLCANO_ENEMY_REACH = create("SFX_HEX_VOLCANO_ENEMY_REACH");
    public static ModelSound SFX_HEX_VOLCANO_GROUND_CRACK = create("SFX_HEX_VOLCANO_GROUND_CRACK");
    public static ModelSound SFX_HEX_VOLCANO_LAMP_CLICK = create("SFX_HEX_VOLCANO_LAMP_CLICK");
    public static ModelSound SFX_HEX_VOLCANO_LAVA_ELEVATOR_DOWN = create("SFX_HEX_VOLCANO_LAVA_ELEVATOR_DOWN");
    public static ModelSound SFX_HEX_VOLCANO_LAVA_ELEVATOR_UP = create("SFX_HEX_VOLCANO_LAVA_ELEVATOR_UP");
    public static ModelSound SFX_HEX_VOLCANO_LAVA_LOOP = create("SFX_HEX_VOLCANO_LAVA_LOOP");
    public static ModelSound SFX_HEX_VOLCANO_LAVA_SIZZLE_BIG = create("SFX_HEX_VOLCANO_LAVA_SIZZLE_BIG");
    public static ModelSound SFX_HEX_VOLCANO_LIGHTS_ON = create("SFX_HEX_VOLCANO_LIGHTS_ON");
    public static ModelSound SFX_HEX_VOLCANO_MUSIC_BRIDGE_TO_BOOMBASS = create("SFX_HEX_VOLCANO_MUSIC_BRIDGE_TO_BOOMBASS");
    public static ModelSound SFX_HEX_VOLCANO_PANICS = create("SFX_HEX_VOLCANO_PANICS");
    public static ModelSound SFX_HEX_VOLCANO_PRINOMEX_EARTHQUAKE = create("SFX_HEX_VOLCANO_PRINOMEX_EARTHQUAKE");
    public static ModelSound SFX_HEX_VOLCANO_PRINOMEX_ELEVATOR_BREAK = create("SFX_HEX_VOLCANO_PRINOMEX_ELEVATOR_BREAK");
    public static ModelSound SFX_HEX_VOLCANO_PRINOMEX_ELEVATOR_FALL_LAVA = create("SFX_HEX_VOLCANO_PRINOMEX_ELEVATOR_FALL_LAVA");
    public static ModelSound SFX_HEX_VOLCANO_PRINOMEX_ELEVATOR_HIT_CEILING = create("SFX_HEX_VOLCANO_PRINOMEX_ELEVATOR_HIT_CEILING");
    public static ModelSound SFX_HEX_VOLCANO_PRINOMEX_LAND_ON_ELEVATOR = create("SFX_HEX_VOLCANO_PRINOMEX_LAND_ON_ELEVATOR");
    public static ModelSound SFX_HEX_VOLCANO_PRINOMEX_LAVA_WAIT = create("SFX_HEX_VOLCANO_PRINOMEX_LAVA_WAIT");
    public static ModelSound SFX_HEX_VOLCANO_PRINOMEX_LVL2_BREAK = create("SFX_HEX_VOLCANO_PRINOMEX_LVL2_BREAK");
    public static ModelSound SFX_HEX_VOLCANO_PRINOMEX_MUSIC_PLANT_PANIC = create("SFX_HEX_VOLCANO_PRINOMEX_MUSIC_PLANT_PANIC");
    public static ModelSound SFX_HEX_VOLCANO_PRINOMEX_PLANT_IN_LAVA = create("SFX_HEX_VOLCANO_PRINOMEX_PLANT_IN_LAVA");
    public static ModelSound SFX_HEX_VOLCANO_PRINOMEX_PLANT_JUMP_IN_LEVEL = create("SFX_HEX_VOLCANO_PRINOMEX_PLANT_JUMP_IN_LEVEL");
    public static ModelSound SFX_HEX_VOLCANO_PRINOMEX_PLANT_PUSH_PLATFORM = create("SFX_HEX_VOLCANO_PRINOMEX_PLANT_PUSH_PLATFORM");
    public static ModelSound SFX_HEX_VOLCANO_PRINOMEX_PLANT_SCREAM = create("SFX_HEX_VOLCANO_PRINOMEX_PLANT_SCREAM");
    public static ModelSound SFX_HEX_VOLCANO_PRINOMEX_PLANT_SHOW_UP_TOP = create("SFX_HEX_VOLCANO_PRINOMEX_PLANT_SHOW_UP_TOP");
    public static ModelSound SFX_HEX_VOLCANO_PRINOMEX_PLANT_SHOW_UP_TO_EAT = create("SFX_HEX_VOLCANO_PRINOMEX_PLANT_SHOW_UP_TO_EAT");
    public static ModelSound SFX_HEX_VOLCANO_PRINOMEX_PLANT_WHOA = create("SFX_HEX_VOLCANO_PRINOMEX_PLANT_WHOA");
    public static ModelSound SFX_HEX_VOLCANO_WHOA = create("SFX_HEX_VOLCANO_WHOA");

    /// <summary>
    /// The TOWER entries are registered here, in the same way and order as the rest.
    /// </summary>
    public static ModelSound SFX_HEX_TOWER_BOSS_CREATURES = create("SFX_HEX_TOWER_BOSS_CREATURES");
    public static ModelSound SFX_HEX_TOWER_BOSS_EVIL_NOISE_01 = create("SFX_HEX_TOWER_BOSS_EVIL_NOISE_01");
    public static ModelSound SFX_HEX_TOWER_BOSS_EVIL_NOISE_02 = create("SFX_HEX_TOWER_BOSS_EVIL_NOISE_02");
    public static ModelSound SFX_HEX_TOWER_BOSS_EYES_POP_01 = create("SFX_HEX_TOWER_BOSS_EYES_POP_01");
    public static ModelSound SFX_HEX_TOWER_BOSS_EYES_POP_02 = create("SFX_HEX_TOWER_BOSS_EYES_POP_02");
    public static ModelSound SFX_HEX_TOWER_BOSS_PARTICLES = create("SFX_HEX_TOWER_BOSS_PARTICLES");
    public static ModelSound SFX_HEX_TOWER_BOSS_RED_SPINNING_BACKGROUND = create("SFX_HEX_TOWER_BOSS_RED_SPINNING_BACKGROUND");
    public static ModelSound SFX_HEX_TOWER_BOSS_TRANSFORM = create("SFX_HEX_TOWER_BOSS_TRANSFORM");
    public static ModelSound SFX_HEX_TOWER_CAMERA_PAN_UP = create("SFX_HEX_TOWER_CAMERA_PAN_UP");
    public static ModelSound SFX_HEX_TOWER_CROWN_SMACK = create("SFX_HEX_TOWER_CROWN_SMACK");
    public static ModelSound SFX_HEX_TOWER_CROWN_WEAR = create("SFX_HEX_TOWER_CROWN_WEAR");
    public static ModelSound SFX_HEX_TOWER_DOOR_OPEN = create("SFX_HEX_TOWER_DOOR_OPEN");
    public static ModelSound SFX_HEX_TOWER_FINAL_PATH = create("SFX_HEX_TOWER_FINAL_PATH");
    public static ModelSound SFX_HEX_TOWER_HIT_SWITCH = create("SFX_HEX_TOWER_HIT_SWITCH");
    public static ModelSound SFX_HEX_TOWER_STARDUST = create("SFX_HEX_TOWER_STARDUST");
    public static ModelSound SFX_HEX_TOWER_TRIANGLE_BOSS_STAB = create("SFX_HEX_TOWER_TRIANGLE_BOSS_STAB");
    public static ModelSound SFX_HEX_TOWER_TRIANGLE_LIGHT_RAYS = create("SFX_HEX_TOWER_TRIANGLE_LIGHT_RAYS");

    /// <summary>
    /// The TILLITS entries are the last ones created, so they take the highest indexes in ALL. An
    /// entry added below them would come after them in ALL, and validateFiles would check it last.
    /// </summary>
    public static ModelSound SFX_HEX_TILLITS_OVER_DEFIBRILATING_1 = create("SFX_HEX_TILLITS_OVER_DEFIBRILATING_1");
    public static ModelSound SFX_HEX_TILLITS_OVER_DEFIBRILATING_2 = create("SFX_HEX_TILLITS_OVER_DEFIBRILATING_2");
    public static ModelSound SFX_HEX_TILLITS_OVER_DEFIBRILATING_3 = create("SFX_HEX_TILLITS_OVER_DEFIBRILATING_3");
    public static ModelSound SFX_HEX_TILLITS_OVER_EARS_GLOW_1 = create("SFX_HEX_TILLITS_OVER_EARS_GLOW_1");
    public static ModelSound SFX_HEX_TILLITS_OVER_EARS_GLOW_2 = create("SFX_HEX_TILLITS_OVER_EARS_GLOW_2");
    public static ModelSound SFX_HEX_TILLITS_OVER_PLAYER_SUPERMODE_ACTIVATE = create("SFX_HEX_TILLITS_OVER_PLAYER_SUPERMODE_ACTIVATE");

    /// <summary>
    /// Declared after the entries they hold, since static fields are set in textual order.
    /// </summary>
    public static VectorFlash<ModelSound> islandLavaTone = new VectorFlash<ModelSound>(new ModelSound[] { SFX_HEX_ISLAND_PRINOMEX_PLANT_PIANO });
    /// <summary>
    /// rewardCoinSounds is public, unlike the pools below, so code outside this class can reach the
    /// same list that playRandomGrabCoin draws from.
    /// </summary>
    public static VectorFlash<ModelSound> rewardCoinSounds = new VectorFlash<ModelSound>(new ModelSound[] { SFX_GRAB_COIN_2 });
    /// <summary>
    /// If this pool were moved above SFX_HEX_UI_CURSOR_MOVE, that field would still be unset when
    /// the array is built. The array would then hold null in its place rather than the sound.
    /// </summary>
    private static VectorFlash<ModelSound> uiMoveSounds = new VectorFlash<ModelSound>(new ModelSound[] { SFX_HEX_UI_CURSOR_MOVE });
    /// <summary>
    /// Two candidates, so playRandomHit can vary between the two hit entries. Which one is played
    /// is decided by pickRandom.
    /// </summary>
    private static VectorFlash<ModelSound> hitSounds = new VectorFlash<ModelSound>(new ModelSound[] { ID_SFX_HIT_1, ID_SFX_HIT_2 });
    /// <summary>
    /// Mixes a challenge entry with an industry entry. playRandomGlitches draws from exactly these
    /// two.
    /// </summary>
    private static VectorFlash<ModelSound> glitchSounds = new VectorFlash<ModelSound>(new ModelSound[] { SFX_CHALLENGE_BOSS_GLITCH, SFX_HEX_INDUSTRY_CONVEYOR_GLITCH });
    /// <summary>
    /// The plain bounce and the big bounce entries are the only candidates for
    /// playRandomBounceHelico.
    /// </summary>
    private static VectorFlash<ModelSound> bounceHelicoSounds = new VectorFlash<ModelSound>(new ModelSound[] { SFX_HEX_PLAYER_BOUNCE, SFX_HEX_PLAYER_BOUNCES_BIG });

    /// <summary>
    /// Every member is static, so an instance carries no state. The registry is filled by the
    /// static field initializers, not by this constructor.
    /// </summary>
    public ModelSoundEnum()
    {
    }

    /// <summary>
    /// Builds one ModelSound for the id, appends it to ALL and returns it, so the field that
    /// receives it and the list share the same object. Calling it later at run time also registers
    /// the new sound, which validateFiles then checks too.
    /// </summary>
    public static ModelSound create(string id)
    {
        // A new instance is made on every call, so two calls with the same id give two distinct
        // objects, both in ALL.
        ModelSound model = new ModelSound(id);
        // Appending here is what lets validateFiles reach the sound. An instance made with new
        // ModelSound directly would not be in ALL.
        ALL.push(model);
        // Returning the instance lets each field initializer above do both steps in one
        // expression: register the sound and keep a reference to it.
        return model;
    }
    //========================================================
    //FCTS
    //========================================================
    public static void playUIOkSound()
    {
        // The returned component from playSound is dropped, so callers cannot reach the playing
        // instance through this helper.
        JukeBox.playSound(SFX_HEX_UI_CURSOR_OK);
    }

    public static void playUIOkSoundSmall()
    {
        // The small variant of the ok sound. It plays a separate entry rather than the same clip
        // played another way.
        JukeBox.playSound(SFX_HEX_UI_CURSOR_OK_SMALL);
    }

    /// <summary>
    /// The ok sound played twice at once, the same way LogicPlayers doubles its power-up sound.
    /// </summary>
    public static void playUIOkSoundLoud()
    {
        // The first of two identical calls. Both start from the same entry, one right after the
        // other.
        JukeBox.playSound(SFX_HEX_UI_CURSOR_OK);
        // The second call adds another instance of the same clip. Both return values are ignored,
        // so neither instance can be reached through this method.
        JukeBox.playSound(SFX_HEX_UI_CURSOR_OK);
    }

    public static void playUIBackSound()
    {
        // Plays the back entry. Like the other void helpers, it discards what playSound returns.
        JukeBox.playSound(SFX_HEX_UI_CURSOR_BACK);
    }

    public static void onClickSound()
    {
        // Plays the same entry as playUIOkSound but is a separate method, so changing the sound in
        // one of the two leaves the other as it was.
        JukeBox.playSound(SFX_HEX_UI_CURSOR_OK);
    }

    public static void playRandomUIMove()
    {
        // uiMoveSounds holds a single entry, so the random pick has only that entry to choose
        // from. Adding entries to the pool adds choices without any change here.
        JukeBox.playSound(uiMoveSounds.pickRandom());
    }

    public static void playRandomHit()
    {
        // The pick happens on each call, so two calls in a row may play the same hit or different
        // ones, depending on pickRandom.
        JukeBox.playSound(hitSounds.pickRandom());
    }

    public static void playRandomGrabCoin()
    {
        // This goes through the public rewardCoinSounds pool, so anything that code outside this
        // class adds to that list becomes a candidate here.
        JukeBox.playSound(rewardCoinSounds.pickRandom());
    }

    public static void playRandomBounceHelico()
    {
        // Picks one of the two bounce entries on each call and discards the component that is
        // returned.
        JukeBox.playSound(bounceHelicoSounds.pickRandom());
    }

    public static JukeboxSfxComponent playRandomGlitches()
    {
        // This is the only helper here that returns the component from playSound, so the caller
        // keeps a handle on whichever glitch entry was picked.
        return JukeBox.playSound(glitchSounds.pickRandom());
    }

    /// <summary>
    /// Debug check: logs every registered sound whose file cannot be loaded.
    /// </summary>
    public static void validateFiles()
    {
        // The loop walks ALL by index from 0 to its current length, so it checks every sound
        // registered through create, in declaration order, including any created after the static
        // fields.
        for (int i = 0; i < ALL.length; i++)
        {
            // model.id is the string that was passed to create, which is also the name under which
            // the file is looked up.
            ModelSound model = ALL[i];
            // Resources.Load takes a path relative to a Resources folder, without the file
            // extension, and returns null when no asset of that type is found there. A clip must
            // therefore sit at that exact name for the check to pass. Each successful call loads
            // the clip.
            if (Resources.Load<AudioClip>(model.id) == null)
            {
                // The method only logs the warning and carries on with the next entry. Nothing is
                // returned or thrown, so a missing file shows up only in the log.
                Debug.LogWarning("Missing sound file: " + model.id);
            }
        }
    }
}
