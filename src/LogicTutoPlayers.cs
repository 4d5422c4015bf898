/// <summary>
/// Places tutorial heroes 200 right of the camera's left edge, spaced 100 apart around the camera's
/// py by shape frame. For example, three active heroes give offsets -100, 0 and 100. In scene -1,
/// PLAYER_1 is left untouched, and the others use one slot fewer and an index one lower.
/// </summary>
public class LogicTutoPlayers : LogicPlayersNormalLevel
{
public ActorTutorialLevelLogic actorTutoLevel;
public LogicTutoPlayers(ActorTutorialLevelLogic pActorNormalGame) : base(pActorNormalGame) {
	actorTutoLevel = pActorNormalGame;
}

public override void placeHeroToOriginalPosition(Hero h) {
	int index = h.metaPlayer.metaPlayerInfo.GetShape().frame-1;
	int numActives = PlayerManager.instance.getNumActivePlayers();
	if (actorTutoLevel.getSceneIndex() ==-1) {
		if(h.modelPlayer.isEquals(ModelPlayerEnum.PLAYER_1))
			return;
		index--;
		numActives--;
	}
	h.px = CameraFlash.mainCamera.boundsFOV.left + 200;
	if (numActives > 1) {
		//if 1 > 2 > 3   goes from -100 to 100
		//if 1 > 2   goes from -50 to 50
		int intervalOffset = 100;
		int fullCircleLength = (numActives - 1) * intervalOffset;
		int intervalLocal = fullCircleLength / (numActives - 1);
		h.py = CameraFlash.mainCamera.py + intervalLocal * index - fullCircleLength * 0.5f;
	}else {
		h.py = CameraFlash.mainCamera.py;
	}
}

}
