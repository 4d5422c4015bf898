using UnityEngine;

/// <summary>
/// Esta classe enumeratora apresenta todas as ações
/// que podem ter o controle(botões, axis) default do jogo.
/// 
/// Existe um script auxiliar de controle em conjunto com o Rewired.
/// essas ações diponíveis são guiadas pelo xml provido pela Rewired.
///           Rewired_Input_Manager.xml
/// 
/// Pela flexibilidade de configuração e rebind, muitas coisas
/// dependeram puramente desse xml. então apenas atentar ao XML e
/// como configurá-lo.
/// 
/// cada ação apresentada, existe um id único que representa qual ação é.
///   
///   Os ids podem ser alterados para o que é apresentado no XML.
/// 
/// </summary>
public class ModelControlActionEnum
{

    // Lista de ações possíveis.
    public static VectorFlash<ModelControlAction> ALL = new VectorFlash<ModelControlAction>();

    // ------> NULL
    public static ModelControlAction NULL = new ModelControlAction(string.Empty, TextFactory.NULL, false);

    // ------> EIXOS
    public static ModelControlAction AXIS_MOVE_X = create("MoveX", TextFactory.ID_AXIS_X, true);
    /// <summary>
    /// Static fields initialise in textual order, so ALL and NULL must stay declared above the
    /// first create call; otherwise create would push into a null list and lookups would return an
    /// unset NULL.
    /// </summary>
    public static ModelControlAction AXIS_MOVE_Y = create("MoveY", TextFactory.ID_AXIS_Y, true);

    // ------> GAMEPLAY
    public static ModelControlAction UP = create("NavigateUp", TextFactory.ID_ACTION_UP, true);
    public static ModelControlAction DOWN = create("NavigateDown", TextFactory.ID_ACTION_DOWN, true);
    public static ModelControlAction LEFT = create("NavigateLeft", TextFactory.ID_ACTION_LEFT, true);
    public static ModelControlAction RIGHT = create("NavigateRight", TextFactory.ID_ACTION_RIGHT, true);
    /// <summary>
    /// FIREWORK reuses the DASH text id, so both actions show the same translated label.
    /// </summary>
    public static ModelControlAction DASH = create("Dash", TextFactory.ID_ACTION_DASH, false);
    public static ModelControlAction FIREWORK = create("Firework", TextFactory.ID_ACTION_DASH, false);

    // ------> UI
    public static ModelControlAction UI_CONFIRM = create("Confirm", TextFactory.ID_CONFIRM, false);
    public static ModelControlAction UI_BACK = create("Back", TextFactory.ID_BACK, false);
    /// <summary>
    /// UI_START reuses the CONFIRM text id, so its label matches UI_CONFIRM's.
    /// </summary>
    public static ModelControlAction UI_START = create("Start", TextFactory.ID_CONFIRM, false);

    public static ModelControlAction UI_ADD_REMOVE_SONG_PLAYLIST = create("AddRemoveSongFromPlaylist", TextFactory.ID_ADD_REMOVE_SONG_PLAYLIST, false);
    public static ModelControlAction UI_PAUSE = create("Pause", TextFactory.ID_PAUSE, false);
    public static ModelControlAction UI_OPTIONS = create("Options", TextFactory.ID_OPTIONS, false);

    public static ModelControlAction UI_PREVIOUS = create("Previous", TextFactory.ID_PREVIOUS, false);
    public static ModelControlAction UI_NEXT = create("Next", TextFactory.ID_NEXT, false);

    /// <summary>
    /// Actions with TextFactory.NULL have no translated label of their own.
    /// </summary>
    public static ModelControlAction UI_ANY_FACEBUTTON = create("AnyFaceButton", TextFactory.NULL, false);
    public static ModelControlAction UI_DISCONNECT = create("Disconnect", TextFactory.NULL, true);

