// Registry of the game's art files (flas), each loaded from its own asset bundle.
namespace Assets.Plugins.Eldemex
{
    /// <summary>
    /// Every fla the scripts load or unload. The id is the field name.
    /// </summary>
    public class ModelFlaEnum
    {
        /// <summary>
        /// Each field holds one ModelFla built when the class's static fields are first set, so
        /// every user of JSB_BOSS1 shares the same instance. The string passed is the field name
        /// spelled exactly, which is the rule the class summary states. A field renamed without its
        /// string no longer matches its id.
        /// </summary>
        public static ModelFla JSB_BOSS1 = new ModelFla("JSB_BOSS1");

        /// <summary>
        /// The in-game visual files differ only by suffix. Each suffix is a separate fla with its
        /// own instance, and nothing in this class groups them, so code that needs several of them
        /// must name each field.
        /// </summary>
        public static ModelFla JSB_INGAMEVISUALS = new ModelFla("JSB_INGAMEVISUALS");
        public static ModelFla JSB_INGAMEVISUALS_2 = new ModelFla("JSB_INGAMEVISUALS_2");
        public static ModelFla JSB_INGAMEVISUALS_BACKGROUNDS = new ModelFla("JSB_INGAMEVISUALS_BACKGROUNDS");
        public static ModelFla JSB_INGAMEVISUALS_BOSSBARRACUDA = new ModelFla("JSB_INGAMEVISUALS_BOSSBARRACUDA");
        public static ModelFla JSB_INGAMEVISUALS_BOSSNEWGAME = new ModelFla("JSB_INGAMEVISUALS_BOSSNEWGAME");
        public static ModelFla JSB_INGAMEVISUALS_BOSSVOLCAN = new ModelFla("JSB_INGAMEVISUALS_BOSSVOLCAN");
        public static ModelFla JSB_INGAMEVISUALS_CLOSETOME = new ModelFla("JSB_INGAMEVISUALS_CLOSETOME");
        public static ModelFla JSB_INGAMEVISUALS_COOLFRIENDS = new ModelFla("JSB_INGAMEVISUALS_COOLFRIENDS");
        public static ModelFla JSB_INGAMEVISUALS_EXPERIMENTSUNITY = new ModelFla("JSB_INGAMEVISUALS_EXPERIMENTSUNITY");
        public static ModelFla JSB_INGAMEVISUALS_FINALBOSS_1 = new ModelFla("JSB_INGAMEVISUALS_FINALBOSS_1");
        public static ModelFla JSB_INGAMEVISUALS_FINALBOSS_2 = new ModelFla("JSB_INGAMEVISUALS_FINALBOSS_2");
        public static ModelFla JSB_INGAMEVISUALS_INTOTHEZONE = new ModelFla("JSB_INGAMEVISUALS_INTOTHEZONE");
        public static ModelFla JSB_INGAMEVISUALS_LUNARWHALE = new ModelFla("JSB_INGAMEVISUALS_LUNARWHALE");
        public static ModelFla JSB_INGAMEVISUALS_MK = new ModelFla("JSB_INGAMEVISUALS_MK");
        public static ModelFla JSB_INGAMEVISUALS_PLESCOUNLOCKED = new ModelFla("JSB_INGAMEVISUALS_PLESCOUNLOCKED");
        public static ModelFla JSB_INGAMEVISUALS_SPECTRA = new ModelFla("JSB_INGAMEVISUALS_SPECTRA");
        public static ModelFla JSB_INGAMEVISUALS_TILLITSOVER = new ModelFla("JSB_INGAMEVISUALS_TILLITSOVER");
        public static ModelFla JSB_INGAMEVISUALS_TRYTHIS = new ModelFla("JSB_INGAMEVISUALS_TRYTHIS");
        public static ModelFla JSB_INGAMEVISUALS_TUTORIAL = new ModelFla("JSB_INGAMEVISUALS_TUTORIAL");

