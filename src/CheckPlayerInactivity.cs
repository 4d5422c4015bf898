
/// <summary>
/// Counts consecutive update calls in which the player's hero exists but the player presses no
/// button and moves no axis. When the count reaches the wait total, it invokes the callback with
/// the player model and starts counting again. Any input resets the count, while the count stays
/// frozen, not reset, whenever no hero exists for the player.
/// </summary>
public class CheckPlayerInactivity {
    private Callback<ModelPlayer> callback;
    private int waitTotal = 1800;
    private int wait;
    private ModelPlayer modelPlayer;
    private MetaPlayer playerController;

    /// <summary>
    /// i_WaitTime is a number of update calls, not seconds, and it always replaces the 1800
    /// initializer.
    /// </summary>
    public CheckPlayerInactivity(Callback<ModelPlayer> i_Callback, int i_WaitTime, ModelPlayer i_ModelPlayer) {
        callback = i_Callback;
        waitTotal = i_WaitTime;
        wait = 0;
        modelPlayer = i_ModelPlayer;
        playerController = PlayerManager.instance.getFromModel(modelPlayer);
    }

    public void update() {
        if (isPlayerAlive()) {
            if (isPlayerInactive()) {
                wait++;
                if (wait >= waitTotal && callback != null) {
                    callback.invoke(modelPlayer);
                    wait = 0;
                }

            } else {
                wait = 0;
            }
        }
    }

    private bool isPlayerAlive() {
        return (Hero.getHeroFromModelPlayer(modelPlayer) != null);
    }

    private bool isPlayerInactive() {
        bool isInactive = !playerController.isAnyButtonDownOrAxisUsed();
        return isInactive;
    }
}
