using System;


/// <summary>
/// Criar modelo de jogadores.
/// A array de players é externa a este arquivo, porém servirá para buscar jogadores
/// através de ID, index e qual o playerNumber.
/// </summary>
public class ModelPlayerEnum
{

    // Lista de jogadores possíveis.
    public static VectorFlash<ModelPlayer> ALL = new VectorFlash<ModelPlayer>();

    // ------> NULL
    public static ModelPlayer NULL = new ModelPlayer(string.Empty, 255, 0x000000, ModelPlayerShapeEnum.NULL, ModelPlayerTrailEnum.NULL, ModelPlayerFireworkEnum.NULL);

    /// <summary>
    /// Jogadores 1-4.
    /// 
    /// Lista de cores sujestões, verificar no final da página todas as cores :
    /// http://www.w3schools.com/colors/colors_mixer.asp?colors=DarkViolet-DarkGreen-Gold-OrangeRed
    /// 
    /// Marrom "Coral" 0xff7F50 16744272      
    /// Verde mais serio: Verde escuro = DarkGreen 0x006400  25600, Esmeralda = Emeral	0x50C878	5025656, 0x4CBB17 "Kelly green" 5025511
    /// Violeta 0x9400d3 9699539
    /// Laranja Escuro 0xff8c00 16747520, 0xff7f00 16744192
    /// Vermelho "OrangeRed" = 0xff4500 16729344,   "red" 0xFF0000  16711680
    /// Azul mais preto "HuntingtonBlue" = 0x3131EE  3226606
    /// Amarelo "Gold"   0xFFD700   16766720 "yellow" FFFF00 16776960
    /// Azul Claro  "deep sky blue" 0x00bfff  49151, "light blue" ADD8E6	11393254
    /// "Deep Pink" 0xff1493	16716947
    /// 
    /// cores sujestão é olhar no render final do jogo, para ficar de boa escolha evitar muitas cores claras devido para versao branco e preto ficar muito parecida.
    /// 
    /// </summary>
    public static ModelPlayer PLAYER_1 = create("player1", 1, 0x0099CC, ModelPlayerShapeEnum.SHAPE_SQUARE, ModelPlayerTrailEnum.PLAYER_TRAIL_1, ModelPlayerFireworkEnum.PLAYER_FIREWORK_1);
    /// <summary>
    /// Order matters: index i holds playerId i+1, which getNext and getFromIndex rely on. Example:
    /// PLAYER_3 is at index 2.
    /// </summary>
    public static ModelPlayer PLAYER_2 = create("player2", 2, 0xddb939, ModelPlayerShapeEnum.SHAPE_TRIANGLE, ModelPlayerTrailEnum.PLAYER_TRAIL_2, ModelPlayerFireworkEnum.PLAYER_FIREWORK_2);
    public static ModelPlayer PLAYER_3 = create("player3", 3, 0x219b62, ModelPlayerShapeEnum.SHAPE_PENTAGONE, ModelPlayerTrailEnum.PLAYER_TRAIL_3, ModelPlayerFireworkEnum.PLAYER_FIREWORK_3);
    public static ModelPlayer PLAYER_4 = create("player4", 4, 0xb96f00, ModelPlayerShapeEnum.SHAPE_CIRCLE, ModelPlayerTrailEnum.PLAYER_TRAIL_4, ModelPlayerFireworkEnum.PLAYER_FIREWORK_4);

    public ModelPlayerEnum() { }

    /// <summary>
    /// Criação de um novo player, model com propriedades para dinâmica do jogo,
    /// Instância é criada automática baseada em constructor de classe ModelPlayer.
    /// </summary>
    /// 
    /// <param name="id">
    ///    Id que representa qual o jogador, exemplo player1.
    /// </param>
    /// 
    /// <param name="playerId">
    ///    Número do player, começando em 1 (player1).
    /// </param>
    /// 
    /// <param name="color">
    ///   Cor hexadecimal do jogador.
    /// 
    /// </param>
    /// 
    /// <param name="defaultSkin">
    ///   Skin2D ou 3D que será utilizada, respeitando os Id's cadastrados atuais.
    /// </param>
    /// 
    /// <param name="defaultTrail">
    ///    Caso a extensão da fita de luz seja diferente do tamanho do skin, ou queira ter variações
    /// de colors, efeitos desse estilo.
    /// </param>
    /// 
    public static ModelPlayer create(string id, byte playerId, uint color, ModelPlayerShape defaultSkin, ModelPlayerTrail defaultTrail, ModelPlayerFirework defaultFirework)
    {
        // Unlike the other catalogues, this create has no duplicate-id check.
        ModelPlayer instance = new ModelPlayer(id, playerId, color, defaultSkin, defaultTrail, defaultFirework);
        ALL.push(instance);
        return instance;
    }


    /// <summary>
    /// Busca de player através da array de ModelPlayer.
    /// </summary>
    /// 
    public static ModelPlayer getFromIndex(int i)
    {
        if (i < 0)
            return NULL;

        if (i >= ALL.Length)
            return NULL;

        return ALL[i];
    }


    /// <summary>
    /// Recuperar o index da model na lista de modelos.
    /// </summary>
    /// 
    public static int getIndexOf(ModelPlayer modelPlayer)
    {
        // Returns -1 for NULL or any player not in ALL.
        return ALL.IndexOf(modelPlayer);
    }


    /// <summary>
    /// Busca de player através do ID registrado .
    /// </summary>
    /// 
    public static ModelPlayer getFromId(String id)
    {
        for (int i = 0; i < ALL.length; i++)
        {
            ModelPlayer instance = ALL[i];
            if (id == instance.id)
            {
                return instance;
            }
        }
        return NULL;
    }


    /// <summary>
    /// A busca será realizada através do número do jogador, começando
    /// do número 1(player1)-n(player n).
    /// </summary>
    public static ModelPlayer getFromPlayerId(int playerId)
    {
        for (int i = 0; i < ALL.length; i++)
        {
            ModelPlayer instance = ALL[i];
            // Matches the 1-based playerId, not the index; 0 or 255 return NULL.
            if (playerId == instance.playerId)
            {
                return instance;
            }
        }
        return NULL;
    }


    /// <summary>
    /// Buscar o próximo jogador na array, para realizar as configurações de controle.
    /// </summary>
    /// 
    public static ModelPlayer getNext(String id)
    {
        for (int i = 0; i < ALL.length; i++)
        {
            ModelPlayer instance = ALL[i];
            if (id == instance.id)
            {
                // For the last player, i + 1 equals the length, so the result is NULL; it does not
                // wrap to player 1.
                return ModelPlayerEnum.getFromIndex(i + 1);
            }
        }
        return NULL;
    }


    /// <summary>
    /// Buscar jogador randomicamente da array de jogadores.
    /// </summary>
    /// 
    public static ModelPlayer pickRandom()
    {
        // Index is floor(random × length). Example: with 4 players, 0.6 gives floor(2.4) = 2, i.e.
        // PLAYER_3. This only stays in range if random() never returns 1.0.
        return ALL[(int)MathFlash.floor(MathFlash.random() * ALL.Length)];
    }


    /// <summary>
    /// Quantidade de jogadores.
    /// </summary>
    /// 
    public static int getNum()
    {
        return (ALL.length);
    }


    /// <summary>
    /// Quantidade máxima de jogadores que podem estar conectados em uma partida.
    /// </summary>
    /// 
    public static int getPlayerMaxPerGame()
    {
        // Fixed value, independent of the length of ALL.
        return 4;
    }
}
