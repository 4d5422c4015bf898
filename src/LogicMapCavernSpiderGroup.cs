/*
 * Finds each spiderN child of the cavern actor's animation, numbered from 0 up to the first
 * missing index, and adds a LogicMapCavernSpider component to the actor for each one. onBeat hands
 * out beats to the spiders in turn.
 */
using UnityEngine;

internal class LogicMapCavernSpiderGroup
{
	private LogicMapCavern logicMapCavern;
	private MovieClip visual;
	/// <summary>
	/// Counts every beat received and picks the spider for the next one.
	/// </summary>
	private int beatNum;
	private VectorFlash<LogicMapCavernSpider> list = new VectorFlash<LogicMapCavernSpider>();
	public LogicMapCavernSpiderGroup(LogicMapCavern logicMapCavern)
	{
		this.logicMapCavern = logicMapCavern;
		this.visual = logicMapCavern.actor.renderComponent.animView.anim;
		this.initAllSpider();
	}
	private void initAllSpider()
	{
		int index = 0;
		MovieClip spiderVisual = this.getSpiderVisual(index);
		while (spiderVisual != null)
		{
			this.initSpider(spiderVisual);
			index++;
			spiderVisual = this.getSpiderVisual(index);
		}
	}
	private LogicMapCavernSpider initSpider(MovieClip mcSpider)
	{
		LogicMapCavernSpider logicMapCavernSpider = new LogicMapCavernSpider(this.logicMapCavern, mcSpider);
		this.logicMapCavern.actor.addComponent(logicMapCavernSpider);
		this.list.push(logicMapCavernSpider);
		return logicMapCavernSpider;
	}
	public void onBeat(MetaSpawn lastMetaSpawn)
	{
		// With three spiders, beats 0, 1, 2 and 3 go to spiders 0, 1, 2 and 0.
		int index = this.beatNum % this.list.length;
		this.list[index].onBeat(lastMetaSpawn);
		this.beatNum++;
	}
	public MovieClip getSpiderVisual(int i)
	{
		return this.visual.getChildByName("spider" + i) as MovieClip;
	}
}
