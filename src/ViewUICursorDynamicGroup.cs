/// <summary>
/// Coordinates four ViewUICursorDynamic cursors, one per player, built on the same actor and
/// visual. Position and animation calls fan out to the four cursors, either at once or with player
/// 1 first and players 2 to 4 after waits of 2, 4 and 6 through callbacks on MainGame.dummyActor.
/// otherPlayerGotFast picks between these modes and, in start, sets either staggered y eases or a
/// smaller x spacing. start subscribes to PlayerManager.PlayerListChanged and destroy unsubscribes,
/// and each change refreshes visibility so that newly active players pop in, inactive ones hide,
/// and only one visible cursor shows its trail.
/// </summary>
public class ViewUICursorDynamicGroup : ViewBase
	{
		public ViewUICursorDynamic viewPlayer1;

		public ViewUICursorDynamic viewPlayer2;

		public ViewUICursorDynamic viewPlayer3;

		public ViewUICursorDynamic viewPlayer4;

		/// <summary>
		/// When true, moves apply to all cursors at once; when false, players 2 to 4 lag behind
		/// player 1.
		/// </summary>
		public bool otherPlayerGotFast;

		/// <summary>
		/// Horizontal gap between the cursors of consecutive active players, used by gotoX.
		/// </summary>
		public int offsetStep = 15;

		public ViewUICursorDynamicGroup(Actor pActor, DisplayObject pVisual)
			: base(pActor, pVisual)
		{
			// Built from player 4 down to player 1.
			viewPlayer4 = new ViewUICursorDynamic(pActor, pVisual, ModelPlayerEnum.PLAYER_4);
			viewPlayer3 = new ViewUICursorDynamic(pActor, pVisual, ModelPlayerEnum.PLAYER_3);
			viewPlayer2 = new ViewUICursorDynamic(pActor, pVisual, ModelPlayerEnum.PLAYER_2);
			viewPlayer1 = new ViewUICursorDynamic(pActor, pVisual, ModelPlayerEnum.PLAYER_1);
		}

		public override void start()
		{
			base.start();
			if (!otherPlayerGotFast)
			{
				// Decreasing y eases make each later player follow more slowly, giving a cascade.
				viewPlayer1.logicGotoUI.ease.y = 0.3f;
				viewPlayer2.logicGotoUI.ease.y = 0.25f;
				viewPlayer3.logicGotoUI.ease.y = 0.2f;
				viewPlayer4.logicGotoUI.ease.y = 0.15f;
			}
			else
			{
				offsetStep = 10;
			}
			// Subscribing here pairs with the unsubscribe in destroy; without that, the handler
			// would keep running on a destroyed view.
			PlayerManager.instance.PlayerListChanged += PlayerListChanged;
		}

		public override void destroy()
		{
			base.destroy();
			PlayerManager.instance.PlayerListChanged -= PlayerListChanged;
		}

		private void PlayerListChanged()
		{
			refresh();
		}

		public void animFromOutsideScreenFromBottom()
		{
			// Activity is read when this is called, so a player who joins during the waits does
			// not get the delayed entry.
			if (PlayerManager.instance.getFromModel(ModelPlayerEnum.PLAYER_1).isActive())
			{
				viewPlayer1.animFromOutsideScreenFromBottom();
			}
			if (PlayerManager.instance.getFromModel(ModelPlayerEnum.PLAYER_2).isActive())
			{
				CallbackWaitEffect.addWaitCallbackToActor(MainGame.dummyActor, new Callback(viewPlayer2.animFromOutsideScreenFromBottom), 2f);
			}
			if (PlayerManager.instance.getFromModel(ModelPlayerEnum.PLAYER_3).isActive())
			{
				CallbackWaitEffect.addWaitCallbackToActor(MainGame.dummyActor, new Callback(viewPlayer3.animFromOutsideScreenFromBottom), 4f);
			}
			if (PlayerManager.instance.getFromModel(ModelPlayerEnum.PLAYER_4).isActive())
			{
				CallbackWaitEffect.addWaitCallbackToActor(MainGame.dummyActor, new Callback(viewPlayer4.animFromOutsideScreenFromBottom), 6f);
			}
		}

		public void animFromOutsideScreen()
		{
			if (PlayerManager.instance.getFromModel(ModelPlayerEnum.PLAYER_1).isActive())
			{
				viewPlayer1.animFromOutsideScreen();
			}
			if (PlayerManager.instance.getFromModel(ModelPlayerEnum.PLAYER_2).isActive())
			{
				CallbackWaitEffect.addWaitCallbackToActor(MainGame.dummyActor, new Callback(viewPlayer2.animFromOutsideScreen), 2f);
			}
			if (PlayerManager.instance.getFromModel(ModelPlayerEnum.PLAYER_3).isActive())
			{
				CallbackWaitEffect.addWaitCallbackToActor(MainGame.dummyActor, new Callback(viewPlayer3.animFromOutsideScreen), 4f);
			}
			if (PlayerManager.instance.getFromModel(ModelPlayerEnum.PLAYER_4).isActive())
			{
				CallbackWaitEffect.addWaitCallbackToActor(MainGame.dummyActor, new Callback(viewPlayer4.animFromOutsideScreen), 6f);
			}
		}

		public void animSelect()
		{
			viewPlayer1.animSelect();
			viewPlayer2.animSelect();
			viewPlayer3.animSelect();
			viewPlayer4.animSelect();
		}

		public void gotoX(float n)
		{
			// Each cursor shifts left by offsetStep for every active player before it. With a step
			// of 15 and only players 1 and 3 active, the x values are n, n-15, n-15 and n-30.
			bool isActive = PlayerManager.instance.getFromModel(ModelPlayerEnum.PLAYER_1).isActive();
			int offset = 0;
			viewPlayer1.gotoX(n + (float)offset);
			if (isActive)
			{
				offset -= offsetStep;
			}
			viewPlayer2.gotoX(n + (float)offset);
			isActive = PlayerManager.instance.getFromModel(ModelPlayerEnum.PLAYER_2).isActive();
			if (isActive)
			{
				offset -= offsetStep;
			}
			viewPlayer3.gotoX(n + (float)offset);
			isActive = PlayerManager.instance.getFromModel(ModelPlayerEnum.PLAYER_3).isActive();
			if (isActive)
			{
				offset -= offsetStep;
			}
			viewPlayer4.gotoX(n + (float)offset);
		}

		public void gotoY(float n)
		{
			viewPlayer1.gotoY(n);
			if (otherPlayerGotFast)
			{
				viewPlayer2.gotoY(n);
				viewPlayer3.gotoY(n);
				viewPlayer4.gotoY(n);
			}
			else
			{
				// The value of n is captured now, so the delayed cursors move to this target even
				// if gotoY is called again before they run.
				CallbackWaitEffect.addWaitCallbackToActor(MainGame.dummyActor, new Callback<float>(viewPlayer2.gotoY, n), 2f);
				CallbackWaitEffect.addWaitCallbackToActor(MainGame.dummyActor, new Callback<float>(viewPlayer3.gotoY, n), 4f);
				CallbackWaitEffect.addWaitCallbackToActor(MainGame.dummyActor, new Callback<float>(viewPlayer4.gotoY, n), 6f);
			}
		}

		public void setEaseFromSelection()
		{
			viewPlayer1.setEaseFromSelection();
			// Without the fast mode, only player 1 gets the selection ease.
			if (otherPlayerGotFast)
			{
				viewPlayer2.setEaseFromSelection();
				viewPlayer3.setEaseFromSelection();
				viewPlayer4.setEaseFromSelection();
			}
		}

		public override void refresh()
		{
			base.refresh();
			animIfWasNotActivated(viewPlayer1, ModelPlayerEnum.PLAYER_1);
			animIfWasNotActivated(viewPlayer2, ModelPlayerEnum.PLAYER_2);
			animIfWasNotActivated(viewPlayer3, ModelPlayerEnum.PLAYER_3);
			animIfWasNotActivated(viewPlayer4, ModelPlayerEnum.PLAYER_4);
			// Runs after the visibility pass, since the trail choice depends on the visible flags
			// it sets.
			showTrailOnLast();
		}

		public void showTrailOnLast()
		{
			// Walks from player 4 down to player 1. The first visible cursor keeps its trail and
			// later visible ones lose it, so with players 1 and 2 visible, only player 2 shows a
			// trail. Hidden cursors keep their trail setting.
			bool showTrail = true;
			if (viewPlayer4.visual.visible)
			{
				viewPlayer4.trailMc.visible = showTrail;
				showTrail = false;
			}
			if (viewPlayer3.visual.visible)
			{
				viewPlayer3.trailMc.visible = showTrail;
				showTrail = false;
			}
			if (viewPlayer2.visual.visible)
			{
				viewPlayer2.trailMc.visible = showTrail;
				showTrail = false;
			}
			if (viewPlayer1.visual.visible)
			{
				viewPlayer1.trailMc.visible = showTrail;
				showTrail = false;
			}
		}

		private void animIfWasNotActivated(ViewUICursorDynamic v, ModelPlayer model)
		{
			bool isActive = PlayerManager.instance.getFromModel(model).isActive();
			bool visible = v.visual.visible;
			// A cursor that is hidden but active pops in with the quick entry, and an inactive
			// cursor is hidden whatever its state.
			if (!visible && isActive)
			{
				v.visual.visible = true;
				v.animFromOutsideScreenQuick();
			}
			if (!isActive)
			{
				v.visual.visible = false;
			}
		}

		public void animGoOutside()
		{
			// All four cursors leave, whether or not their players are active.
			viewPlayer1.animGoOutside();
			CallbackWaitEffect.addWaitCallbackToActor(MainGame.dummyActor, new Callback(viewPlayer2.animGoOutside), 2f);
			CallbackWaitEffect.addWaitCallbackToActor(MainGame.dummyActor, new Callback(viewPlayer3.animGoOutside), 4f);
			CallbackWaitEffect.addWaitCallbackToActor(MainGame.dummyActor, new Callback(viewPlayer4.animGoOutside), 6f);
		}

		public void animGoOutsideBottom()
		{
			viewPlayer1.animGoOutsideBottom();
			CallbackWaitEffect.addWaitCallbackToActor(MainGame.dummyActor, new Callback(viewPlayer2.animGoOutsideBottom), 2f);
			CallbackWaitEffect.addWaitCallbackToActor(MainGame.dummyActor, new Callback(viewPlayer3.animGoOutsideBottom), 4f);
			CallbackWaitEffect.addWaitCallbackToActor(MainGame.dummyActor, new Callback(viewPlayer4.animGoOutsideBottom), 6f);
		}
	}