        /// <summary>
        /// Five of these interface entries are read again by LIST_MAINMENU at the bottom of the
        /// class: the main menu, its progress and story chapter screens, the albums and the credits
        /// party. Static field initializers run in textual order, so these fields must stay above
        /// that array. Declared below it, they would still be null when the array is built, and the
        /// list would hold nulls. JSB_INTERFACES_02, BACKGROUND, INGAME, MULTIPLAYER and OPTIONS
        /// are not in that list.
        /// </summary>
        public static ModelFla JSB_INTERFACES_02 = new ModelFla("JSB_INTERFACES_02");
        public static ModelFla JSB_INTERFACES_ALBUMS = new ModelFla("JSB_INTERFACES_ALBUMS");
        public static ModelFla JSB_INTERFACES_BACKGROUND = new ModelFla("JSB_INTERFACES_BACKGROUND");
        public static ModelFla JSB_INTERFACES_CREDITSPARTY = new ModelFla("JSB_INTERFACES_CREDITSPARTY");
        public static ModelFla JSB_INTERFACES_INGAME = new ModelFla("JSB_INTERFACES_INGAME");
        public static ModelFla JSB_INTERFACES_MAINMENU = new ModelFla("JSB_INTERFACES_MAINMENU");
        public static ModelFla JSB_INTERFACES_MAINMENUPROGRESS = new ModelFla("JSB_INTERFACES_MAINMENUPROGRESS");
        public static ModelFla JSB_INTERFACES_MAINMENUSTORYSELECTCHAPTER = new ModelFla("JSB_INTERFACES_MAINMENUSTORYSELECTCHAPTER");
        public static ModelFla JSB_INTERFACES_MULTIPLAYER = new ModelFla("JSB_INTERFACES_MULTIPLAYER");
        public static ModelFla JSB_INTERFACES_OPTIONS = new ModelFla("JSB_INTERFACES_OPTIONS");

        /// <summary>
        /// JSB_MAPFX is the one fla that ModelFlashAnimationEnum passes to create, for
        /// FX_SQUARE_CONSTRUCTION_ANIM_ANIM. Every other animation there is created without a fla,
        /// so this is the only field of this class that registry reads.
        /// </summary>
        public static ModelFla JSB_MAPFRIENDS = new ModelFla("JSB_MAPFRIENDS");
        public static ModelFla JSB_MAPFX = new ModelFla("JSB_MAPFX");
        public static ModelFla JSB_MAPPROMO = new ModelFla("JSB_MAPPROMO");
        public static ModelFla JSB_MAPPROMOEVENTSANDBOX = new ModelFla("JSB_MAPPROMOEVENTSANDBOX");
        public static ModelFla JSB_MAPTUTO = new ModelFla("JSB_MAPTUTO");
        public static ModelFla JSB_MAP_DARKHOLE = new ModelFla("JSB_MAP_DARKHOLE");

        /// <summary>
        /// From here the map files come in area groups: a base or part entry, then numbered _BG_
        /// entries and other pieces. The pairing lives only in the names, since no field refers to
        /// another. Whatever loads a part with its backgrounds has to list each field itself.
        /// </summary>
        public static ModelFla JSB_MAPCAVERN = new ModelFla("JSB_MAPCAVERN");
        public static ModelFla JSB_MAPCAVERN_BG_01 = new ModelFla("JSB_MAPCAVERN_BG_01");
        public static ModelFla JSB_MAPCAVERN_BG_02 = new ModelFla("JSB_MAPCAVERN_BG_02");
        public static ModelFla JSB_MAPCAVERN_BG_03 = new ModelFla("JSB_MAPCAVERN_BG_03");
        public static ModelFla JSB_MAPCAVERN_BOSSOUT = new ModelFla("JSB_MAPCAVERN_BOSSOUT");
        public static ModelFla JSB_MAPCAVERN_LIGHT = new ModelFla("JSB_MAPCAVERN_LIGHT");
        public static ModelFla JSB_MAPCAVERN_ROUNDTUNNEL = new ModelFla("JSB_MAPCAVERN_ROUNDTUNNEL");

        /// <summary>
        /// Part numbers in these names are only text: the class keeps no order, count or range of
        /// parts, and LIST_MAINMENU is its only array. A new part means a new field here, named at
        /// each place that uses the other parts.
        /// </summary>
        public static ModelFla JSB_MAPINDUSTRY_ENTRY = new ModelFla("JSB_MAPINDUSTRY_ENTRY");
        public static ModelFla JSB_MAPINDUSTRY_PART1 = new ModelFla("JSB_MAPINDUSTRY_PART1");
        public static ModelFla JSB_MAPINDUSTRY_PART2 = new ModelFla("JSB_MAPINDUSTRY_PART2");
        public static ModelFla JSB_MAPINDUSTRY_PART3 = new ModelFla("JSB_MAPINDUSTRY_PART3");
        public static ModelFla JSB_MAPINDUSTRY_PART3_OUTRO = new ModelFla("JSB_MAPINDUSTRY_PART3_OUTRO");
        public static ModelFla JSB_MAPINDUSTRY_PART4 = new ModelFla("JSB_MAPINDUSTRY_PART4");
        public static ModelFla JSB_MAPINDUSTRY_PART4_BG_01 = new ModelFla("JSB_MAPINDUSTRY_PART4_BG_01");
        public static ModelFla JSB_MAPINDUSTRY_PART5 = new ModelFla("JSB_MAPINDUSTRY_PART5");

