/*
 * Shows an integer point total as a formatted number above a row of coin sprites. On each refresh,
 * the total is split into a coin list. In isDBZMode it uses small denominations, capped at the
 * count that fits. Otherwise it uses big denominations first. Each coin gets a pooled
 * ViewBeatCoinFromBank, and the coins are laid out left to right. The gap between equal neighbours
 * shrinks until the row fits maxWidth, and coins whose position passes maxWidth are hidden. The
 * coin views are created on demand and kept in views until destroy pops them.
 * createAllCoinFlyingTo launches each visible coin towards another bank with a staggered delay,
 * and each launch subtracts that coin's value from this bank.
 */
using System.Linq;
using UnityEngine;

public class ViewBeatPointsBank : ViewBase
{

	public int value = 0;
    /// <summary>
    /// Default gap between two equal coins. It also caps the coin count in DBZ mode (470 / 30 = 15
    /// by integer division) and is the coin count above which animFlash shortens its stagger.
    /// </summary>
    private const int DIST_SAME_COIN = 30;
    /// <summary>
    /// Pool of coin views, where index i shows coin i of modelCoinCoupure. It only grows, through
    /// getAnimView, and is emptied only in destroy.
    /// </summary>
    private VectorFlash<ViewBeatCoinFromBank> views = new VectorFlash<ViewBeatCoinFromBank> ();
    private ModelCoinList modelCoinCoupure = new ModelCoinList();
    private ModelCoinList modelCoinCoupureTemp = new ModelCoinList();
    private ModelCoinList modelCoinCoupureTemp2 = new ModelCoinList();
    /// <summary>
    /// Current gap between equal coins. -1 means equal coins get no special gap and are spaced like
    /// different ones, by the previous width plus 2.
    /// </summary>
    private float distTest = 10;
    /// <summary>
    /// Scaled x of the last coin placed by setXOfViews. It is compared with maxWidth to decide
    /// whether to squeeze further.
    /// </summary>
    private float width = 0;
    public int maxWidth = 470;
    /// <summary>
    /// Multiplied by the first coin's own Y scale to give the scale applied to every coin and to
    /// every spacing step.
    /// </summary>
    public float scale = 1.1f;
    public bool isDBZMode = false;
	public bool autoSound = false;

    public ViewBeatPointsBank (Actor pActor, DisplayObject pVisual) : base (pActor, pVisual)
    {
    }

    public override void destroy ()
    {
        base.destroy ();
        while (views.length > 0) {
            ViewBeatCoinFromBank v = views.pop();
            v.destroy ();
        }
    }

    internal void quickSetValue (uint bp)
    {
        this.value = (int)bp;
        refresh ();
        quickShow ();
    }

    /// <summary>
    /// Returns the pooled view for index i and makes it visible. At most one view is created per
    /// call, so callers must ask for indices in increasing order from 0, as every loop in this
    /// class does.
    /// </summary>
    private ViewBeatCoinFromBank getAnimView(int i)
    {
        if (i < 0) {
            return null;
        }
        if (i >= views.length) {
            ViewBeatCoinFromBank v = new ViewBeatCoinFromBank (actor, visualMc);
            views.push (v);
        }
        views[i].viewCoin.show (true);
        return views [i];
    }

    /// <summary>
    /// Resets every pooled view to the NULL coin and hides it. This way views beyond the new coin
    /// list show nothing, and createCoinFlyingTo skips them.
    /// </summary>
    private void hideAll() {
        for (int i = 0; i < views.length; i++) {
            views [i].viewCoin.modelCoin = ModelCoinEnum.NULL;
            views [i].viewCoin.show (false);
            views [i].refresh ();
        }
    }

    internal void quickShow ()
    {
        for(int i=0; i<views.length; i++)
        {
            views [i].viewCoin.quickGoToEnd();
        }
    }

	/// <summary>
	/// Makes the visible coins jump one after another, left to right. WAIT_EACH is 2 per coin, but
	/// with more than 30 coins it becomes 60 / count by integer division. For example, 40 coins
	/// give 1, and 61 or more give 0, so all coins jump together.
	/// </summary>
	public void animFlash()
	{
        if (modelCoinCoupure == null) {
            return;
        }
		float WAIT_EACH = 2;
        const int MIN_GAIN = 60;
        if(modelCoinCoupure.length > DIST_SAME_COIN) {
            WAIT_EACH = MIN_GAIN / modelCoinCoupure.length;
        }
		// Stops at the first hidden view. Layout hides coins by increasing position, so the
		// visible ones come first.
		for (int i = 0; i < views.length; i++) {
			if(!views[i].viewCoin.isVisible()) {
                break;
            }
			CallbackWaitEffect.addWaitCallFctToActor (actor, views [i].viewCoin.animJump, i * WAIT_EACH);
		}
	}

	internal void add (ModelCoin modelCoin)
	{
		value += modelCoin.coinValue;
		refresh ();
		animFlash ();
	}

	/// <summary>
	/// Empties the number only. The coin views are not rebuilt, and they keep their current state.
	/// </summary>
	internal void AddRemainingBP ()
	{
		value = 0;
        refreshText();
		animFlash ();
	}

