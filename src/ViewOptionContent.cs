/*
 * Hosts at most one option panel at a time, chosen by a panel id. show destroys the current panel
 * and builds the new one, refreshes it, re-parents this view's clip under the panel's animation
 * view, and fades the panel in with its input off. Showing the same id again only refreshes the
 * panel. focusOnPanel and focusOnPanelIfNeeded hand input to the panel, while close and destroy
 * tear it down.
 */
using UnityEngine;

public class ViewOptionContent : ViewBase {

	private int crntPanelId;
	private UIOption_Panel crntPanel;

	public const int PANEL_NONE = 0;
	public const int PANEL_SETTINGS = 1;
    public const int PANEL_CONTROLS = 2;
    public const int PANEL_CASUALMODE = 3;
	public const int PANEL_CREDITS = 4;
	public const int PANEL_DEBUG = 5;
	/// <summary>
	/// The *_CONTENT names are aliases for the panel ids, so either set can be passed to show.
	/// </summary>
	public const int EMPTY_CONTENT = PANEL_NONE;
	public const int SETTINGS_CONTENT = PANEL_SETTINGS;
	public const int CONTROLS_CONTENT = PANEL_CONTROLS;
	public const int ASSIST_MODE_CONTENT = PANEL_CASUALMODE;
	public const int CREDITS_CONTENT = PANEL_CREDITS;

    LogicAlphaOnOff logicAlpha;

	public Callback CloseContentCallback;
	public float scrollSpeed = 1;


	public ViewOptionContent(Actor pActor, DisplayObject pVisual)	: base(pActor, pVisual) { 
		visualMc.gotoAndStop(1);
	}

	override public void destroy() { 
		base.destroy();
		destroyCurrentPanel();
    }
    
    public void show(int i = PANEL_NONE)
	{
        Debug.Log("crntPanelId/" + crntPanelId + "/" + i);
        // For the same id the existing panel is refreshed rather than rebuilt, so it keeps its
        // state; showing PANEL_NONE twice does nothing.
        if (this.crntPanelId == i) {
			if (crntPanel != null) {
				this.crntPanel.refresh();
			}
			
			return;
		}
		// The id is stored before the PANEL_NONE return, so a later show(PANEL_NONE) takes the
		// same-id branch.
		this.crntPanelId = i;

		this.destroyCurrentPanel();
		if (i == PANEL_NONE)
		{
			return ;
		}

		// createPanel maps ids 1 to 5 to panel types, and PANEL_DEBUG falls back to the settings
		// panel outside debug builds.
		this.crntPanel = this.createPanel(i);
		this.crntPanel.screenToRefresh = this.screen;

		this.crntPanel.refresh();
        // Every panel except credits gets a kick-back of -15 on x as it appears.
        if (crntPanelId != PANEL_CREDITS)
        {
            EffectKickBack.addToActor(this.crntPanel, -15, 0);
        }

		// The panel starts fully transparent with input off. The alpha logic added below fades it
		// in, and focusOnPanel turns its input on later.
		crntPanel.visual.alpha = 0;
		crntPanel.enableInput(false);

		this.visualMc.y = 0;

        logicAlpha = new LogicAlphaOnOff(crntPanel.visual);
        logicAlpha.easeSpeed = 0.1f;
        logicAlpha.isOn = true;



        // visualMc is moved under the panel's animation view, so this view's clip follows the
        // panel.
        this.crntPanel.renderComponent.animView.addChildOnNewParent(visualMc);

        crntPanel.addComponent(logicAlpha);
    }

    public void close() {
		show(PANEL_NONE);
	}

    public bool isPanelActived()
    {
        if (crntPanel == null) return false;
        return crntPanel.isListeningToInput;
    }

	void destroyCurrentPanel() {

		if (crntPanel != null) {
			crntPanel.destroy();
			crntPanel = null;
		}
	}

	UIOption_Panel createPanel(int i) {
		switch (i) {
		case PANEL_SETTINGS: return this.createSettings();
		case PANEL_DEBUG: return this.createDebug();
		case PANEL_CONTROLS: return this.createControls();
		case PANEL_CASUALMODE: return this.createCasualMode();
		case PANEL_CREDITS: return new UI_Options_Credits();
		default:
			return null;
		}
	}

    UIOption_Panel createDebug()
    {
        if (!VersionInfo.isDebug)
        {
            return createSettings();
        }
        UI_Options_PanelDebug debugPanel = new UI_Options_PanelDebug(this);
        return debugPanel ;
    }

    UIOption_Panel createCasualMode()
    {
        return new UI_Options_CasualMode(this);
    }

    UIOption_Panel createSettings() {

		UI_Options_Settings panel = new UI_Options_Settings (this);
		return panel;
	}

	UIOption_Panel createControls() {

		UI_Options_Controls_Simple panel = new UI_Options_Controls_Simple (this);
		return panel;
	}

    

    internal void unselectButton()
    {
        if (this.crntPanel == null) return;

        crntPanel.unselectButton();
    }

    internal void focusOnPanelIfNeeded()
    {
        // Acts only after mouse input, and only for an existing panel that is not yet listening.
        // It then gives the panel input and clears its selected button.
        if (!KeyManager.lastInputWasMouse) return;

        if (this.crntPanel == null) return;

        if (this.crntPanel.isListeningToInput) return;

        focusOnPanel();
        unselectButton();
    }

    override public void refresh() { 
		base.refresh();

		if (this.crntPanel != null)
		{
			this.crntPanel.refresh();
		}
    }

    public ButtonSelect getSelectedBtn()
    {
        if (this.crntPanel == null) return null;

        return crntPanel.getSelectedButton();
    }


    public void focusOnPanel() {
		if (this.crntPanel == null) return;
        crntPanel.enableInput(true);

        // Input stays on only when the panel has a selected button; otherwise it is switched off
        // again.
        if (crntPanel.getSelectedButton() == null)
        {
            crntPanel.enableInput(false);
        }
    }

}
