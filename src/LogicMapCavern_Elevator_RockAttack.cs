/// <summary>
/// Drops one rock on an elevator node. The constructor adds the component to the map's actor, shows
/// an X target at the node, starts a light constant camera shake and queues ShootRock after 60
/// steps. ShootRock replaces the target with a one-shot falling rock effect, whose end calls
/// AfterFallingRock. That callback stops the light shake, adds a strong shake and a break effect,
/// applies the map's Attack to the node and removes this component.
/// </summary>
public class LogicMapCavern_Elevator_RockAttack:ActorComponent
{
    private LogicMapCavern_Elevator logicMap;

    private MetaMapNode nodeToAttack;

    private GameEffect xTarget;

    private EffectShakeConstant constantShake;

        public LogicMapCavern_Elevator_RockAttack(LogicMapCavern_Elevator i_LogicMap, MetaMapNode i_NodeToAttack)
    {
        logicMap = i_LogicMap;
        logicMap.actor.addComponent(this);
		nodeToAttack = i_NodeToAttack;

        this.xTarget = GameEffect.createFx(CameraFlashContainers.instance.backgroundVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_TARGET_X_CAVERN , nodeToAttack.x, nodeToAttack.y);

	    CallbackWaitEffect.addWaitCallbackToActor(logicMap.actor, new Callback(ShootRock), 60);

        this.constantShake = EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera, 5, 5);
    }
    private void ShootRock()
    {

        this.xTarget.destroy();
        this.xTarget = null;
        GameEffect xDeconstruct = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_FALLING_ROCK_CAVERN, nodeToAttack.x, nodeToAttack.y);
       xDeconstruct.renderComponent.animView.addEndCallback( new Callback(AfterFallingRock));
    }

    private void AfterFallingRock()
    {
        constantShake.destroyAndRemoveFromActor();
	    EffectShake.addToActor(CameraFlash.mainCamera, 50, 50);
        GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual,  Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_FALLING_ROCK_BREAK_CAVERN, nodeToAttack.x, nodeToAttack.y);
	    logicMap.Attack(nodeToAttack);

         this.destroyAndRemoveFromActor();
    }
}
