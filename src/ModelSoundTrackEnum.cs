/// <summary>
/// Builds the fixed soundtrack catalogue as static fields, each made through create, which checks
/// the new track's name against ids already registered and then appends the track to ALL. C# runs
/// static initializers in textual order, so ALL and the NULL fallback must be declared above every
/// entry: create pushes into ALL, and getFromId falls back to NULL while later fields are still
/// unassigned. A track's position in ALL is its declaration order, which getFromIndex and
/// getIndexOf expose, so moving or inserting a field shifts the index of every track after it.
/// Every lookup is a linear scan over ALL.
/// </summary>
public class ModelSoundTrackEnum
{
    /// <summary>
    /// Registry in creation order. NULL is not part of it, because NULL is built with new instead
    /// of create. MISSING_SONG is the first create call, so it sits at index 0.
    /// </summary>
    public static VectorFlash<ModelSoundTrack> ALL = new VectorFlash<ModelSoundTrack>();

    /// <summary>
    /// Fallback returned by getFromId and getFromIndex when nothing matches. Its difficulty of -1
    /// lies outside the 1 to 4 used by the registered entries, and its album is the album fallback.
    /// It has to stay above the first create call; otherwise getFromId would return null during
    /// initialization, and reading isNull on that result in create would throw.
    /// </summary>
    public static ModelSoundTrack NULL = new ModelSoundTrack(string.Empty, -1, string.Empty, string.Empty, string.Empty, string.Empty, ModelSongAlbumEnum.NULL, null);

    /// <summary>
    /// ModelSoundTrack.isMissingSong and isGreyedOutInPractice both test against this entry.
    /// </summary>
    public static ModelSoundTrack MISSING_SONG = ModelSoundTrackEnum.create("Missing Song", 1, "Missing Artist", "http://MissingSong.bandcamp.com/", "mus_missing", "MUSIC_MISSING", ModelSongAlbumEnum.NULL, null);


    /// <summary>
    /// Unlike the entries below, this one has no level-file key, only an audio key.
    /// </summary>
    public static ModelSoundTrack MUSIC_GAMEOVER = ModelSoundTrackEnum.create("Formed By Glacier", 1, "Kubbi", string.Empty, "MUSIC_DIE", string.Empty, ModelSongAlbumEnum.KUBBI_EMBER, null);

    /// <summary>
    /// Story entries use one lowercase key for both the audio and the level file, e.g.
    /// "music_story_paradise" for both, and carry no artist or link.
    /// </summary>
    public static ModelSoundTrack MUSIC_STORY_PARADISE = ModelSoundTrackEnum.create("storyParadise", 1, string.Empty, string.Empty, "music_story_paradise", "music_story_paradise", ModelSongAlbumEnum.DANIMAL_ROOTS, null);
    public static ModelSoundTrack MUSIC_STORY_PARADISE_BOSS = ModelSoundTrackEnum.create("storyParadiseBoss", 1, string.Empty, string.Empty, "music_story_paradise_boss", "music_story_paradise_boss", ModelSongAlbumEnum.DANIMAL_LUNARIA, null);
    public static ModelSoundTrack MUSIC_STORY_AMBIANCE_TUTO = ModelSoundTrackEnum.create("storyAmbiance", 1, string.Empty, string.Empty, "music_story_ambiance_tuto", "music_story_ambiance_tuto", ModelSongAlbumEnum.NULL, null);
    public static ModelSoundTrack MUSIC_STORY_AMBIANCE_PRE_PARADISE = ModelSoundTrackEnum.create("storyAmbiancePreParadise", 1, string.Empty, string.Empty, "music_story_ambiance_preparadise", "music_story_ambiance_preparadise", ModelSongAlbumEnum.BIG_GIANT_CIRCLE_GLORY_DAYS, null);
    public static ModelSoundTrack MUSIC_STORY_AMBIANCE_PARADISE_BROKEN = ModelSoundTrackEnum.create("storyAmbianceParadiseBroken", 1, string.Empty, string.Empty, "music_story_ambiance_paradise_broken", "music_story_ambiance_paradise_broken", ModelSongAlbumEnum.NULL, null);

    public static ModelSoundTrack MUSIC_STORY_AMBIANCE_VOLCAN_PART1_ENTER = ModelSoundTrackEnum.create("storyAmbianceVolcanPart1Enter", 1, string.Empty, string.Empty, "music_story_ambiance_volcan_part1_enter", "music_story_ambiance_volcan_part1_enter", ModelSongAlbumEnum.NULL, null);


