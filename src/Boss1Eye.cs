/// <summary>
/// Fires squares from its actor at a random hero, adding a wobbling angle offset. update advances
/// the phase one degree per call and wraps it past 360. The offset is sin(phase) * 60 - 30, so it
/// swings between -90 and 30 degrees.
/// </summary>
public class Boss1Eye : ActorComponent
{
    public float angleOffset;
    public float angleOffsetRot;
    public Boss1Eye()
    {
        angleOffsetRot = 0;
        angleOffset = 0;
    }
    public override void update()
    {
        base.update();
        angleOffsetRot += 1;
        if ( angleOffsetRot > 360)
        {
            angleOffsetRot -= 360;
        }
        angleOffset = MyMath.mySin(angleOffsetRot) * 60 -30;
    }

    public void shootAtHero() {
        Actor hero = MainGame.instance.gameSceneManager.gameScene.getRandomHero();
        if (hero == null)
        {
            // With no hero to aim at, the square goes at a fixed 50 degrees.
            shootAt(50);
            return;
        }
        float rotation = MyMath.GetRotation(hero.px, actor.px, hero.py, actor.py);
        shootAt(rotation);
    }

    public void shootAt(float rotation) {
        Square s = Square.create();
        s.px = actor.px;
        s.py = actor.py;
        // Squares leave at speed 20 in the offset direction.
        s.physicComponent.vx =  MyMath.myCos(rotation + angleOffset) * 20;
        s.physicComponent.vy =  MyMath.mySin(rotation + angleOffset) * 20;
    }


    public static Boss1Eye addToActor(Actor actor) {
        Boss1Eye boss1Eye = new Boss1Eye();
        actor.addComponent(boss1Eye);
        return boss1Eye;
    }

}
