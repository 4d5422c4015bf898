/*
 * Base for the selectable boss attacks. It holds the boss and the animation shown when the attack
 * is picked, which plays once without looping, plus an overridable attack hook that does nothing
 * here.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

[System.Serializable]
public class LogicBossCloseToMeAtk : ActorComponent {
    public BossCloseToMe boss;
    public ModelFlashAnimation modelAnimSelected = ModelFlashAnimationEnum.EMPTY;

    public LogicBossCloseToMeAtk(BossCloseToMe pBoss) {
        boss = pBoss;        
    }

    public void playAnimSelected() {
        boss.renderComponent.setAnim(modelAnimSelected);
        boss.renderComponent.animView.isLooping = false;
    }

    public virtual void playAnimAtk () {

    }
}