    /// <summary>
    /// The name starts with a space, so it differs from CHRONOS's "Chronos" and passes the
    /// duplicate check; upper-cased it becomes " CHRONOS". Both entries share the audio key
    /// "mus_chronos" but load different level files, MUSIC_CHRONOS_W_TEXT versus MUSIC_CHRONOS.
    /// </summary>
    public static ModelSoundTrack CHRONOS_WITH_TEXT = ModelSoundTrackEnum.create(" Chronos", 1, "Danimal Cannon & Zef", "http://danimalcannon.bandcamp.com/", "mus_chronos", "MUSIC_CHRONOS_W_TEXT", ModelSongAlbumEnum.DANIMAL_PARALLEL_PROCESSING, null);
    /// <summary>
    /// From here through MUSIC_JSBTHEME_GUITAR, every entry has difficulty 1 and passes null for
    /// flasToLoad.
    /// </summary>
    public static ModelSoundTrack MUSIC_ELEVATOR_CAVERN = ModelSoundTrackEnum.create("Core", 1, string.Empty, string.Empty, "mus_elevator_cavern", "MUSIC_ELEVATOR_CAVERN", ModelSongAlbumEnum.ZEF_GAMBIT, null);
    public static ModelSoundTrack MUSIC_ELEVATOR_VOLCAN = ModelSoundTrackEnum.create("Chip Zeal", 1, "Big Giant Circles", "http://www.biggiantcircles.com", "mus_elevator_volcan", "MUSIC_ELEVATOR_VOLCAN", ModelSongAlbumEnum.BIG_GIANT_CIRCLE_GLORY_DAYS, null);
    public static ModelSoundTrack MUSIC_INDUSTRY = ModelSoundTrackEnum.create("IndustryDanimal", 1, "Danimal Cannon", "http://danimalcannon.bandcamp.com/", "mus_industry_ambience", "MUSIC_INDUSTRY_AMBIENCE", ModelSongAlbumEnum.DANIMAL_PARALLEL_PROCESSING, null);
    public static ModelSoundTrack MUSIC_CAVERN = ModelSoundTrackEnum.create("IndustryCavern", 1, "Kubbi", string.Empty, "mus_cavern_ambience", "MUSIC_CAVERN_AMBIENCE", ModelSongAlbumEnum.DANIMAL_PARALLEL_PROCESSING, null);
    public static ModelSoundTrack MUSIC_VOLCANO = ModelSoundTrackEnum.create("IndustryVolcano", 1, "Kubbi", string.Empty, "mus_volcano_ambience", "MUSIC_VOLCANO_AMBIENCE", ModelSongAlbumEnum.DANIMAL_PARALLEL_PROCESSING, null);
    public static ModelSoundTrack MUSIC_INDUSTRY_INTENSE = ModelSoundTrackEnum.create("IndustryIntense", 1, "Danimal Cannon", "http://danimalcannon.bandcamp.com/", "mus_industry_intense", "MUSIC_INDUSTRY_INTENSE", ModelSongAlbumEnum.DANIMAL_PARALLEL_PROCESSING, null);
    /// <summary>
    /// The duplicate check compares this name, "storyAmbianceVolcanExit", not the field name, so no
    /// later entry may reuse that name.
    /// </summary>
    public static ModelSoundTrack MUSIC_RAINBOW_ROAD = ModelSoundTrackEnum.create("storyAmbianceVolcanExit", 1, "nanobii", "https://soundcloud.com/nanobii", "mus_rainbow_road", "MUSIC_RAINBOW_ROAD", ModelSongAlbumEnum.MONSTER_CAT, null);
    public static ModelSoundTrack MUSIC_FRIEND_GOODBYE = ModelSoundTrackEnum.create("Once Again", 1, "Tristam", "https://soundcloud.com/tristam", "mus_friend_goodbye", "MUSIC_FRIEND_GOODBYE", ModelSongAlbumEnum.TRISTAM_ONCE_AGAIN, null);
    public static ModelSoundTrack MUSIC_LAST_BOSS_GUITAR = ModelSoundTrackEnum.create("LastBossGuitar", 1, "Danimal Cannon", "http://danimalcannon.bandcamp.com/", "mus_last_boss_guitar", "MUSIC_LAST_BOSS_GUITAR", ModelSongAlbumEnum.DANIMAL_PARALLEL_PROCESSING, null);
    public static ModelSoundTrack MUSIC_GAMEOVER_HAPPY = ModelSoundTrackEnum.create("Ember", 1, "Kubbi", "http://kubbi.bandcamp.com/", "mus_gameover_happy", "MUSIC_GAMEOVER_HAPPY", ModelSongAlbumEnum.KUBBI_EMBER, null);
    public static ModelSoundTrack MUSIC_BOAT_GAMEPLAY = ModelSoundTrackEnum.create("Reelistic", 1, "Omnitica", "https://soundcloud.com/omnitica", "mus_boat_gameplay", "MUSIC_BOAT_GAMEPLAY", ModelSongAlbumEnum.OMNITICA_GET_REELISTIC, null);
    public static ModelSoundTrack MUSIC_ISLAND_AMBIENCE = ModelSoundTrackEnum.create("Warm hugs in court", 1, "Kubbi", string.Empty, "mus_island_ambience", "MUSIC_ISLAND_AMBIENCE", ModelSongAlbumEnum.KUBBI_SINGLES_2012, null);
    public static ModelSoundTrack MUSIC_CHALLENGE_LOOP = ModelSoundTrackEnum.create("challengeLoop", 1, "PIXL", string.Empty, "mus_challenge_loop", "MUSIC_CHALLENGE_LOOP", ModelSongAlbumEnum.SUGAR_RUSH_EP, null);
    public static ModelSoundTrack MUSIC_CREDITS_PARTY = ModelSoundTrackEnum.create("FTW", 1, "Let's Be Friends", string.Empty, "mus_credits_party", "MUSIC_CREDITS_PARTY", ModelSongAlbumEnum.MONSTER_CAT, null);
    public static ModelSoundTrack MUSIC_JSBTHEME = ModelSoundTrackEnum.create("Just Shapes & Beats", 1, "Danimal Cannon", string.Empty, "mus_jsbtheme", "MUSIC_JSBTHEME", ModelSongAlbumEnum.DANIMAL_LUNARIA, null);
    public static ModelSoundTrack MUSIC_JSBTHEME_GUITAR = ModelSoundTrackEnum.create("Just Shapes & Beats Guitar", 1, "Danimal Cannon", string.Empty, "mus_jsbtheme_guitar", "MUSIC_JSBTHEME_GUITAR", ModelSongAlbumEnum.DANIMAL_LUNARIA, null);


