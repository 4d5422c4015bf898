/*
A cheat to handle shaking
*/
public class CamShakeEffect : Spawn
{
    public CamShakeEffect()
    {
        // Registered with the enemy manager like the other effect spawns. It destroys itself in
        // its first update, so all its work happens in applyParams.
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
    }
    public override void setRandomPos()
    {
    }
    public override void update()
    {
        base.update();
        destroy();
    }

    public override void applyParams(MetaSpawnParamGroup metaParams)
    {
        base.applyParams(metaParams);
        float strenghtWhenOn = metaParams.getPosition().xAsNumber();
        float frequencyWhenOn = metaParams.getPosition().yAsNumber();
        // The position parameter carries two plain numbers: x is the shake strength and y its
        // frequency. The shake goes on the camera's actorForTransform, not on this spawn.
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, strenghtWhenOn, frequencyWhenOn);
    }
    public static CamShakeEffect create()
    {
        return new CamShakeEffect();
    }
}
