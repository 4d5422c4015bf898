/*
 * Animates a display object flung up and to the left. Start picks a random lifespan, velocity and
 * spin. Each later Update moves, rotates and fades the object until the lifespan runs out, then
 * sets ended.
 */
using UnityEngine;

namespace Assets.src.com.selvidor
{
	public class BridgeCrash
	{
		private DisplayObject crashMC;

		private bool started;

		public bool ended;

		private float vx;

		private float vy;

		private float rotate;

		private float LifeSpan;

		public BridgeCrash(DisplayObject mc)
		{
			crashMC = mc;
			ended = false;
		}

		public void Start(bool i_SlowRotate)
		{
			started = true;
			// The lifespan is between 0.5 and 1 second. The last half second drives alpha, so 0.25
			// left gives alpha 0.5.
			LifeSpan = 0.5f + Random.value * 0.5f;
			vx = -100f - Random.value * 150f;
			vy = -1000f - Random.value * 150f;
			rotate = -20f - Random.value * 10f;
		}

		public void Update()
		{
			if (started)
			{
				LifeSpan -= Time.deltaTime;
				if (LifeSpan <= 0.5f)
				{
					crashMC.alpha = LifeSpan * 2f;
				}
				crashMC.x += vx * Time.deltaTime;
				crashMC.y += vy * Time.deltaTime;
				vy += 10f;
				crashMC.rotation += rotate;
				if (LifeSpan <= 0f)
				{
					ended = true;
					started = false;
					crashMC.alpha = 0f;
				}
			}
		}
	}
}
