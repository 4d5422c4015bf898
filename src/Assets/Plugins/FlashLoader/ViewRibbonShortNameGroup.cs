/*
 * Groups four ViewRibbonShortName views, built from the clips ribbonShort1Mc to ribbonShort4Mc and
 * pushed into list in that order, so list positions 0 to 3 double as ribbon indices. The caller
 * sets metaResultPlayer and calls refresh, which gives every child the same player plus the ribbon
 * at its own index, then moves filet1 to the player's frame. Visibility is handled apart from
 * refresh through showUpTo, which the constructor calls with zero, so every slot stays hidden
 * until the caller reveals some.
 */
namespace Assets.Plugins.FlashLoader {
    public class ViewRibbonShortNameGroup : ViewBase {
        public ViewRibbonShortName viewRibbonName1;
        public ViewRibbonShortName viewRibbonName2;
        public ViewRibbonShortName viewRibbonName3;
        public ViewRibbonShortName viewRibbonName4;

        public VectorFlash<ViewRibbonShortName> list = new VectorFlash<ViewRibbonShortName>();

        public MetaBeatPointsResultPlayer metaResultPlayer = MetaBeatPointsResultPlayer.NULL;

        public ViewRibbonShortNameGroup(Actor pActor, DisplayObject pVisual) : base(pActor, pVisual) {
            viewRibbonName1 = create(this.ribbonShort1Mc);
            viewRibbonName2 = create(this.ribbonShort2Mc);
            viewRibbonName3 = create(this.ribbonShort3Mc);
            viewRibbonName4 = create(this.ribbonShort4Mc);
            showUpTo(0);
        }

        /// <summary>
        /// Builds a child on the given clip and appends it to list; the call order in the
        /// constructor fixes each child's index.
        /// </summary>
        ViewRibbonShortName create(MovieClip pVisual) {
            var view = new ViewRibbonShortName(screen, pVisual);
            list.push(view);
            return view;
        }

        public override void refresh()
        {
            base.refresh();
            foreach (ViewRibbonShortName view in list)
            {
                view.modelPlayer = metaResultPlayer.modelPlayer;
                // indexOf gives the child's position, so slot 0 shows ribbon 0 and slot 3 shows
                // ribbon 3.
                view.modelRibbon = metaResultPlayer.getRibbon(list.indexOf(view)).modelRibbon;
                view.refresh();
            }

            // The player id is used directly as the frame number of filet1.
            filet1.gotoAndStop(metaResultPlayer.modelPlayer.playerId);
        }

        /// <summary>
        /// Shows the first count slots, where 0 hides all and 4 or more shows all.
        /// </summary>
        public void showUpTo( int count) {
            foreach (ViewRibbonShortName view in list)
            {
                // A slot stays visible when its index is below count, e.g. count 2 keeps indices 0
                // and 1 and hides 2 and 3; refresh never changes this flag.
                view.visual.visible = (list.indexOf(view) <= count - 1);
            }
        }

        public MovieClip ribbonShort1Mc {
            get {
                return visual.getChildByName("ribbonShort1Mc") as MovieClip;
            }
        }
        public MovieClip ribbonShort2Mc {
            get {
                return visual.getChildByName("ribbonShort2Mc") as MovieClip;
            }
        }
        public MovieClip ribbonShort3Mc {
            get {
                return visual.getChildByName("ribbonShort3Mc") as MovieClip;
            }
        }
        public MovieClip ribbonShort4Mc {
            get {
                return visual.getChildByName("ribbonShort4Mc") as MovieClip;
            }
        }

        public MovieClip filet1 {
            get {
                return visual.getChildByName("filet1") as MovieClip;
            }
        }
    }
}