    /// <summary>
    /// Order matters. hideAll runs first so stale views stay hidden, and the coin list is cleared
    /// before the split fills it again. When value is 0 or less, the number clip is hidden.
    /// </summary>
    public override void refresh() {
        base.refresh();
		hideAll ();
        modelCoinCoupure.clear();
        if (isDBZMode) {
            refreshDBZ();
        } else {
            refreshBigCoupureFirst();
        }
		refreshText ();

        numMc.visible = value > 0;
    }

	private void refreshText ()
	{
		numTxt.text = Utils.PutVirgules (value);
        Utils.SetMaxSizeOfTxtField(numTxt, 42);
	}

    /// <summary>
    /// Formats value in units of step with one decimal, dropping a trailing ".0". For example,
    /// value 12345 with step 1000 gives 12345 / 100 = 123, which becomes "12.3". Value 12000 gives
    /// 120, which becomes "12".
    /// </summary>
    private string getStepOf(int step)
    {
        int vTemp = value / (step / 10);
        string vString = vTemp.ToString();
        char last = vString[vString.Length - 1];
        string before = vString.Substring(0, vString.Length - 1);

        if (last == '0') {
            return before;
        }
        return before + "." + last;
    }

    private void refreshDBZ ()
	{
        // Caps the split at as many coins as fit at the default gap: 470 / 30 = 15.
        int maxCoin = maxWidth / DIST_SAME_COIN;

        ModelCoinEnum.getInSmallCoupure(value, maxCoin, modelCoinCoupure);
        refreshAndSqueezeEqual ();
        hideCoinAfterWidthMax ();
	    
	}

    private void refreshBigCoupureFirst()
    {
        ModelCoinEnum.getInBigCoupure(value, modelCoinCoupure);
        refreshAndSqueezeIfNeeded ();
        hideCoinAfterWidthMax ();
    }

    /// <summary>
    /// First lays equal coins with no special gap (-1). If the row is too wide, it restarts at 29
    /// and lowers the gap by 1 on each pass until the row fits. The loop stops after the pass at 6
    /// even if the row is still too wide, and hideCoinAfterWidthMax then hides the overflow.
    /// </summary>
    private void refreshAndSqueezeIfNeeded ()
    {
        distTest = -1;
        setXOfViews(distTest, modelCoinCoupure);
        while (width > maxWidth) {
            if (distTest == -1) {
                distTest = DIST_SAME_COIN + 1;
            }
            distTest -= 1;
            setXOfViews(distTest, modelCoinCoupure);
            if (distTest <= 6) {
                break;
            }

        }
    }

    /// <summary>
    /// Same squeeze as refreshAndSqueezeIfNeeded, but it starts at the default gap of 30 instead of
    /// -1, so the -1 branch in the loop never runs here.
    /// </summary>
    private void refreshAndSqueezeEqual ()
    {
        distTest = DIST_SAME_COIN;
        setXOfViews(distTest, modelCoinCoupure);
        while (width > maxWidth) {
            if (distTest == -1) {
                distTest = DIST_SAME_COIN + 1;
            }
            distTest -= 1;
            setXOfViews(distTest, modelCoinCoupure);
            if (distTest <= 6) {
                break;
            }

        }
    }
        
    /// <summary>
    /// If the unsqueezed row is too wide, this spends the width left after the gaps between
    /// different coins evenly on the stacked equal coins. For example, with maxWidth 470, 200 used
    /// by different coins and 9 stacked coins, the gap is 270 / 10 = 27.
    /// </summary>
    private void refreshAndSqueezePerfect()
    {
        distTest = -1;
        setXOfViews(distTest, modelCoinCoupure);
        if (width <= maxWidth) {
            return;
        }
        float distTot = getDistFromBetweenDifferentCoin();
        float distForSame = maxWidth - distTot;
        int numSame = modelCoinCoupure.getNumStacked();
        distTest = distForSame / (numSame + 1);
        setXOfViews(distTest, modelCoinCoupure);
        
    }

    /// <summary>
    /// Passes 0 as the equal-coin gap, so pairs of equal neighbours add nothing. Each other pair
    /// adds the previous coin's width plus 2, and the first coin adds nothing. No scale is applied
    /// here.
    /// </summary>
    private float getDistFromBetweenDifferentCoin ()
    {
        ViewBeatCoinFromBank viewLast = null;
        ViewBeatCoinFromBank viewCoin = null;
        float r = 0;

        for(int i=0; i<modelCoinCoupure.length; i++) {
            viewCoin = getAnimView(i);

            if (viewLast != null) {
                r += getDistFromLast(viewLast, viewCoin, 0);
            }
            viewLast = viewCoin;
        }
        return r;
    }

    /// <summary>
    /// Visibility depends only on each view's last gotoX. Because setXOfViews stops right after
    /// passing maxWidth, this hides at most the one coin placed past the limit in that layout.
    /// </summary>
    private void hideCoinAfterWidthMax ()
    {
        bool b;
        for(int i=0; i<views.length; i++) {
            b = views[i].gotoX <= maxWidth;
            views[i].viewCoin.show(b);
        }
    }

