
/*
 * Clamps its actor on each update inside the main camera's field-of-view rectangle, inset 20 units
 * on every side. The sum of the offsets that the camera's shake and kickback components are
 * currently applying is subtracted from all four edges before clamping. The constructor is
 * private, so addToActor is the way to create and attach this component.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;




public class LogicLockToCamBounds : ActorComponent
{
    /// <summary>
    /// Reused on each call rather than allocating a Point per frame; GetShakeOffset returns this
    /// same instance every time.
    /// </summary>
    private Point      m_shakeOffset;


    // Constructor
    private LogicLockToCamBounds()
    {
        m_shakeOffset = new Point();
    }


    // Overrides
    public override void update()
    {
        base.update();

        int     l_offsetLeft   = 20;
        int     l_offsetTop    = 20;

        Point l_shakeOffset = GetShakeOffset();

        // Example: boundsFOV.left of 0 with a shake x of 3 gives l_left = 0 + 20 - 3 = 17.
        float   l_left      = CameraFlash.mainCamera.boundsFOV.left   + l_offsetLeft - l_shakeOffset.x;
        float   l_right     = CameraFlash.mainCamera.boundsFOV.right  - l_offsetLeft - l_shakeOffset.x;
        float   l_top       = CameraFlash.mainCamera.boundsFOV.top    + l_offsetTop  - l_shakeOffset.y;
        float   l_bottom    = CameraFlash.mainCamera.boundsFOV.bottom - l_offsetTop  - l_shakeOffset.y;


        // Left is checked before right, so if the view is narrower than 40 units the actor ends up
        // at l_right.
        if (actor.px < l_left)      actor.px = l_left;
        if (actor.px > l_right)     actor.px = l_right;

        if (actor.py < l_top)       actor.py = l_top;
        if (actor.py > l_bottom)    actor.py = l_bottom;
    }


    // Private methods
    private Point GetShakeOffset()
    {
        m_shakeOffset.x = 0;
        m_shakeOffset.y = 0;
        VectorFlash<ActorComponent> l_components = CameraFlash.mainCamera.components;
        // Offsets from every matching camera component add up, so two simultaneous shakes both
        // count.
        for (int i = 0; i < l_components.Length; i++)
        {
            EffectShake          l_shake   = l_components[i] as EffectShake;
            EffectKickBack       l_kickBack   = l_components[i] as EffectKickBack;
            EffectKickBackElastic       l_kickBackElastic   = l_components[i] as EffectKickBackElastic;
            if (l_shake != null)
            {
                m_shakeOffset.x += l_shake.shakeAppliedX;
                m_shakeOffset.y += l_shake.shakeAppliedY;
            }
            if (l_kickBack != null)
            {
                m_shakeOffset.x += l_kickBack.kickbackAppliedX;
                m_shakeOffset.y += l_kickBack.kickbackAppliedY;
            }
            if (l_kickBackElastic != null)
            {
                m_shakeOffset.x += l_kickBackElastic.kickbackAppliedX;
                m_shakeOffset.y += l_kickBackElastic.kickbackAppliedY;
            }
        }
        return m_shakeOffset;
    }

    // Static methods
    public static LogicLockToCamBounds addToActor(Actor actor)
    {
        LogicLockToCamBounds l_lockToCam = new LogicLockToCamBounds();
        actor.addComponent(l_lockToCam);
        return l_lockToCam;
    }
}
