/// <summary>
/// Holds every song album as a static field and offers lookups by generated id and by position.
/// Each create call names the album "album" plus the current count of ALL, so ids follow
/// declaration order rather than the icon numbers. Static initializers run in order, which is why
/// ALL is declared first. NULL, with empty strings and icon -1, is made with the constructor, so it
/// is not in ALL and is returned when a lookup fails.
/// </summary>
public class ModelSongAlbumEnum
{
    public static VectorFlash<ModelSongAlbum> ALL = new VectorFlash<ModelSongAlbum>();
    public static ModelSongAlbum NULL = new ModelSongAlbum(string.Empty, string.Empty, string.Empty, -1);

    public static ModelSongAlbum MONSTER_CAT = create("Monster Cat", "----", 1);
    public static ModelSongAlbum NITRO_FUN_CHEAT_CODES = create("Cheat Codes", "---", 2);
    public static ModelSongAlbum NITRO_FUN_FINAL_BOSS= create("Final Boss", "---", 3);
    public static ModelSongAlbum NITRO_FUN_NEW_GAME = create("New Game", "---", 4);
    public static ModelSongAlbum MONSTER_CAT_BARRACUDA = create("Barracuda", "----", 5);
    public static ModelSongAlbum OMNITICA= create("Xenosphere", "----", 6);
    public static ModelSongAlbum TRY_THIS = create("Try This", "----", 7);
    public static ModelSongAlbum PLESCO_UNLOCKED = create("Plesco Unlocked", "----", 8);
    public static ModelSongAlbum SABRE_PULSE_CLOSE_TO_ME = create("Close To Me", "----", 9);
    public static ModelSongAlbum SABRE_PULSE_FIRST_CRUSH = create("First Crush", "----", 10);
    public static ModelSongAlbum SABRE_PULSE_TERMINATION_SHOCK = create("Termination SHock", "----", 11);
    public static ModelSongAlbum SHIROBON_INTO_THE_ZONE = create("Into the Zone", "----", 12);
    public static ModelSongAlbum SILVA_HOUND_COOL_FRIENDS = create("Cool Friends", "----", 13);
    public static ModelSongAlbum TOKYO_MACHINE_HYPE = create("Hype", "----", 14);
    public static ModelSongAlbum MONSTER_CAT_TILL_ITS_OVER = create("T'ill it's over", "----", 15);
    public static ModelSongAlbum AVENZA_WICKED = create("Wicked", "----", 16);
    public static ModelSongAlbum BIG_GIANT_CIRCLE_GLORY_DAYS = create("Glory Days", "----", 17);
    public static ModelSongAlbum BOSS_FIGHT = create("Caps On, Hats Off", "----", 18);
    public static ModelSongAlbum CARDI_LYCANTHROPY = create("Lycanthropy", "----", 19);
    public static ModelSongAlbum CHIPZEL_SPECTRA = create("Spectra", "----", 20);
    public static ModelSongAlbum DANIMAL_ROOTS = create("Roots", "----", 21);
    public static ModelSongAlbum DANIMAL_LUNARIA = create("Lunaria", "----", 22);
    public static ModelSongAlbum DANIMAL_PARALLEL_PROCESSING = create("Parallel Processing", "----", 23);
    public static ModelSongAlbum DEVIN_MARTIN_FATAL_PLUS = create("Fatal Plus", "----", 24);
    public static ModelSongAlbum DESTROY_ANNIHILATE = create("The Invasion", "----", 25);
    public static ModelSongAlbum OMNITICA_GET_REELISTIC = create("Get Reelistic", "----", 26);
    public static ModelSongAlbum KUBBI_EMBER = create("Ember", "----", 27);
    public static ModelSongAlbum MORTAL_KOMBAT_OST = create("Mortal Kombat OST", "----", 28);
    public static ModelSongAlbum NINETYNINE_LIVES = create("Press Start", "----", 29);
    public static ModelSongAlbum KUBBI_SLEET = create("Sleet", "----", 30);
    public static ModelSongAlbum MONSTERCAT_TRY_THIS = create("Try This", "----", 31);
    public static ModelSongAlbum TRISTAM_ONCE_AGAIN = create("Once again", "----", 32);
    public static ModelSongAlbum ZEF_GAMBIT = create("Gambit", "----", 33);
    public static ModelSongAlbum KEVVVIIINNN = create("MU OST", "----", 34);
    public static ModelSongAlbum SHAWN_DALEY_PAPER_DOLLS = create("Paper Dolls", "----", 35);
	/// <summary>
	/// The icon 999 breaks the running sequence, but the id still follows position. This entry is
	/// "album35", and the next one gets "album36" with icon 36, while every earlier entry has an
	/// icon one above its position.
	/// </summary>
	public static ModelSongAlbum KUBBI_SINGLES_2012 = create("Sleet", "----", 999);
    public static ModelSongAlbum NINETYNINE_LIVES_COUNT_FIVE = create("Ninety9Lives", "---", 36);
    public static ModelSongAlbum FANTOMENK = create("FantomenK", "---", 37);
    public static ModelSongAlbum SUGAR_RUSH_EP = create("Sugar Rush EP", "---", 38);
    #region Methods
    /// <summary>
    /// Only the generated id is checked for duplicates. Names and icons are not, and some names
    /// here repeat.
    /// </summary>
    public static ModelSongAlbum create(string name, string date, int icon)
    {
        // The count is read before the push, so the first album is "album0" and the last of the 39
        // is "album38". Inserting an entry mid-list shifts every later id.
        string id = "album" + ALL.length;
        ModelSongAlbum module = new ModelSongAlbum(id, name, date, icon);

        // A clash only logs an error and the album is still added, and getFromId would then return
        // the first one with that id.
        if(!(getFromId(id).isNull))
        {
            UnityEngine.Debug.LogError("Duplicate ID!");
        }

        ALL.push(module);
        return module;
    }

    /// <summary>
    /// Linear scan comparing id strings by content; it returns the first match or NULL.
    /// </summary>
    public static ModelSongAlbum getFromId(string id)
    {
        for (int i = 0; i < ALL.length; i++)
        {
            ModelSongAlbum mAlbum = ALL[i];
            if (id == mAlbum.id)
            {
                return mAlbum;
            }
        }
        return NULL;
    }

    /// <summary>
    /// Bounds-checked position lookup: an index past the end or below zero returns NULL instead of
    /// throwing. getFromIndex(0) is the first declared album.
    /// </summary>
    public static ModelSongAlbum getFromIndex(int index)
    {
        if (index >= ALL.Length)
        {
            return NULL;
        }
        if (index < 0)
        {
            return NULL;
        }
        return ALL[index];
    }

    /// <summary>
    /// Returns 39 with the albums declared here, not counting NULL.
    /// </summary>
    public static int getNum()
    {
        return ALL.length;
    }
    #endregion
}
