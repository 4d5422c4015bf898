/*
 * Copies the local controller's move axes and dash button into the hero's HeroControl each update,
 * and logs the move to RegisterManager. The MetaPlayer is looked up in start from the hero's
 * player model, so that model must be set before start.
 */
using UnityEngine;


public class HeroInputLocal : ActorComponent
{
    public MetaPlayer metaPlayer;
    public Hero hero;
    public float thresholdDead = 0.3f;

    public HeroInputLocal()
    {

    }

    override public void start()
    {
        base.start();
        hero = (Hero)actor;
        metaPlayer = PlayerManager.instance.getFromModel(hero.modelPlayer);
    }

    override public void update()
    {
        base.update();
        listenToController();
    }

    private void listenToController()
    {
        // HeroControl treats any nonzero component as movement, so these values decide isMoving
        // directly.
        hero.controlComponent.moveInput.x = getHorizontalAxisInput();
        hero.controlComponent.moveInput.y = getVerticalAxisInput();
        RegisterManager.instance.RegisterMove(hero.modelPlayer, hero.controlComponent.moveInput);
        hero.controlComponent.isDashing = isDashingInput();

    }

    private void applyThreshold()
    {
        // Per axis, values whose magnitude is below thresholdDead become zero.
        if (MathFlash.abs(hero.controlComponent.moveInput.x) < thresholdDead) hero.controlComponent.moveInput.x = 0;
        if (MathFlash.abs(hero.controlComponent.moveInput.y) < thresholdDead) hero.controlComponent.moveInput.y = 0;
    }

    public float getHorizontalAxisInput()
    {
        return metaPlayer.getAxisOfAction(ModelControlActionEnum.AXIS_MOVE_X);
    }

    public float getVerticalAxisInput()
    {
        return metaPlayer.getAxisOfAction(ModelControlActionEnum.AXIS_MOVE_Y);
    }

    public bool isDashingInput()
    {
        return metaPlayer.isDashingInput();
    }

    public static HeroInputLocal addToActor(Actor actor)
    {
        HeroInputLocal component = new HeroInputLocal();
        actor.addComponent(component);
        return component;
    }
}