        /// <summary>
        /// JSB_MAPPREPARADISE sits in this group although its name has a different stem; blank
        /// lines set the groups here and have no effect on the code.
        /// </summary>
        public static ModelFla JSB_MAPPARADISE = new ModelFla("JSB_MAPPARADISE");
        public static ModelFla JSB_MAPPARADISE_BG_01 = new ModelFla("JSB_MAPPARADISE_BG_01");
        public static ModelFla JSB_MAPPARADISE_BG_02 = new ModelFla("JSB_MAPPARADISE_BG_02");
        public static ModelFla JSB_MAPPARADISE_BG_03 = new ModelFla("JSB_MAPPARADISE_BG_03");
        public static ModelFla JSB_MAPPARADISE_BG_04 = new ModelFla("JSB_MAPPARADISE_BG_04");
        public static ModelFla JSB_MAPPARADISE_BG_05 = new ModelFla("JSB_MAPPARADISE_BG_05");
        public static ModelFla JSB_MAPPARADISE_ENTRY = new ModelFla("JSB_MAPPARADISE_ENTRY");
        public static ModelFla JSB_MAPPARADISE_NEWGAME = new ModelFla("JSB_MAPPARADISE_NEWGAME");
        public static ModelFla JSB_MAPPREPARADISE = new ModelFla("JSB_MAPPREPARADISE");

        /// <summary>
        /// The volcan entries keep the same part-and-background layout, each background tied to its
        /// part only by the shared stem of its name.
        /// </summary>
        public static ModelFla JSB_MAPVOLCAN_ENTRY = new ModelFla("JSB_MAPVOLCAN_ENTRY");
        public static ModelFla JSB_MAPVOLCAN_ENTRY_BG_01 = new ModelFla("JSB_MAPVOLCAN_ENTRY_BG_01");
        public static ModelFla JSB_MAPVOLCAN_ENTRY_BG_02 = new ModelFla("JSB_MAPVOLCAN_ENTRY_BG_02");
        public static ModelFla JSB_MAPVOLCAN_ENTRY_BG_05 = new ModelFla("JSB_MAPVOLCAN_ENTRY_BG_05");
        public static ModelFla JSB_MAPVOLCAN_PART1 = new ModelFla("JSB_MAPVOLCAN_PART1");
        public static ModelFla JSB_MAPVOLCAN_PART1_BG_01 = new ModelFla("JSB_MAPVOLCAN_PART1_BG_01");
        public static ModelFla JSB_MAPVOLCAN_PART2 = new ModelFla("JSB_MAPVOLCAN_PART2");
        public static ModelFla JSB_MAPVOLCAN_PART2_BG_01 = new ModelFla("JSB_MAPVOLCAN_PART2_BG_01");

        /// <summary>
        /// FX_ELEVATOR_CAVERN and FX_ELEVATOR_VOLCAN in ModelFlashAnimationEnum share these area
        /// words, but they are created without a fla. Neither registry links an elevator animation
        /// to these two files.
        /// </summary>
        public static ModelFla JSB_ELEVATOR_CAVERN = new ModelFla("JSB_ELEVATOR_CAVERN");
        public static ModelFla JSB_ELEVATOR_VOLCAN = new ModelFla("JSB_ELEVATOR_VOLCAN");

        /// <summary>
        /// The menu files, loaded together before the main menu opens. They are the same five that
        /// UI_LoadingWithTips.unloadAllMainMenuUI unloads once no menu screen is left.
        /// </summary>
        public static ModelFla[] LIST_MAINMENU = new ModelFla[] { JSB_INTERFACES_MAINMENU, JSB_INTERFACES_MAINMENUPROGRESS, JSB_INTERFACES_MAINMENUSTORYSELECTCHAPTER, JSB_INTERFACES_ALBUMS, JSB_INTERFACES_CREDITSPARTY };
    }
}
