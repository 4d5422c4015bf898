/*
 * Moves the bird by setting the target of an eased goto component that start adds along with a
 * rotate effect and the attention component. While the attention component is enabled, update
 * turns movement off within 10 units of the target. The kickback methods give a quick sideways hop
 * with fade and squash.
 */
using UnityEngine;

public class LogicBirdMove : ActorComponent
{


    #region VARIABLES
    public LogicGotoEaseInOut logicGoto;
    public LogicBirdTryToGetAttention logicBirdAttention;
    FxBird fxBird;
    public EffectRotate effectRotate;
    #endregion

    #region INIT
    public LogicBirdMove(FxBird pFxBird)
    {
        fxBird = pFxBird;
    }
    public override void start()
    {
        base.start();
        effectRotate = EffectRotate.addToActor(actor);
        logicBirdAttention = actor.addComponent(new LogicBirdTryToGetAttention(fxBird)) as LogicBirdTryToGetAttention;
        logicGoto = actor.addComponent(new LogicGotoEaseInOut()) as LogicGotoEaseInOut;
        // The target starts at the current position, so the bird stays put until gotoPos is
        // called.
        logicGoto.pos.x = actor.px;
        logicGoto.pos.y = actor.py;
    }
    #endregion

    #region METHODS
    public void gotoPos(int x, int y)
    {
        logicGoto.pos.x = x;
        logicGoto.pos.y = y;
    }
    public void gotoPosWithOffsetBasedOnLook(int x, int y)
    {
        // Facing left aims 50 to the right of x, facing right 50 to the left; x 200 facing left
        // gives a target of 250.
        gotoPos(x + (fxBird.logicBirdLook.isLookingLeft()?50:-50),y);
    }

    public override void update()
    {
        base.update();
        if (logicBirdAttention.enabled)
        {
            // Pausing within 10 units matches the distance the attention component waits for
            // before it hops or switches sides.
            if (logicGoto.isDistLowerThan(10))
            {
                logicGoto.enabled = false;
            }
            else
            {
                logicGoto.enabled = true;
            }
        }
        else
        {
            logicGoto.enabled = true;
        }

    }

    public void kickbackSlow(int x)
    {
        // px moves by x at once and the kickback effect gets the opposite offset; the fade and
        // squash at half scale and two revolutions play over the hop.
        actor.px += x;
        EffectKickBack ekb = EffectKickBack.addToActor(actor, -x, 0);
        ekb.start();
        refresh();

        EffectFadeOut.addToActorWithPrct(actor, 5, 0xffffff, 0.5f);
        EffectSquash esq = EffectSquash.addToActor(actor);
        esq.numRevolution = 2;
        esq.xScaleMax *= 0.5f;
        esq.yScaleMax *= 0.5f;
    }

    public void kickbackAway()
    {
        if(fxBird.logicBirdLook.isLookingLeft())
        {
            // The shift is opposite to the facing: a bird looking left is pushed 50 to the right.
            kickbackSlow(50);
        }
        else
        {
            kickbackSlow(-50);
        }
    }

    #endregion
}
