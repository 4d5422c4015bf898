using UnityEngine;

	/// <summary>
	/// Ribbon que se completa cuando, estando el jugador como fantasma, muere otro jugador y solo queda uno en pantalla
	/// </summary>
	public class Ribbon_AwCmon : RibbonBase
	{
		/// <summary>
		/// True only from this player's own death until its ghost leaves the screen, it is revived
		/// or any checkpoint is reached. The ribbon completes only if this is set when another
		/// player dies.
		/// </summary>
		bool isFloating;

		public Ribbon_AwCmon(Hero pHero, ModelRibbon pModelRibbon) :base(pHero,pModelRibbon)
		{
		}

		public override void Clear()
		{
			isFloating = false;
			isCompleted = false;
		}

		public override void ActivateCallbacks()
		{
			// Every handler added here must be removed in DisableCallbacks, or it keeps firing
			// after the ribbon is disabled.
			RegisterManager.instance.DeathCallback += DeathCallback;
			RegisterManager.instance.GhostOutOfTheScreenCallback += GhostOutOfTheScreenCallback;

			RegisterManager.instance.ResurectPlayerCallback += ResurectPlayerCallback;
			RegisterManager.instance.CheckPointReachedCallback += CheckPointReached;
		}

		public override void DisableCallbacks()
		{
			RegisterManager.instance.DeathCallback -= DeathCallback;
			RegisterManager.instance.GhostOutOfTheScreenCallback -= GhostOutOfTheScreenCallback;

			RegisterManager.instance.ResurectPlayerCallback -= ResurectPlayerCallback;
			RegisterManager.instance.CheckPointReachedCallback -= CheckPointReached;
		}

		void DeathCallback(ModelPlayer pModelPlayer)
		{
			// El jugador asociado al ribbon se convierte en fantasma
			if (modelPlayerToCheck.isEquals(pModelPlayer))
			{
				isFloating = true;
			}
			// El ribbon se completa solo si el jugador está en pantalla: hay más de un jugador como mínimo y solo hay un jugador en pantalla
			else if (PlayerManager.instance.getNumActivePlayers() >= 2 && GameScene.instance.GetAllHero().length == 1 && isFloating)
			{
				isCompleted = true;
			}

		}

		void GhostOutOfTheScreenCallback(ModelPlayer pModelPlayer)
		{
			// El jugador asociado al ribbon deja de ser fantasma
			if (modelPlayerToCheck.isEquals(pModelPlayer))
			{
				isFloating = false;
			}
		}

		void ResurectPlayerCallback(ModelPlayer pModelPlayer, ModelPlayer pFriendResurected, float posX, float posY)
		{
			// El jugador asociado al ribbon ha sido resucitado
			if (modelPlayerToCheck.isEquals(pFriendResurected))
			{
				isFloating = false;
			}
		}

		void CheckPointReached(ModelPlayer pModelPlayer)
		{
			// Cleared whichever player reached the checkpoint.
			isFloating = false;
		}
	}
