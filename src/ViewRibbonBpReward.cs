/// <summary>
/// Shows a beat-point reward as a number plus a pool of coin views. refresh splits value into coins
/// through ModelCoinEnum.getInSmallCoupure and hands one coin model to each pooled
/// ViewBeatCoinDynamic, growing the pool when needed. It scatters the coins at random and shows
/// either the one-digit or the two-digit number clip. createAllCoinFlyingTo later launches one
/// FxUIBPCoin per coin toward a bank view with staggered waits. Pooled views are reused across
/// refreshes and leave the pool only in destroy.
/// </summary>
public class ViewRibbonBpReward : ViewBase {
    /// <summary>
    /// When set, each launched coin effect gets setFromRank.
    /// </summary>
    public bool isFromRank = false;
    public int value;
    VectorFlash<ViewBeatCoinDynamic> views = new VectorFlash<ViewBeatCoinDynamic>();

    VectorFlash<ModelCoin> modelCoinCoupure = new VectorFlash<ModelCoin>();

    public ViewRibbonBpReward(Actor pActor, DisplayObject pVisual) : base(pActor, pVisual) {
    }



    public override void destroy() {
        base.destroy();
        while (views.length>0) {
            ViewBeatCoinDynamic v = views.pop();
            v.destroy();
        }
    }

    /// <summary>
    /// Adds at most one view per call, so indices must be requested in order; setModelToViews does
    /// this from 0 upward. Negative indices give null.
    /// </summary>
    ViewBeatCoinDynamic getAnimView(int i) {
        if ( i<0) {
            return null;
        }

        if ( i>=views.length) {
            ViewBeatCoinDynamic v = ViewBeatCoinDynamic.create(actor, visualMc);
            views.push(v);
        }

        ViewBeatCoinDynamic toReturn = views[i];
        // A reused view may have been hidden by hideAll, so it is shown again.
        toReturn.show(true);
        return views[i];
    }

    public void hideAll() {
        for (int i = 0; i < views.length; i++) {
            views[i].modelCoin = ModelCoinEnum.NULL;
            views[i].show(false);
            views[i].refresh();
        }
    }

    public void initForAnimFlash() {
        for (int i = 0; i < views.length; i++) {
            views[i].gotoFirstFrame();
        }
    }

    public void playAnim() {
    }

    public void createAllCoinFlyingTo(ViewBeatPointsBank v) {
        EffectShakeRotateUI.addToActor(actor, numOneDigitMc, 15f);
        EffectShakeRotateUI.addToActor(actor, numTwoDigitMc, 15f);

        int anim_wait = 7;
        // Staggers the coins: coin i waits i * 7, or i * 3 with six or more views, e.g. six views
        // wait 0, 3, 6, 9, 12 and 15.
        if (views.length >= 6) {
            anim_wait = 3;
        }
        for (int i = 0; i < views.length; i++) {
            int waitThis = i * anim_wait;  
            // Pool views holding the null model return early in createCoinFlyingTo.
            // setModelToViews places them after the used views, so they only take the later delay
            // slots.
            createCoinFlyingTo(views[i], v, waitThis);
        }
    }

    public override void refresh() {
        base.refresh();
        // The list is cleared and passed in, and the returned list replaces it.
        modelCoinCoupure.clear();
        modelCoinCoupure = ModelCoinEnum.getInSmallCoupure(value, 15, modelCoinCoupure);

        setModelToViews();
        setPositionOfViews();

        // The two-digit clip shows from 10 upward, e.g. 7 uses numOneDigitMc and 12 uses
        // numTwoDigitMc; both texts are still written.
        numTwoDigitMc.visible = value >= 10;
        numOneDigitMc.visible = !numTwoDigitMc.visible;

        numOneDigitTxt.text = value.ToString();
        numTwoDigitTxt.text = value.ToString();
    }

    void setPositionOfViews() {
        for (int i = 0; i < views.length; i++) {
            // Each coin is offset by random() * 70 - 35 on both axes, e.g. a draw of 0.5 gives 0,
            // and is then rewound to its first frame.
            views[i].viewAnim.anim.x = MathFlash.random() * 70 - 35; 
            views[i].viewAnim.anim.y = MathFlash.random() * 70  - 35;
            views[i].gotoFirstFrame();
        }
    }

    void setInRowX(ViewBeatCoinDynamic v1, ViewBeatCoinDynamic v2) {
        float allWidth = v1.getWidth() * 0.5f + v2.getWidth() * 0.5f;
        float half = allWidth * 0.5f + 3;

        v1.viewAnim.anim.x = -half;
        v2.viewAnim.anim.x = half;

    }

    void setModelToViews() {
        for (int i = 0; i < modelCoinCoupure.length; i++) {
            ViewBeatCoinDynamic v = getAnimView(i);
            v.modelCoin = modelCoinCoupure[i];
            v.refresh();
        }

        // Pool views beyond this refresh's coin count get the null model, so a smaller value
        // leaves no stale coins from an earlier, larger one.
        for (int i = modelCoinCoupure.length; i < views.length; i++) {
            views[i].modelCoin = ModelCoinEnum.NULL;
            views[i].refresh();
        }
    }

    void createCoinFlyingTo(ViewBeatCoin from, ViewBeatPointsBank to, int wait) {
        // Coins with the null model launch nothing.
        if (from.modelCoin.isNull) return;

        FxUIBPCoin fx = FxUIBPCoin.create(from.modelCoin, from.visual, to.visual);
        fx.viewBank = to;

        if (isFromRank) { 
            fx.setFromRank();
        }

        // The flight starts after wait units, taken from the stagger in createAllCoinFlyingTo.
        CallbackWaitEffect.addWaitCallbackToActor(actor, new Callback(fx.startAnim), wait);
    }



    // visual child

    public MovieClip numTwoDigitMc {
        get {
            return visual.getChildByName("numTwoDigitMc") as MovieClip;
        }
    }

    public MovieClip numTwoDigitTxtMc {
        get {
            return numTwoDigitMc.getChildByName("numTwoDigitTxtMc") as MovieClip;
        }
    }

    public TextField numTwoDigitTxt {
        get {
            return numTwoDigitTxtMc.getChildByName("numTxt") as TextField;
        }
    }


    public MovieClip numOneDigitMc {
        get {
            return visual.getChildByName("numOneDigitMc") as MovieClip;
        }
    }

    public MovieClip numOneDigitTxtMc {
        get {
            return numOneDigitMc.getChildByName("numOneDigitTxtMc") as MovieClip;
        }
    }

    public TextField numOneDigitTxt {
        get {
            return numOneDigitTxtMc.getChildByName("numTxt") as TextField;
        }
    }
}
