/*
 * A chapter selection screen with a scrolling chapter list, a cursor, a song info panel, and
 * options and multiplayer join prompts. Previous and next input, or the list scroller's callbacks,
 * move the selection. Each refresh recomputes where the list should slide and where the scroll bar
 * thumb should sit, and update eases the thumb toward that spot. Confirming fades into the game
 * from the selected chapter, and back fades to the main menu with the story button selected.
 * Update handles no input while input is disabled or a popup is open.
 */
using Rewired;
using UnityEngine;

public class DEPRECATED_UI_StorySelect : UIOpenClose
{

    public ViewButtonTutoMainMenu optionsButtonTuto;

    public ViewMultiplayerJoin viewMultiplayerJoin;
    ViewChapterList viewChapterList;
    public ViewUICursorDynamicGroup viewUICursor;
    public EffectGotoEaseOutUI effectGoto;
    ViewSongInfo songInfo;
    LogicListScroll logicListScroll;
    /// <summary>
    /// Index of the first chapter whose position drives scrolling; with list y increasing by index,
    /// any earlier selection keeps the list at MIN_Y_LIST.
    /// </summary>
    public static int NUM_BEFORE_SCROLL = 8;
    /// <summary>
    /// Resting y of contentMc, and the highest the list target can go.
    /// </summary>
    int MIN_Y_LIST = 135;

    public MovieClip multiplayersMc
    {
        get
        {
            return (MovieClip)visual.getChildByName("multiplayersMc");
        }
    }

    public MovieClip multiplayersSwitchMc
    {
        get
        {
            return (MovieClip)visual.getChildByName("multiplayersSwitchMc");
        }
    }

    public MovieClip optionsMc
    {
        get
        {
            return (MovieClip)visual.getChildByName("optionsMc");
        }
    }

    public MovieClip contentMc
    {
        get
        {
            return (MovieClip)visual.getChildByName("contentMc");
        }
    }

    public MovieClip mcSongInfo
    {
        get
        {
            return (MovieClip)visual.getChildByName("mcSongInfo");
        }
    }

    public MovieClip scrollBar
    {
        get
        {
            return (MovieClip)visual.getChildByName("scrollBar");
        }
    }

    public DisplayObject scrollBar_Base
    {
        get
        {
            return visual.getChildByName("scrollBar_Base");
        }
    }

    public DEPRECATED_UI_StorySelect()
        : base(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.NULL, 1, 1)
    {
        optionsButtonTuto = new ViewButtonTutoMainMenu(this, optionsMc);
        viewMultiplayerJoin = new ViewMultiplayerJoin(this, multiplayersMc);
        multiplayersSwitchMc.visible = false;

        logicListScroll = new LogicListScroll();
        logicListScroll.selectUpCallback = new Callback(SelectElementUp);
        logicListScroll.selectDownCallback = new Callback(SelectElementDown);
        addComponent(logicListScroll);


        viewChapterList = new ViewChapterList(this, contentMc);
        viewUICursor = new ViewUICursorDynamicGroup(this, visual);


        refreshCursor();
        viewUICursor.animFromOutsideScreen();

        // The ease effect moves contentMc toward effectGoto.gotoPos, which refreshSCroll updates,
        // and ease.y sets its vertical easing.
        effectGoto = EffectGotoEaseOutUI.addToActor(this, contentMc.x, MIN_Y_LIST, contentMc);
        effectGoto.ease.y = 0.2f;
        screenHeight = 13 * ViewPlaylistSongList.DIST_BETWEEN_SONG;
        totalListHeight = contentMc.height;
        // Thumb scale is the 13-row screen height divided by the full list height, times 4.55.
        scrollBar.scaleY = screenHeight / totalListHeight * 4.55f;

        // Spreads the free track length over the entries past the scroll start, e.g. 20 chapters
        // give 20 - 8 - 1 = 11 steps.
        int totalVisibleIndex = viewChapterList.views.length - DEPRECATED_UI_StorySelect.NUM_BEFORE_SCROLL - 1;
        float fullScrollDist = scrollBar_Base.height - scrollBar.height * scrollBar.scaleY;
        indexStep = fullScrollDist / totalVisibleIndex;

        MainGame.instance.SetPresence(TextFactory.PS4_PRESENCE_IN_PRACTICE);

        songInfo = new ViewSongInfo(this, mcSongInfo);
        refresh();
    }

    /// <summary>
    /// Also switches the list scroller, so disabling input stops its up and down callbacks too.
    /// </summary>
    public override void enableInput(bool b)
    {
        base.enableInput(b);
        logicListScroll.enabled = b;
    }

    void ReactivateCursor()
    {
        refreshCursor();
        viewUICursor.animFromOutsideScreen();
        enableInput(true);
    }