    /// <summary>
    /// Places coin i at a running x. The first coin sits at half its width. Each next coin adds
    /// either distSame, for an equal neighbour, or the previous width plus 2, and every step is
    /// multiplied by scale times the first coin's Y scale. gotoX keeps the full x, while the
    /// animated x is multiplied by getEase.
    /// </summary>
    private void setXOfViews(float distSame, VectorFlash<ModelCoin> list)
    {
        width = 0;
        ViewBeatCoinFromBank viewLast = null;
        ViewBeatCoinFromBank viewCoin = null;
        float scaleInView = scale;
        float ease = getEase(list);
        float defaultYS = -1;

        for(int i=0; i<list.length; i++) {
            viewCoin = getAnimView(i);
            viewCoin.viewCoin.modelCoin = list[i];

            // The -1 sentinel makes only the first coin refresh early, so its Y scale can be read
            // before anything is placed.
            if ( defaultYS == -1) {
                viewCoin.refresh();
                defaultYS = viewCoin.viewCoin.getScaleY();
                scaleInView = scale * defaultYS;
            }
            width += getDistFromLast(viewLast, viewCoin, distSame) * scaleInView;
            viewCoin.gotoX = width;
            viewCoin.viewCoin.viewAnim.anim.x = width * ease;
            viewCoin.viewCoin.viewAnim.setScale(scaleInView);
            viewCoin.refresh();
            viewCoin.viewCoin.show(true);


            viewLast = viewCoin;
            // Stops after the first coin past maxWidth. Later coins in the list get no view and
            // stay hidden from hideAll.
            if (width > maxWidth) {
                break;
            }
        }
    }

    /// <summary>
    /// More coins give a factor closer to 1: more than 15 gives 0.9, 11–15 gives 0.85, 6–10 gives
    /// 0.8, and 5 or fewer gives 0.75.
    /// </summary>
    private float getEase(VectorFlash<ModelCoin> list)
    {
        if (list.length > 15) {
            return 0.9f;
        }
        if (list.length > 10) {
            return 0.85f;
        }
        if (list.length > 5) {
            return 0.8f;
        }
        return 0.75f;
    }
        
    /// <summary>
    /// Unscaled step to the current coin. With no previous coin, it is half the current coin's
    /// width. For equal coins when distIfSame is not -1, it is distIfSame. Otherwise it is the
    /// previous coin's width plus 2.
    /// </summary>
    private float getDistFromLast (ViewBeatCoinFromBank viewCoinLast, ViewBeatCoinFromBank viewCrnt, float distIfSame)
    {
        if (viewCoinLast == null) {
            return viewCrnt.viewCoin.getWidth () * 0.5f;
        }
        if (viewCoinLast.viewCoin.modelCoin.isEqualFast(viewCrnt.viewCoin.modelCoin) && distIfSame != -1) {
            return distIfSame;
        }
        return viewCoinLast.viewCoin.getWidth () + 2;
    }

    /// <summary>
    /// Launches from the rightmost visible coin leftwards, with delays of 0, 7, 14 and so on.
    /// Hidden views are skipped and do not advance the delay.
    /// </summary>
    public void createAllCoinFlyingTo (ViewBeatPointsBank v) {
        int INC_COIN_DELAY = 7;
        int j = 0;
        for (int i = views.length-1; i >= 0; i--) {
            if(!views[i].viewCoin.isVisible()) {
                continue;
            }
            int delay = j * INC_COIN_DELAY;
            j ++;
            createCoinFlyingTo (views [i].viewCoin, v, delay);
        }
    }
    private void createCoinFlyingTo(ViewBeatCoin from, ViewBeatPointsBank to, int wait) {

        if (from.modelCoin.isNull) {
            return;
        }
        FxUIBPCoin fx = FxUIBPCoin.create (from.modelCoin, from.visual, to.visual);
        fx.setFromRank ();
        fx.viewBank = to;
        CallbackWaitEffect.addWaitCallbackToActor (actor, new Callback<FxUIBPCoin>(startFlying, fx), wait);
    }

    /// <summary>
    /// The value drops when a coin departs, not when it lands, and is clamped at 0. Only the number
    /// and its kick effect update, so the coin row is left as it was.
    /// </summary>
    private void startFlying (FxUIBPCoin fx)
    {
        if(autoSound)
            JukeBox.playSound (ModelSoundEnum.SFX_HEX_UI_CURSOR_MOVE);
        fx.startAnim ();

        this.value -= fx.modelCoin.coinValue;
        if (this.value < 0){
            this.value = 0;
        }

        EffectKickBackUI.addToActor (actor, numTxt, 0f, -5f);
        refreshText ();
    }

    /// <summary>
    /// Looked up by name on every access.
    /// </summary>
    public MovieClip numMc {
		get {
			return (MovieClip)visual.getChildByName ("numMc");
		}
	}
    public TextField numTxt {
        get {
            return (TextField)numMc.getChildByName ("numTxt");
        }
    }
}
