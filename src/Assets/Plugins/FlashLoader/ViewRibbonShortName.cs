/*
 * Shows one ribbon title in one of four player slot clips. refresh hides all four slots, then
 * refreshRibbon uses getPlayerMc to pick the slot that matches modelPlayer and writes the ribbon
 * title into that slot's txt_RibbonTitle field. Both models are public fields that the caller sets
 * before refresh. A null model, or a player that matches no slot, leaves every slot hidden.
 */
namespace Assets.Plugins.FlashLoader {

    public class ViewRibbonShortName : ViewBase {

        public ModelPlayer modelPlayer = ModelPlayerEnum.NULL;
        public ModelRibbon modelRibbon = ModelRibbonEnum.NULL;

        public ViewRibbonShortName(Actor pActor, DisplayObject pVisual) : base(pActor, pVisual) {
            // The root clip is held on its first frame; only the slot children change afterwards.
            visualMc.gotoAndStop(1);
        }

        public override void refresh()
        {
            base.refresh();
            // All slots are hidden first, so a slot shown by an earlier refresh for another player
            // does not stay visible.
            player1Mc.visible = false;
            player2Mc.visible = false;
            player3Mc.visible = false;
            player4Mc.visible = false;

            refreshRibbon();

        }

        void refreshRibbon() {

            // With either model unset the view stays fully hidden.
            if (modelPlayer.isNull) return;
            if (modelRibbon.isNull) return;

            MovieClip mc = getPlayerMc(modelPlayer);
            if (mc == null) return;

            mc.visible = true;
            getTf(mc).text = modelRibbon.getTitle();
        }

        /// <summary>
        /// Maps PLAYER_1 to PLAYER_4 to the matching child clip. Any other player yields null,
        /// which refreshRibbon treats as nothing to show.
        /// </summary>
        public MovieClip getPlayerMc(ModelPlayer modelPlayer) {
            if (modelPlayer.isEquals(ModelPlayerEnum.PLAYER_1)) {
                return player1Mc;
            }
            if (modelPlayer.isEquals(ModelPlayerEnum.PLAYER_2)) {
                return player2Mc;
            }
            if (modelPlayer.isEquals(ModelPlayerEnum.PLAYER_3)) {
                return player3Mc;
            }
            if (modelPlayer.isEquals(ModelPlayerEnum.PLAYER_4)) {
                return player4Mc;
            }
            return null;
        }

        /// <summary>
        /// Each slot getter looks the child up by name on every access instead of caching it.
        /// </summary>
        public MovieClip player1Mc {
            get {
                return visual.getChildByName("player1Mc") as MovieClip;
            }
        }

        public MovieClip player2Mc {
            get {
                return visual.getChildByName("player2Mc") as MovieClip;
            }
        }

        public MovieClip player3Mc {
            get {
                return visual.getChildByName("player3Mc") as MovieClip;
            }
        }

        public MovieClip player4Mc {
            get {
                return visual.getChildByName("player4Mc") as MovieClip;
            }
        }

        public TextField getTf(MovieClip container) {
            return container.getChildByName("txt_RibbonTitle") as TextField;
        }
    }
}
