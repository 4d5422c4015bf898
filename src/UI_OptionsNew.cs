/*
 * Runs an options menu: a vertical group of buttons picks which page of a content panel is shown,
 * and a cursor follows either the selected button or the selected control inside that panel. The
 * constructor registers the buttons in click order, hooks the list scroller's up and down
 * callbacks to move the selection, and holds input back until a timer fires. Each frame, update
 * checks ok and back while the panel is not focused. refresh turns the selected button into a page
 * number and moves the cursor. destroy removes the blur layer and shows the background again.
 */
using System;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.galdetra.effect;
using UnityEngine;

public class UI_OptionsNew : UIOpenClose
{
    private ViewOptionContent viewOptionsContent;
    private ViewUICursorDynamicGroup viewUICursor;
    private EffectObject blurBgd;
    private LogicListScroll listScroll;

    /// <summary>
    /// Buttons sit in the order initButton adds them, so index 0 is settingsBtn, and selectNext and
    /// selectPrev walk that order.
    /// </summary>
    public ButtonSelectGroup buttonGroup = new ButtonSelectGroup();

    /// <summary>
    /// Scratch point that setPosOfCursor resets and fills on each call and refreshCursor then
    /// reads.
    /// </summary>
    private Point pos = new Point();

    public UI_OptionsNew()
        : base(ModelFlashAnimationEnum.UI_OPTIONSNEW_ANIM, 30, 35)
    {
        viewUICursor = new ViewUICursorDynamicGroup(this, visual);
        viewUICursor.gotoY(settingsBtn.y);
        viewUICursor.animFromOutsideScreen();
        viewUICursor.otherPlayerGotFast = true;
        viewOptionsContent = new ViewOptionContent(this, panelContainerMc);
        viewOptionsContent.scrollSpeed = 0.5f;
        viewOptionsContent.CloseContentCallback = new Callback(ContentClosed);
        listScroll = new LogicListScroll();
        listScroll.disabledByPopups = false;
        listScroll.selectDownCallback = new Callback(OnSelectDown);
        listScroll.selectUpCallback = new Callback(OnSelectUp);
        addComponent(listScroll);
        initButton(settingsBtn, onFocusPanelMouse);
        initButton(controlsBtn, doNothing);
        initButton(casualModeBtn, onFocusPanelMouse);
        // When this is false creditsBtn never joins buttonGroup, so keyboard navigation skips it
        // and it gets no click handler.
        if (!VersionInfo.isPromoVersionType())
        {
            initButton(creditsBtn, doNothing);
        }
        initButton(closeBtn, close);
        contentMc.gotoAndStop(1);
        new ViewButtonTutoOptions(this, optionsTutoMc2);
        buttonGroup.selectButtonFromIndex(0);
        renderComponent.animView.addChildOnNewParent(DefaultMainGame.UI_CONTAINER_ABOVE);
        blurBgd = new EffectObject();
        DefaultMainGame.UI_CONTAINER_BLUR.addChildAt(blurBgd, 0);

        // Input stays off until the 200 timer runs EnableInput, so input arriving while the menu
        // opens is not handled.
        isListeningToInput = false;
        CallbackTimerEffect.addWaitCallFctToActor(this, this.EnableInput, 200f, false);
    }

    private void EnableInput()
    {
        isListeningToInput = true;
    }

    private void disableBtn(ButtonSelect b)
    {
        buttonGroup.removeButton(b);
        b.select();
        ((DisplayObjectContainer)b).getChildAt(((DisplayObjectContainer)b).numChildren - 1).alpha = 0.3f;
        setActiveVisible(b, false);
    }

    /// <summary>
    /// Keyboard path: plays a sound and refreshes, while the mouse path below only clears the
    /// panel's selected control.
    /// </summary>
    private void onFocusPanel()
    {
        viewOptionsContent.focusOnPanel();
        ModelSoundEnum.playUIOkSoundSmall();
        refresh();
    }

    private void onFocusPanelMouse()
    {
        viewOptionsContent.focusOnPanel();
        // With no selected control, setPosOfCursor falls back to x 44 at the menu button's y.
        viewOptionsContent.unselectButton();
    }

    protected override void onIdle()
    {
        base.onIdle();
        refresh();
    }

