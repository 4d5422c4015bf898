/*
 * Scrolls three stalactite clips vertically at the map's BG_SPEED. Each clip wraps between -700
 * and 700, and gets a new random scale and vertical flip every time it wraps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LogicMapCavern_Elevator_BG: ActorComponent
{
    LogicMapCavern_Elevator logicMap;
    public MovieClip visualMc;
    public LogicMapCavern_Elevator_BG (LogicMapCavern_Elevator i_LogicMap, MovieClip pVisualMc)
    {
        logicMap = i_LogicMap;
        visualMc = pVisualMc;
        allStalag = new List<DisplayObject>();
        allStalag.Add(stalag1);
        // Starting heights fall in bands beginning at -410, -50 and 310, each with up to 100 of
        // random offset, which spreads the three clips across the screen.
        stalag1.y = -410 + UnityEngine.Random.value * 100;
        Loop(stalag1);
        allStalag.Add(stalag2);
        stalag2.y = -50 + UnityEngine.Random.value * 100;
        Loop(stalag2);
        allStalag.Add(stalag3);
        stalag3.y = 310 + UnityEngine.Random.value * 100;
        Loop(stalag3);
    }

    public override void update()
    {
        base.update();
        if (visualMc == null) return;
        for (int i = 0; i < allStalag.Count; i++)
        {
            DisplayObject currentD = allStalag[i];
            // Movement is scaled by frame time and game speed. At BG_SPEED 2000 with a 1/60 frame,
            // a clip moves about 33 per frame.
            currentD.y += UnityEngine.Time.deltaTime * logicMap.BG_SPEED * GameSpeed.getSpeed();
            // A negative speed scrolls upward, so clips wrap from the top back to the bottom; a
            // zero or positive speed wraps them from the bottom to the top.
            if (logicMap.BG_SPEED < 0)
            {
                if (currentD.y <= -700)
                {
                    currentD.y = 700;
                    Loop(currentD);
                }
            }
            else
            {
                if (currentD.y >= 700)
                {
                    currentD.y = -700;
                    Loop(currentD);
                }
               
            }
        }
    }

    void Loop(DisplayObject displayO)
    {
        // The scale is a random value from 0.25 to 0.75. There is a 50% chance of a negative
        // scaleY, which flips the clip vertically.
        float scale = UnityEngine.Random.Range(0.25f, 0.75f);
        displayO.scaleX = scale;
        displayO.scaleY = scale;
        displayO.scaleY *= UnityEngine.Random.value < 0.5 ? -1 : 1;
    }

    List<DisplayObject> allStalag;
    /// <summary>
    /// These getters look the child up by name on every access.
    /// </summary>
    public DisplayObject stalag1 { get { return visualMc.getChildByName("stalag1"); } }
    public DisplayObject stalag2 { get { return visualMc.getChildByName("stalag2"); } }
    public DisplayObject stalag3 { get { return visualMc.getChildByName("stalag3"); } }
}
