/// <summary>
/// Draws one player's animated UI cursor: a cursor animation holding a spinning hero shape in the
/// player's colour, plus a trail of coloured particles. The constructor swaps the view's visual to
/// the cursor animation, so the inherited mover, heroMc and trailMc all act on that clip. Entry and
/// exit methods set start positions, easing, rotation or alpha and leave the movement itself to the
/// mover. animSelect swaps the cursor for a one-shot dash effect with a copy of the hero shape and
/// hides the cursor.
/// </summary>
public class ViewUICursorDynamic : ViewUICursor
	{
		public FlashAnimationView animView;

		public FlashAnimationView heroShapeView;

		public FlashAnimationView dashShapeView;

		public MovieClip parent;

		private HeroParticuleComponentInUI dashAnim;

		private ModelPlayer modelPlayer;

		private LogicAlphaOnOff logicAlpha;

		private MetaPlayer metaPlayer;

		/// <summary>
		/// Direction of particle emission in degrees, eased each time a particle is made.
		/// </summary>
		private float rotationParticule = 180f;

		public MovieClip heroMc
		{
			get
			{
				return (MovieClip)visual.getChildByName("heroMc");
			}
		}

		public MovieClip trailMc
		{
			get
			{
				return visual.getChildByName("trailMc") as MovieClip;
			}
		}

		public ViewUICursorDynamic(Actor pActor, DisplayObject pVisual, ModelPlayer pModelPlayer)
			: base(pActor, pVisual)
		{
			parent = pVisual as MovieClip;
			modelPlayer = pModelPlayer;
			metaPlayer = PlayerManager.instance.getFromModel(modelPlayer);
			animView = new FlashAnimationView(parent);
			animView.setAnim(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_UI_CURSOR_ANIM);
			animView.anim.x = -200f;
			animView.anim.y = -200f;
			// From here on, visual is the cursor animation, so heroMc below resolves inside it;
			// this call must come before that lookup.
			setVisual(animView.anim);
			heroShapeView = new FlashAnimationView(heroMc);
			heroShapeView.setAnim(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.HERO_SHAPE);
			heroShapeView.gotoAndStop(metaPlayer.metaPlayerInfo.GetShape().frame);
			Utils.setColorUnity(heroShapeView.anim, modelPlayer.color);
			visualMc.scaleX = 1f;
			// The target matches the start position, so the cursor stays off-screen at -200, -200
			// until it is given a new target.
			gotoPos(-200f, -200f);
			visual.visible = true;
			dashAnim = new HeroParticuleComponentInUI(modelPlayer);
			logicAlpha = screen.addComponent(new LogicAlphaOnOff(animView.anim)) as LogicAlphaOnOff;
			logicAlpha.isOn = true;
			// With autoSetVisible off, this component only drives alpha; the visibility flag is
			// set directly by this class and by the group.
			logicAlpha.autoSetVisible = false;
		}

		public override void update()
		{
			base.update();
			// Spins the hero shape by 5 degrees on each update.
			heroShapeView.rotation += 5f;
			heroShapeView.update();
			// A particle is made on about half the updates.
			if (MathFlash.random() < 0.5f)
			{
				createParticule(3f, 0f, 0.05f);
			}
		}

		private void createParticule(float force, float wait, float alphaSpeed)
		{
			// The spawn offset is in [-20, 0) on x and [-10, 10) on y, relative to trailMc.
			UI_Particule particule = UI_Particule.createParticule(trailMc, PlayerManager.instance.getFromModel(modelPlayer).metaPlayerInfo.GetTrail().particuleAnim, MathFlash.random() * 20f - 20f, MathFlash.random() * 20f - 10f);
			particule.physicComponent = PhysicComponent.addToActor(particule);
			rotationParticule = Utils.GetHomingAngle(rotationParticule, 1f, 0f, 0f, 0f, 0.5f);
			particule.physicComponent.vx = MyMath.myCos(rotationParticule) * force;
			particule.physicComponent.vy = MyMath.mySin(rotationParticule) * force;
			// Jitter is in [-force/2, force/2), so with force 3 each axis gets up to ±1.5 on top
			// of the directed velocity.
			particule.physicComponent.vx += MathFlash.random() * force - force * 0.5f;
			particule.physicComponent.vy += MathFlash.random() * force - force * 0.5f;
			EffectScaleBackTo1 effectScale = EffectScaleBackTo1.addToActor(particule, 1f, 1f);
			effectScale.ease = 0.05f;
			// The particle shrinks toward zero scale with an ease of 0.05 and is destroyed when
			// the shrink ends, while the fade and slow-down effects run alongside.
			effectScale.scaleGotoX = 0f;
			effectScale.scaleGotoY = 0f;
			effectScale.destroyActorOnEnd = true;
			Utils.setColorUnity(particule.renderComponent.animView.anim, modelPlayer.color);
			LogicFadeInAlphaToDestroy logicFadeInAlphaToDestroy = LogicFadeInAlphaToDestroy.addToActor(particule);
			logicFadeInAlphaToDestroy.wait = wait;
			logicFadeInAlphaToDestroy.alphaFadeSpeed = alphaSpeed;
			LogicSlowDownFadeOut.addToActor(particule);
		}

		public override void destroy()
		{
			base.destroy();
			heroShapeView.destroy();
			animView.destroy();
			if (logicAlpha != null)
			{
				logicAlpha.destroyAndRemoveFromActor();
				// Cleared so a second destroy does not remove the component again.
				logicAlpha = null;
			}
		}

		private void DestroyDashShape()
		{
			// Runs as the dash effect's destroy callback and cleans up the hero shape copied into
			// that effect.
			if (dashShapeView != null)
			{
				dashShapeView.destroy();
			}
		}

		public override void refresh()
		{
			base.refresh();
			// Reads the shape again so that a shape change by the player shows on both the cursor
			// clip and the spinning view.
			heroMc.gotoAndStop(metaPlayer.metaPlayerInfo.GetShape().frame);
			heroShapeView.gotoAndStop(metaPlayer.metaPlayerInfo.GetShape().frame);
		}

		public void animFromOutsideScreen()
		{
			// Snaps to the left edge at the target height, then the slower x ease of 0.1 slides it
			// in.
			visualMc.x = 0f;
			visualMc.y = logicGotoUI.gotoPos.y;
			logicGotoUI.ease.x = 0.1f;
			visual.visible = true;
		}

		public void animFromOutsideScreenFromBottom()
		{
			// Starts 50 to the left of the target and 100 below it, fully transparent.
			visualMc.x = logicGotoUI.gotoPos.x - 50f;
			visualMc.y = logicGotoUI.gotoPos.y + 100f;
			logicGotoUI.ease.y = 0.2f;
			animView.anim.alpha = 0f;
		}

		public void animFromOutsideScreenQuick()
		{
			// Jumps straight to the target, then plays the shape's respawn effect at that
			// position.
			logicGotoUI.quickGoto();
			UIEffect effect = UIEffect.createStaticUiFx(metaPlayer.metaPlayerInfo.GetShape().respawnAnimId, (int)visualMc.x, (int)visualMc.y);
			effect.renderComponent.animView.addChildOnNewParent(animView.visual);
		}

		public void setEaseFromSelection()
		{
			logicGotoUI.ease.x = 0.5f;
		}

		public void animSelect()
		{
			// Only a visible cursor can play the dash, and playing it hides the cursor, so a
			// second call does nothing until the cursor is shown again.
			if (visual.visible)
			{
				UIEffect effect = UIEffect.createStaticUiFx(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_UI_CURSOR_DASH_ANIM, logicGotoUI.gotoPos.x, logicGotoUI.gotoPos.y);
				effect.onDestroyCallback = new Callback(DestroyDashShape);
				MovieClip dashHeroMc = (MovieClip)effect.renderComponent.animView.anim.getChildByName("heroMc");
				// The dash effect may have no heroMc child; in that case no shape copy is made.
				if (dashHeroMc != null)
				{
					dashShapeView = new FlashAnimationView(dashHeroMc);
					dashShapeView.setAnim(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.HERO_SHAPE);
					dashShapeView.gotoAndStop(metaPlayer.metaPlayerInfo.GetShape().frame);
					Utils.setColorUnity(dashShapeView.anim, modelPlayer.color);
				}
				dashAnim.createDashParticule(effect.px, effect.py);
				visual.visible = false;
			}
		}

		public void animGoOutside()
		{
			logicGotoUI.ease.x = 0.1f;
			// Mirrors the clip so it faces left while easing to x = -50.
			visualMc.scaleX = -1f;
			gotoX(-50f);
		}

		public void animGoOutsideBottom()
		{
			logicGotoUI.ease.y = 0.1f;
			visualMc.rotation = 90f;
			gotoY(visualMc.y + 200f);
			// Turns the alpha off as the cursor rotates and drops 200 below its current y.
			logicAlpha.isOn = false;
		}
	}
