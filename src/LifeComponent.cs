/// <summary>
/// Tracks hit points for an actor: every change goes through addHp, which caps hp at maxHp but sets
/// no lower bound, so hp can go negative and isDead is true at zero or below.
/// </summary>
public class LifeComponent : ActorComponent
{
    public float maxHp = 10;
    public float hp = 10;

    public LifeComponent()
    {
    }

    public void addHp(float mod)
    {
        this.hp += mod;

        if (this.hp > this.maxHp)
        {
            this.hp = this.maxHp;
        }
    }

    public void damage(float dmg)
    {
        addHp(-dmg);
    }

    public void heal(float prct)
    {
        // prct is a fraction of maxHp: heal(0.25) with maxHp 10 adds 2.5.
        addHp(maxHp * prct);
    }

    public void healToMax()
    {
        // Adding the full maxHp and letting the cap clip it brings hp to exactly maxHp from any
        // value in range, which IsFullHealth's exact comparison relies on.
        this.addHp(this.maxHp);
    }

    public bool isDead
    {
        get
        {
            return this.hp <= 0;
        }

    }

    public float hpPrct
    {
        get
        {
            // Returns 0 when maxHp is 0, so no division by zero; otherwise hp 3 of 10 gives 0.3.
            if (this.maxHp == 0)
            {
                return 0;
            }
            return this.hp / this.maxHp;
        }
    }
    public static LifeComponent addToActor(Actor actor, int maxHp)
    {
        LifeComponent lInst = new LifeComponent();
        lInst.maxHp = maxHp;
        lInst.hp = maxHp;
        actor.addComponent(lInst);

        return lInst;
    }

    public bool IsFullHealth()
    {
        return this.hp == this.maxHp;
    }
}
