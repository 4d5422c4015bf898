    class LogicMapCavern_Elevator_Music : ActorComponent
    {
        private LogicMapCavern_Elevator logicMapVolcan;

        public LogicMap_Music logicMusicBossElevator;

        public LogicMapCavern_Elevator_Music(LogicMapCavern_Elevator pLogicMap)
        {
            logicMapVolcan = pLogicMap;
           // Every beat of the elevator music calls onBeat.
           logicMusicBossElevator = LogicMap_Music.create(ModelStoryCheckpointEnum.MUSIC_ELEVATOR_CAVERN ,new Callback(onBeat));

        }

        public override void destroy()
        {
            base.destroy();
            this.logicMusicBossElevator.destroy();
        }

        public void startMusic()
        {
            logicMusicBossElevator.playIfStopped();
        }

        public void stopMusic()
        {
            logicMusicBossElevator.fadeToDestroy(60);
        }

        public bool isAssetLoaded()
        {
            if (!logicMusicBossElevator.isAssetLoaded)
            {
                return false;
            }
            return true;
        }

        private void onBeat()
        {
            // A beat can arrive after destroy; it is ignored then.
            if (destroyed)
            {
                return;
            }

            // Big preview beats get a stronger kick; every other beat flashes white and gets a
            // smaller kick.
            if (this.logicMusicBossElevator.lastMetaSpawn.modelSpawn.isEquals(ModelSpawnEnum.PREVIEW_BEAT_BIG))
            {
                CameraFlash.mainCamera.kickback(270, 25);
            }
            else
            {
                EffectFlashColor.create2(0xffffff, 60, 0.05f);
                CameraFlash.mainCamera.kickback(90, 10);
            }

        }
    }