    public override void destroy()
    {
        // The blur layer comes off its container before base.destroy runs.
        DefaultMainGame.UI_CONTAINER_BLUR.removeChild(blurBgd);
        blurBgd.Destroy();
        blurBgd = null;
        base.destroy();
        UI_Background.show();
    }

    protected void initButton(ButtonSelect b, Action fctOnClick)
    {
        registerClickWithCallback(b, new Callback<ButtonSelect, Action>(selectAndCall, b, fctOnClick));
        buttonGroup.addButton(b);
    }

    /// <summary>
    /// The button is selected and the view refreshed before the click action runs, so focusOnPanel
    /// acts on the page that is already shown.
    /// </summary>
    private void selectAndCall(ButtonSelect btn, Action fctOnClick)
    {
        buttonGroup.selectButton(btn);
        viewUICursor.setEaseFromSelection();
        ModelSoundEnum.playRandomUIMove();
        PlayerManager.instance.SetNavVibrationToAllPlayers();
        refresh();
        if (fctOnClick != null)
        {
            fctOnClick();
        }
    }

    private void doNothing()
    {
    }

    /// <summary>
    /// Page numbers: settings 1, controls 2, casual mode 3, credits 4, close 0.
    /// </summary>
    public override void refresh()
    {
        base.refresh();
        if (buttonGroup.selectedButton == settingsBtn)
        {
            viewOptionsContent.show(1);
        }
        if (buttonGroup.selectedButton == controlsBtn)
        {
            viewOptionsContent.show(2);
        }
        if (buttonGroup.selectedButton == casualModeBtn)
        {
            viewOptionsContent.show(3);
        }
        if (buttonGroup.selectedButton == creditsBtn)
        {
            viewOptionsContent.show(4);
        }
        if (buttonGroup.selectedButton == closeBtn)
        {
            viewOptionsContent.show(0);
        }

        refreshCursor();
    }

    private void refreshCursor()
    {
        // When the panel is focused the cursor sits 17 left of the selected control, otherwise at
        // x 44 beside the selected menu button.
        if (viewOptionsContent.isPanelActived())
        {
            setPosOfCursor();
            viewUICursor.gotoX(pos.x - 17f);
            viewUICursor.gotoY(pos.y);
        }
        else
        {
            viewUICursor.gotoX(44f);
            viewUICursor.gotoY(buttonGroup.selectedButton.y);
        }
    }

    /// <summary>
    /// Adds the x and y of the selected control and of each parent up to and including contentMc.
    /// Example: a control at (10,5) in a panel at (100,20) inside contentMc at (200,50) gives
    /// (310,75), so the cursor x is 293. If the parent chain ends in null before contentMc, the
    /// loop breaks and only the parents it reached are added.
    /// </summary>
    private void setPosOfCursor()
    {
        pos.x = 0f;
        pos.y = 0f;
        MovieClip movieClip = viewOptionsContent.getSelectedBtn();
        if (movieClip == null)
        {
            pos.x = 44f;
            pos.y = buttonGroup.selectedButton.y;
            return;
        }
        while (movieClip != contentMc)
        {
            if (movieClip == null)
            {
                break;
            }
            pos.x += movieClip.x;
            pos.y += movieClip.y;
            movieClip = movieClip.parent as MovieClip;
        }

        if (movieClip != null)
        {
            pos.x += movieClip.x;
            pos.y += movieClip.y;
        }
    }

    public override void close()
    {
        // The content panel closes and the manager refreshes before the cursor animates out.
        base.close();
        viewOptionsContent.close();
        UIBase.manager.refresh();
        viewUICursor.animGoOutside();
        ModelSoundEnum.playUIBackSound();
    }

    public override void update()
    {
        base.update();

        if (!isListeningToInput)
            return;

        // While the panel is focused, only the cursor is tracked here and the menu's ok and back
        // keys are not checked. Because this returns before the markers are hidden, the active
        // marker shown on ok stays visible.
        if (viewOptionsContent.isPanelActived())
        {
            refreshCursor();
            return;
        }

        viewOptionsContent.focusOnPanelIfNeeded();
        // Every frame all active markers are hidden, and only an ok press shows the selected one
        // again.
        setActiveVisibleOnAll(false);

        if (InputManager.inputOk())
        {
            viewUICursor.setEaseFromSelection();
            setActiveVisible(buttonGroup.selectedButton, true);
            onOk();
            PlayerManager.instance.SetSelectVibrationToAllPlayers();
        }

        if (InputManager.inputBack() || InputManager.inputOptions())
        {
            close();
            PlayerManager.instance.SetBackVibrationToAllPlayers();
        }
    }

