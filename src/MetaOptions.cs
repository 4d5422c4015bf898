/*
 * Holds the difficulty choice and the option settings. encode saves only the jukebox state and the
 * settings, so difficulty is not stored.
 */
using System.Collections;

public class MetaOptions
{
    public static int DIFFICULTY_NORMAL = 0;
    public static int DIFFICULTY_HARD = 1;
    public static int DIFFICULTY_EXPERT= 2;

	public int difficulty = DIFFICULTY_NORMAL;

	public MetaOptionsSettings metaOptionsSettings = new MetaOptionsSettings();

    private Hashtable objData = new Hashtable();

    public MetaOptions()
    {
    }
    public int getDifficultyFrame()
    {
        // Maps 0, 1 and 2 to frames 1, 2 and 3.
        return this.difficulty + 0 + 1;
    }

    public Hashtable encode()
    {
        // The jukebox singleton's state is saved inside the options section.
        this.objData["jukebox"] = JukeBox.getInstance().encode();
        this.objData["metaOptionsSettings"] = this.metaOptionsSettings.encode();

        return this.objData;
    }

    public void decode(Hashtable obj)
    {
        if (obj == null)
        {
            return;
        }


        // Missing sections are skipped.
        if (obj.Contains("jukebox"))
        {
            JukeBox.getInstance().decode((Hashtable)obj["jukebox"]);
        }
        if (obj.Contains("metaOptionsSettings"))
        {
            this.metaOptionsSettings.decode((Hashtable)obj["metaOptionsSettings"]);
        }



    }

	

	public bool isDifficultyNormal()
	{
		return this.difficulty == DIFFICULTY_NORMAL; //Equality
	}

	public bool isDifficultyExpert()
	{
		return this.difficulty == DIFFICULTY_EXPERT; //Equality
	}

    public bool isDifficultyHard()
    {
		return this.difficulty == DIFFICULTY_HARD; //Equality
	}

	public bool isDifficultyAllowWarning()
    {
		// True for any difficulty other than expert, including values outside the three constants.
		return !isDifficultyExpert();
	}
}