    /// <summary>
    /// Playable tracks follow, with difficulty from 1 to 4. Entries that pass i_flasToLoad give a
    /// one-element array naming the visuals to load with the level; the rest pass null.
    /// </summary>
    public static ModelSoundTrack ART_OF_WAR = ModelSoundTrackEnum.create("The Art of War", 2, "Chipzel", "https://soundcloud.com/chipzel", "mus_art_of_war", "MUSIC_ART_OF_WAR", ModelSongAlbumEnum.CHIPZEL_SPECTRA, null);
    public static ModelSoundTrack WICKED = ModelSoundTrackEnum.create("Wicked", 1, "Avenza", "https://soundcloud.com/avenza/", "mus_wicked", "MUSIC_WICKED", ModelSongAlbumEnum.AVENZA_WICKED, null);
    public static ModelSoundTrack CASCADE = ModelSoundTrackEnum.create("Cascade", 4, "Kubbi", "http://kubbi.bandcamp.com/", "mus_cascade", "MUSIC_CASCADE", ModelSongAlbumEnum.KUBBI_EMBER, null);
    public static ModelSoundTrack CHRONOS = ModelSoundTrackEnum.create("Chronos", 2, "Danimal Cannon & Zef", "http://danimalcannon.bandcamp.com/", "mus_chronos", "MUSIC_CHRONOS", ModelSongAlbumEnum.DANIMAL_PARALLEL_PROCESSING, null);
    public static ModelSoundTrack CLASH = ModelSoundTrackEnum.create("Clash", 1, "Trip40", "https://soundcloud.com/trip40", "mus_clash", "MUSIC_CLASH", ModelSongAlbumEnum.NINETYNINE_LIVES, null);
    public static ModelSoundTrack COMMANDO_STEVE = ModelSoundTrackEnum.create("Commando Steve", 4, "Bossfight", "https://bossfightmusic.bandcamp.com", "mus_commando_steve", "MUSIC_COMMANDO_STEVE", ModelSongAlbumEnum.BOSS_FIGHT, null);
    /// <summary>
    /// This entry loads the tutorial in-game visuals alongside its level.
    /// </summary>
    public static ModelSoundTrack CORRUPTED = ModelSoundTrackEnum.create("Corrupted", 2, "Danimal Cannon & Zef", "http://danimalcannon.bandcamp.com/", "mus_corrupted", "MUSIC_CORRUPTED", ModelSongAlbumEnum.DANIMAL_PARALLEL_PROCESSING, i_flasToLoad:new Assets.Plugins.Eldemex.ModelFla[] { Assets.Plugins.Eldemex.ModelFlaEnum.JSB_INGAMEVISUALS_TUTORIAL });
    public static ModelSoundTrack DUBWOOFER_SUBSTEP = ModelSoundTrackEnum.create("Dubwoofer Substep", 2, "Omnitica", "https://soundcloud.com/omnitica", "mus_dubwoofer_substep", "MUSIC_DUBWOOFER_SUBSTEP", ModelSongAlbumEnum.OMNITICA, null);
    public static ModelSoundTrack FIRST_CRUSH = ModelSoundTrackEnum.create("First Crush", 4, "Sabrepulse", "https://sabrepulse.bandcamp.com", "mus_first_crush", "MUSIC_FIRST_CRUSH", ModelSongAlbumEnum.SABRE_PULSE_FIRST_CRUSH, null);
    public static ModelSoundTrack HOUSTON = ModelSoundTrackEnum.create("Houston", 2, "Big Giant Circles", "http://www.biggiantcircles.com", "mus_houston", "MUSIC_HOUSTON", ModelSongAlbumEnum.BIG_GIANT_CIRCLE_GLORY_DAYS, null);
    public static ModelSoundTrack HYPE = ModelSoundTrackEnum.create("Hype", 1, "Tokyo Machine", "https://soundcloud.com/tokyo-machine/", "mus_hype", "MUSIC_HYPE", ModelSongAlbumEnum.TOKYO_MACHINE_HYPE, null);
    public static ModelSoundTrack LEGACY = ModelSoundTrackEnum.create("Legacy", 3, "Danimal Cannon & Zef", "http://danimalcannon.bandcamp.com/", "mus_legacy", "MUSIC_LEGACY", ModelSongAlbumEnum.DANIMAL_PARALLEL_PROCESSING, null);
    public static ModelSoundTrack LOGIC_GATEKEEPER = ModelSoundTrackEnum.create("Logic Gatekeeper", 3, "Danimal Cannon & Zef", "http://danimalcannon.bandcamp.com/", "mus_logic_gatekeeper", "MUSIC_LOGIC_GATEKEEPER", ModelSongAlbumEnum.DANIMAL_PARALLEL_PROCESSING, null);
    public static ModelSoundTrack LUNAR_WHALE = ModelSoundTrackEnum.create("The Lunar Whale", 4, "Danimal Cannon", "http://danimalcannon.bandcamp.com/", "mus_lunar_whale", "MUSIC_LUNAR_WHALE", ModelSongAlbumEnum.DANIMAL_PARALLEL_PROCESSING, i_flasToLoad: new Assets.Plugins.Eldemex.ModelFla[] { Assets.Plugins.Eldemex.ModelFlaEnum.JSB_INGAMEVISUALS_LUNARWHALE });
    public static ModelSoundTrack MILKYWAYS = ModelSoundTrackEnum.create("Milky Ways", 4, "Bossfight", "https://bossfightmusic.bandcamp.com", "mus_milky_ways", "MUSIC_MILKY_WAYS", ModelSongAlbumEnum.BOSS_FIGHT, null);
    /// <summary>
    /// This is the only entry for which ModelSoundTrack.isSecret returns true.
    /// </summary>
    public static ModelSoundTrack MORTAL_KOMBAT = ModelSoundTrackEnum.create("Mortal Kombat", 4, "The Immortals", string.Empty, "mus_mortal_kombat", "MUSIC_MORTAL_KOMBAT", ModelSongAlbumEnum.MORTAL_KOMBAT_OST, i_flasToLoad: new Assets.Plugins.Eldemex.ModelFla[] { Assets.Plugins.Eldemex.ModelFlaEnum.JSB_INGAMEVISUALS_MK });
    public static ModelSoundTrack PAPER_DOLLS = ModelSoundTrackEnum.create("Paper Dolls", 3, "Shawn Daley", "https://shawndaley.bandcamp.com/album/comic-book-music-vol-1", "mus_paper_dolls", "MUSIC_PAPER_DOLLS", ModelSongAlbumEnum.SHAWN_DALEY_PAPER_DOLLS, null);
    /// <summary>
    /// Neither this entry nor TRY_THIS is a boss battle, yet forceBackgroundAsBlack returns true
    /// for both.
    /// </summary>
    public static ModelSoundTrack PLESCO_UNLOCKED = ModelSoundTrackEnum.create("Unlocked", 4, "Plesco", "https://soundcloud.com/plesco", "mus_plesco_unlocked", "MUSIC_PLESCO_UNLOCKED", ModelSongAlbumEnum.PLESCO_UNLOCKED, i_flasToLoad: new Assets.Plugins.Eldemex.ModelFla[] { Assets.Plugins.Eldemex.ModelFlaEnum.JSB_INGAMEVISUALS_PLESCOUNLOCKED });
    public static ModelSoundTrack TERMINATION_SHOCK = ModelSoundTrackEnum.create("Termination Shock", 1, "Sabrepulse", "https://soundcloud.com/shirobon/", "mus_termination_shock", "MUSIC_TERMINATION_SHOCK", ModelSongAlbumEnum.SABRE_PULSE_TERMINATION_SHOCK, null);
    public static ModelSoundTrack SEVCON = ModelSoundTrackEnum.create("Sevcon", 2, "Big Giant Circles", "http://www.biggiantcircles.com", "mus_sevcon", "MUSIC_SEVCON", ModelSongAlbumEnum.BIG_GIANT_CIRCLE_GLORY_DAYS, null);
    public static ModelSoundTrack INTO_THE_ZONE = ModelSoundTrackEnum.create("Into The Zone", 2, "Shirobon", "https://shirobon.bandcamp.com/album/the-arcade-dream", "mus_into_the_zone", "MUSIC_INTO_THE_ZONE", ModelSongAlbumEnum.SHIROBON_INTO_THE_ZONE, i_flasToLoad: new Assets.Plugins.Eldemex.ModelFla[] { Assets.Plugins.Eldemex.ModelFlaEnum.JSB_INGAMEVISUALS_INTOTHEZONE });
    /// <summary>
    /// Although it is listed with the regular tracks, isBossBattle counts it as a boss battle, so
    /// it also gets a forced black background.
    /// </summary>
    public static ModelSoundTrack LYCANTHROPY = ModelSoundTrackEnum.create("Lycanthropy", 2, "Cardi", "https://officialcardi.bandcamp.com/track/lycanthropy", "mus_lycanthropy", "MUSIC_LYCANTHROPY", ModelSongAlbumEnum.CARDI_LYCANTHROPY, i_flasToLoad: new Assets.Plugins.Eldemex.ModelFla[] { Assets.Plugins.Eldemex.ModelFlaEnum.JSB_INGAMEVISUALS_BOSSVOLCAN });
    public static ModelSoundTrack VINDICATE_ME = ModelSoundTrackEnum.create("Vindicate Me", 2, "Big Giant Circles", "http://www.biggiantcircles.com", "mus_vindicate_me", "MUSIC_VINDICATE_ME", ModelSongAlbumEnum.BIG_GIANT_CIRCLE_GLORY_DAYS, null);
    public static ModelSoundTrack SPECTRA = ModelSoundTrackEnum.create("Spectra", 2, "Chipzel", "https://soundcloud.com/chipzel", "mus_spectra", "MUSIC_SPECTRA", ModelSongAlbumEnum.CHIPZEL_SPECTRA, i_flasToLoad: new Assets.Plugins.Eldemex.ModelFla[] { Assets.Plugins.Eldemex.ModelFlaEnum.JSB_INGAMEVISUALS_SPECTRA });
    public static ModelSoundTrack CHEAT_CODES = ModelSoundTrackEnum.create("Cheat Codes", 2, "Nitro Fun", "https://soundcloud.com/nitrofun", "mus_cheat_codes", "MUSIC_CHEAT_CODES", ModelSongAlbumEnum.NITRO_FUN_CHEAT_CODES, null);
    public static ModelSoundTrack TRY_THIS = ModelSoundTrackEnum.create("Try This", 2, "Pegboard Nerds", "https://soundcloud.com/monstercat/try-this", "mus_try_this", "MUSIC_TRY_THIS", ModelSongAlbumEnum.MONSTERCAT_TRY_THIS, i_flasToLoad:new Assets.Plugins.Eldemex.ModelFla[]{ Assets.Plugins.Eldemex.ModelFlaEnum.JSB_INGAMEVISUALS_TRYTHIS });
    public static ModelSoundTrack COOL_FRIENDS = ModelSoundTrackEnum.create("Cool friends", 2, "Silva Hounds (Murtagh & Veschell Remix)", "https://soundcloud.com/wolfbeatsofficial/silva-hound-cool-friends", "mus_cool_friends", "MUSIC_COOL_FRIENDS", ModelSongAlbumEnum.SILVA_HOUND_COOL_FRIENDS, i_flasToLoad: new Assets.Plugins.Eldemex.ModelFla[] { Assets.Plugins.Eldemex.ModelFlaEnum.JSB_INGAMEVISUALS_COOLFRIENDS });
    public static ModelSoundTrack TOKYO_SKIES = ModelSoundTrackEnum.create("Tokyo Skies", 2, "Chipzel", "https://soundcloud.com/chipzel", "mus_tokyo_skies", "MUSIC_TOKYO_SKIES", ModelSongAlbumEnum.CHIPZEL_SPECTRA, null);
    public static ModelSoundTrack YOKUMAN = ModelSoundTrackEnum.create("YokuMan Stage", 2, "Kevin Phetsomphou", "megaphilx.bandcamp.com", "mus_yokuman", "MUSIC_YOKUMAN", ModelSongAlbumEnum.KEVVVIIINNN, null);


