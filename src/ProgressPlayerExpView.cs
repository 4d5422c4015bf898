/*
 * Wraps an experience bar clip. The constructor stores the given experience amount and then calls
 * InitXpBar, and the properties look up the bar, prestige icon and level text by name.
 */
using UnityEngine;
using Rewired;

public class ProgressPlayerExpView : ViewBase
{
    float maxScaleX;
    uint xp;
    
    public ProgressPlayerExpView(Actor pActor, DisplayObject pVisual, uint pXp) : base(pActor, pVisual) 
    {
        xp = pXp;
        InitXpBar() ;
	}

    void InitXpBar()
    {
    }

    public DisplayObject Bar_Progress_Current
    {
        get { return visualMc.getChildByName("Bar_Progress_Current"); }
    }
    public MovieClip PrestigeIcon
    {
        get { return (MovieClip) visualMc.getChildByName("PrestigeIcon"); }
    }
    public TextField txt_Level
    {
        get { return (TextField) visualMc.getChildByName("txt_Level"); }
    }
}
