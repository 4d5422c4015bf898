/// <summary>
/// Registry of tips whose ids are made from their position in ALL at creation. Lookups by id or
/// index return NULL on no match; NULL has an empty id and is not in ALL.
/// </summary>
internal class ModelTipEnum
{
    /// <summary>
    /// Declared before the tip constants because create reads ALL.Length to build each id.
    /// </summary>
    public static VectorFlash<ModelTip> ALL = new VectorFlash<ModelTip>();
    public static ModelTip NULL = new ModelTip(string.Empty, TextFactory.NULL);

    public static ModelTip TIP_2 = create(TextFactory.TIP_2);
    public static ModelTip TIP_3 = create(TextFactory.TIP_3);
    public static ModelTip TIP_4 = create(TextFactory.TIP_4);
    public static ModelTip TIP_5 = create(TextFactory.TIP_5);
    public static ModelTip TIP_6 = create(TextFactory.TIP_6);
    public static ModelTip TIP_7 = create(TextFactory.TIP_7);
    public static ModelTip TIP_8 = create(TextFactory.TIP_8);
    public static ModelTip TIP_9 = create(TextFactory.TIP_9);
    public static ModelTip TIP_10 = create(TextFactory.TIP_10);
    public static ModelTip TIP_11 = create(TextFactory.TIP_11);
    public static ModelTip TIP_12 = create(TextFactory.TIP_12);
    public static ModelTip TIP_13 = create(TextFactory.TIP_13);
    public static ModelTip TIP_14 = create(TextFactory.TIP_14);
    public static ModelTip TIP_15 = create(TextFactory.TIP_15);
    public static ModelTip TIP_16 = create(TextFactory.TIP_16);
    public static ModelTip TIP_17 = create(TextFactory.TIP_17);

    public ModelTipEnum()
    {
    }

    public static ModelTip create(TextInstance pText)
    {
        // The id uses the count before the push, so TIP_2 gets "tip0", TIP_3 "tip1" and TIP_n
        // "tip" plus n-2. Since each create pushes, the next id number is one higher.
        string id = "tip" + ALL.Length;
        ModelTip model = new ModelTip(id, pText);
        if (!ModelTipEnum.getFromId(id).isNull)
        {
            UnityEngine.Debug.LogError("Duplicate ID!");
        }

        ALL.push(model);
        return model;
    }
    //========================================================
    //FCTS
    //========================================================
    public static ModelTip getFromId(string id)
    {
        // Linear scan; the first exact id match wins.
        for (int i = 0; i < ALL.length; i++)
        {
            ModelTip model = ALL[i];
            if (id == model.id)
            {
                return model;
            }
        }

        return NULL;

    }

    /// <summary>
    /// Index 0 is TIP_2 and the last valid index is getNum()-1.
    /// </summary>
    public static ModelTip getFromIndex(int index)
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
