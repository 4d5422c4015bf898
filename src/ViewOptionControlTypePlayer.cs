/// <summary>
/// Lets one player choose no control, keyboard or controller, through three choice views built over
/// the none, key and controller buttons, plus a remap button. refresh highlights the choice that
/// matches the player's current control type and shows the remap button only when the player can
/// remap. update acts on an OK press according to the selected button and then refreshes the whole
/// UI through UIBase.manager.
/// </summary>
public class ViewOptionControlTypePlayer : ViewBase
{
    public ButtonSelect noneBtn
    {
        get { return (ButtonSelect)visual.getChildByName("noneBtn"); }
    }
    public ButtonSelect keyBtn
    {
        get { return (ButtonSelect)visual.getChildByName("keyBtn"); }
    }
    public ButtonSelect controllerBtn
    {
        get { return (ButtonSelect)visual.getChildByName("controllerBtn"); }
    }
    public ButtonSelect remapBtn
    {
        get { return (ButtonSelect)visual.getChildByName("remapBtn"); }
    }
    public ViewOptionControlType viewOptionControlTypeNone;
    public ViewOptionControlType viewOptionControlTypeKey;
    public ViewOptionControlType viewOptionControlTypeController;
    
    
    public ModelPlayer modelPlayer;

    public ViewOptionControlTypePlayer(Actor pActor, DisplayObject pVisual, ModelPlayer pModelPlayer)
                                                        :
                                                base(pActor, pVisual)
    {
        this.modelPlayer = pModelPlayer;
        this.viewOptionControlTypeNone       = new ViewOptionControlType(this.screen, this.noneBtn);
        this.viewOptionControlTypeKey        = new ViewOptionControlType(this.screen, this.keyBtn);
        this.viewOptionControlTypeController = new ViewOptionControlType(this.screen, this.controllerBtn);
        
        this.viewOptionControlTypeNone.modelPlayerControlType        = ModelPlayerControlTypeEnum.NONE;
        this.viewOptionControlTypeKey.modelPlayerControlType         = ModelPlayerControlTypeEnum.KEY;
        this.viewOptionControlTypeController.modelPlayerControlType  = ModelPlayerControlTypeEnum.CONTROLLER;
    }

    
    override public void refresh()
    {
        base.refresh();
        // The MetaPlayer is looked up from the model on each refresh and update instead of being
        // cached.
        MetaPlayer metaPlayer = PlayerManager.instance.getFromModel(this.modelPlayer);
        this.viewOptionControlTypeNone.isActive       = metaPlayer.modelPlayerControlType.isNone();
        this.viewOptionControlTypeKey.isActive        = metaPlayer.modelPlayerControlType.isKey();
        this.viewOptionControlTypeController.isActive = metaPlayer.modelPlayerControlType.isController();

        this.viewOptionControlTypeNone.refresh();
        this.viewOptionControlTypeKey.refresh();
        this.viewOptionControlTypeController.refresh();

        this.remapBtn.visible = metaPlayer.canRemap();
    }
    
    
    override public void update()
    {
        base.update();
        MetaPlayer metaPlayer = PlayerManager.instance.getFromModel(this.modelPlayer);
        
        if(InputManager.inputOk())
        {

            if(this.viewOptionControlTypeNone.visualBtn.isSelected)
            {

                // The first player cannot be switched to no control. Instead, the panel shakes and
                // blinks, a hit sound plays, and the control type stays unchanged.
                if(this.modelPlayer.isFirstPlayer())
                {
                    EffectShakeUI.addToActor(this.screen, viewOptionControlTypeNone.panelMc, 15, 0);
                    EffectBlinking.addToActorWithSpecificMc(this.screen, viewOptionControlTypeNone.panelMc, 10, 0xff0000);
                    ModelSoundEnum.playRandomHit();
                }
                else
                {
                    // Any assigned controller is released before the control type is set to none.
                    metaPlayer.unassignController(true);
                    metaPlayer.setControlType(ModelPlayerControlTypeEnum.NONE);
                }
            }
            if(this.viewOptionControlTypeKey.visualBtn.isSelected)
            {
                metaPlayer.setControlType(ModelPlayerControlTypeEnum.KEY);
            }
            if(this.viewOptionControlTypeController.visualBtn.isSelected)
            {
                // Choosing controller opens a popup that asks for a new controller and disables
                // this screen. onNo enables the screen again.
                UI_PopUpNewController.createPressOnNewController(new Callback(this.onYes),new Callback(this.onNo));
                this.screen.enabled=false;
            }

            // The remap button asks the controls options screen to move focus to the remap panel.
            if(this.remapBtn.isSelected)
            {
                (this.screen as UI_Options_Controls).focusOnControlRemap1Onesec();
            }


            // Runs after every OK press, even one that changed nothing, so all views show the
            // current control type.
            UIBase.manager.refresh();
        }


    }

    private void onYes()
    {
       
    }
    private void onNo()
    {
        this.screen.enabled=true;
    }
}
