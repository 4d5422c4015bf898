/*
 * A coin denomination with a value, an animation frame and its index in ModelCoinEnum.ALL. It can
 * break itself into smaller coins and caches that breakdown after the first request.
 */
using UnityEngine;

public class ModelCoin : ModelBase
{
    public int coinValue = 0;
    public int frame = 0;
    public int index = 0;
    /// <summary>
    /// Built lazily by extractInSmallerValue and reused by every later call on this coin.
    /// </summary>
    private VectorFlash<ModelCoin> smallerValue;

    public ModelCoin(string pId, int coinValue, int frame, int index)
        : base(pId)
    {
        this.coinValue = coinValue;
        this.frame = frame;
        this.index = index;
    }

    internal bool isCoin1()
    {
        return isEqualFast(ModelCoinEnum.COIN_1);
    }

    /// <summary>
    /// Breaks coinValue-1 greedily, then adds one COIN_1, so the pieces sum to coinValue without
    /// using the coin itself. Example: COIN_25 gives 24 as 5,5,5,5,1,1,1,1, plus 1. For COIN_1 the
    /// result is just COIN_1.
    /// </summary>
    public VectorFlash<ModelCoin> extractInSmallerValue(VectorFlash<ModelCoin> output)
    {
        if (smallerValue == null)
        {
            smallerValue = new VectorFlash<ModelCoin>();
            smallerValue = ModelCoinEnum.getInBigCoupure(this.coinValue - 1, smallerValue);
            smallerValue.push(ModelCoinEnum.COIN_1);
        }

        // Appends without clearing output.
        output.pushAll(this.smallerValue);
        return output;
    }


    /// <summary>
    /// Equality is by index only; NULL's index is -1, so it never matches a registered coin.
    /// </summary>
    public bool isEqualFast(ModelCoin m)
    {
        return m.index == this.index;
    }
}
