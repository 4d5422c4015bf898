/// <summary>
/// Acts as a shared event hub through the static instance: gameplay code calls a Register method,
/// which raises the matching event so that every subscribed ribbon tracker can update its counters.
/// Each Register method checks for subscribers first and does nothing without them. Apart from the
/// events, the only state is a death counter, which lets the first-death event fire once until
/// Clear resets it.
/// </summary>
public class RegisterManager
{
    /// <summary>
    /// Public counter that Clear sets back to zero alongside numDeath.
    /// </summary>
    public int numRewind;

    // CALLBACK

    public delegate void RibbonCallback(ModelPlayer pModelPlayer);
    public delegate void RibbonTimeCallback(ModelPlayer pModelPlayer, float elapsedTime);
    public delegate void RibbonPositionCallback(ModelPlayer pModelPlayer, float px, float py);
    public delegate void RibbonMoveCallback(ModelPlayer pModelPlayer, Point moveVector);
    public delegate void RibbonHealthCallback(ModelPlayer pModelPlayer, float currentHealth);
    /// <summary>
    /// Carries the acting player, the player acted upon and a position, as used for resurrections.
    /// </summary>
    public delegate void RibbonActionOnAnotherPlayerCallback(ModelPlayer pModelPlayer, ModelPlayer pTargetPlayer, float px, float py);    


    /// <summary>
    /// Single shared hub; its events hold a reference to each subscriber until it unsubscribes, so
    /// trackers must pair every += with -= or they keep receiving events.
    /// </summary>
    public static RegisterManager instance = new RegisterManager();

    /// <summary>
    /// Deaths raised since the last Clear, counted whether or not anyone listens.
    /// </summary>
    private int numDeath;

    
    /// <summary>
    /// Call before tracking a new session so FirstDeathCallback can fire again; events and their
    /// subscribers are left untouched.
    /// </summary>
    public void Clear()
    {
        this.numDeath = 0;
        this.numRewind = 0;
    }

    public event RibbonCallback DashCallback;
    public void RegisterDash(ModelPlayer pModelPlayer)
    {
        // Raising an event that has no subscribers would throw a NullReferenceException, hence
        // this check in every Register method.
        if (this.DashCallback != null)
        {
            this.DashCallback(pModelPlayer);
        }
    }

    public event RibbonHealthCallback HitCallback;
    public void RegisterHit(ModelPlayer pModelPlayer, float currentHp)
    {
        if (this.HitCallback != null)
        {
            this.HitCallback(pModelPlayer, currentHp);
        }
    }

    public event RibbonCallback DashHitCallback;
    public void RegisterDashHit(ModelPlayer pModelPlayer)
    {
        if (this.DashHitCallback != null)
        {
            this.DashHitCallback(pModelPlayer);
        }
    }

    public event RibbonCallback FirstHitCallback;
    public void RegisterFirstHit(ModelPlayer pModelPlayer)
    {
        if (this.FirstHitCallback != null)
        {
            this.FirstHitCallback(pModelPlayer);
        }
    }

    public event RibbonMoveCallback MoveCallback;
    public void RegisterMove(ModelPlayer pModelPlayer, Point pMoveVector)
    {
        if (this.MoveCallback != null)
        {
            this.MoveCallback(pModelPlayer, pMoveVector);
        }
    }

    public event RibbonCallback DeathCallback;
    public event RibbonCallback FirstDeathCallback;
    /// <summary>
    /// DeathCallback fires on every call, FirstDeathCallback only on the first call after Clear:
    /// deaths one, two and three bring numDeath to 1, 2 and 3, and only the first passes the check
    /// below.
    /// </summary>
    public void RegisterDeath(ModelPlayer pModelPlayer)
    {
        if (this.DeathCallback != null)
        {
            this.DeathCallback(pModelPlayer);
        }

        this.numDeath++;
        if (this.numDeath > 1) return;
        if (this.FirstDeathCallback != null)
        {
            this.FirstDeathCallback(pModelPlayer);
        }
    }

    public event RibbonCallback GhostOutOfTheScreenCallback;
    public void RegisterGhostFloatOutOfTheScreen(ModelPlayer pModelPlayer)
    {
        if (this.GhostOutOfTheScreenCallback != null)
        {
            this.GhostOutOfTheScreenCallback(pModelPlayer);
        }
    }

    public event RibbonTimeCallback DangerZoneCallback;
    public void RegisterPlayerInDangerZone(ModelPlayer pModelPlayer, float pElapsedTime)
    {
        if (this.DangerZoneCallback != null)
        {
            this.DangerZoneCallback(pModelPlayer, pElapsedTime);
        }
    }

    public event RibbonActionOnAnotherPlayerCallback ResurectPlayerCallback;
    public void RegisterPlayerResurect(ModelPlayer pModelPlayer, ModelPlayer pTargetPlayer, float px, float py)
    {
        if (this.ResurectPlayerCallback != null)
        {
            this.ResurectPlayerCallback(pModelPlayer, pTargetPlayer, px, py);
        }
    }

    public event RibbonCallback CheckPointReachedCallback;
    public event RibbonCallback LastCheckPointReachedCallback;
    /// <summary>
    /// Exactly one of the two events fires, chosen by isLastCheckpoint.
    /// </summary>
    public void RegisterCheckpoint(ModelPlayer pModelPlayer, bool isLastCheckpoint)
    {
        if (!isLastCheckpoint)
        {
            if (this.CheckPointReachedCallback != null)
            {
                this.CheckPointReachedCallback(pModelPlayer);
            }
        }
        
        if (isLastCheckpoint)
        {
            if (this.LastCheckPointReachedCallback != null)
            {
                this.LastCheckPointReachedCallback(pModelPlayer);
            }
        }
    }


    public event RibbonCallback NoMovementCallback;
    public void RegisterNoMovement(ModelPlayer pModelPlayer)
    {
        if (this.NoMovementCallback != null)
        {
            this.NoMovementCallback(pModelPlayer);
        }
    }

    public event RibbonPositionCallback positionCallback;
    public void RegisterPlayerPosition(ModelPlayer pModelPlayer, float px, float py)
    {
        if (this.positionCallback != null)
        {
            this.positionCallback(pModelPlayer, px, py);
        }
    }
}
