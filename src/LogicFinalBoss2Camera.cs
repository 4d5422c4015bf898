
/// <summary>
/// Drives the main camera's vertical position from a number tween: the constructor snaps the tween
/// to 0 and applies it at once, start registers the tween on the boss, and each update copies the
/// tween's value into the camera's py.
/// </summary>
public class LogicFinalBoss2Camera : ActorComponent
{

    public TweenNumberComponent tweenCam = new TweenNumberComponent();
    private BossFinal2 boss;

    public LogicFinalBoss2Camera(BossFinal2 pBoss)
    {
        boss = pBoss;
        tweenCam.gotoValue = 0;
        tweenCam.ease = 1;
        tweenCam.gotoQuick();

        CameraFlash.mainCamera.py = tweenCam.value;
        CameraFlash.mainCamera.update();
    }

    public override void start()
    {
        base.start();
        boss.addComponent(tweenCam);
    }

    public override void update()
    {
        base.update();

        CameraFlash.mainCamera.py = tweenCam.value;
    }

    public void goDown()
    {
    }

    public void goUp()
    {
    }

    public void goCenter()
    {
    }

    public void goCenterDown()
    {
    }
}
