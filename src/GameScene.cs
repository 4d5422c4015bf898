/*
 * Base scene that owns the camera and six actor managers (enemies, heroes, items, ammo, logic,
 * effects) and steps them in that fixed order. start creates them, so it must run before update or
 * destroy. The scene manager calls update and then startNewChildren while the scene is enabled.
 * pause toggles enabled, skips frame updates of the visual container and zeroes game speed.
 * Lookups search the managers in creation order.
 */
using System;

public class GameScene {

    /// <summary>
    /// Set in the constructor, so it points to the latest constructed scene, even one that is not
    /// loaded yet.
    /// </summary>
    public static GameScene instance;

    public ActorObjectManager enemyManager;    
    public ActorObjectManager heroManager;
    public ActorObjectManager itemManager;
    public ActorObjectManager ammoManager;        
    public ActorObjectManager fxManager;
    public ActorObjectManager logicManager;
    public VectorFlash<ActorObjectManager> allManagers;

    public CameraFlash camera;
    public bool destroyed = false;
    public bool enabled = true;
    float m_gameSpeedBeforePause = 1;

    public GameScene() {
        instance = this;
        allManagers = new VectorFlash<ActorObjectManager>();
        enabled = true;
        destroyed = false;
    }

    /// <summary>
    /// createManagers registers each manager in allManagers in this order, which fixes lookup
    /// precedence.
    /// </summary>
    public virtual void start() {
        camera = new CameraFlash(MainGame.instance);
        enemyManager = createManagers("Enemies");
        heroManager = createManagers("Heroes");
        itemManager = createManagers("items");
        ammoManager = createManagers("ammos");
        logicManager = createManagers("Logics");        
        fxManager = createManagers("FXs");        
        camera.start();
    }

    public void update() {
        if (destroyed) return;
        camera.update();

        enemyManager.update();
        heroManager.update();
        itemManager.update();
        ammoManager.update();
        logicManager.update();
        fxManager.update();
    }

    public void startNewChildren() {
        if (destroyed) return;
        enemyManager.startNewChildren();
        heroManager.startNewChildren();
        itemManager.startNewChildren();
        ammoManager.startNewChildren();
        logicManager.startNewChildren();
        fxManager.startNewChildren();
    }

    /// <summary>
    /// Repeats update's exact sequence, camera included.
    /// </summary>
    public void postUpdate() {
        if (destroyed) return;
        camera.update();
        enemyManager.update();
        heroManager.update();
        itemManager.update();
        ammoManager.update();
        logicManager.update();
        fxManager.update();
    }

    /// <summary>
    /// destroyed is set last; afterwards update, startNewChildren and postUpdate return
    /// immediately.
    /// </summary>
    public virtual void destroy() {
        camera.destroy();
        enemyManager.destroy();
        heroManager.destroy();
        itemManager.destroy();
        ammoManager.destroy();
        logicManager.destroy();
        fxManager.destroy();
        destroyed = true;
    }

    /// <summary>
    /// Saves the game speed on pause and restores it on resume, then resets the saved value to 1.
    /// Pausing twice in a row keeps the speed saved by the first pause.
    /// </summary>
    public void pause(bool b) {
        bool wasEnabled = enabled;
        enabled = !b;
        CameraFlash.mainCamera.gameVisualContainer.container.SetSkipEnterFrameRecur(!enabled);
        // Resuming without a prior pause sets the speed to 1, the default saved value.
        if (enabled) {
            GameSpeed.speed = m_gameSpeedBeforePause;
            m_gameSpeedBeforePause = 1;
        } else if (wasEnabled) {
            m_gameSpeedBeforePause = GameSpeed.speed;
            GameSpeed.speed = 0;
        }
    }

    /// <summary>
    /// Registering in allManagers is what makes the manager visible to refreshAll, findActors and
    /// findActorByName.
    /// </summary>
    ActorObjectManager createManagers(string debugName) {
        ActorObjectManager manager = new ActorObjectManager();
        manager.debugName = debugName;
        allManagers.push(manager);
        return manager;
    }

    public void refreshAll() {
        for (int i = 0; i < allManagers.length; i++) {
            ActorObjectManager manager = allManagers[i];
            manager.refresh();
        }
    }

    /// <summary>
    /// Matches are appended manager by manager in creation order, enemies first.
    /// </summary>
    public VectorFlash<Actor> findActors(Type theClass) {
        VectorFlash<Actor> arr = new VectorFlash<Actor>();
        for (int i = 0; i < allManagers.length; i++) {
            ActorObjectManager manager = allManagers[i];
            manager.appendAllInstanceOf(theClass, arr);
        }

        return arr;
    }

    /// <summary>
    /// The first match wins in manager order, so an enemy shadows a hero with the same name;
    /// returns null when nothing matches.
    /// </summary>
    public Actor findActorByName(string name) {
        Actor actorToFind = null;
        for (int i = 0; i < allManagers.length; i++) {
            ActorObjectManager manager = allManagers[i];
            actorToFind = manager.findActorByName(name);
            if (actorToFind != null) return actorToFind;
        }

        return actorToFind;
    }

    public virtual Actor getRandomHero() {
        VectorFlash<Actor> heroes = heroManager.actorList;
        if (heroes.Length <= 0) return null;

        // floor(random * length) picks an index from 0 to length-1; for example, 3 heroes and
        // random 0.7 give 2.1, so index 2.
        return heroes[(int)MathFlash.floor(MathFlash.random() * heroes.Length)];
    }

    /// <summary>
    /// The explicit cast throws InvalidCastException if heroManager holds a non-Hero actor.
    /// </summary>
    public VectorFlash<Hero> GetAllHero() {
        VectorFlash<Hero> arr = new VectorFlash<Hero>();
        for (int i = 0; i < heroManager.actorList.Length; i++) {
            arr.push((Hero) heroManager.actorList[i]);
        }

        return arr;
    }
}
