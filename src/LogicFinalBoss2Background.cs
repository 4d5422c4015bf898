/*
 * Owns BossFinal2's background and its three foreground variants (plain, "till it's over" and
 * round). It creates and destroys them and forwards calls to whichever ones exist. Each create
 * method for a foreground destroys every current foreground first, so at most one variant is alive
 * at a time. Damage goes to the "till it's over" foreground if present, otherwise to the round
 * one, and getHpPrct maps their hp onto one shared range. hasFinishedPhase1 and hasFinishedPhase2
 * read the same hp values.
 */
using UnityEngine;

public class LogicFinalBoss2Background : ActorComponent {
    public BossFinal2Background fxBackground;
    public BossFinal2Foreground fxForeground;
    public BossFinal2ForegroundTillItsOver fxForegroundTillItsOver;
    public BossFinal2ForegroundTillItsOverRound fxForegroundTillItsOverRound;

    BossFinal2 boss;

    public LogicFinalBoss2Background(BossFinal2 pBoss) {
        boss = pBoss;
    }


    public override void destroy() {
        base.destroy();
        destroyBackground();
        destroyForeground();
    }

    private void destroyBackground() {
        if (fxBackground == null) {
            return;
        }

        fxBackground.destroy();
        // Nulled so that later calls and null checks skip the destroyed background.
        fxBackground = null;
    }

    /// <summary>
    /// Destroys and nulls all three variants, whichever of them exist.
    /// </summary>
    private void destroyForeground() {
        if (fxForeground != null) {
            fxForeground.destroy();
            fxForeground = null;
        }

        if (fxForegroundTillItsOver != null) {
            fxForegroundTillItsOver.destroy();
            fxForegroundTillItsOver = null;
        }

        if (fxForegroundTillItsOverRound != null) {
            fxForegroundTillItsOverRound.destroy();
            fxForegroundTillItsOverRound = null;
        }

    }

    public void createForeground() {
        destroyForeground();
        fxForeground = new BossFinal2Foreground(boss);
    }

    /// <summary>
    /// The plain foreground takes no damage, and when neither other variant exists the damage is
    /// dropped.
    /// </summary>
    internal void loseHPOnPart(int dmg) {
        if (fxForegroundTillItsOver != null) {
            fxForegroundTillItsOver.loseHPOnPart(dmg);
        } else if (fxForegroundTillItsOverRound != null) {
            fxForegroundTillItsOverRound.loseHPOnPart(dmg);
        }
    }

    public void createForegroundTillItsOver() {
        destroyForeground();
        fxForegroundTillItsOver = new BossFinal2ForegroundTillItsOver(boss);
    }

    public void createForegroundTillItsOverRound() {
        destroyForeground();
        AnimationManager.factoryCache.ClearCache();
        // The round foreground starts its intro animation as soon as it is built.
        fxForegroundTillItsOverRound = new BossFinal2ForegroundTillItsOverRound(boss);
        fxForegroundTillItsOverRound.animIntro();
    }

    public void createBackground() {
        destroyBackground();
        fxBackground = new BossFinal2Background();
    }

    public void pulse() {
        if (fxForeground != null) {
            fxForeground.pulse();
        }

        if (fxForegroundTillItsOver != null) {
            fxForegroundTillItsOver.pulse();
        }

        if (fxForegroundTillItsOverRound != null) {
            fxForegroundTillItsOverRound.pulse();
        }

        if (fxBackground != null) {
            fxBackground.pulse();
        }
    }

    /// <summary>
    /// Removes background and foreground without building new ones.
    /// </summary>
    public void setBlack() {
        destroyBackground();
        destroyForeground();
    }

    /// <summary>
    /// Rebuilds the plain foreground and the background from scratch after clearing the animation
    /// factory cache.
    /// </summary>
    public void showBackGround() {
        destroyBackground();
        destroyForeground();
        AnimationManager.factoryCache.ClearCache();
        
        createForeground();
        createBackground();
    }

