using System;

/// <summary>
/// Pairs a display id with a button type and a Rewired button or axis index.
/// </summary>
public class ModelControllerButton : ModelBase
{
    // Id do botão.
    public int idBtn; 

    // Tipo de botão
    public ModelControllerButtonType modelButtonType;

    public ModelControllerButton(string pId, ModelControllerButtonType pModelButtonType, int pIdBtn) : base(pId)
    {
        this.modelButtonType = pModelButtonType;
        this.idBtn = pIdBtn;
    }

}


/// <summary>
/// Índices dos botões do controle, compatíveis com a métrica de botões e
/// eixos apresentado no xml do Rewired.
/// 
/// </summary>
public class ModelControllerMap : ModelBase
{
    /// <summary>
    /// These values are Rewired element indexes for the controller, not positions in
    /// ModelControllerMapEnum.ALL.
    /// </summary>
    public static int ACTION_BOT = 0;
    public static int ACTION_RIGHT = 1;
    public static int ACTION_LEFT = 2;
    public static int ACTION_TOP = 3;
    public static int LEFT_BUMPER = 4;
    public static int RIGHT_BUMPER = 5;
    public static int SELECT = 6;
    public static int START = 7;
    public static int LEFT_THUMB = 8;
    public static int RIGHT_THUMB = 9;
    public ModelControllerMap(String pId) : base(pId)
    {
    }
}
