/*
 * Bounces a MovieClip once: it moves down 40 units from its starting y at 1000 units per second,
 * then back up. It snaps to the start and removes itself from its actor. At 60 frames per second
 * each step is about 16.7 units, so the downward leg takes about three frames.
 */
using UnityEngine;

public class LogicMapVolcan_Entry_NodeFloat : ActorComponent
{
    private MovieClip movieClipToFloat;
    private int numBounce;
    private bool bounceDown;
    private float gotoPosY;
    private float initialPosY;

    public LogicMapVolcan_Entry_NodeFloat(MovieClip i_MovieClipToFloat)
    {
        movieClipToFloat = i_MovieClipToFloat;
        initialPosY = movieClipToFloat.y;
        numBounce = 0;
        bounceDown = true;
        // The target is fixed at construction, so the bounce depth is 40 units from where the clip
        // stood then.
        gotoPosY = initialPosY + 40;

    }

    override public void update()
    {
        base.update();

        if (bounceDown == true)
        {
            movieClipToFloat.y += Time.deltaTime * 1000;
            if (movieClipToFloat.y >= gotoPosY)
            {
                bounceDown = false;
            }
        }
        else
        {
            movieClipToFloat.y -= Time.deltaTime * 1000;
            if (movieClipToFloat.y <= initialPosY)
            {
                movieClipToFloat.y = initialPosY;
                // The component removes itself here, so each instance bounces only once.
                destroyAndRemoveFromActor();
            }
        }
    }
}
