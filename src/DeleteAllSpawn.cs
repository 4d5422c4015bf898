/// <summary>
/// Registers with the enemy manager and, on every update after the base update, calls destroy on
/// that same enemy manager.
/// </summary>
public class DeleteAllSpawn : Spawn
{
    public DeleteAllSpawn()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
    }
    public override void setRandomPos()
    {
    }
    public override void update()
    {
        base.update();
        MainGame.instance.gameSceneManager.gameScene.enemyManager.destroy();
    }
    
    public static DeleteAllSpawn create()
    {
        return new DeleteAllSpawn();
    }
}