    public static ModelControlAction UI_INVITE_FRIENDS = create("InviteFriends", TextFactory.ID_INVITE_FRIENDS, false);
    public static ModelControlAction UI_START_ONLINE_GAME = create("StartOnlineGame", TextFactory.ID_START_ONLINE_GAME, false);
    public static ModelControlAction UI_VIEW_RIBBONS = create("ViewRibbons", TextFactory.NULL, false);
    public static ModelControlAction UI_SECRET_PROMO_ACTION = create("PromoSecretInput", TextFactory.NULL, false);
    public static ModelControlAction UI_SECRET_SKIP_ACTION = create("SecretSkip", TextFactory.NULL, false);
    public static ModelControlAction UI_SECRET_DISCONNECT_ALL_1 = create("DisconnectAll1", TextFactory.NULL, false);
    public static ModelControlAction UI_SECRET_DISCONNECT_ALL_2 = create("DisconnectAll2", TextFactory.NULL, false);
    public static ModelControlAction UI_SECRET_DISCONNECT_ALL_3 = create("DisconnectAll3", TextFactory.NULL, false);
    public static ModelControlAction UI_SECRET_DISCONNECT_ALL_4 = create("DisconnectAll4", TextFactory.NULL, false);
    public static ModelControlAction UI_SECRET_DISCONNECT_ALL_5 = create("DisconnectAll5", TextFactory.NULL, false);
    public static ModelControlAction UI_SECRET_DISCONNECT_ALL_6 = create("DisconnectAll6", TextFactory.NULL, false);
    //nintendo (Open switch menu only apper in switch)
    public static ModelControlAction PROMO_OPEN_SWITCH_CONTROLLER_APPLET = create("PromoOpenSwitchControllerUI", TextFactory.NULL, false);

    /// <summary>
    /// The id strings must match the action names in the Rewired XML exactly, since getFromId
    /// compares with == and is case sensitive.
    /// </summary>
    public static ModelControlAction JOIN_GAME = create("JoinGame", TextFactory.NULL, false);
    public static ModelControlAction JOIN_GAME_A = create("JoinGameA", TextFactory.NULL, false);
    public static ModelControlAction JOIN_GAME_B = create("JoinGameB", TextFactory.NULL, false);
    public static ModelControlAction DEBUG_OPTIONS_PANEL = create("DebugOptions", TextFactory.NULL, false);
    public static ModelControlAction UI_UNFOCUS = create("UnFocus", TextFactory.NULL, false);
    public ModelControlActionEnum() { }

    // ----> CONTRUTORES DE INSTÂNCIA

    /// <summary>
    /// Criação de uma instância da ação de controle, apenas para padronização
    /// de ids e arrays de ações, habilitando busca por ID, caso seja necessário
    /// enviar eventos.
    /// 
    /// id:
    ///     Id que representa qual o nome da ação cadastrada no xml (sem tratar a maiúscula e minúscula).
    /// txtId:
    ///     caso o jogo possua suporte a nome das ações de controle, será utilizado esse ID para a tradução.
    /// canBeHoldDown:
    ///     Algumas ações não fazem sentido que controller fique segura a tecla para disparar o evento (exemplo Pause),
    ///     esse booleano particulariza qual delas pode solicitar esse tipo de sinal específico.
    /// </summary>
    public static ModelControlAction create(string id, TextInstance txtId, bool canBeHoldDown)
    {
        ModelControlAction instance = new ModelControlAction(id, txtId, canBeHoldDown);
        // A duplicate id is only logged, never rejected: the second instance is still pushed, and
        // getFromId keeps returning the first one.
        if (!ModelControlActionEnum.getFromId(id).isNull)
            Debug.LogError("Duplicate ID!");
        // Position in ALL is the creation order, which getFromIndex relies on; reordering these
        // fields changes every index.
        ALL.push(instance);
        return instance;
    }


    /// <summary>
    /// Busca da action de controle através do seu ID correspondido no XML.
    /// 
    /// id:
    ///     Id que representa qual o nome da ação cadastrada no xml (sem tratar a maiúscula e minúscula).
    /// </summary>
    public static ModelControlAction getFromId(string id)
    {
        for (int i = 0; i < ALL.length; i++)
        {
            ModelControlAction instance = ALL[i];
            // Ordinal, case-sensitive string comparison; a null id matches nothing and falls
            // through to NULL.
            if (id == instance.id)
            {
                return instance;
            }
        }
        // Callers receive the shared NULL object, never null, and should test isNull.
        return NULL;
    }


    /// <summary>
    /// Busca da action de controle através do seu INDEX de qual foi a ordem de criação dela,
    /// tendo ciência que isso pode ser alterado caso ocorra alteração da ordem de criação.
    /// 
    /// index:
    ///   Ordem de criação da action.
    /// </summary>
    public static ModelControlAction getFromIndex(int index)
    {
        // Out-of-range indexes, including negatives, map to NULL instead of throwing.
        if (index >= ALL.Length)
            return NULL;

        if (index < 0)
            return NULL;

        return ALL[index];
    }


    /// <summary>
    /// Obter quantidade de ações cadastradas.
    /// </summary>
    public static int getNum()
    {
        return (ALL.length);
    }
}
