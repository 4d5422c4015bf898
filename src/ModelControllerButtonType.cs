using System;

public class ModelControllerButtonType : ModelBase
{

    public ModelControllerButtonType(String pId) : base(pId)
    {
    }

}



/// <summary>
/// Tipos de botão do controle (botão, eixo positivo/negativo, pov),
/// compatíveis com a métrica de botões e eixos apresentado no xml do Rewired.
/// 
/// </summary>
public class ModelControllerButtonTypeEnum
{

    // Lista de tipos possíveis.
    public static VectorFlash<ModelControllerButtonType> ALL = new VectorFlash<ModelControllerButtonType>();

    // ------> NULL
    public static ModelControllerButtonType NULL = new ModelControllerButtonType(String.Empty);

    /// <summary>
    /// Ids here are matched exactly by getFromId, so any external data using these names must keep
    /// the same spelling and case.
    /// </summary>
    public static ModelControllerButtonType BUTTON = create("button");
    public static ModelControllerButtonType AXIS_POSITIVE = create("axisPlus");
    public static ModelControllerButtonType AXIS_NEGATIVE = create("axisNeg");
    public static ModelControllerButtonType POV_X_POSITIVE = create("povXPlus");
    public static ModelControllerButtonType POV_X_NEGATIVE = create("povXNeg");
    public static ModelControllerButtonType POV_Y_POSITIVE = create("povYPlus");
    public static ModelControllerButtonType POV_Y_NEGATIVE = create("povYNeg");

    public ModelControllerButtonTypeEnum() { }

    // ----> CONTRUTORES DE INSTÂNCIA

    /// <summary>
    /// Criação de uma instância do tipo de botão, apenas para padronização
    /// de ids e arrays de tipos, habilitando busca por ID.
    /// 
    /// id:
    ///     Id que representa qual o nome da ação de controller. Exemplo axisNeg, axisPlus, button
    /// </summary>
    public static ModelControllerButtonType create(String id)
    {
        ModelControllerButtonType instance = new ModelControllerButtonType(id);
        // The check runs before the push, so a repeated id finds the earlier entry; it is logged
        // but added anyway.
        if (!ModelControllerButtonTypeEnum.getFromId(id).isNull)
            UnityEngine.Debug.LogError("Duplicate ID!");
        ALL.push(instance);
        return instance;
    }


    /// <summary>
    /// Busca da caracteristica do botão pré mapeada.
    /// 
    /// </summary>
    public static ModelControllerButtonType getFromId(String id)
    {
        // Linear scan; with seven entries the cost is trivial, and the first match wins.
        for (int i = 0; i < ALL.length; i++)
        {
            ModelControllerButtonType instance = ALL[i];
            if (id == instance.id)
            {
                return instance;
            }
        }
        return NULL;
    }


    /// <summary>
    /// Busca da do botão através do seu INDEX de qual foi a ordem de criação dela,
    /// tendo ciência que isso pode ser alterado caso ocorra alteração da ordem de criação.
    /// 
    /// index:
    ///   Ordem de criação do botão.
    /// </summary>
    public static ModelControllerButtonType getFromIndex(int index)
    {
        // Both bounds are checked, so any int is a valid argument and out-of-range values yield
        // NULL.
        if (index >= ALL.Length)
            return NULL;

        if (index < 0)
            return NULL;

        return ALL[index];
    }


    /// <summary>
    /// Obter quantidade de botões cadastrados.
    /// </summary>
    public static int getNum()
    {
        return (ALL.length);
    }

}


/// <summary>
/// Mapeamento dos botões e eixos do controle, compatível com a métrica de botões e
/// eixos apresentado no xml do Rewired.
/// 
/// </summary>
public class ModelControllerMapEnum
{

    // Lista de botões possíveis.
    public static VectorFlash<ModelControllerButton> ALL = new VectorFlash<ModelControllerButton>();

    // ------> NULL
    public static ModelControllerButton NULL = new ModelControllerButton(string.Empty, ModelControllerButtonTypeEnum.NULL, -1);


