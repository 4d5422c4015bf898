using System;

public class ModelPlayerControlType : ModelBase
{
    /// <summary>
    /// NULL and AI both use TextFactory.NULL, so getText gives them no distinct label.
    /// </summary>
    public TextInstance name;

    public ModelPlayerControlType(String pId, TextInstance pName) : base(pId)
    {
        this.name = pName;
    }

    public String getText()
    {
        return this.name.getText();
    }


    /// <summary>
    /// These helpers test only NONE, KEY and CONTROLLER; AI and NULL return false from all three.
    /// </summary>
    public bool isNone()
    {
        return this.isEquals(ModelPlayerControlTypeEnum.NONE);
    }

    public bool isKey()
    {
        return this.isEquals(ModelPlayerControlTypeEnum.KEY);
    }


    public bool isController()
    {
        return this.isEquals(ModelPlayerControlTypeEnum.CONTROLLER);
    }

}


public class ModelPlayerControlTypeEnum
{

    // Lista de tipos de controle possíveis.
    public static VectorFlash<ModelPlayerControlType> ALL = new VectorFlash<ModelPlayerControlType>();

    // ------> NULL
    public static ModelPlayerControlType NULL = new ModelPlayerControlType(String.Empty, TextFactory.NULL);

    /// <summary>
    /// The ids are matched case sensitively by getFromId.
    /// </summary>
    public static ModelPlayerControlType NONE = create("none", TextFactory.CONTROLLER_TYPE_NONE);
    public static ModelPlayerControlType KEY = create("key", TextFactory.CONTROLLER_TYPE_KEY);
    public static ModelPlayerControlType CONTROLLER = create("controller", TextFactory.CONTROLLER_TYPE_CONTROLLER);
    public static ModelPlayerControlType AI = create("ai", TextFactory.NULL);

    public ModelPlayerControlTypeEnum() { }

    public static ModelPlayerControlType create(String id, TextInstance name)
    {
        ModelPlayerControlType instance = new ModelPlayerControlType(id, name);
        // A repeated id is logged and still appended; lookups by id keep returning the first
        // entry.
        if (!ModelPlayerControlTypeEnum.getFromId(id).isNull)
            UnityEngine.Debug.LogError("Duplicate ID!");
        ALL.push(instance);
        return instance;
    }

    /// <summary>
    /// Busca do tipo de controle através do seu ID.
    /// 
    /// id:
    ///     Id que representa qual o tipo de controle cadastrado.
    /// </summary>
    public static ModelPlayerControlType getFromId(String id)
    {
        for (int i = 0; i < ALL.length; i++)
        {
            ModelPlayerControlType instance = ALL[i];
            if (id == instance.id)
                return instance;
        }
        return NULL;
    }


    /// <summary>
    /// Busca do tipo de controle através do seu INDEX de qual foi a ordem de criação dele,
    /// tendo ciência que isso pode ser alterado caso ocorra alteração da ordem de criação.
    /// 
    /// index:
    ///   Ordem de criação do tipo de controle.
    /// </summary>
    public static ModelPlayerControlType getFromIndex(int index)
    {
        // Indexes outside 0..length-1 return NULL rather than throwing.
        if (index >= ALL.Length)
            return NULL;

        if (index < 0)
            return NULL;
        return ALL[index];
    }


    /// <summary>
    /// Obter quantidade de tipos de controle cadastrados.
    /// </summary>
    public static int getNum()
    {
        return (ALL.length);
    }


}
