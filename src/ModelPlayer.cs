public class ModelPlayer : ModelBase
{
    // Player number p1, p2, p3, p4 BASED ON PLAYER + 1, player / team
    public byte playerId = 255;

    // Color Hexadecimal code number
    public uint color = 0x000000;

    // Skin model default
    public ModelPlayerShape defaultSkin;

    // Trail model default
    public ModelPlayerTrail defaultTrail;

    public ModelPlayerFirework defaultFirework;

    public ModelPlayer(string pId, byte pPlayerId, uint pColor, ModelPlayerShape pDefaultSkin, ModelPlayerTrail pDefaultTrail, ModelPlayerFirework pDefaultFirework) : base(pId)
    {
        this.playerId = pPlayerId;
        this.color = pColor;
        this.defaultSkin = pDefaultSkin;
        this.defaultTrail = pDefaultTrail;
        this.defaultFirework = pDefaultFirework;
    }

    /// <summary>
    /// Verificar se é o primeiro jogador, geralmente extensões foram criadas para este estilo.
    /// </summary>
    /// <returns></returns>
    public bool isFirstPlayer()
    {
        // Compares ids rather than references, so any ModelPlayer with id "player1" counts as the
        // first player.
        return id == ModelPlayerEnum.PLAYER_1.id;
    }

    /// <summary>
    /// Número do jogador, player_number+1.
    /// </summary>
    /// <returns></returns>
    public byte getPlayerNumber()
    {
        return this.playerId;
    }

    /// <summary>
    /// Obter nome local do jogador.
    /// </summary>
    /// <returns></returns>
    public string getPlayerNameLocal()
    {
        // Only the four registered players have localised names; every other player, NULL
        // included, gets the NULL text.
        if (this.isEquals(ModelPlayerEnum.PLAYER_1))
            return TextFactory.AUTO_PLAYER_ONE.getText();

        if (this.isEquals(ModelPlayerEnum.PLAYER_2))
            return TextFactory.AUTO_PLAYER_TWO.getText();

        if (this.isEquals(ModelPlayerEnum.PLAYER_3))
            return TextFactory.AUTO_PLAYER_THREE.getText();

        if (this.isEquals(ModelPlayerEnum.PLAYER_4))
            return TextFactory.AUTO_PLAYER_FOUR.getText();

        return TextFactory.NULL.getText();
    }

}
