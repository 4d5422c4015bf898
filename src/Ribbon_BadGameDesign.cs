/*
 * Completes the ribbon when the tracked player dies within 15 seconds of their first hit: the hit
 * time is stored, compared on death, then reset.
 */
using UnityEngine;

	/// <summary>
	/// Ribbon que se completa cuando el jugador pierde 1 vida en menos de 15 segundos
	/// </summary>
	public class Ribbon_BadGameDesign : RibbonBase
	{
		float firstHitTime;

		public Ribbon_BadGameDesign(Hero pHero, ModelRibbon pModelRibbon) :base(pHero,pModelRibbon)
		{
		}

		public override void Clear()
		{
			isCompleted = false;
			// -1 means no hit is pending, so a death with no earlier first hit is ignored.
			firstHitTime = -1;
		}

		public override void ActivateCallbacks()
		{
			RegisterManager.instance.FirstHitCallback += FirstHitCallback;
			RegisterManager.instance.DeathCallback += DieCallback;
		}

		public override void DisableCallbacks()
		{
			RegisterManager.instance.FirstHitCallback -= FirstHitCallback;
			RegisterManager.instance.DeathCallback -= DieCallback;
		}

		void FirstHitCallback(ModelPlayer pModelPlayer)
		{
			if (modelPlayerToCheck.isEquals(pModelPlayer))
			{
				firstHitTime = Time.time;
			}
		}

		void DieCallback(ModelPlayer pModelPlayer)
		{
			if (modelPlayerToCheck.isEquals(pModelPlayer) && firstHitTime != -1)
			{
				float time = Time.time - firstHitTime;
				// A hit at 10.0 s and death at 24.5 s gives 14.5, which completes it; exactly 15
				// also counts.
				if (time <= 15)
				{
					isCompleted = true;
				}
				firstHitTime = -1;
			}
		}
	}