    /// <summary>
    /// Settings and casual mode move focus into the panel, close closes the menu, and controls and
    /// credits have no ok action here.
    /// </summary>
    private void onOk()
    {
        if (buttonGroup.selectedButton == settingsBtn)
        {
            onFocusPanel();
        }
        if (buttonGroup.selectedButton == controlsBtn)
        {
        }
        if (buttonGroup.selectedButton == casualModeBtn)
        {
            onFocusPanel();
        }
        if (buttonGroup.selectedButton == closeBtn)
        {
            close();
        }
    }

    private void OnSelectDown()
    {
        // Menu selection only moves when the panel is not focused or has no selected control. In
        // both cases refresh still runs.
        if (!viewOptionsContent.isPanelActived() || viewOptionsContent.getSelectedBtn() == null)
        {
            buttonGroup.selectNext();
            viewUICursor.setEaseFromSelection();
            ModelSoundEnum.playRandomUIMove();
            PlayerManager.instance.SetNavVibrationToAllPlayers();
        }

        refresh();
    }

    private void OnSelectUp()
    {
        if (!viewOptionsContent.isPanelActived() || viewOptionsContent.getSelectedBtn() == null)
        {
            buttonGroup.selectPrev();
            viewUICursor.setEaseFromSelection();
            ModelSoundEnum.playRandomUIMove();
            PlayerManager.instance.SetNavVibrationToAllPlayers();
        }

        refresh();
    }

    /// <summary>
    /// Called by viewOptionsContent when its content closes, so the cursor returns to the menu.
    /// </summary>
    private void ContentClosed()
    {
        refreshCursor();
    }

    private void setActiveVisibleOnAll(bool isVisible)
    {
        for (var i = 0; i < buttonGroup.Length; i++)
        {
            var b = buttonGroup.getButton(i);
            setActiveVisible(b, isVisible);
        }
    }

    private void setActiveVisible(ButtonSelect btn, bool isVisible)
    {
        var activeOfBtn = getActiveOfBtn(btn);
        if (activeOfBtn != null)
        {
            activeOfBtn.visible = isVisible;
        }
    }

    /// <summary>
    /// Gives null for a null button or when the button has no MovieClip child named "activeMc".
    /// </summary>
    public MovieClip getActiveOfBtn(ButtonSelect b)
    {
        if (b == null)
        {
            return null;
        }
        MovieClip movieClip = ((DisplayObjectContainer)b).getChildByName("activeMc") as MovieClip;
        return movieClip;
    }

    /// <summary>
    /// These properties look up the child by name on every access. A child of another type throws
    /// on the cast, and a missing child gives null.
    /// </summary>
    public ButtonSelect settingsBtn => (ButtonSelect)((DisplayObjectContainer)visual).getChildByName("settingsBtn");

    public ButtonSelect controlsBtn => (ButtonSelect)((DisplayObjectContainer)visual).getChildByName("controlsBtn");

    public ButtonSelect casualModeBtn => (ButtonSelect)((DisplayObjectContainer)visual).getChildByName("casualModeBtn");

    public ButtonSelect creditsBtn => (ButtonSelect)((DisplayObjectContainer)visual).getChildByName("creditsBtn");

    public ButtonSelect closeBtn => (ButtonSelect)((DisplayObjectContainer)visual).getChildByName("closeBtn");

    public MovieClip optionsTutoMc => (MovieClip)((DisplayObjectContainer)visual).getChildByName("optionsTutoMc");

    /// <summary>
    /// The tutorial clip is the child of the same name inside the outer optionsTutoMc.
    /// </summary>
    public MovieClip optionsTutoMc2 => (MovieClip)((DisplayObjectContainer)optionsTutoMc).getChildByName("optionsTutoMc");

    public MovieClip contentMc => (MovieClip)((DisplayObjectContainer)visual).getChildByName("contentMc");

    /// <summary>
    /// This container, inside contentMc, is handed to ViewOptionContent as the panel's root.
    /// </summary>
    public MovieClip panelContainerMc => (MovieClip)((DisplayObjectContainer)contentMc).getChildByName("panelContainerMc");
}
