/// <summary>
/// Groups the shape, texture, trail and firework models of one player.
/// </summary>
public struct PlayerInfoStruct
{
    public ModelPlayerShape shape;
    public ModelPlayerTexture texture;
    public ModelPlayerTrail trail;
    public ModelPlayerFirework fireworks;
}
