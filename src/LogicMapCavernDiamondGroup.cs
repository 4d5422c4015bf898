/*
 * Finds child clips named diamond0, diamond1 and so on in the cavern map animation and wraps each
 * in a LogicMapCavernDiamond added to the map actor. On exploding-spikes spawns it forwards the
 * beat to every fourth diamond, shifting the starting index by one per matching beat. show toggles
 * all diamonds together.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using flash.display;
internal class  LogicMapCavernDiamondGroup
{
	private LogicMapCavern logicMapCavern;

	private MovieClip visual;
	private int beatNum;

	private VectorFlash<LogicMapCavernDiamond> diamonds = new VectorFlash<LogicMapCavernDiamond>();

	public LogicMapCavernDiamondGroup (LogicMapCavern logicMapCavern)
	{
		this.logicMapCavern = logicMapCavern;
		this.visual = logicMapCavern.actor.renderComponent.animView.anim;
		this.initAllDiamond();
	}

	private void initAllDiamond ()
	{
		int index = 0;
		MovieClip diamondVisual = this.getDiamondVisual(index);
		// Scanning stops at the first missing index.
		while (diamondVisual != null) {
			this.initDiamond(diamondVisual);
			index++;
			diamondVisual = this.getDiamondVisual(index);
		}
	}

	private LogicMapCavernDiamond initDiamond (MovieClip mcDiamond)
	{
		LogicMapCavernDiamond logicMapCavernDiamond = new LogicMapCavernDiamond(this.logicMapCavern, mcDiamond);
		// Registering it on the actor is what gets its update, and so its rotation, run.
		this.logicMapCavern.actor.addComponent(logicMapCavernDiamond);
		this.diamonds.push(logicMapCavernDiamond);
		return logicMapCavernDiamond;
	}
	
	public void onBeat (MetaSpawn lastMetaSpawn)
	{
		if (!lastMetaSpawn.modelSpawn.isEquals(ModelSpawnEnum.EXPLODING_SPIKES)) {
			return;
		}
		// With 6 diamonds, beatNum 0 picks 0 and 4, beatNum 1 picks 1 and 5, and beatNum 2 picks
		// only 2.
		for (int i = this.beatNum % 4; i < this.diamonds.length; i += 4) {
			this.diamonds[i].onBeat(lastMetaSpawn);
		}
		this.beatNum++;
	}

	public void show (bool b)
	{
		for (int i = 0; i < this.diamonds.length; i++) {
			this.diamonds[i].show(b);
		}
	}

	public MovieClip getDiamondVisual (int i)
	{
		MovieClip movieClip = this.visual.getChildByName("diamond" + i) as  MovieClip;
		return (MovieClip)movieClip;
	}
}
