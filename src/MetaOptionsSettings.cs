/*
 * Holds audio, video, language and accessibility settings and saves them as one flat Hashtable.
 * The volume setters clamp to 0..1 and push the values to JukeBox at once. decode restores each
 * present key, then applies the language, cleans the screen resolution and applies sound and
 * video. nextLanguage changes the global TextFactory language and refreshes the affected screens.
 */
using System.Collections;

public class MetaOptionsSettings
{
	public bool epilepsySafe;
	public bool colorBlind;
	public bool photosensitiveMode;
	public bool assistModeEnabled;
	public bool stopAskingAssistMode;
	public float sfxVolume;
	public float musicVolume;
	public MetaScreenInfo metaScreenInfo = new MetaScreenInfo();
    /// <summary>
    /// The only setting that defaults to on; the other flags start false and both volumes start at
    /// 1.
    /// </summary>
    public bool rumbleEnabled = true;
	public ModelLanguage selectedLanguage = ModelLanguageEnum.NULL;

	private Hashtable saveData = new Hashtable();

	public MetaOptionsSettings()
	{
		this.sfxVolume = 1f;
		this.musicVolume = 1f;
	}

	public void setMusicVolume(float value)
    {
		this.musicVolume = value;
		// Out-of-range values are clamped, e.g. 1.3 becomes 1 and -0.2 becomes 0.
		if (this.musicVolume < 0)
        {
			this.musicVolume = 0;
        }
		if (this.musicVolume > 1)
		{
			this.musicVolume = 1;
		}
		applySoundSettings();
	}
    public void setSfxVolume(float value)
    {
		this.sfxVolume = value;
		if (sfxVolume < 0)
        {
			this.sfxVolume = 0;
        }
		if (sfxVolume > 1)
        {
			this.sfxVolume = 1;
		}
		applySoundSettings();
    }

    public void addMusicVolume(int mod)
    {
		// Each step is 0.05, e.g. 0.5 with mod -2 gives 0.4, and 0.98 with mod 1 gives 1.03, which
		// is clamped to 1.
		this.setMusicVolume(this.musicVolume + mod * 0.05f);
    }
    public void addSfxVolume(int mod)
    {
		this.setSfxVolume(this.sfxVolume + mod * 0.05f);
	}

	public void initializeDisplayInfo()
	{
		this.metaScreenInfo.copyFromCurrentScreen();
	}

	public void toggleFullscreen()
    {
		this.metaScreenInfo.toggleFullscreen();
    }

	public void nextLanguage(int mod)
	{
		// The stage, the animation cache and five UI screen types are told of the change so they
		// redraw their text in the new language.
		TextFactory.CRNT_LANG = ModelLanguageEnum.getNext(TextFactory.CRNT_LANG, mod);
		this.selectedLanguage = TextFactory.CRNT_LANG;
		MainGame.stage.ReportLanguageChanged();
		AnimationManager.factoryCache.reportLangChanged();
		UIBase.manager.refreshAll(typeof(UI_PauseNew));
		UIBase.manager.refreshAll(typeof(UI_OptionsNew));
		UIBase.manager.refreshAll(typeof(UI_OptionsMap));
		UIBase.manager.refreshAll(typeof(UI_MainMenu02));
		UIBase.manager.refreshAll(typeof(UI_MainMenu02_Challenge));
	}

    public Hashtable encode()
    {
        this.saveData["sfxVolume"] = this.sfxVolume;
        this.saveData["musicVolume"] = this.musicVolume;
        saveData["metaScreenInfo"] = this.metaScreenInfo.encode();
		saveData["modelLanguage"] = this.getLangStrNoHodor();
		saveData["epilepsySafe"] = this.epilepsySafe;
		saveData["colorBlind"] = this.colorBlind;
		saveData["rumbleEnabled"] = this.rumbleEnabled;
		saveData["photosensitiveMode"] = this.photosensitiveMode;
		saveData["assistModeEnabled"] = this.assistModeEnabled;
		saveData["stopAskingAssistMode"] = this.stopAskingAssistMode;

		return this.saveData;
	}

    /// <summary>
    /// Null and isHodor languages are saved as the NULL id, so such a selection is not restored on
    /// reload.
    /// </summary>
    private string getLangStrNoHodor()
    {
        if (selectedLanguage == null)
        {
			return ModelLanguageEnum.NULL.id;
        }

		if (this.selectedLanguage.isHodor())
		{
			return ModelLanguageEnum.NULL.id;
		}
		return this.selectedLanguage.id;
	}

    public void decode(Hashtable loadData)
	{
		if (loadData == null)
		{
			return;
		}

		// Loaded volumes are stored as read, without the setters' clamp, and only reach JukeBox
		// through applySoundSettings at the end.
		if (loadData.Contains("sfxVolume"))
		{
			this.sfxVolume = loadData["sfxVolume"].myParseFloat();
		}
		if (loadData.Contains("musicVolume"))
		{
			this.musicVolume = loadData["musicVolume"].myParseFloat();
		}
		if (loadData.Contains("metaScreenInfo"))
		{
			this.metaScreenInfo.decode(loadData["metaScreenInfo"] as Hashtable);
		}
		if (loadData.Contains("modelLanguage"))
		{
			this.selectedLanguage = ModelLanguageEnum.getFromId(loadData["modelLanguage"].ToString());

		}
		if (loadData.Contains("epilepsySafe"))
        {
			this.epilepsySafe = loadData["epilepsySafe"].myParseBool();
		}

		if (loadData.Contains("colorBlind"))
		{
			this.colorBlind = loadData["colorBlind"].myParseBool();
		}
		if (loadData.Contains("rumbleEnabled"))
        {
			this.rumbleEnabled = loadData["rumbleEnabled"].myParseBool();
        }

		if (loadData.Contains("photosensitiveMode"))
        {
			this.photosensitiveMode = loadData["photosensitiveMode"].myParseBool();
        }

		if (loadData.Contains("assistModeEnabled"))
        {
			this.assistModeEnabled = loadData["assistModeEnabled"].myParseBool();
		}
		if (loadData.Contains("stopAskingAssistMode"))
		{
			this.stopAskingAssistMode = loadData["stopAskingAssistMode"].myParseBool();
		}


        //if NULL, don't change it, since it's initialized with the first lang possible
        if (!this.selectedLanguage.isNull)
		{
			// An isHodor language stays in selectedLanguage but is not made current.
			if (!this.selectedLanguage.isHodor())
			{
				TextFactory.CRNT_LANG = this.selectedLanguage;
			}
		}


        // The resolution is corrected before applyVideoSettings, so an invalid saved size is not
        // applied.
        metaScreenInfo.cleanToBestResolutionIfInvalid();
		this.applySoundSettings();
		this.applyVideoSettings();
	}

    public void applyVideoSettings()
    {
		this.metaScreenInfo.applySettingsIfDifferent();
	}

	public void applySoundSettings()
	{
		// Writes the static JukeBox volumes, which the setters and decode rely on to make changes
		// audible.
		JukeBox.MUSIC_VOLUME = this.musicVolume;
		JukeBox.SFX_VOLUME = this.sfxVolume;
	}
}
