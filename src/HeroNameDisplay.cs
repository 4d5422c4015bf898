/*
 * Shows a player's name from a text field inside the hero's animation and fades it in or out over
 * TIME_TO_FADE seconds. Show and Hide only set the fade state and the starting alpha. update
 * advances the fade linearly by frame time; on completion it leaves the text fully opaque, and
 * after a fade-out it also hides the text. Show with a duration schedules Hide through a timer
 * effect on the actor. The text field reads as null while no animation is loaded, and every method
 * except SetName skips its work then.
 */
using Assets.src.com.galdetra;
using Assets.src.com.galdetra.effect;
using UnityEngine;

public class HeroNameDisplay : RenderComponent
{
    /// <summary>
    /// Private, so creation goes through addToActor, which sets the animation before the component
    /// joins the actor.
    /// </summary>
    private HeroNameDisplay(DisplayObjectContainer parentVisual)
        : base(parentVisual)
    {
    }

    private const float TIME_TO_FADE = 2.0f;

    private enum FadeMethod
    {
        None,
        FadeIn,
        FadeOut
    }

    private FadeMethod m_currentFade = FadeMethod.None;
    private float m_FadeTime;

    public void Show()
    {
        if (playerNameTxt != null)
        {
            playerNameTxt.visible = true;
            playerNameTxt.alpha = 0.0f;
            m_currentFade = FadeMethod.FadeIn;
            m_FadeTime = TIME_TO_FADE;
        }
    }

    public void Show(float timeToShow)
    {
        Show();
        CallbackTimerEffect.addWaitCallbackToActor(this.actor, new Callback<bool>(Hide), timeToShow, false);
    }

    /// <summary>
    /// Like Show, this does nothing without the text field.
    /// </summary>
    public void Hide(bool fadeOut = true)
    {
        if (playerNameTxt == null)
        {
            return;
        }
        if(fadeOut)
        {
            // Alpha restarts from full opacity even during a fade-in, and the fade-out lasts the
            // full TIME_TO_FADE.
            playerNameTxt.alpha = 1.0f;
            m_currentFade = FadeMethod.FadeOut;
            m_FadeTime = TIME_TO_FADE;
        }
        else
        {
            playerNameTxt.visible = false;
            playerNameTxt.alpha = 1.0f;
            m_currentFade = FadeMethod.None;
        }
    }

    public void SetName(string playerName)
    {
        // Foreign characters switch to a font that can render them; the text field must exist when
        // this runs.
        if (FlashUtils.checkIfStringHasForeignCharacters(playerName))
        {
            playerNameTxt.setFontPicking(FontPick.FOREIGN_CHARACTERS);
        }
        else
        {
            playerNameTxt.setFontPicking(FontPick.NORMAL);
        }

        playerNameTxt.text = playerName;
    }

    public static HeroNameDisplay addToActor(Actor actor, DisplayObjectContainer parentVisual, ModelFlashAnimation animId)
    {
        HeroNameDisplay component = new HeroNameDisplay(parentVisual);
        component.setAnim(animId);
        actor.addComponent(component);
        return component;
    }

    public TextField playerNameTxt {
		get{
			if(animView.hasAnim() == false){
				return null;
			}
			// The cast with as yields null when the child is missing or isn't a TextField.
			return animView.anim.getChildByName("player_name_TXT") as TextField;
		}
	}

    public override void update()
    {
        base.update();

        if(m_currentFade == FadeMethod.FadeIn)
        {
            m_FadeTime -= UnityEngine.Time.deltaTime;
            if(m_FadeTime <= 0.0f)
            {
                m_FadeTime = 0.0f;
                if (playerNameTxt != null)
                {
                    playerNameTxt.alpha = 1.0f;
                }
                m_currentFade = FadeMethod.None;
            }
            else
            {
                // Example: 0.5 s left out of 2 gives 0.25, so alpha is 0.75.
                float alpha = m_FadeTime / TIME_TO_FADE;
                if (playerNameTxt != null)
                {
                    playerNameTxt.alpha = 1.0f - alpha;
                }
            }
        }
        else if(m_currentFade == FadeMethod.FadeOut)
        {
            m_FadeTime -= UnityEngine.Time.deltaTime;
            if (m_FadeTime <= 0.0f)
            {
                m_FadeTime = 0.0f;
                if (playerNameTxt != null)
                {
                    playerNameTxt.visible = false;
                    playerNameTxt.alpha = 1.0f;
                }
                m_currentFade = FadeMethod.None;
            }
            else
            {
                float alpha = m_FadeTime / TIME_TO_FADE;
                if (playerNameTxt != null)
                {
                    playerNameTxt.alpha = alpha;
                }
            }
        }
    }
}
