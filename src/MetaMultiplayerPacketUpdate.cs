/*
 * Carries one player's position, dash and hit flags and hit points as an UPDATE_PLAYER_SINGLE
 * packet. decodeFromModelPlayer fills it from the player's live hero, or from the hero's ghost
 * when there is no hero. ToSerialize and ToDeserialize write and read the five fields in one fixed
 * order.
 */
using UnityEngine;
using UnityEngine.Networking;

public class MetaMultiplayerPacketUpdate : MetaMultiplayerPacket
{
    public bool hasDashed;
    public bool isHitted;
    /// <summary>
    /// px and py keep -1 when neither a hero nor a ghost is found for the player.
    /// </summary>
    public float px = -1;
    public float py = -1;
    public float life = 3;
    public MetaMultiplayerPacketUpdate() : base(ModelPacketEnum.UPDATE_PLAYER_SINGLE) { }

    public void decodeFromModelPlayer(ModelPlayer modelPlayer)
    {
        Hero h = Hero.getHeroFromModelPlayer(modelPlayer);
        if (h == null)
        {
            HeroGhost hg = HeroGhost.getHeroFromModelPlayer(modelPlayer);
            if (hg != null)
                decodeFromGhost(hg);

            // A ghost always reports zero life, and so does a player with neither a hero nor a
            // ghost.
            life = 0;

            return;
        }

        px = h.px;
        py = h.py;
        hasDashed = h.dashComponent.isDashing;
        isHitted = h.heroPushedBack.isBeingPushedBack();
        // Being pushed back overrides dashing, so a packet decoded from a hero never has both
        // flags true.
        if (isHitted == true)
            hasDashed = false;
        life = h.lifeComponent.hp;

    }

    void decodeFromGhost(HeroGhost heroGhost)
    {
        px = heroGhost.px;
        py = heroGhost.py;
        hasDashed = false;
        isHitted = false;
        life = 0;

    }

    public override void ToSerialize(NetworkWriter writer)
    {
        writer.Write(px);
        writer.Write(py);
        writer.Write(hasDashed);
        writer.Write(isHitted);
        writer.Write(life);
    }

    /// <summary>
    /// Must read the same types in the same order that ToSerialize writes; a change to one side has
    /// to be mirrored in the other.
    /// </summary>
    public override void ToDeserialize(NetworkReader reader)
    {
        px = reader.ReadSingle();
        py = reader.ReadSingle();
        hasDashed = reader.ReadBoolean();
        isHitted = reader.ReadBoolean();
        life = reader.ReadSingle();

    }
}
