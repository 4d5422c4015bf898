/*
 * Actor component built from a challenge result UI that adds no behavior of its own.
 */
namespace Assets.Plugins.FlashLoader {

    class LogicCheckToSkipUI : ActorComponent {

        public LogicCheckToSkipUI(UI_ChallengeResultBase uI_ChallengeResultBase) {
        }
    }
}