    public override void update()
    {
        base.update();
        if (!isListeningToInput)
        {
            return;
        }
        if (hasAPopupUI())
        {
            return;
        }

        // The playlist add or remove action also confirms the chapter, but without the select
        // vibration.
        if (PlayerManager.instance.isActionDoneByAnyPlayer(ModelControlActionEnum.UI_ADD_REMOVE_SONG_PLAYLIST))
        {
            gotoToSelectedChapter();
            enableInput(false);
        }
        if (InputManager.inputOk())
        {
            gotoToSelectedChapter();
            PlayerManager.instance.SetSelectVibrationToAllPlayers();
            enableInput(false);
        }
        refreshCursor();
        if (InputManager.inputBack())
        {
            // The fade calls toMenu when it ends. Disabling input right away makes later frames
            // ignore input during the fade.
            EffectFlashColorFadeIn.create(0, 30, new Callback(toMenu));
            PlayerManager.instance.SetBackVibrationToAllPlayers();
            enableInput(false);
        }

        if (InputManager.inputPrevious())
        {
            // Unlike SelectElementUp and SelectElementDown, this path doesn't refresh
            // viewChapterList or animate the song info and dance.
            viewChapterList.btnGroup.selectPrev();
            ModelSoundEnum.playRandomUIMove();
            PlayerManager.instance.SetNavVibrationToAllPlayers();
            refresh();
        }
        if (InputManager.inputNext())
        {
            viewChapterList.btnGroup.selectNext();
            ModelSoundEnum.playRandomUIMove();
            PlayerManager.instance.SetNavVibrationToAllPlayers();
            refresh();
        }

        if (InputManager.inputOptions())
        {
            PlayerManager.instance.SetSelectVibrationToAllPlayers();
            new UI_OptionsNew();
        }

        updateScrollbar();
    }

    /// <summary>
    /// Called by logicListScroll. It refreshes the list and plays the song info and dance
    /// animations for the new selection.
    /// </summary>
    void SelectElementUp()
    {
        viewChapterList.btnGroup.selectPrev();
        viewChapterList.refresh();
        ModelSoundEnum.playRandomUIMove();
        PlayerManager.instance.SetNavVibrationToAllPlayers();
        songInfo.animNew();
        viewChapterList.animDanceSelected();
        refresh();
    }

    void SelectElementDown()
    {
        viewChapterList.btnGroup.selectNext();
        viewChapterList.refresh();
        ModelSoundEnum.playRandomUIMove();
        PlayerManager.instance.SetNavVibrationToAllPlayers();
        songInfo.animNew();
        viewChapterList.animDanceSelected();
        refresh();
    }

    void updateScrollbar()
    {
        // Moves the thumb halfway to its target each frame, e.g. from 142 toward 242 it goes to
        // 192, then 217.
        scrollBar.y += (scrollBarGotoY - scrollBar.y) * 0.5f;
    }

    /// <summary>
    /// Starts the fade and the cursor's select animation, and the chapter is read when the fade
    /// ends.
    /// </summary>
    void gotoToSelectedChapter()
    {
        FadeToInGame();
        viewUICursor.animSelect();


    }

    void FadeToInGame()
    {
        EffectFlashColorFadeIn.create(0, 30, new Callback(ToInGame));
    }

    void ToInGame()
    {
        // The level starts from whichever chapter is selected when the fade completes, then this
        // screen is destroyed.
        NormalLevelScene.StartFromChapter(viewChapterList.getChapterSelected());
        destroy();
    }

    void AddRemoveCurrentSong()
    {
    }

    void toMenu()
    {
        EffectFlashColor.create(0, 30);
        UI_MainMenu02 mainMenu = UI_MainMenu02.create();
        // Skips the menu's intro to its idle state and highlights the story mode button.
        mainMenu.skipToIdle();
        mainMenu.buttonGroup.selectButton(mainMenu.storyModeBtn);
        destroy();
    }

    public override void refresh()
    {
        base.refresh();
        ModelChapter chapter = viewChapterList.getChapterSelected();
        // Hides the song info panel when the selected chapter's song is NULL.
        mcSongInfo.visible = !chapter.modelSong.isNull;

        refreshCursor();
        refreshSCroll();
    }
    void refreshSCroll()
    {
        // The entry at NUM_BEFORE_SCROLL maps to 0 and the last entry to 1. E.g. with ys of 400
        // and 1000 and a selection at 700, startNormalized is 0.5 and the list target is 135 - 300
        // = -165.
        float startVisiblePositionY = viewChapterList.getViewAt(NUM_BEFORE_SCROLL).visual.y;
        float endVisiblePositionY = viewChapterList.getViewAt(viewChapterList.views.length - 1).visual.y;

        ViewBase selected = viewChapterList.getViewSelected();
        float startNormalized = (selected.visual.y - startVisiblePositionY) / (endVisiblePositionY - startVisiblePositionY);
        if (startNormalized < 0)
        {
            startNormalized = 0;
        }

        int index = 0;
        index = viewChapterList.btnGroup.getButtonIndex(viewChapterList.btnGroup.selectedButton);
        index -= NUM_BEFORE_SCROLL;
        float gotoY = MIN_Y_LIST - (selected.visual.y - startVisiblePositionY);
        if (gotoY > MIN_Y_LIST)
        {
            gotoY = MIN_Y_LIST;
        }
        effectGoto.gotoPos.y = gotoY;


        float randeVisible = scrollBar_Base.height - scrollBar.height * scrollBar.scaleY;

        // The thumb target starts at 142.5 and moves by startNormalized times the free track, the
        // base height minus the scaled thumb height.
        scrollBarGotoY = 142.5f + startNormalized * randeVisible;
    }

    /// <summary>
    /// Initial thumb target, replaced by the refresh the constructor runs.
    /// </summary>
    float scrollBarGotoY = 142f;



    public void refreshCursor()
    {
        // Does nothing while no chapter button is selected; otherwise it aims the cursor 12 units
        // right of the selected button, offset by contentMc.x.
        if (viewChapterList.btnGroup.selectedButton == null)
        {
            return;
        }
        viewUICursor.gotoX(viewChapterList.btnGroup.selectedButton.x + contentMc.x + 12);
        viewUICursor.gotoY(viewChapterList.getYOfSelected());
        viewUICursor.setEaseFromSelection();
    }

    /// <summary>
    /// Scroll bar sizing values, computed once in the constructor.
    /// </summary>
    float screenHeight;
    float totalListHeight;
    float indexStep;
}
