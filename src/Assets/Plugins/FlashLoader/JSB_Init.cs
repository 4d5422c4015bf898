/*
 * Base MonoBehaviour for every startup scene. Each subclass sets VersionInfo flags in Start and
 * then calls init, which starts LightFX, spawns two black bars and loads a fixed queue of asset
 * bundles one at a time, with each load's callback starting the next. When the queue is empty,
 * SyncInit runs after 0.5s and retries every 0.5s while Rewired is not ready. It then builds the
 * Steam manager, the flash stage and MainGame, loads the save and then the common FLA files, and
 * ends in InitFinished. That method sets m_Init so Update starts driving the game, and subclasses
 * override it to choose the first screen.
 */
using Assets.Plugins.Eldemex;
using Rewired;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Plugins.FlashLoader {

    /// <summary>
    /// Handles the initialization of the game.
    /// Is the entry point of our app.
    /// </summary>
    public class JSB_Init : MonoBehaviour {

        /// <summary>
        /// Created in SyncInit, so it is null until then; Update only touches it once m_Init is
        /// true.
        /// </summary>
        private EldemexFlashManager bzkFlash;
        public GameObject m_BlackBarRef;
        public MainGame mainGame;
        /// <summary>
        /// Filled in Awake and drained one entry per completed load by PreLoadAssetBundles.
        /// </summary>
        private Queue<string> assetBundlesToPreload;
        /// <summary>
        /// Becomes true only in InitFinished; until then Update skips mainGame and bzkFlash, which
        /// do not exist yet.
        /// </summary>
        private bool m_Init;

        void Awake() {
            QualitySettings.vSyncCount = 1;
            Cursor.visible = false;
            m_Init = false;

            // The order matters because bundles load strictly one after another in queue order.
            assetBundlesToPreload = new Queue<string>();
            assetBundlesToPreload.Enqueue("fonts_tmp");
            assetBundlesToPreload.Enqueue("language");
            assetBundlesToPreload.Enqueue("sfx/generic");
            assetBundlesToPreload.Enqueue("sfx/tuto");
            assetBundlesToPreload.Enqueue("sfx/paradise");
            assetBundlesToPreload.Enqueue("sfx/island");
            assetBundlesToPreload.Enqueue("sfx/volcano");
            assetBundlesToPreload.Enqueue("sfx/industry");
            assetBundlesToPreload.Enqueue("sfx/tower");
            assetBundlesToPreload.Enqueue("modelfla/common"); // preload common fla here
        }

        /// <summary>
        /// Releases what LightFXManager.Initialize set up in init.
        /// </summary>
        void OnDestroy() {
            LightFXManager.Dispose();
        }

        /// <summary>
        /// Subclasses call this from Start, after setting their VersionInfo flags, because SyncInit
        /// and MainGame read those flags later.
        /// </summary>
        protected void init() {
            LightFXManager.Initialize();
            InitializeBlackBars();
            PreLoadAssetBundles();

        }

        /// <summary>
        /// Runs once from init and then as the completion callback of each bundle load, so the
        /// queue is walked recursively. With 10 entries it runs 11 times, and the last call
        /// schedules SyncInit.
        /// </summary>
        private void PreLoadAssetBundles() {
            if (assetBundlesToPreload.Count <= 0) {
                Invoke("SyncInit", 0.5f);
            } else {
                AssetManager.LoadAssetBundle(assetBundlesToPreload.Dequeue(), new Callback(PreLoadAssetBundles));
            }
        }

        private void SyncInit() {
            
            // If we are using rewire engine, make sure it's already initialized before trying to continue with the gameinitialization
            if (VersionInfo.isUsingRewire() && !ReInput.isReady) {
                // This polls every 0.5s until Rewired reports ready. Input setup and the save load
                // wait until then.
                Invoke("SyncInit", 0.5f);
                return;
            }

            // Add steam manager.
            GameObject go = new GameObject("SteamManager");
            go.AddComponent<SteamManager>();
            // Only this clone is marked static and kept across scene loads.
            go = Object.Instantiate<GameObject>(go);
            go.isStatic = true;
            DontDestroyOnLoad(go);

            // Naming the host object and initializing the flash manager on it must happen before
            // MainGame is built, because MainGame takes bzkFlash.
            bzkFlash = new EldemexFlashManager();
            gameObject.name = "Flash2Unity";
            bzkFlash.init(gameObject);

            mainGame = new MainGame(bzkFlash);
            mainGame.SetControllerTypeByPlatform();
            mainGame.init();

            // MainGame is attached to the flash stage so it becomes part of the stage's display
            // tree.
            bzkFlash.eldemexStage.stage.addChild(mainGame);

            InputManager.Init();

            // This chains the steps: after the save loads, loadCommonFla runs with InitFinished as
            // its end callback. InitFinished therefore fires only after both the save and the
            // common FLA bundles are loaded.
            SaveGameManager.instance.Load(new Callback<Callback>(loadCommonFla, new Callback(InitFinished)), true);
        }

        /// <summary>
        /// Loads the eight interface and in-game FLA sets asynchronously and calls onEnd when all
        /// are done.
        /// </summary>
        protected void loadCommonFla(Callback onEnd) {
            ModelFla[] modelFla = new ModelFla[] {
                ModelFlaEnum.JSB_INTERFACES_02,
                ModelFlaEnum.JSB_INTERFACES_OPTIONS,
                ModelFlaEnum.JSB_INTERFACES_BACKGROUND,
                ModelFlaEnum.JSB_MAPFX,
                ModelFlaEnum.JSB_INGAMEVISUALS,
                ModelFlaEnum.JSB_INGAMEVISUALS_2,
                ModelFlaEnum.JSB_INGAMEVISUALS_BACKGROUNDS,
                ModelFlaEnum.JSB_INTERFACES_INGAME,
            };

            LogicLoadAllAssetOfModelFla.loadAllBundleAsync(modelFla, onEnd);
        }

        /// <summary>
        /// Returns true after queuing a join component on the dummy actor. Callers then return
        /// early and skip their normal first screen. When it returns false, no work is done.
        /// </summary>
        protected bool JoinInvitedLobbyIfAny() {
            // An id of 0 means there is no pending invite.
            if (SteamManager.InvitedLobbyId != 0) {
                MainGame.dummyActor.addComponent(new LogicJoinInvitedLobby(SteamManager.InvitedLobbyId, new Callback(OnErrorJoinInvitedLobby)));
                return true;
            }
            return false;
        }

        /// <summary>
        /// On a failed join, this opens the main menu, skipping the intro, under a single-button
        /// error popup.
        /// </summary>
        private void OnErrorJoinInvitedLobby() {
            UI_MainMenu02.loadAndCreateSkipIntro();
            UI_PopUpNewOkOnly.createQuestionOkOnly(
                    TextFactory.ERROR_MSG_GENERIC_ONLINE.getText(),
                    TextFactory.ERROR_MSG_ONLINE_ERROR_JOINING.getText(),
                    TextFactory.ERROR_MSG_ONLINE_TRY_AGAIN_STEAM.getText(),
                    null
                );
        }

        /// <summary>
        /// Overrides must call this base version, or Update will never start updating the game.
        /// </summary>
        protected virtual void InitFinished() {
            m_Init = true;
        }

        protected virtual void Update() {
            if (m_Init) {
                mainGame.update();
                bzkFlash.update();
            }
            // Asset and LightFX updates run every frame from the start, including while bundles
            // are still preloading.
            AssetManager.Update();
            LightFXManager.Update();
        }

        /// <summary>
        /// Two copies of the black bar prefab are placed at y = +560 and y = -560, both at z = -20.
        /// </summary>
        private void InitializeBlackBars() {
            GameObject topBlackBar = Object.Instantiate<GameObject>(m_BlackBarRef, new Vector3(0, 560, -20), Quaternion.identity);
            topBlackBar.name = "topBlackBar";

            GameObject bottomBlackBar = Object.Instantiate<GameObject>(m_BlackBarRef, new Vector3(0, -560, -20), Quaternion.identity);
            bottomBlackBar.name = "bottomBlackBar";
        }
    }
}
