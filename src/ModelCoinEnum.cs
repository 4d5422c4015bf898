/*
 * Registry of coin denominations declared in rising value, each getting its position in ALL as its
 * index. Helpers split an amount into coins: greedily from the largest coin, with a cap on how
 * many of one coin may be used, or downward from a given coin. getMinimumWithMax counts the coins
 * such a downward split uses.
 */
using UnityEngine;

internal class ModelCoinEnum
{
    public static VectorFlash<ModelCoin> ALL = new VectorFlash<ModelCoin>();
    /// <summary>
    /// Frame and index -1 and not in ALL, so it is only ever returned as a miss.
    /// </summary>
    public static ModelCoin NULL = new ModelCoin(string.Empty, 0, -1, -1);

    public static ModelCoin COIN_1 = create("coin1", 1, 1);
    public static ModelCoin COIN_5 = create("coin2", 5, 2);
    public static ModelCoin COIN_25 = create("coin3", 25, 3);
    public static ModelCoin COIN_125 = create("coin4", 125, 4);
    public static ModelCoin COIN_500 = create("coin5", 500, 5);
    public static ModelCoin COIN_2500 = create("coin6", 2500, 6);
    public static ModelCoin COIN_10000 = create("coin7", 10000, 7);
    public static ModelCoin COIN_25000 = create("coin8", 50000, 8);
    public static ModelCoin COIN_50000 = create("coin9", 250000, 9);
    public static ModelCoin COIN_100000 = create("coin10", 1000000, 10);


    public ModelCoinEnum()
    {
    }

    public static ModelCoin create(string id, int coinValue, int frame)
    {
        // The index is ALL.length before the push, so getFromIndex(coin.index) returns this coin.
        ModelCoin model = new ModelCoin(id, coinValue, frame, ALL.length);
        if (!ModelCoinEnum.getFromId(id).isNull)
        {
            UnityEngine.Debug.LogError("Duplicate ID!");
        }
        ALL.push(model);
        return model;
    }
    //========================================================
    //FCTS
    //========================================================

    public static VectorFlash<ModelCoin> getInBigCoupure(int value, VectorFlash<ModelCoin> output)
    {
        // Each step takes the largest coin not above the remainder. Example: 132 gives 125, 5, 1,
        // 1. COIN_1 fits any positive remainder, so the loop ends; zero or negative input adds
        // nothing.
        while (value > 0)
        {
            ModelCoin modelCoin = getHighestBelowOrEqualToValue(value);
            value -= modelCoin.coinValue;
            output.push(modelCoin);
        }
        return output;
    }

    /// <summary>
    /// Walks from the smallest coin up and takes the first coin whose integer quotient
    /// value/coinValue is at most coinMax, then splits downward from it. Example: 30 with coinMax 5
    /// skips coin1 (30) and coin5 (6), takes coin25 (1), and gives [25, 5]. If no coin qualifies,
    /// the greedy split is used.
    /// </summary>
    public static VectorFlash<ModelCoin> getInSmallCoupure(int value, int coinMax, VectorFlash<ModelCoin> output)
    {
        for (int i = 0; i < ALL.length; i++)
        {
            ModelCoin modelCoin = ALL[i];
            int count = MathFlash.floorInt((float)(value / modelCoin.coinValue));
            if (count > coinMax)
            {
                continue;
            }
            return getInCoupureLessOrEqualTo(value, modelCoin, output);
        }
        return getInBigCoupure(value, output);
    }


    /// <summary>
    /// From the given coin down to COIN_1, pushes as many of each as fit and stops once the
    /// remainder reaches zero; a coin that does not fit adds nothing.
    /// </summary>
    public static VectorFlash<ModelCoin> getInCoupureLessOrEqualTo(int value, ModelCoin modelCoinHighest, VectorFlash<ModelCoin> output)
    {

        for (int i = modelCoinHighest.index; i >= 0; i--)
        {
            ModelCoin coin = ALL[i];
            int temp = MathFlash.floorInt((float)(value / coin.coinValue));
            addMultipleCoinInArray(temp, coin, output);
            value -= temp * coin.coinValue;
            if (value <= 0)
            {
                break;
            }
        }
        return output;
    }

    //Extract fillArray Fct
    public static void addMultipleCoinInArray(int n, ModelCoin modelCoin, VectorFlash<ModelCoin> output)
    {
        for (int i = 0; i < n; i++)
        {
            output.push(modelCoin);
        }
    }

    /// <summary>
    /// Counts coins when splitting from modelCoin downward, one index at a time. COIN_1 and NULL
    /// return value itself, since each unit left is one coin. Example: 30 from COIN_25 is 1 plus 5
    /// from COIN_5, which is 1, for 2.
    /// </summary>
    public static int getMinimumWithMax(int value, ModelCoin modelCoin)
    {


        if (modelCoin.isCoin1())
        {
            return value;
        }

        if (modelCoin.isNull)
        {
            return value;
        }
        int temp = MathFlash.floorInt((float)(value / modelCoin.coinValue));
        int nextValue = value - (temp * modelCoin.coinValue);
        if (nextValue > 0)
        {
            temp += getMinimumWithMax(nextValue, ModelCoinEnum.getFromIndex(modelCoin.index - 1));
        }
        return temp;
    }

    /// <summary>
    /// Scans from the highest index, so the rising-value order of ALL makes the first hit the
    /// largest coin that fits; 0 or less returns NULL.
    /// </summary>
    public static ModelCoin getHighestBelowOrEqualToValue(int value)
    {
        if (value <= 0)
        {
            return NULL;
        }

        for (int i = ALL.length - 1; i >= 0; i--)
        {
            if (ALL[i].coinValue <= value)
            {
                return ALL[i];
            }
        }


        return NULL;
    }

    public static ModelCoin getFromId(string id)
    {
        for (int i = 0; i < ALL.length; i++)
        {
            ModelCoin model = ALL[i];
            if (id == model.id)
            {
                return model;
            }
        }

        return NULL;

    }

    public static ModelCoin getFromIndex(int index)
    {
        if (index >= ALL.Length)
        {
            return NULL;
        }
        if (index < 0)
        {
            return NULL;
        }
        return ALL[index];
    }

    public static int getNum()
    {
        return ALL.length;
    }
}
