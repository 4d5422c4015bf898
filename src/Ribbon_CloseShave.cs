using UnityEngine;

	/// <summary>
	/// Ribbon que se completa cuando el jugador resucita a otro jugador que esté cerca del borde del fov izquierdo.
	/// </summary>
	public class Ribbon_CloseShave : RibbonBase
	{
		public Ribbon_CloseShave(Hero pHero, ModelRibbon pModelRibbon) :base(pHero,pModelRibbon)
		{
		}

		public override void Clear()
		{
			isCompleted = false;
		}

		public override void ActivateCallbacks()
		{
			RegisterManager.instance.ResurectPlayerCallback += ResurectFriendCallback;
		}

		public override void DisableCallbacks()
		{
			RegisterManager.instance.ResurectPlayerCallback -= ResurectFriendCallback;
		}

		void ResurectFriendCallback(ModelPlayer pModelPlayer, ModelPlayer pFriendResurected, float resurectedPlayer_X, float resurectedPlayer_Y)
		{
			// El jugador asociado al ribbon resucitó a otro jugador el cual se resucitó en una pos cercana al borde izquierdo de la cámara
			if (modelPlayerToCheck.isEquals(pModelPlayer) && resurectedPlayer_X < CameraFlash.mainCamera.boundsFOV.left + CameraFlash.mainCamera.boundsFOV.width * 0.15f)
			{
				isCompleted = true;
			}
		}
	}
