/*
 * Builds one LogicMapCavernCrystal per child clip named animCrystal0, animCrystal1 and so on in
 * the cavern map animation. On each small preview-beat spawn it forwards the beat to one of four
 * interleaved subsets, moving to the next subset on every matching beat.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using flash.display;
public class LogicMapCavernCrystalGroup : ActorComponent {
	private LogicMapCavern logicMapCavern;
	private MovieClip visual;
	private int beatNum;
	private VectorFlash<LogicMapCavernCrystal> list = new VectorFlash<LogicMapCavernCrystal>();

	public LogicMapCavernCrystalGroup (LogicMapCavern logicMapCavern)
	{
		this.logicMapCavern = logicMapCavern;
		this.visual = logicMapCavern.actor.renderComponent.animView.anim;
		this.initAllCrystal();
	}

	private void initAllCrystal ()
	{
		int index = 0;
		MovieClip crystalVisual = this.getCrystalVisual(index);
		// The scan stops at the first missing index, so a gap in the numbering leaves every later
		// crystal out.
		while (crystalVisual != null) {
			this.initCrystal(crystalVisual);
			index++;
			crystalVisual = this.getCrystalVisual(index);
		}
	}

	private LogicMapCavernCrystal initCrystal (MovieClip mcCrystal)
	{
		LogicMapCavernCrystal logicMapCavernCrystal = new LogicMapCavernCrystal(this.logicMapCavern, mcCrystal);
		this.list.push(logicMapCavernCrystal);
		return logicMapCavernCrystal;
	}

	public void onBeat (MetaSpawn lastMetaSpawn)
	{
		if (!lastMetaSpawn.modelSpawn.isEquals(ModelSpawnEnum.PREVIEW_BEAT_SMALL)) {
			return;
		}
		// With 10 crystals and beatNum 5 the start is 1, so crystals 1, 5 and 9 react; beatNum
		// advances only on matching spawns.
		for (int i = this.beatNum % 4; i < this.list.length; i += 4) {
			this.list[i].onBeat(lastMetaSpawn);
		}
		this.beatNum++;
	}

	public MovieClip getCrystalVisual (int i)
	{
		return this.visual.getChildByName("animCrystal" + i) as MovieClip;
	}
}
