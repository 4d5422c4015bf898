/*
 * Launches the player's equipped firework when its button is pressed, then ignores the button for
 * FIREWORK_DELAY seconds. While the delay runs, update only counts it down by frame time. Once the
 * delay reaches zero, a press spawns the firework effect at the hero's position and sets
 * fireworksActive. A frame without the press clears that flag.
 */
using UnityEngine;

public class HeroFireworkComponent : ActorComponent
{
    private Hero hero;
    private MetaPlayer myController;
    private float fireworkDelay = 0.0f;

    public bool fireworksActive = false;

    private const float FIREWORK_DELAY = 10f;

    public HeroFireworkComponent()
    {
    }

    override public void start()
    {
        base.start();
        hero = (Hero)actor;

        myController = PlayerManager.instance.getFromModel(hero.modelPlayer);

    }

    override public void update()
    {
        base.update();

        if(fireworkDelay <= 0.0f)
        {
            if(myController.isFireworkInput())
            {
                //Check if we have any fireworks to activate
                CreateFirework();
            }
            else
            {
                fireworksActive = false;
            }
        }else
        {
            fireworkDelay -= Time.deltaTime;
        }
    }

    public void CreateFirework()
    {
        ModelPlayerFirework fireworkModel = hero.metaPlayer.metaPlayerInfo.GetFirework();

        // Without a firework the delay stays at zero, so the button is checked again next frame.
        if (fireworkModel.isNull == false) {
            GameEffectPlayOnce firework = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, fireworkModel.fireworkAnimId, actor.px, actor.py);
            fireworkDelay = FIREWORK_DELAY;
            fireworksActive = true;
        }
    }

    public static HeroFireworkComponent addToActor(Actor actor)
    {
        HeroFireworkComponent component = new HeroFireworkComponent();
        actor.addComponent(component);
        return component;
    }
}
