/*
 * Plays a one-shot plant effect in time with beats. Each onBeat call on an enabled component
 * counts one beat and, on every everyStepOf-th beat, queues createPlant on the actor after wait
 * steps. createPlant checks again that the component is enabled and not destroyed, plays the
 * effect in parent, keeps it in lastPlant and then fires onCreatePlant.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

    public class LogicIndustryEntryPlantGroup : ActorComponent
    {
        
        public SimpleTimer timer;

        public MovieClip parent;

        public Callback onCreatePlant;

        public int everyStepOf;
        /// <summary>
        /// Counts beats only while the component is enabled, because onBeat returns before the
        /// increment otherwise.
        /// </summary>
        private int numBeat =0;

        public GameEffectPlayOnce lastPlant;

        public ModelFlashAnimation modelAnim = Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_INDUSTRY_ENTRY_PLANT1;

        public float wait = 23;

        public LogicIndustryEntryPlantGroup(MovieClip pParent)
        {
            timer = new SimpleTimer();
            timer.waitMax = 30;
            timer.wait = 00; 
            this.parent = pParent;
        }

        public override void destroy()
        {
            base.destroy();
            this.lastPlant = null;
        }
        public override void update()
        {
            base.update();
        }

        /// <summary>
        /// With everyStepOf 0 or 1 every beat qualifies; with 3, the count reaches 1, 2, 3, ... and
        /// only beats 3, 6, 9 pass.
        /// </summary>
        private bool isProperStep()
        {
            if (everyStepOf <= 1)
            {
                return true;
            }
            if (numBeat % everyStepOf ==0)
            {
                return true;
            }
            return false;
        }
        public void onBeat()
        {
            if (!this.enabled)
            {
                return;
            }
            numBeat++;
            if (!isProperStep())
            {
                return;
            }
            // The plant is delayed, so the component may be disabled or destroyed by the time
            // createPlant runs, which is why it checks both again.
            CallbackWaitEffect.addWaitCallFctToActor(actor, createPlant, this.wait);
        }   

        public void createPlant()
        {
            if (!this.enabled)
            {
                return;
            }
            if (this.destroyed)
            {
                return;
            }
            // Replaces lastPlant on each call; earlier plants keep playing, but this component
            // holds only the newest.
            lastPlant = GameEffectPlayOnce.createStaticFx(this.parent, modelAnim, 0, 0);
                        
            if (onCreatePlant!=null)
            {
                onCreatePlant.call();
            }
            
        }
    }