    public void setSpeed(float s1) {
        if (fxForeground != null) {
            fxForeground.setSpeed(s1);
        }

        if (fxForegroundTillItsOver != null) {
            fxForegroundTillItsOver.setSpeed(s1);
        }

        if (fxForegroundTillItsOverRound != null) {
            fxForegroundTillItsOverRound.setSpeed(s1);
        }
    }

    public void fadeBackToBlack() {
        if (fxBackground != null) {
            fxBackground.fadeToBlack();
            // The foreground fades only when a background exists too.
            if (fxForeground != null) {
                fxForeground.fadeOut();
            }
        }
    }

    public void fadePinkBackToBlack() {
        if (fxBackground == null) {
            return;
        }

        fxBackground.fadeToBlack();
    }



    public void popEggFromStr(string str) {
        if (fxForeground == null) {
            return;
        }

        fxForeground.blinkToPopEgg(str);
    }

    public void popEggTest() {
        popEggFromStr("rightMc2");
    }


    public void stopBossFromFollowingForeBackground() {
        // Turns off the boss rotation on the plain and "till it's over" foregrounds, undoing its
        // changes first if it was active. The round foreground's rotation is not touched, and the
        // boss shakes either way.
        if (fxForeground != null && fxForeground.bossRotate != null ) {

            if (fxForeground.bossRotate.enabled) {
                fxForeground.bossRotate.cancelPreviousChanges();
            }
            fxForeground.bossRotate.enabled = false;
        }

        if (fxForegroundTillItsOver != null && fxForegroundTillItsOver.bossRotate != null) {

            if (fxForegroundTillItsOver.bossRotate.enabled) {
                fxForegroundTillItsOver.bossRotate.cancelPreviousChanges();
            }
            fxForegroundTillItsOver.bossRotate.enabled = false;
        }

        EffectShake.addToActor(boss, 10, 10);
    }

    public float getHpPrct() {
        if (fxForegroundTillItsOver != null) {
            // "Till it's over" covers 0.66..0.99: at half hp this gives 0.825. The round
            // foreground covers 0.33..0.66: at half hp it gives 0.495. With neither present the
            // result is 1.
            return 0.66f + fxForegroundTillItsOver.getHpPrct() * 0.33f;
        } else if (fxForegroundTillItsOverRound != null) {
            return 0.33f + fxForegroundTillItsOverRound.getHpPrct() * 0.33f;
        } else {
            return 1f;
        }
    }

    /// <summary>
    /// Phase 1 counts as done once the round foreground exists, or once the "till it's over"
    /// foreground's hp ratio is at or below zero.
    /// </summary>
    public bool hasFinishedPhase1() {

        if (fxForegroundTillItsOverRound != null) {
            return true;
        }

        if (fxForegroundTillItsOver == null) {
            return false;
        }

        if (fxForegroundTillItsOver.getHpPrct() > 0) {
            return false;
        }

        return true;
        
    }

    /// <summary>
    /// Phase 2 is done only when a round foreground exists and its hp ratio is at or below zero.
    /// </summary>
    internal bool hasFinishedPhase2() {
        if (fxForegroundTillItsOverRound == null) {
            return false;
        }
        if (fxForegroundTillItsOverRound.getHpPrct() > 0) {
            return false;
        }

        return true;
    }

    public void startSlug() {
        if (fxForeground != null) {
            fxForeground.startSlug();
        }
    }

    public void showPinkBack() {
        fxBackground.showIntro();
    }

    public void killRest() {
        if (fxForegroundTillItsOver != null) {
            fxForegroundTillItsOver.killRest();
        }

        if (fxForegroundTillItsOverRound != null) {
            fxForegroundTillItsOverRound.killRest();
        }
    }

    internal void animHit() {
        if (fxForegroundTillItsOver != null) {
            fxForegroundTillItsOver.animHit();
        }

        if (fxForegroundTillItsOverRound != null) {
            fxForegroundTillItsOverRound.animHit();
        }
        
    }
}