    /// <summary>
    /// All seven entries in this group have difficulty 4, load their own visuals and appear in
    /// isBossBattle together with LYCANTHROPY. A new boss entry needs a matching check there.
    /// </summary>
    public static ModelSoundTrack LONG_LIVE_THE_NEW_FRESH = ModelSoundTrackEnum.create("Long Live the new fresh", 4, "Danimal Cannon", "http://danimalcannon.bandcamp.com/track/long-live-the-new-fresh", "mus_long_live_the_new_fresh", "MUSIC_LONG_LIVE_THE_NEW_FRESH", ModelSongAlbumEnum.DANIMAL_LUNARIA, i_flasToLoad:new Assets.Plugins.Eldemex.ModelFla[] { Assets.Plugins.Eldemex.ModelFlaEnum.JSB_BOSS1 });
    public static ModelSoundTrack BARRACUDA = ModelSoundTrackEnum.create("Barracuda", 4, "Noisestorm", "https://soundcloud.com/noisestorm", "mus_barracuda", "MUSIC_BARRACUDA", ModelSongAlbumEnum.MONSTER_CAT_BARRACUDA, i_flasToLoad: new Assets.Plugins.Eldemex.ModelFla[] { Assets.Plugins.Eldemex.ModelFlaEnum.JSB_INGAMEVISUALS_BOSSBARRACUDA });
    public static ModelSoundTrack NEW_GAME = ModelSoundTrackEnum.create("New Game", 4, "Nitro Fun", "https://soundcloud.com/nitrofun", "mus_new_game", "MUSIC_NEW_GAME", ModelSongAlbumEnum.NITRO_FUN_NEW_GAME, i_flasToLoad:new Assets.Plugins.Eldemex.ModelFla[] { Assets.Plugins.Eldemex.ModelFlaEnum.JSB_INGAMEVISUALS_BOSSNEWGAME });
    public static ModelSoundTrack CLOSE_TO_ME = ModelSoundTrackEnum.create("Close To Me", 4, "Sabrepulse", "https://soundcloud.com/sabrepulse/", "mus_close_to_me", "MUSIC_CLOSE_TO_ME", ModelSongAlbumEnum.SABRE_PULSE_CLOSE_TO_ME, i_flasToLoad:new Assets.Plugins.Eldemex.ModelFla[] { Assets.Plugins.Eldemex.ModelFlaEnum.JSB_INGAMEVISUALS_CLOSETOME });
    /// <summary>
    /// The two final-boss tracks load separate visual sets: FINALBOSS_1 here and FINALBOSS_2 for
    /// DESTROY_ANNIHILATE.
    /// </summary>
    public static ModelSoundTrack FINAL_BOSS = ModelSoundTrackEnum.create("Final Boss", 4, "Nitro Fun", "https://soundcloud.com/nitrofun", "mus_final_boss", "MUSIC_FINAL_BOSS", ModelSongAlbumEnum.NITRO_FUN_FINAL_BOSS, i_flasToLoad:new Assets.Plugins.Eldemex.ModelFla[] { Assets.Plugins.Eldemex.ModelFlaEnum.JSB_INGAMEVISUALS_FINALBOSS_1 });
    public static ModelSoundTrack DESTROY_ANNIHILATE = ModelSoundTrackEnum.create("Annihilate (Original Mix)", 4, "Destroid", "http://beatport.com/track/destroid-8-annihilate-original-mix/", "mus_destroy_annihilate", "MUSIC_DESTROY_ANNIHILATE", ModelSongAlbumEnum.DESTROY_ANNIHILATE, i_flasToLoad:new Assets.Plugins.Eldemex.ModelFla[] { Assets.Plugins.Eldemex.ModelFlaEnum.JSB_INGAMEVISUALS_FINALBOSS_2 });
    public static ModelSoundTrack TILL_ITS_OVER = ModelSoundTrackEnum.create("T'ill it's over", 4, "Tristam", "https://soundcloud.com/tristam", "mus_till_its_over", "MUSIC_TILL_ITS_OVER", ModelSongAlbumEnum.MONSTER_CAT_TILL_ITS_OVER, i_flasToLoad:new Assets.Plugins.Eldemex.ModelFla[] { Assets.Plugins.Eldemex.ModelFlaEnum.JSB_INGAMEVISUALS_TILLITSOVER });


