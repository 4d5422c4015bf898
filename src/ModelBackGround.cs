/*
 * A background entry made of an id, a stage colour packed in a uint, and a frame number that
 * defaults to 1; toString prints the colour in decimal.
 */
using UnityEngine;

public class ModelBackGround : ModelBase {
    public uint stageColor;
    public int frame= 1;
    public ModelBackGround(string pId, uint pStageColor) : base(pId) {
        stageColor = pStageColor;
    }

    public override string toString(){
        return "Background #"+ stageColor;
    }
}
