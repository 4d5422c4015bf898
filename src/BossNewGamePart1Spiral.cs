/*
 * A visual effect that plays the boss's part-one hover animation in a loop.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;
public class BossNewGamePart1Spiral : GameEffect {
    public BossNewGamePart1Spiral() {
        renderComponent.animView.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PART1_HOVER_LOOP_ANIM);
        refresh();
    }
}
