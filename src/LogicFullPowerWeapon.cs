/*
 * Gives a hero a full-power weapon pair: a spread weapon that auto-fires FullPowerAmmo at
 * Enemy.allCollision each time a timer completes, and a laser weapon for FullPowerAmmoLazer. The
 * constructor builds the timer and both weapons and subscribes to the hero's spawn messages. start
 * then attaches the three sub-components to the actor. Auto-fire and lazerAtk run only while this
 * component is enabled, but a "lazer" spawn message fires the laser without that check.
 */
using UnityEngine;


public class LogicFullPowerWeapon : ActorComponent
{

	LogicListenToSpawnMsg listen;

	Point directionShootBoss = new Point();
	Point directionShootUp = new Point(0, -1);

	float speedShot = 10;
	float speedShotLazer;

	WeaponSpreadComponent weaponComponent = new WeaponSpreadComponent();
	WeaponSpreadComponent weaponComponentLazer = new WeaponSpreadComponent();

	SimpleTimer simpleTimer;

	Hero hero;

	public LogicFullPowerWeapon(Hero pHero)
	{
		this.hero = pHero;

		simpleTimer = new SimpleTimer	();
		// One auto shot per timer cycle of length 5, because checkToAutoShoot resets the timer
		// after each shot.
		simpleTimer.waitMax = 5;

		listen = LogicListenToSpawnMsg.addToActor(pHero);
		listen.onReceiveMsg.addCallback(new Callback(onMsg));


		weaponComponent = new WeaponSpreadComponent();
		weaponComponent.targets = Enemy.allCollision;
		weaponComponent.ammoClass = typeof(FullPowerAmmo);
		weaponComponent.angle = 1;
		weaponComponent.ammoNum = 1;

		weaponComponentLazer = new WeaponSpreadComponent();
		weaponComponentLazer.targets = Enemy.allCollision;
		weaponComponentLazer.ammoClass = typeof(FullPowerAmmoLazer);
		weaponComponentLazer.angle = 1;
		weaponComponentLazer.ammoNum = 1;

	}

	public override void start()
	{
		base.start();

		actor.addComponent(weaponComponent);
		actor.addComponent(weaponComponentLazer);
		actor.addComponent(simpleTimer);
	}

	public override void destroyAndRemoveFromActor()
	{
		base.destroyAndRemoveFromActor();


		// Each field is nulled after teardown, so a repeated call skips whatever is already gone.
		if (listen!=null)
		{
			listen.destroyAndRemoveFromActor();
			listen = null;
		}

		if (weaponComponent!=null)
		{
			weaponComponent.destroyAndRemoveFromActor();
			weaponComponent = null;
		}

		if (weaponComponentLazer!=null)
		{
			weaponComponentLazer.destroyAndRemoveFromActor();
			weaponComponentLazer = null;
		}

		if (simpleTimer!=null)
		{
			simpleTimer.destroyAndRemoveFromActor();
			simpleTimer = null;
		}
	}

	void onMsg()
	{
		receiveMsg(listen.lastMsg);
	}

	void receiveMsg(string lastMsg)
	{
		switch(lastMsg)
		{
			// Any other message string is ignored.
			case "lazer":
			shootLazer();
			break;
		}

	}

	public override void update()
	{
		base.update();

		if (!canShoot())
		{
			return;
		}

		updateDirectionShoot();
		checkToAutoShoot();

	}

	void checkToAutoShoot()
	{
		if (!simpleTimer.isCompleted())
		{
			return;
		}

		simpleTimer.reset();

		shootAmmo();
	}

	void updateDirectionShoot()
	{
		// The default is straight up (0, -1), which stays in place when no boss exists.
		directionShootBoss.x = 0;
		directionShootBoss.y = -1;

		Actor boss = getBoss();

		if (boss == null)
		{
			return;
		}

		directionShootBoss.x = boss.px-actor.px;
		directionShootBoss.y = boss.py-actor.py;
		// This gives a unit vector toward the boss: a boss at (300, 400) relative to the actor
		// gives (0.6, 0.8).
		directionShootBoss.normalize(1);

	}

	void shootAmmo()
	{
		// Velocity is direction times speed, so (0, -1) * 10 gives (0, -10).
		weaponComponent.shoot(directionShootUp.x * speedShot, directionShootUp.y * speedShot);
	}

	void shootLazer()
	{
		weaponComponentLazer.shoot(directionShootUp.x * speedShotLazer, directionShootUp.y * speedShotLazer);
	}


	public Actor getBoss()
	{
		// The as cast yields null when no BossFinal2 is present.
		BossFinal2 boss = MainGame.instance.gameSceneManager.gameScene.enemyManager.getFirst(typeof(BossFinal2)) as BossFinal2;

		return boss;
	}

	public void lazerAtk()
	{

		if (!canShoot())
		{
			return;
		}

		shootLazer();

		// The kickback is applied only when the laser actually fired.
		EffectKickBack.addToActor(actor, 0, 50);

		
	}

	bool canShoot()
	{
		if (!enabled)
		{
			return false;
		}


		return true;
	}
}
