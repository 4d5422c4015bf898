/*
 * Plays the VOLCAN_PART2_1 intro with a single PlayerJumpOnRock clip. When the checkpoint is
 * neither completed nor last entered, start hides the hero, turns off navigation and the map
 * cameras, and lets a follow on the clip's camFollowMc child drive the view. It then targets the
 * clip's last frame and hooks frame callbacks: 30 hides the hero, 459 stops the wave tilt, 460
 * plays the crack sound, 509 shows the hero, and the end restores navigation and cameras. While
 * yOverRock is set, update tilts and sinks childMc with the water; bump replays childMc.
 */
using UnityEngine;
using Assets.Plugins.jalvelix;

public class LogicMapVolcan_Part2_PlayerOnRock : ActorComponent {

    LogicMapVolcan_Part2 logicMapVolcan_Part2;
    MovieClip PlayerJumpOnRock;
    LogicGotoFrame logicGoto;

      LogicGotoFrame logicGotoBump;

    public LogicMapVolcan_Part2_PlayerOnRock(LogicMapVolcan_Part2 i_LogicMapVolcan_Part2, MovieClip i_PlayerJumpOnRock) :base()
    {
        this.logicMapVolcan_Part2 = i_LogicMapVolcan_Part2;
        this.PlayerJumpOnRock = i_PlayerJumpOnRock;

        logicGoto = new LogicGotoFrame(1, PlayerJumpOnRock);
        logicMapVolcan_Part2.actor.addComponent(logicGoto);

                    // Drives the nested childMc and is given its last frame as the target.
                    logicGotoBump = new LogicGotoFrame(childMc.totalFrames, childMc);

            logicMapVolcan_Part2.actor.addComponent(logicGotoBump);


        yOverRock = false;
        // Camera follow on camFollowMc, kept disabled until start runs the intro.
        this.logicCam = logicMapVolcan_Part2.actor.addComponent(new LogicCamFollowMovieClip(camFollowMc)) as LogicCamFollowMovieClip;
        logicCam.enabled = false;
    }

    public override void start()
    {
        base.start();
        MetaSongProgress metaLevel = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_PART2_1);
        if (!metaLevel.isCompleted() && !metaLevel.isLastEntered())
        {
            yOverRock = true;
            logicMapVolcan_Part2.logicNavigateInMap.enabled = false;
            logicMapVolcan_Part2.actorMapLogic.heroCursor.heroRenderer.Show(false);
            // The hidden hero is parked on nodeOut until frame 509 moves it.
            logicMapVolcan_Part2.logicNavigateInMap.quickPlaceHeroOnNode(logicMapVolcan_Part2.nodeOut);
            logicMapVolcan_Part2.actorMapLogic.cameraLogic.enabled = false;
            logicMapVolcan_Part2.actorMapLogic.cameraLogic.follow.enabled = false;
            logicMapVolcan_Part2.logicCamStatic.enabled = false;
            logicCam.enabled = true;
            logicCam.visual = camFollowMc;

            logicGoto.frame = logicGoto.visualMc.totalFrames;
            logicGoto.callbackOnReach = new Callback(endOfAnim);
            // Crack sound at frame 460, one frame after StopRockOver ends the tilt.
            LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Part2.actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_VOLCANO_GROUND_CRACK), 460, logicGoto.visualMc);

            LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Part2.actor, new Callback(StopRockOver), 459, logicGoto.visualMc);
            LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Part2.actor, new Callback(ShowPlayer), 509, logicGoto.visualMc);
            LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Part2.actor, new Callback(hidePlayer), 30, logicGoto.visualMc);


            // Every callback above is registered before the driver is enabled.
            logicGoto.enabled = true;
        }
    }

    void StopRockOver()
    {
        yOverRock = false;
    }

    public override void update()
    {
        base.update();
        checkForWaveY();
    }
 
    private void checkForWaveY()
    {
        if (yOverRock==false)
        {
            return;
        }
        if (platformMc==null)
        {
            return;
        }
        // Samples the water under the platform and 50 units to its left; the difference sets the
        // tilt. Example: y=200 and y2=210 give slope 10 and rotation -5.
        float y = logicMapVolcan_Part2.fxWater.getYat(PlayerJumpOnRock.x + platformMc.x);
        float y2 = logicMapVolcan_Part2.fxWater.getYat(PlayerJumpOnRock.x + platformMc.x-50);
        if (y == float.MinValue)
        {
            return;
        }
        float slope = (y2 - y);
        childMc.rotation = slope*-0.5f;
        gotoY = y;
        // dist is the gap between clip and water minus 10; childMc.y covers 10% of its distance to
        // dist each frame. Example: from 0 with dist 40, it goes to 4, then 7.6.
        float dist = Mathf.Abs( PlayerJumpOnRock.y-gotoY)-10f;
        childMc.y += (dist - childMc.y)*0.1f;
    }

    public MovieClip platformMc {
        // Looked up by name on every access; checkForWaveY returns early when it is null.
        get { return (MovieClip)PlayerJumpOnRock.getChildByName("platformMc"); }
    }

    public MovieClip childMc {
        get { return (MovieClip)platformMc.getChildByName("childMc"); }
    }

    bool yOverRock;

  

    float gotoY;

        LogicCamFollowMovieClip logicCam;
        public MovieClip camFollowMc {
        get { return (MovieClip)PlayerJumpOnRock.getChildByName("camFollowMc"); }
    }




    internal void bump()
    {
        // Restarts childMc from frame 1.
        logicGotoBump.visualMc.gotoAndPlay(1);

    }


       private void hidePlayer()
       {
           logicMapVolcan_Part2.actorMapLogic.heroCursor.heroRenderer.Show(false);
           logicMapVolcan_Part2.logicNavigateInMap.quickPlaceHeroOnNode(logicMapVolcan_Part2.nodeOut);

       }
        private void ShowPlayer()
        {
          logicMapVolcan_Part2.actorMapLogic.heroCursor.heroRenderer.Show(true);
        // Movement is stopped before the hero is placed, so the placement holds.
        logicMapVolcan_Part2.actorMapLogic.heroCursor.physicComponent.stopMovement();

           
            logicMapVolcan_Part2.logicNavigateInMap.quickPlaceHeroOnNode(logicMapVolcan_Part2.nodePart1.getFirst());
            // Copies the node's coordinates into px/py as well as placing the hero on the node.
            logicMapVolcan_Part2.actorMapLogic.heroCursor.px = logicMapVolcan_Part2.nodePart1.getFirst().x;
            logicMapVolcan_Part2.actorMapLogic.heroCursor.py = logicMapVolcan_Part2.nodePart1.getFirst().y;
        }

      /// <summary>
      /// Restores everything start turned off, except the hero display, which ShowPlayer already
      /// handled at frame 509.
      /// </summary>
      private void endOfAnim()
    {
        logicMapVolcan_Part2.logicNavigateInMap.enabled = true;
        logicMapVolcan_Part2.actorMapLogic.cameraLogic.enabled = true;
        logicMapVolcan_Part2.actorMapLogic.cameraLogic.follow.enabled = true;
        logicMapVolcan_Part2.logicCamStatic.enabled = true;
        logicCam.enabled = false;

    }
}
