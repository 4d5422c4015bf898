/// <summary>
/// logic that seeks each Spawn in MetaSong
/// and call the Callback
/// 
/// Can be NOT syncronized to current MainGame.GameTimerManager.time
/// </summary>
public class LogicSpawnCreator : ActorComponent 
{
public MetaSong metaSong;
public DynamicMusic sfxView;
/// <summary>
/// Index into metaSong.allSpawnsInOrder of the first spawn not yet handled. Only play and the skip
/// methods move it back to 0.
/// </summary>
public int indexOfNext;
public LogicLoopMusic logicLoop;

/// <summary>
/// A spawn that isEquals any entry here is never created by checkForSpawn. Entries are only added.
/// </summary>
public VectorFlash<ModelSpawn> ignoreList = new VectorFlash<ModelSpawn>();

#region IActor implementation

public LogicSpawnCreator(MetaSong pMetaSong)
{
	metaSong = pMetaSong;
}

public override void start(){
	base.start();
}

/// <summary>
/// Resets the index. putMusicTo then restarts playback at the current audio position and skips past
/// spawns already due.
/// </summary>
public void play(){
	indexOfNext = 0;
	putMusicTo((int)sfxView.position);
}
public void stop(){
	if(sfxView == null)return;
	sfxView.stop();
}

/// <summary>
/// Caps how many due spawns are created in one update. Once 50 have been walked, spawns marked
/// canBeSkipped are dropped (the index still advances), while other spawns are still created.
/// </summary>
private const int MAX_PER_FRAME = 50;
public override void update()
{
	base.update();
	if (sfxView == null)return;
	checkForSpawn();
}

public void addToIgnoreList(ModelSpawn modelSpawn) {
	ignoreList.push(modelSpawn);
}

/// <summary>
/// Check if a spawn needs to be created at time 'sfxView.position'
/// </summary>
private void checkForSpawn()
{
	float time = sfxView.position;
	bool shouldIterate = true;
	int numEventSpawnedThisFrame = 0;
	if(metaSong.allSpawnsInOrder == null)
		return;
	while (indexOfNext < metaSong.allSpawnsInOrder.Count && shouldIterate)
	{
		MetaSpawn metaSongSpawn = metaSong.allSpawnsInOrder[indexOfNext];
		// Spawns trigger at timeWithWarning rather than at their raw time. The walk stops at the
		// first spawn that is not yet due, so any later entry waits until that one is due.
		if (metaSongSpawn.getTimeline().timeWithWarning() <= time)
		{
			bool shouldSkipSpawn = numEventSpawnedThisFrame >= MAX_PER_FRAME && metaSongSpawn.modelSpawn.canBeSkipped;
			if (!shouldSkipSpawn && canCreateSpawn(metaSongSpawn))
				metaSongSpawn.createSpawn();
			indexOfNext++;
		}
		else
		{
			shouldIterate = false;
		}
		++numEventSpawnedThisFrame;
	}
}
private bool isInIgnoreList(MetaSpawn metaSongSpawn) {
	for (int i = 0; i < ignoreList.length;i++) {
		if (metaSongSpawn.modelSpawn.isEquals(ignoreList[i])) {
			return true;
		}
	}
	return false;
}
private bool canCreateSpawn(MetaSpawn metaSongSpawn) {
	if (!metaSongSpawn.canCallCallback())return false;
	if (isOutsideOfLoop(metaSongSpawn))return false;
	if (isInIgnoreList(metaSongSpawn))return false;
	return true;
}
private bool isOutsideOfLoop(MetaSpawn metaSongSpawn) {
	if (logicLoop == null)return false;
	if (logicLoop.destroyed)return false;
	// A spawn is inside the loop when its raw time lies in [startLoop, endLoop], bounds included.
	// With no loop, or a destroyed one, nothing counts as outside.
	if (Utils.isBetweenOrEqual(metaSongSpawn.getTimeline().time(), logicLoop.startLoop, logicLoop.endLoop)) return false;
	return true;
}

public void skipCallbackToCurrentPosition() {
	indexOfNext = 0;
	float time = sfxView.position;
	bool shouldIterate = true;

	if (metaSong.allSpawnsInOrder == null) return;

	while (indexOfNext < metaSong.allSpawnsInOrder.Count && shouldIterate)
	{
		MetaSpawn metaSongSpawn = metaSong.allSpawnsInOrder[indexOfNext];
		if (metaSongSpawn.getTimeline().timeWithWarning() <= time)
		{
			// With a loop set, the index stops at the first due spawn inside the loop so that
			// those spawns can fire again. Due spawns outside the loop are stepped over.
			if (logicLoop != null && !isOutsideOfLoop(metaSongSpawn)) {
				shouldIterate = false;
			}else {
				indexOfNext++;
			}
		}
		else
		{
			shouldIterate = false;
		}
	}
}
public void skipCallbackToCurrentPositionNoLoopCheck() {
	indexOfNext = 0;
	float time = sfxView.position;
	bool shouldIterate = true;

	// Moves the index past every spawn already due at the current position, whatever the loop
	// bounds.
	while (indexOfNext < metaSong.allSpawnsInOrder.Count && shouldIterate)
	{
		MetaSpawn metaSongSpawn = metaSong.allSpawnsInOrder[indexOfNext];
		if (metaSongSpawn.getTimeline().timeWithWarning() <= time)
		{
				indexOfNext++;
		}
		else
		{
			shouldIterate = false;
		}
	}
}
//meant to be called only from putMusicTo
public void putMusicToWithoutSkipping(float time) {
	if (sfxView == null) return;
	if (!enabled) return;
	// Negative targets, such as lastCheckPoint - 1000 early in a song, are clamped to 0. With no
	// sfxView, or when the component is disabled, nothing moves here, but the skip in putMusicTo
	// still runs against the current position.
	time = MathFlash.max(0f, time);
	sfxView.position = time;
	sfxView.play();
}
public void putMusicTo(float time)
{
	putMusicToWithoutSkipping(time);
	//Calling skipToPosition will move the pointer indexOfNext forward
	skipCallbackToCurrentPosition();
}

public void destroyAllEnemies(/*true == to destroy only remove*/ bool exceptFlagged = false)
{
	// true keeps flagged enemies and effects; false destroys every enemy and effect.
	if (exceptFlagged) {
		MainGame.instance.gameSceneManager.gameScene.enemyManager.destroyExceptFlagged();
		MainGame.instance.gameSceneManager.gameScene.fxManager.destroyExceptFlagged();
	} else {
		MainGame.instance.gameSceneManager.gameScene.enemyManager.destroy();
		MainGame.instance.gameSceneManager.gameScene.fxManager.destroy();
	}
}

#endregion
}
