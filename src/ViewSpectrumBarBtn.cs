/*
 * Draws a main-menu spectrum made of a row of ViewSpectrumBarBtnSingle bars laid out along the
 * rotation angle. start builds max bars and a timer. On each update, a new random target width is
 * picked when the timer ends, widthCurrentPosition eases toward it, and refreshBars shows as many
 * bars as that length covers. onBeat and animBoss2Start push the length up, and it then eases back
 * toward the target. fadeOut fades every bar, and the spectrum destroys itself once all bars are
 * gone. update needs start to have run, since the timer is made there.
 */
using System;
using Random=System.Random;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

class ViewSpectrumBarBtn : ViewBase {

    public VectorFlash<ViewSpectrumBarBtnSingle> allSingles = new VectorFlash<ViewSpectrumBarBtnSingle>();

    public float rotation = 0f;

    public float widthOffset = 25;

    public float widthRandom = 100;

    public float width = 180;

    public float wiggleSpeed = 0.2f;

    RandomGenerator randomGen = new RandomGenerator();

    public float widthRandomDelay = 50;

    public float widthStep = 23;
    public float max = 20;
    public float widthCurrentPosition = 180;

    SimpleTimerTimeBased simpleTime;

    public float size = 1;

    public ModelFlashAnimation modelAnim = ModelFlashAnimationEnum.FX_SPECTRUM_MAINMENU;


    public bool reversed = false;

    public bool basedOnTimeline = true;

    public ViewSpectrumBarBtn(Actor actor, DisplayObject pVisual) : base(actor, pVisual) {
    }

	public override void destroy () {
        
        base.destroy();
        destroyAllBars();
    }

    public void fadeOut(float speed) {
        foreach (ViewSpectrumBarBtnSingle a in allSingles) {
            a.fadeOut(speed);
        }
    }

    public override void start() {
        base.start();
        // The timer lasts widthRandomDelay between width changes; checkToChangeWidth reads it on
        // each update.
        simpleTime = SimpleTimerTimeBased.addToActor(widthRandomDelay, actor);
        float step = widthStep * size;
        for (int i = 0; i < max; i++) {
            ViewSpectrumBarBtnSingle anim = new ViewSpectrumBarBtnSingle(actor, this.visualMc);
            // Every bar starts one step out; refreshBars then spreads them by index.
            anim.animView.x = MyMath.myCos(rotation) * step;
            anim.animView.y = MyMath.mySin(rotation) * step;
            anim.scale = size;

            allSingles.push(anim);
        }
        // The random generator's seed is widthOffset truncated to an integer, 25 with the
        // defaults.
        this.randomGen.seed = (uint)this.widthOffset;
    }


    public void animBoss2Start()
    {
        // 1000 / 23 floors to 43, so 44 bars are wanted, more than the 20 built; all bars show
        // until the length eases back.
        widthCurrentPosition = 1000;
        for (int i = 0; i < allSingles.length; i++)
        {
            allSingles[i].blink();
        }

    }

    void destroyAllBars() {

        while (allSingles.Length > 0) {
            ViewSpectrumBarBtnSingle bar = allSingles.pop();
            bar.destroy();
        }
    }

    public override void refresh() {
        base.refresh();
        refreshBars();
    }

    void refreshBars() {
        ViewSpectrumBarBtnSingle bar;
        bool show = false;
        bool isLast = false;
        float step = widthStep * size;

        bool allDestroyed = true;
        float alphaGap = 1 /( allSingles.length + 1) ;

        for (int i = 0; i < allSingles.length; i++) {

            // getNumBar is read on each pass; bars past it are hidden but still positioned and
            // refreshed.
            show = i < getNumBar();
            isLast = i == getNumBar() - 1;
            bar = allSingles[i];
            // Destroyed bars, such as those that finished fadeOut, are skipped and no longer count
            // toward allDestroyed.
            if (bar.destroyed) continue;

            allDestroyed = false;
            if (show) {
                bar.show();
            } else {
                bar.hide();
            }

            // The last shown bar sits at the full length minus one step instead of on the grid,
            // e.g. length 180 at size 1 puts it at 157 instead of 7 * 23 = 161. A single bar stays
            // at the origin. When more bars are wanted than exist, no bar is marked last.
            if ( isLast && i>0) { // compensate to size of bar
                float xB = widthCurrentPosition * size - step;
                bar.animView.x = MyMath.myCos(rotation) * xB;
                bar.animView.y = MyMath.mySin(rotation) * xB;
            } else {
                bar.animView.x = MyMath.myCos(rotation) * step *  i ;
                bar.animView.y = MyMath.mySin(rotation) * step *  i ;
            }
            bar.isLast = isLast;
            bar.modelAnim = modelAnim;
            bar.isReversed = reversed;
            bar.rotation = rotation;
            bar.animView.anim.alpha = 1-alphaGap*i;

            bar.refresh();
        }

        // Once every bar is destroyed after start, the whole spectrum destroys itself.
        if (allDestroyed && started) {
            destroy();
        }
    }

    public void onBeat() {
        
        // Adds 100 to the length, e.g. 180 becomes 280, so getNumBar rises from 8 to 13 before
        // easing back.
        pulse(100);
        return;
    }

    public override void update() {
        base.update();
        checkToChangeWidth();
        // Moves a wiggleSpeed share of the gap each update, e.g. from 180 toward 100 at 0.2 gives
        // 164.
        widthCurrentPosition += ((width) - widthCurrentPosition) * wiggleSpeed;
        refreshBars();
    }

    void checkToChangeWidth() {
        if (simpleTime.isCompleted() == false) return;

        simpleTime.reset();
        // For a draw r the new target is r * widthRandom + widthOffset, e.g. r = 0.5 gives 75 with
        // the defaults.
        width = (float)randomGen.nextDouble() * widthRandom + this.widthOffset;
    }

  

    public int getNumBar() {
        // Counts one bar per widthStep of length plus one, e.g. 180 / 23 = 7.8 floors to 7, giving
        // 8; size is not applied here.
        return MathFlash.floorInt(widthCurrentPosition /widthStep) +1;
    }

    public void pulse(int n) {
        widthCurrentPosition += n;
    }
}