    /// <summary>
    /// Builds the track, then looks up the raw name among the ids already in ALL; ModelSoundTrack
    /// upper-cases only its own name field. The lookup runs before the push, so a track can never
    /// match itself. Only ALL entries take part, so a name equal to NULL's id is not caught.
    /// </summary>
    public static ModelSoundTrack create(string name, int difficulty, string artist, string linkToArtist, string mp3URL ,string jsURL , ModelSongAlbum modelAlbum, Assets.Plugins.Eldemex.ModelFla[] i_flasToLoad = null)
    {
        ModelSoundTrack modelSoundTrack = new ModelSoundTrack(name, difficulty, artist, linkToArtist, mp3URL , jsURL , modelAlbum, i_flasToLoad);

        if (!ModelSoundTrackEnum.getFromId(name).isNull)
        {
            // Logging is the only reaction. Static initialization goes on, and the duplicate is
            // still appended below, so ALL keeps both and getFromId, scanning from index 0, keeps
            // returning the earlier one.
            UnityEngine.Debug.LogError("Duplicate ID");
        }

        // The push order fixes the index this track gets from getFromIndex and getIndexOf.
        ModelSoundTrackEnum.ALL.push(modelSoundTrack);
        return modelSoundTrack;
    }

    /// <summary>
    /// Returns the first entry, in registration order, whose id equals the argument, or NULL when
    /// none does. String == compares ordinally, so case and spacing matter: " Chronos" and
    /// "Chronos" are different keys.
    /// </summary>
    public static ModelSoundTrack getFromId(string id)
    {
        for (int i = 0; i < ModelSoundTrackEnum.ALL.length; i++)
        {
            ModelSoundTrack llModel = ModelSoundTrackEnum.ALL[i];
            if (id == llModel.id)
            {
                return llModel;
            }
        }

        return ModelSoundTrackEnum.NULL;
    }

    public static ModelSoundTrack getFromIndex(int index)
    {
        // Valid indexes run from 0 to count - 1. Anything outside that range, such as -1 or the
        // count itself, returns NULL instead of throwing.
        if (index >= ModelSoundTrackEnum.ALL.Length)
        {
            return ModelSoundTrackEnum.NULL;
        }
        else if (index < 0)
        {
            return ModelSoundTrackEnum.NULL;
        }
        // Index 0 gives MISSING_SONG, the first registered entry.
        return ModelSoundTrackEnum.ALL[index];
    }

    /// <summary>
    /// For registered tracks this is the inverse of getFromIndex, based on declaration order. NULL
    /// was never pushed, so it has no position in ALL.
    /// </summary>
    public static int getIndexOf(ModelSoundTrack modelSoundTrack)
    {
        return ModelSoundTrackEnum.ALL.IndexOf(modelSoundTrack);
    }


}
