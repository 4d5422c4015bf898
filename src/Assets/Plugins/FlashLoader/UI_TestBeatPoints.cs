/*
 * A keyboard-driven test screen for beat-point views. Numpad keys set a reward ribbon's value and
 * replay its animation, and letter keys set both banks at once. Enter throws the reward's coins
 * into both banks, and Space flips both banks' mode. viewBank and viewBankPlayer always receive
 * the same values and toggles, and only viewBank is read for the on-screen number and its label.
 * The constructor must build the three views before calling refresh, because each view wraps a
 * child clip that is looked up by name.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

namespace Assets.Plugins.FlashLoader {
	class UI_TestBeatPoints : UIBase {
		/// <summary>
		/// Read by setText and giveReward; viewBankPlayer only mirrors it.
		/// </summary>
		private ViewBeatPointsBank viewBank;
		private ViewBeatPointsBank viewBankPlayer;
		private ViewRibbonBpReward viewReward;

		public UI_TestBeatPoints() : base(ModelFlashAnimationEnum.UI_TEST_BEAT_POINTS) {
			px = 640f;
			py = 360f;

			viewBank = new ViewBeatPointsBank(this, bpBankMc);
			viewBankPlayer = new ViewBeatPointsBank(this, bpBankPlayerMc);
			viewReward = new ViewRibbonBpReward(this, bpRewardMc);

			playerIconMc.gotoAndStop(1);
			UI_Background.show();
			refresh();
		}

		public override void update() {
			base.update();
			// Enter returns at once, so no other key is handled in that update.
			if (KeyManager.IsKeyPressed(Keyboard.ENTER)) {
				giveReward();
				return;
			}
			if (KeyManager.IsKeyPressed(Keyboard.NUMPAD_1)) {
				setValue(1);
			}
			if (KeyManager.IsKeyPressed(Keyboard.NUMPAD_2)) {
				setValue(2);
			}
			if (KeyManager.IsKeyPressed(Keyboard.NUMPAD_3)) {
				setValue(3);
			}
			if (KeyManager.IsKeyPressed(Keyboard.NUMPAD_4)) {
				setValue(4);
			}
			if (KeyManager.IsKeyPressed(Keyboard.NUMPAD_5)) {
				setValue(5);
			}
			// Numpad 6 to 9 use 10, 15, 25 and 57 rather than their digit.
			if (KeyManager.IsKeyPressed(Keyboard.NUMPAD_6)) {
				setValue(10);
			}
			if (KeyManager.IsKeyPressed(Keyboard.NUMPAD_7)) {
				setValue(15);
			}
			if (KeyManager.IsKeyPressed(Keyboard.NUMPAD_8)) {
				setValue(25);
			}
			if (KeyManager.IsKeyPressed(Keyboard.NUMPAD_9)) {
				setValue(57);
			}
			if (KeyManager.IsKeyPressed(Keyboard.NUMPAD_0)) {
				// Floors a random fraction scaled by 9999 to get a whole number.
				setValue(MathFlash.floorInt(MathFlash.random() * 9999));
			}
			if (KeyManager.IsKeyPressed(Keyboard.P)) {
				// Each letter key sets a bank to one less than a coin's value, which is the
				// largest amount that does not reach that coin; P uses fifty of the 100000 coin,
				// minus one.
				setValueOfBank(ModelCoinEnum.COIN_100000.coinValue * 50 - 1);
			}
			if (KeyManager.IsKeyPressed(Keyboard.Q)) {
				setValueOfBank(ModelCoinEnum.COIN_100000.coinValue - 1);
			}
			if (KeyManager.IsKeyPressed(Keyboard.W)) {
				setValueOfBank(ModelCoinEnum.COIN_50000.coinValue - 1);
			}
			if (KeyManager.IsKeyPressed(Keyboard.E)) {
				setValueOfBank(ModelCoinEnum.COIN_25000.coinValue - 1);
			}
			if (KeyManager.IsKeyPressed(Keyboard.R)) {
				setValueOfBank(ModelCoinEnum.COIN_10000.coinValue - 1);
			}
			if (KeyManager.IsKeyPressed(Keyboard.T)) {
				setValueOfBank(ModelCoinEnum.COIN_2500.coinValue - 1);
			}
			if (KeyManager.IsKeyPressed(Keyboard.Y)) {
				setValueOfBank(ModelCoinEnum.COIN_500.coinValue - 1);
			}
			if (KeyManager.IsKeyPressed(Keyboard.U)) {
				setValueOfBank(ModelCoinEnum.COIN_125.coinValue - 1);
			}
			if (KeyManager.IsKeyPressed(Keyboard.I)) {
				setValueOfBank(ModelCoinEnum.COIN_25.coinValue - 1);
			}
			if (KeyManager.IsKeyPressed(Keyboard.O)) {
				setValueOfBank(ModelCoinEnum.COIN_5.coinValue - 1);
			}
			if (KeyManager.IsKeyPressed(Keyboard.SPACE)) {
				toggleBankMode();
			}
			if (KeyManager.IsKeyPressed(Keyboard.A)) {
				setValueOfBank(MathFlash.floorInt(MathFlash.random() * 999999));
			}
			if (KeyManager.IsKeyPressed(Keyboard.S)) {
				setValueOfBank(MathFlash.floorInt(MathFlash.random() * 9999999));
			}
			if (KeyManager.IsKeyPressed(Keyboard.D)) {
				// int.MaxValue tries the largest value a bank can hold.
				setValueOfBank(int.MaxValue);
			}

		}

		/// <summary>
		/// Each bank flips its own flag, so the two agree only because they start alike and always
		/// toggle together; the label is then rewritten with the new mode's prefix.
		/// </summary>
		private void toggleBankMode() {
			viewBank.isDBZMode = !viewBank.isDBZMode;
			viewBank.refresh();
			viewBankPlayer.isDBZMode = !viewBankPlayer.isDBZMode;
			viewBankPlayer.refresh();
			setText(viewBank.value);
		}
		private void setValueOfBank(ViewBeatPointsBank b, int n) {
			b.value = n;
			b.refresh();
			b.animFlash();
			setText(n);
		}

		/// <summary>
		/// The label is set twice with the same n, once for each bank.
		/// </summary>
		private void setValueOfBank(int n) {
			setValueOfBank(viewBank, n);
			setValueOfBank(viewBankPlayer, n);
		}

		/// <summary>
		/// Only the reward ribbon changes; the banks keep their values until Enter is pressed.
		/// </summary>
		private void setValue(int n) {
			viewReward.value = n;
			viewReward.refresh();
			viewReward.initForAnimFlash();
			viewReward.playAnim();
		}
		/// <summary>
		/// The label is computed at once from viewBank's current value plus the reward, e.g. 100
		/// and 57 give 157.
		/// </summary>
		private void giveReward() {
			viewReward.createAllCoinFlyingTo(viewBank);
			viewReward.createAllCoinFlyingTo(viewBankPlayer);
			setText(viewBank.value + viewReward.value);
		}
		/// <summary>
		/// The prefix follows viewBank's mode only; viewBankPlayer's flag is not consulted.
		/// </summary>
		private void setText(int v) {
			if (viewBank.isDBZMode) {
				numTxt.text = "Small First : " + v;
			} else {
				numTxt.text = "Big First : " + v;
			}
		}

		//GEN GENERATED START
		public MovieClip bpBankMc {
			get { return (MovieClip)visual.getChildByName("bpBankMc"); }
		}
		///Component name : bpRewardMc
		public MovieClip bpRewardMc {
			get { return (MovieClip)visual.getChildByName("bpRewardMc"); }
		}
		///Component name : bpBankPlayerMc
		public MovieClip bpBankPlayerMc {
			get { return (MovieClip)visual.getChildByName("bpBankPlayerMc"); }
		}

		public MovieClip danceMc {
			get { return (MovieClip)visual.getChildByName("danceMc"); }
		}
		public MovieClip playerIconMc {
			// This clip is nested under danceMc, so danceMc must exist for this lookup to work.
			get { return (MovieClip)danceMc.getChildByName("playerIconMc"); }
		}
		public TextField numTxt {
			get { return (TextField)visual.getChildByName("numTxt"); }
		}
	}
}
