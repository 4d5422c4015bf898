/*
 * Manages the extra player heroes that trail the cursor hero on the map. Friends are created by
 * addFriend in two ways: at start for every non-first player who already has a controller, or
 * during update when a new controller joins. Each friend gets two control components, one that
 * follows the cursor hero and one that moves it directly to a point. The show, control and
 * position methods act on the shared friends list and switch which of the two controls is active.
 */
using UnityEngine;

public class LogicFriendsOnMap : ActorComponent
{
    private ActorMapLogic actorGameLogic;

    public bool addFriendsOnStart;

    /// <summary>
    /// Kept in join order; its length sets the follow distance of the next friend added.
    /// </summary>
    public VectorFlash<Hero> friends = new VectorFlash<Hero>();

    public LogicFriendsOnMap(ActorMapLogic pActorGameLogic)
    {
        actorGameLogic = pActorGameLogic;
    }

    public override void start()
    {
        base.start();
        if (addFriendsOnStart)
        {
            addFriendsAccordingToControllers();
        }
    }

    private void DEBUG_AddAllFriends()
    {
        addFriend(ModelPlayerEnum.PLAYER_2);
        addFriend(ModelPlayerEnum.PLAYER_3);
        addFriend(ModelPlayerEnum.PLAYER_4);
    }

    public void showAllFriends(bool b)
    {
        for (int i = 0; i < friends.length; i++)
        {
            Hero pHero = friends[i];
            showFriend(pHero, b);
        }
    }

    public void giveControlToAllFriends(bool b)
    {
        for (int i = 0; i < friends.length; i++)
        {
            Hero pHero = friends[i];
            giveControlToFriend(pHero, b);
        }
    }

    public void giveControlToFriend(Hero h, bool b)
    {
        // Both components are added by addFriend, which this expects to have run for h.
        HeroControlFromMap heroControlFromMap = h.getComponent(typeof(HeroControlFromMap)) as HeroControlFromMap;
        HeroControlFromMapFriends heroControlFromMapFriends = h.getComponent(typeof(HeroControlFromMapFriends)) as HeroControlFromMapFriends;
        // Exactly one control is active: true means following the cursor hero, false means direct
        // control. Turning follow off also zeroes velocity, so the friend stops where it is.
        heroControlFromMapFriends.enabled = b;
        heroControlFromMap.enabled = !b;
        if (!b)
        {
            h.physicComponent.vx = 0f;
            h.physicComponent.vy = 0f;
        }
    }

    public void showFriend(Hero h, bool b)
    {
        h.renderComponent.animView.anim.visible = b;
        h.heroRenderer.animShadowView.anim.visible = b;
        // Disabling the hero goes with hiding both its body and shadow sprites.
        h.enabled = b;
    }

    public void hideFriend(Hero h)
    {
        showFriend(h, b: false);
    }

    public void setAllFriendPosition(MetaMapNode m)
    {
        for (int i = 0; i < friends.length; i++)
        {
            Hero pHero = friends[i];
            setFriendPosition(pHero, m);
        }
    }

    public void setFriendPosition(Hero h, MetaMapNode m)
    {
        h.px = m.x;
        h.py = m.y;
        h.refresh();
    }

    public override void update()
    {
        base.update();
        checkForNewPLayers();
    }

    private void addFriendsAccordingToControllers()
    {
        VectorFlash<MetaPlayer> metaPlayers = PlayerManager.instance.metaPlayers;
        for (int i = 0; i < metaPlayers.length; i++)
        {
            MetaPlayer metaPlayer = metaPlayers[i];
            if (metaPlayer.hasAController() && !metaPlayer.modelPlayer.isFirstPlayer())
            {
                addFriend(metaPlayer.modelPlayer);
            }
        }
    }

    private void checkForNewPLayers()
    {
        // A value of -1 means no controller asked to join.
        int controllerId = InputManager.newPlayerWantsToJoinWithStartOrAButton();
        if (controllerId != -1)
        {
            MetaPlayer metaPlayer = PlayerManager.instance.assignControllerToNextPlayer(controllerId);
            // The assignment may return null, and the first player is never added as a friend.
            if (metaPlayer != null && !metaPlayer.modelPlayer.isFirstPlayer())
            {
                addFriend(metaPlayer.modelPlayer);
            }
        }
    }

    public Hero addFriend(ModelPlayer m)
    {
        Hero hero = new Hero(m);
        // The hero's normal control is off, so only the two map controls move it.
        // HeroControlFromMap starts disabled, so a new friend begins by following the cursor.
        hero.controlComponent.enabled = false;
        hero.renderComponent.animView.sendToBack();
        HeroControlFromMap heroControlFromMap = HeroControlFromMap.addToActor(hero);
        heroControlFromMap.enabled = false;
        HeroControlFromMapFriends heroControlFromMapFriends = HeroControlFromMapFriends.addToActor(hero);
        heroControlFromMapFriends.follow = actorGameLogic.heroCursor;
        // The distance uses the count before this push: the first friend gets 60, the second 75,
        // the third 90.
        heroControlFromMapFriends.distFromHero.gotoValue = 60f + 15f * getNumFriends();
        // speedAuto is 2 plus twice a MathFlash.random draw, so friends differ in speed.
        heroControlFromMapFriends.speedAuto = 2f + MathFlash.random() * 2f;
        // Spawns 100 beyond the cursor on y; x is left as the Hero constructor sets it.
        hero.py = actorGameLogic.heroCursor.py + 100f;
        friends.push(hero);
        return hero;
    }

    public void hideAllFriendUnderHero()
    {
        for (int i = 0; i < friends.length; i++)
        {
            Hero hero = friends[i];
            HeroControlFromMapFriends heroControlFromMapFriends = hero.getComponent(typeof(HeroControlFromMapFriends)) as HeroControlFromMapFriends;
            HeroControlFromMap heroControlFromMap = hero.getComponent(typeof(HeroControlFromMap)) as HeroControlFromMap;
            heroControlFromMapFriends.enabled = false;
            heroControlFromMap.enabled = true;
            // Each friend walks to where the cursor is now and hides itself on arrival through
            // hideFriend; it stays in the friends list.
            heroControlFromMap.gotoPoint.x = actorGameLogic.heroCursor.px;
            heroControlFromMap.gotoPoint.y = actorGameLogic.heroCursor.py;
            heroControlFromMap.callbackOnArrive = new Callback<Hero>(hideFriend, hero);
        }
    }

    public float getNumFriends()
    {
        return friends.length;
    }
}