    // ------> BOTÕES
    public static ModelControllerButton ACTION_BOT = create("ActionBot", ModelControllerButtonTypeEnum.BUTTON, ModelControllerMap.ACTION_BOT);
    /// <summary>
    /// The display ids mix capitalisation, e.g. "ActionBot" against "leftBumper", and getFromId is
    /// case sensitive, so callers must use them exactly.
    /// </summary>
    public static ModelControllerButton ACTION_RIGHT = create("ActionRight", ModelControllerButtonTypeEnum.BUTTON, ModelControllerMap.ACTION_RIGHT);
    public static ModelControllerButton ACTION_LEFT = create("ActionLeft", ModelControllerButtonTypeEnum.BUTTON, ModelControllerMap.ACTION_LEFT);
    public static ModelControllerButton ACTION_TOP = create("ActionTop", ModelControllerButtonTypeEnum.BUTTON, ModelControllerMap.ACTION_TOP);
    public static ModelControllerButton LEFT_BUMPER = create("leftBumper", ModelControllerButtonTypeEnum.BUTTON, ModelControllerMap.LEFT_BUMPER);
    public static ModelControllerButton RIGHT_BUMPER = create("rightBumper", ModelControllerButtonTypeEnum.BUTTON, ModelControllerMap.RIGHT_BUMPER);
    public static ModelControllerButton START = create("start", ModelControllerButtonTypeEnum.BUTTON, ModelControllerMap.START);
    public static ModelControllerButton SELECT = create("select", ModelControllerButtonTypeEnum.BUTTON, ModelControllerMap.SELECT);
    public static ModelControllerButton LEFT_THUMB = create("leftThumb", ModelControllerButtonTypeEnum.BUTTON, ModelControllerMap.LEFT_THUMB);
    public static ModelControllerButton RIGHT_THUMB = create("rightThumb", ModelControllerButtonTypeEnum.BUTTON, ModelControllerMap.RIGHT_THUMB);

    // ------> ANALÓGICO ESQUERDO
    public static ModelControllerButton LEFT_THUMB_UP = create("leftThumbUp", ModelControllerButtonTypeEnum.AXIS_NEGATIVE, 1);
    public static ModelControllerButton LEFT_THUMB_RIGHT = create("leftThumbRight", ModelControllerButtonTypeEnum.AXIS_POSITIVE, 0);
    public static ModelControllerButton LEFT_THUMB_DOWN = create("leftThumbDown", ModelControllerButtonTypeEnum.AXIS_POSITIVE, 1);
    public static ModelControllerButton LEFT_THUMB_LEFT = create("leftThumbLeft", ModelControllerButtonTypeEnum.AXIS_NEGATIVE, 0);

    public ModelControllerMapEnum() { }

    // ----> CONTRUTORES DE INSTÂNCIA

    /// <summary>
    /// Criação de uma instância de botão do controle, apenas para padronização
    /// de ids e arrays de botões, habilitando busca por ID.
    /// 
    /// id:
    ///     Id que representa qual o nome do botão que deve ser exibido para o jogador exemplo Right, Left, Up - Down, A.
    /// </summary>
    public static ModelControllerButton create(String id, ModelControllerButtonType modelButtonType, int idOfButton)
    {
        ModelControllerButton instance = new ModelControllerButton(id, modelButtonType, idOfButton);
        // Duplicate ids are logged but still stored.
        if (!ModelControllerMapEnum.getFromId(id).isNull)
            UnityEngine.Debug.LogError("Duplicate ID!");
        ALL.push(instance);
        return instance;
    }


    /// <summary>
    /// Busca de botão através do seu ID correspondido no XML (não é o ID padrão do Rewired).
    /// 
    /// id:
    ///     Id que representa qual o nome do botão do controle.
    /// </summary>
    public static ModelControllerButton getFromId(String id)
    {
        for (int i = 0; i < ALL.length; i++)
        {
            ModelControllerButton instance = ALL[i];
            if (id == instance.id)
            {
                return instance;
            }
        }
        return NULL;
    }


    /// <summary>
    /// Busca do botão através do seu INDEX de qual foi a ordem de criação dela,
    /// tendo ciência que isso pode ser alterado caso ocorra alteração da ordem de criação.
    /// 
    /// index:
    ///   Ordem de criação do botão.
    /// </summary>
    public static ModelControllerButton getFromIndex(int index)
    {
        if (index >= ALL.Length)
            return NULL;

        if (index < 0)
            return NULL;

        return ALL[index];
    }


    /// <summary>
    /// Busca da model na array de controller map ALL.
    /// </summary>
    public static int getIndexOf(ModelControllerButton model)
    {
        // Returns -1 for a button that is not in ALL, NULL included, because NULL is never pushed.
        return ALL.IndexOf(model);
    }

    /// <summary>
    /// Obter quantidade de botões cadastrados.
    /// </summary>
    public static int getNum()
    {
        return (ALL.length);
    }

}
