/*
 * Screen built on the empty animation; its close does nothing.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class UI_CreateBlur : UIBase
{
	public UI_CreateBlur():base(ModelFlashAnimationEnum.EMPTY)
	{
	}

	public void close()
	{
	}
}
