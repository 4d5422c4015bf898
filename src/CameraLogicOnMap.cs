/*
 * Keeps the main camera following the hero cursor with a vertical offset of -100 and eases its
 * zoom. A tween on the map actor holds the zoom, and update applies its value to the camera only
 * when it has changed.
 */
using UnityEngine;

public class CameraLogicOnMap : ActorComponent
{
    ActorMapLogic actorLogic;
    public FollowActorComponent follow;
    public TweenNumberComponent zoomEase;

    public CameraLogicOnMap(ActorMapLogic pActorLogic)
    {
        actorLogic = pActorLogic;
        follow = FollowActorComponent.addToActor(CameraFlash.mainCamera, actorLogic.heroCursor);
        follow.offsetY = -100;
        zoomEase = (TweenNumberComponent) actorLogic.addComponent(new TweenNumberComponent());
        zoomEase.gotoValue = 1;
        zoomEase.value = 1;
        zoomEase.ease = 0.0015f;
        // Snaps the camera onto the hero so that it starts in place rather than sliding in.
        CameraFlash.mainCamera.px = follow.actorToFollow.px;
        CameraFlash.mainCamera.py = follow.actorToFollow.py;
    }

    public void refreshZoomFromCamera()
    {
        zoomEase.value = CameraFlash.mainCamera.zoomScale;
    }

    public void zoomAt(float scale)
    {
        // Starting the tween from the camera's real zoom makes the ease begin from the current
        // view.
        refreshZoomFromCamera();
        zoomEase.gotoValue = scale;
    }

    public void quickZoom(float scale)
    {
        // Setting value and target alike leaves the tween nothing to ease.
        zoomEase.gotoValue = scale;
        zoomEase.value = scale;
        CameraFlash.mainCamera.zoom(scale);
    }

    public void gotoHeroQuick()
    {
        follow.actorToFollow = actorLogic.heroCursor;
        follow.quickGoto();
    }

    public void followHero()
    {
        follow.actorToFollow = actorLogic.heroCursor;
    }

    public override void update()
    {
        base.update();
        if (zoomEase.hasChanged)
        {
            CameraFlash.mainCamera.zoom(zoomEase.value);
        }

    }
}
