/*
 * A list of coins kept in descending value, able to break the coin of its first value into smaller
 * coins and re-sort. It also counts distinct runs and stacked repeats, which only match distinct
 * values when the list is sorted.
 */
using System.Collections.Generic;
using UnityEngine;

internal class ModelCoinList : VectorFlash<ModelCoin>
{
    /// <summary>
    /// Scratch buffer shared by every instance and cleared before each use in extractFirstBigCoin.
    /// </summary>
    static VectorFlash<ModelCoin> temp = new VectorFlash<ModelCoin>();

    public ModelCoinList()  :base() { }

    /// <summary>
    /// Finds the last coin equal to the one at index 0, replaces it with its smaller-value
    /// breakdown, then re-sorts. An empty list, or one led by a value-1 coin, is left unchanged.
    /// Example: [25, 5] becomes [5,5,5,5,5,1,1,1,1,1].
    /// </summary>
    public void extractFirstBigCoin()
    {
        if (this.length <= 0)
        {
            return;
        }
        ModelCoin bigCoin;
        ModelCoin firstCoin = this[0];
        if (firstCoin.isCoin1())
        {
            return;
        }
        for (int i = this.length - 1; i >= 0; i--)
        {
            bigCoin = this[i];
            if (bigCoin.isCoin1())
            {
                continue;
            }
            if (!bigCoin.isEqualFast(firstCoin))
            {
                continue;
            }
            temp.clear();
            temp = bigCoin.extractInSmallerValue(temp);
            this.RemoveAt(i);
            // The pieces are inserted where the coin was removed, and sortOnValue then restores
            // descending order.
            theProxy.InsertRange(i, temp.theProxy);
            break;
        }
        sortOnValue();
    }

    public void sortOnValue()
    {
        this.sort(sortOnValueFct);
    }

    private int   sortOnValueFct (ModelCoin   a, ModelCoin b)
    {
        if (a.coinValue > b.coinValue)
        {
            return -1;
        }
        if (a.coinValue < b.coinValue)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Also true for an empty list.
    /// </summary>
    internal bool isOnly1CoinOrLess()
    {
        for (int i = 0; i < this.length; i++)
        {
            if (this[i].coinValue > 1)
            {
                return false;

            }
        }
        return true;
    }
    
    /// <summary>
    /// Counts runs of adjacent equal coins from the end. Example: [25, 5, 5, 1] gives 3.
    /// </summary>
    public int getNumDifferentCoin()
    {
        ModelCoin lastCoin = ModelCoinEnum.NULL;
        int count =0;
        for (int i = this.length - 1; i >= 0; i--)
        {
            if (lastCoin.isEqualFast(this[i]))
            {
                continue;
            }
            lastCoin = this[i];
            count++;
        }
        return count;
    }


    /// <summary>
    /// Counts coins equal to the one before them, which is length minus the number of runs.
    /// Example: [25, 5, 5, 1, 1, 1] gives 3.
    /// </summary>
    public int getNumStacked()
    {
        ModelCoin bigCoin = ModelCoinEnum.NULL;
        int result = 0;
        for (int i = 0; i < this.length; i++)
        {
            if (bigCoin.isEqualFast(this[i]))
            {
                result++;
            }
            bigCoin = this[i];
        }
        return result;

    }
}
