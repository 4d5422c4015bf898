/*
 * Builds a fixed registry of game maps as static ModelMap fields, each map except NULL made
 * through create(), which pairs an id with a main animation, a logic class type, four node
 * animations, a list of ModelFla to load, a background list and a frame number, and appends it to
 * the shared ALL list. Lookups go through ALL: getFromId scans it by id, getFromIndex reads it by
 * position, and both return the NULL sentinel rather than null when nothing matches. C# runs
 * static initializers in textual order, so ALL and NULL must stay declared above every create()
 * field, and a map's index in ALL is its declaration order.
 */
using Assets.Plugins.Eldemex;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class ModelMapEnum {

    /// <summary>
    /// Shared list that create() and addToArray() append to and that every lookup scans. It must be
    /// initialized before the first create() field below; otherwise push would run on a null
    /// reference while the type initializes.
    /// </summary>
    public static VectorFlash<ModelMap> ALL = new VectorFlash<ModelMap>();
    /// <summary>
    /// Sentinel returned by getFromId and getFromIndex on a miss. It is built with the constructor
    /// rather than create(), so it is not in ALL and getNum() does not count it. Its frame is -1,
    /// and its logic class, ModelFla array and background list are null. It must precede the
    /// create() fields: create() calls getFromId, which returns NULL for each new id, and if NULL
    /// were declared later it would still be null there and the isNull check would throw.
    /// </summary>
    public static ModelMap NULL = new ModelMap(string.Empty, ModelFlashAnimationEnum.NULL, null, ModelFlashAnimationEnum.NULL, ModelFlashAnimationEnum.NULL
                                                                                                    , ModelFlashAnimationEnum.NULL, ModelFlashAnimationEnum.NULL, null, null, -1);

    /// <summary>
    /// First create() field, so it lands at index 0 in ALL. The sandbox and the promo event below
    /// share the tutorial node animations, LIST_STANDARD and frame 1. They differ only in id, main
    /// animation, logic class and loaded ModelFla.
    /// </summary>
    public static ModelMap MAP_PROMO_SANDBOX
        = create("mapPromoSandbox", ModelFlashAnimationEnum.FX_MAP_PROMO_EVENT_SANDBOX_ANIM, typeof(LogicMapPromoEventSandbox)
                                                                            , ModelFlashAnimationEnum.FX_OPEN_NODE_TUTO, ModelFlashAnimationEnum.FX_CLOSE_NODE_TUTO
                                                                            , ModelFlashAnimationEnum.FX_ENTER_LEVEL_TUTO , ModelFlashAnimationEnum.FX_GAMEOVER_NODE_TUTO
                                                                             , new ModelFla[] { ModelFlaEnum.JSB_MAPPROMOEVENTSANDBOX }, ModelBackGroundEnum.LIST_STANDARD,1);

    /// <summary>
    /// Index 1. getFromId("mapPromoEvent") finds this entry by its first argument, so each id
    /// string here must differ from all the others.
    /// </summary>
    public static ModelMap MAP_PROMO_EVENT
        = create("mapPromoEvent", ModelFlashAnimationEnum.MAP_PROMO_EVENT_ANIM, typeof(LogicMapPromoEvent)
                                                                            , ModelFlashAnimationEnum.FX_OPEN_NODE_TUTO, ModelFlashAnimationEnum.FX_CLOSE_NODE_TUTO
                                                                            , ModelFlashAnimationEnum.FX_ENTER_LEVEL_TUTO , ModelFlashAnimationEnum.FX_GAMEOVER_NODE_TUTO
                                                                             , new ModelFla[] { ModelFlaEnum.JSB_MAPPROMO }, ModelBackGroundEnum.LIST_STANDARD,1);

    /// <summary>
    /// The only map here with an empty ModelFla array, so it lists nothing extra to load. It uses
    /// the industry node animations rather than the tutorial ones that the maps around it use.
    /// </summary>
    public static ModelMap MAP_STORY_SELECT
        = create("mapStorySelect", ModelFlashAnimationEnum.FX_STORY_SELECT, typeof(LogicMapStorySelect)
                                                                            , ModelFlashAnimationEnum.FX_OPEN_NODE_INDUSTRY, ModelFlashAnimationEnum.FX_CLOSE_NODE_INDUSTRY
                                                                            , ModelFlashAnimationEnum.FX_ENTER_LEVEL_INDUSTRY , ModelFlashAnimationEnum.FX_GAMEOVER_NODE_INDUSTRY
                                                                             , new ModelFla[] { }, ModelBackGroundEnum.LIST_STANDARD,1);

    /// <summary>
    /// Lists JSB_MAPCAVERN_LIGHT besides its own clip; MAP_INDUSTRY_ENTRY lists the same ModelFla.
    /// One ModelFla instance can sit in several maps' arrays.
    /// </summary>
    public static ModelMap MAP_TUTORIAL
        = create("mapTutorial", ModelFlashAnimationEnum.MAP_TUTORIAL_ANIM, typeof(LogicMapTutorial)
                                                                            , ModelFlashAnimationEnum.FX_OPEN_NODE_TUTO, ModelFlashAnimationEnum.FX_CLOSE_NODE_TUTO
                                                                            , ModelFlashAnimationEnum.FX_ENTER_LEVEL_TUTO , ModelFlashAnimationEnum.FX_GAMEOVER_NODE_TUTO
                                                                             , new ModelFla[] { ModelFlaEnum.JSB_MAPTUTO, ModelFlaEnum.JSB_MAPCAVERN_LIGHT }, ModelBackGroundEnum.LIST_STANDARD,1);

    // MAP_CAVERN
    public static ModelMap MAP_CAVERN
        = create("mapCavern", ModelFlashAnimationEnum.MAP_CAVERN, typeof(LogicMapCavern)
                                                                            , ModelFlashAnimationEnum.FX_OPEN_NODE_CAVERN, ModelFlashAnimationEnum.FX_CLOSE_NODE_CAVERN
                                                                            , ModelFlashAnimationEnum.FX_ENTER_LEVEL_CAVERN , ModelFlashAnimationEnum.FX_GAMEOVER_NODE_CAVERN
                                                                             , new ModelFla[] { ModelFlaEnum.JSB_MAPCAVERN,  ModelFlaEnum.JSB_MAPCAVERN_BG_01, ModelFlaEnum.JSB_MAPCAVERN_BG_02, ModelFlaEnum.JSB_MAPCAVERN_BG_03, ModelFlaEnum.JSB_MAPTUTO, ModelFlaEnum.JSB_MAP_DARKHOLE, ModelFlaEnum.JSB_MAPPREPARADISE
                                                                                              , ModelFlaEnum.JSB_MAPCAVERN_BOSSOUT, ModelFlaEnum.JSB_MAPCAVERN_ROUNDTUNNEL}, ModelBackGroundEnum.LIST_CAVERN, 1 );
    /// <summary>
    /// Elevator maps pair a dedicated elevator background animation and ModelFla with the node
    /// animations, background list and frame of their area. Here that is cavern with frame 1;
    /// MAP_VOLCAN_ELEVATOR does the same for volcano.
    /// </summary>
    public static ModelMap MAP_CAVERN_ELEVATOR
        = create("mapCavern_Elevator", ModelFlashAnimationEnum.FX_ELEVATOR_BG_CAVERN, typeof(LogicMapCavern_Elevator)
                                                                            , ModelFlashAnimationEnum.FX_OPEN_NODE_CAVERN, ModelFlashAnimationEnum.FX_CLOSE_NODE_CAVERN
                                                                            , ModelFlashAnimationEnum.FX_ENTER_LEVEL_CAVERN , ModelFlashAnimationEnum.FX_GAMEOVER_NODE_CAVERN
                                                                             , new ModelFla[] { ModelFlaEnum.JSB_ELEVATOR_CAVERN }, ModelBackGroundEnum.LIST_CAVERN, 1 );

    // MAP_PARADISE
    public static ModelMap MAP_PARADISE_ENTRY
        = create("mapParadise_Entry", ModelFlashAnimationEnum.MAP_PARADISE_ENTRY, typeof(LogicMapParadise_Entry)
                                                                            , ModelFlashAnimationEnum.FX_OPEN_NODE_PARADISE, ModelFlashAnimationEnum.FX_CLOSE_NODE_PARADISE
                                                                            , ModelFlashAnimationEnum.FX_ENTER_LEVEL_PARADISE , ModelFlashAnimationEnum.FX_GAMEOVER_NODE_PARADISE
                                                                             , new ModelFla[]   { ModelFlaEnum.JSB_MAPPARADISE_ENTRY, ModelFlaEnum.JSB_MAPPARADISE_BG_01, ModelFlaEnum.JSB_MAPPARADISE_BG_02
                                                                                                , ModelFlaEnum.JSB_MAPPARADISE_BG_03}, ModelBackGroundEnum.LIST_CAVERN, 2
                                                                                                );
    /// <summary>
    /// Shares the paradise node animations and frame 2 with the entry and new-game maps. It takes
    /// LIST_STANDARD backgrounds, while the entry takes LIST_CAVERN and the new-game map takes
    /// LIST_BOSSES.
    /// </summary>
    public static ModelMap MAP_PARADISE
        = create("mapParadise", ModelFlashAnimationEnum.MAP_PARADISE, typeof(LogicMapParadise)
                                                                            , ModelFlashAnimationEnum.FX_OPEN_NODE_PARADISE, ModelFlashAnimationEnum.FX_CLOSE_NODE_PARADISE
                                                                            , ModelFlashAnimationEnum.FX_ENTER_LEVEL_PARADISE , ModelFlashAnimationEnum.FX_GAMEOVER_NODE_PARADISE
                                                                             , new ModelFla[]   { ModelFlaEnum.JSB_MAPPARADISE, ModelFlaEnum.JSB_MAPPARADISE_BG_01, ModelFlaEnum.JSB_MAPPARADISE_BG_02
                                                                                                , ModelFlaEnum.JSB_MAPPARADISE_BG_04, ModelFlaEnum.JSB_MAPPARADISE_BG_05}, ModelBackGroundEnum.LIST_STANDARD, 2 );

    /// <summary>
    /// Lists JSB_MAPPARADISE_BG_03, which MAP_PARADISE_ENTRY also lists and MAP_PARADISE does not.
    /// </summary>
    public static ModelMap MAP_PARADISE_NEW_GAME
        = create("mapParadise_NewGame", ModelFlashAnimationEnum.MAP_PARADISE_NEWGAME, typeof(LogicMapParadiseNewGame)
                                                                            , ModelFlashAnimationEnum.FX_OPEN_NODE_PARADISE, ModelFlashAnimationEnum.FX_CLOSE_NODE_PARADISE
                                                                            , ModelFlashAnimationEnum.FX_ENTER_LEVEL_PARADISE , ModelFlashAnimationEnum.FX_GAMEOVER_NODE_PARADISE
                                                                             , new ModelFla[]  { ModelFlaEnum.JSB_MAPPARADISE_NEWGAME, ModelFlaEnum.JSB_MAPPARADISE_BG_03}, ModelBackGroundEnum.LIST_BOSSES, 2);
    // MAP_VOLCAN
    public static ModelMap MAP_VOLCAN_ENTRY
        = create("mapVolcan_Entry", ModelFlashAnimationEnum.MAP_VOLCAN_ENTRY, typeof(LogicMapVolcan_Entry)
                                                                            , ModelFlashAnimationEnum.FX_OPEN_NODE_VOLCAN, ModelFlashAnimationEnum.FX_CLOSE_NODE_VOLCAN
                                                                            , ModelFlashAnimationEnum.FX_ENTER_LEVEL_VOLCAN , ModelFlashAnimationEnum.FX_GAMEOVER_NODE_VOLCAN
                                                                             , new ModelFla[] { ModelFlaEnum.JSB_MAPVOLCAN_ENTRY, ModelFlaEnum.JSB_MAPVOLCAN_ENTRY_BG_01
                                                                                              , ModelFlaEnum.JSB_MAPVOLCAN_ENTRY_BG_02, ModelFlaEnum.JSB_MAPVOLCAN_ENTRY_BG_05, ModelFlaEnum.JSB_MAPFRIENDS
                                                                                              , ModelFlaEnum.JSB_MAP_DARKHOLE}, ModelBackGroundEnum.LIST_VOLCANO,3 );
    /// <summary>
    /// Volcano maps split by frame: the entry passes 3, while PART1, PART2, EXIT and the elevator
    /// pass 4. All of them use LIST_VOLCANO and the volcano node animations.
    /// </summary>
    public static ModelMap MAP_VOLCAN_PART1
        = create("mapVolcan_Part1", ModelFlashAnimationEnum.MAP_VOLCAN_PART1, typeof(LogicMapVolcan_Part1)
                                                                            , ModelFlashAnimationEnum.FX_OPEN_NODE_VOLCAN, ModelFlashAnimationEnum.FX_CLOSE_NODE_VOLCAN
                                                                            , ModelFlashAnimationEnum.FX_ENTER_LEVEL_VOLCAN , ModelFlashAnimationEnum.FX_GAMEOVER_NODE_VOLCAN
                                                                             , new ModelFla[] { ModelFlaEnum.JSB_MAPVOLCAN_PART1, ModelFlaEnum.JSB_MAPVOLCAN_PART1_BG_01
                                                                                              , ModelFlaEnum.JSB_MAP_DARKHOLE }, ModelBackGroundEnum.LIST_VOLCANO, 4);
    /// <summary>
    /// Lists only its own clip and one background ModelFla, unlike PART1, which also lists
    /// JSB_MAP_DARKHOLE.
    /// </summary>
    public static ModelMap MAP_VOLCAN_PART2
        = create("mapVolcan_Part2", ModelFlashAnimationEnum.MAP_VOLCAN_PART2, typeof(LogicMapVolcan_Part2)
                                                                            , ModelFlashAnimationEnum.FX_OPEN_NODE_VOLCAN, ModelFlashAnimationEnum.FX_CLOSE_NODE_VOLCAN
                                                                            , ModelFlashAnimationEnum.FX_ENTER_LEVEL_VOLCAN , ModelFlashAnimationEnum.FX_GAMEOVER_NODE_VOLCAN
                                                                             , new ModelFla[] { ModelFlaEnum.JSB_MAPVOLCAN_PART2, ModelFlaEnum.JSB_MAPVOLCAN_PART2_BG_01}, ModelBackGroundEnum.LIST_VOLCANO, 4);
    /// <summary>
    /// Has its own main animation and logic class, but its only ModelFla is JSB_MAPVOLCAN_ENTRY,
    /// the same one the volcano entry map lists first.
    /// </summary>
    public static ModelMap MAP_VOLCAN_EXIT
        = create("mapVolcan_Exit", ModelFlashAnimationEnum.MAP_VOLCAN_EXIT, typeof(LogicMapVolcan_Exit)
                                                                            , ModelFlashAnimationEnum.FX_OPEN_NODE_VOLCAN, ModelFlashAnimationEnum.FX_CLOSE_NODE_VOLCAN
                                                                            , ModelFlashAnimationEnum.FX_ENTER_LEVEL_VOLCAN , ModelFlashAnimationEnum.FX_GAMEOVER_NODE_VOLCAN
                                                                             , new ModelFla[] { ModelFlaEnum.JSB_MAPVOLCAN_ENTRY }, ModelBackGroundEnum.LIST_VOLCANO, 4);
    /// <summary>
    /// Last volcano map; like MAP_CAVERN_ELEVATOR, it lists only its elevator ModelFla.
    /// </summary>
    public static ModelMap MAP_VOLCAN_ELEVATOR
        = create("mapVolcan_Elevator", ModelFlashAnimationEnum.FX_ELEVATOR_BG_VOLCAN, typeof(LogicMapVolcan_Elevator)
                                                                            , ModelFlashAnimationEnum.FX_OPEN_NODE_VOLCAN, ModelFlashAnimationEnum.FX_CLOSE_NODE_VOLCAN
                                                                            , ModelFlashAnimationEnum.FX_ENTER_LEVEL_VOLCAN , ModelFlashAnimationEnum.FX_GAMEOVER_NODE_VOLCAN
                                                                             , new ModelFla[] { ModelFlaEnum.JSB_ELEVATOR_VOLCAN }, ModelBackGroundEnum.LIST_VOLCANO, 4);

    // MAP_INDUSTRY
    public static ModelMap MAP_INDUSTRY_ENTRY
        = create("mapIndustry_Entry", ModelFlashAnimationEnum.MAP_INDUSTRY_ENTRY, typeof(LogicMapIndustry_Entry)
                                                                            , ModelFlashAnimationEnum.FX_OPEN_NODE_INDUSTRY, ModelFlashAnimationEnum.FX_CLOSE_NODE_INDUSTRY
                                                                            , ModelFlashAnimationEnum.FX_ENTER_LEVEL_INDUSTRY , ModelFlashAnimationEnum.FX_GAMEOVER_NODE_INDUSTRY
                                                                             , new ModelFla[] { ModelFlaEnum.JSB_MAPINDUSTRY_ENTRY, ModelFlaEnum.JSB_MAPFRIENDS, ModelFlaEnum.JSB_MAPCAVERN_LIGHT }, ModelBackGroundEnum.LIST_INDUSTRY, 5);
    /// <summary>
    /// Industry PART1 to PART3 pass frame 5 like the industry entry and list JSB_MAPFRIENDS; PART4
    /// and PART5 pass 6 and do not list it.
    /// </summary>
    public static ModelMap MAP_INDUSTRY_PART1
        = create("mapIndustry_Part1", ModelFlashAnimationEnum.MAP_INDUSTRY_PART1, typeof(LogicMapIndustry_Part1)
                                                                            , ModelFlashAnimationEnum.FX_OPEN_NODE_INDUSTRY, ModelFlashAnimationEnum.FX_CLOSE_NODE_INDUSTRY
                                                                            , ModelFlashAnimationEnum.FX_ENTER_LEVEL_INDUSTRY , ModelFlashAnimationEnum.FX_GAMEOVER_NODE_INDUSTRY
                                                                             , new ModelFla[] { ModelFlaEnum.JSB_MAPINDUSTRY_PART1, ModelFlaEnum.JSB_MAPFRIENDS }, ModelBackGroundEnum.LIST_INDUSTRY, 5);
    /// <summary>
    /// Same shape as PART1, differing only in id, main animation, logic class and first ModelFla.
    /// </summary>
    public static ModelMap MAP_INDUSTRY_PART2
        = create("mapIndustry_Part2", ModelFlashAnimationEnum.MAP_INDUSTRY_PART2, typeof(LogicMapIndustry_Part2)
                                                                            , ModelFlashAnimationEnum.FX_OPEN_NODE_INDUSTRY, ModelFlashAnimationEnum.FX_CLOSE_NODE_INDUSTRY
                                                                            , ModelFlashAnimationEnum.FX_ENTER_LEVEL_INDUSTRY , ModelFlashAnimationEnum.FX_GAMEOVER_NODE_INDUSTRY
                                                                             , new ModelFla[] { ModelFlaEnum.JSB_MAPINDUSTRY_PART2, ModelFlaEnum.JSB_MAPFRIENDS }, ModelBackGroundEnum.LIST_INDUSTRY, 5);
    /// <summary>
    /// Adds JSB_MAPINDUSTRY_PART3_OUTRO between its own clip and JSB_MAPFRIENDS; the array keeps
    /// the order written here.
    /// </summary>
    public static ModelMap MAP_INDUSTRY_PART3
        = create("mapIndustry_Part3", ModelFlashAnimationEnum.MAP_INDUSTRY_PART3, typeof(LogicMapIndustry_Part3)
                                                                            , ModelFlashAnimationEnum.FX_OPEN_NODE_INDUSTRY, ModelFlashAnimationEnum.FX_CLOSE_NODE_INDUSTRY
                                                                            , ModelFlashAnimationEnum.FX_ENTER_LEVEL_INDUSTRY, ModelFlashAnimationEnum.FX_GAMEOVER_NODE_INDUSTRY
                                                                             , new ModelFla[] { ModelFlaEnum.JSB_MAPINDUSTRY_PART3, ModelFlaEnum.JSB_MAPINDUSTRY_PART3_OUTRO, ModelFlaEnum.JSB_MAPFRIENDS }, ModelBackGroundEnum.LIST_INDUSTRY, 5);
    /// <summary>
    /// Index 18 and the first industry map with frame 6.
    /// </summary>
    public static ModelMap MAP_INDUSTRY_PART4
        = create("mapIndustry_Part4", ModelFlashAnimationEnum.MAP_INDUSTRY_PART4, typeof(LogicMapIndustry_Part4)
                                                                            , ModelFlashAnimationEnum.FX_OPEN_NODE_INDUSTRY, ModelFlashAnimationEnum.FX_CLOSE_NODE_INDUSTRY
                                                                            , ModelFlashAnimationEnum.FX_ENTER_LEVEL_INDUSTRY , ModelFlashAnimationEnum.FX_GAMEOVER_NODE_INDUSTRY
                                                                             , new ModelFla[] { ModelFlaEnum.JSB_MAPINDUSTRY_PART4, ModelFlaEnum.JSB_MAPINDUSTRY_PART4_BG_01 }, ModelBackGroundEnum.LIST_INDUSTRY, 6);
    /// <summary>
    /// Last create() field, at index 19. Once the class has initialized and nothing else has been
    /// added, getNum() returns 20.
    /// </summary>
    public static ModelMap MAP_INDUSTRY_PART5
        = create("mapIndustry_Part5", ModelFlashAnimationEnum.MAP_INDUSTRY_PART5, typeof(LogicMapIndustry_Part5)
                                                                            , ModelFlashAnimationEnum.FX_OPEN_NODE_INDUSTRY, ModelFlashAnimationEnum.FX_CLOSE_NODE_INDUSTRY
                                                                            , ModelFlashAnimationEnum.FX_ENTER_LEVEL_INDUSTRY , ModelFlashAnimationEnum.FX_GAMEOVER_NODE_INDUSTRY
                                                                             , new ModelFla[] { ModelFlaEnum.JSB_MAPINDUSTRY_PART5, ModelFlaEnum.JSB_INGAMEVISUALS_FINALBOSS_2 }, ModelBackGroundEnum.LIST_INDUSTRY, 6);

    #region STATIC METHODS
    // STATIC METHODS ===============================================================================================
    public static ModelMap addToArray(ModelMap map) {
        // The lookup must run before the push; after it, the map would find itself and every call
        // would report a duplicate.
        if (getFromId(map.id).isNull) {
            // This Map Id doesnt doesnt exist. We are good.
        } else {
            // Only logs. The duplicate is still appended below, so both entries stay in ALL.
            Debug.LogError("Duplicate ID!");
        }

        // Appends at the end: with the 20 maps above already stored, the pushed map lands at index
        // 20.
        ALL.push(map);
        // Returns the argument itself, so the caller holds the same instance that ALL stores.
        return map;
    }
    /// <summary>
    /// Unlike addToArray, builds the ModelMap itself by passing the ten arguments in constructor
    /// order, then registers it the same way. Every map field above goes through here during static
    /// initialization.
    /// </summary>
    public static ModelMap create(string id, ModelFlashAnimation animId, System.Type logicClass, ModelFlashAnimation i_OpenNodeAnim, ModelFlashAnimation i_CloseNodeAnim,
                                  ModelFlashAnimation i_EnterNodeAnim, ModelFlashAnimation i_GameOverNodeAnim, ModelFla[] i_FlasToLoad, ModelBackGround[] i_Background, int frame) {
        ModelMap map = new ModelMap(id, animId, logicClass, i_OpenNodeAnim, i_CloseNodeAnim, i_EnterNodeAnim, i_GameOverNodeAnim, i_FlasToLoad, i_Background, frame);
        // Checked before the push for the same reason as in addToArray, and a duplicate is
        // likewise only logged.
        if (getFromId(id).isNull) {
            // This Map Id doesnt doesnt exist. We are good.
        } else {
            Debug.LogError("Duplicate ID!");
        }


        // Pushing in declaration order is what gives each field its getFromIndex position.
        ALL.push(map);
        return map;
    }

    /// <summary>
    /// Linear scan using string equality, which is ordinal, so ids match case-sensitively and the
    /// cost grows with the number of maps. A null id matches only an entry whose id is also null.
    /// </summary>
    public static ModelMap getFromId(string id) {
        for (int i = 0; i < ALL.length; i++) {
            ModelMap dat = ALL[i];
            // The first match wins, so with duplicate ids the entry created earliest is returned
            // and later ones are never reached by id.
            if (id == dat.id) {
                return dat;
            }
        }
        // Returns the sentinel rather than null on a miss; create() and addToArray() read its
        // isNull as meaning the id is free.
        return NULL;
    }
    /// <summary>
    /// Bounds-checked read: with 20 maps, indices 0 to 19 return a map, while 20 or -1 return NULL
    /// instead of throwing.
    /// </summary>
    public static ModelMap getFromIndex(int index) {
        if (index >= ALL.Length) {
            return NULL;
        }

        if (index < 0) {
            return NULL;
        }
        return ALL[index];
    }

    /// <summary>
    /// Counts entries in ALL, duplicates included and NULL excluded.
    /// </summary>
    public static int getNum() {
        return ALL.length;
    }


    #endregion

}
