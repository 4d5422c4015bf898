/*
 * Cycles the game through six chapters picked at random when the component is built. Each call to
 * LoadNextMap clears the old chapter, starts the next one and then schedules itself again on the
 * actor's timer 20 seconds later, so loading repeats for as long as that callback keeps firing.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Assets.src.com.galdetra.effect;

public class DebugMapLoader : ActorComponent {

	private List<ModelChapter> mapLoadingSequence;
	private int index;

	public DebugMapLoader() {
		mapLoadingSequence = new List<ModelChapter>();

		mapLoadingSequence.Add(ModelChapterEnum.ALL.pickRandom());
		mapLoadingSequence.Add(ModelChapterEnum.ALL.pickRandom());
		mapLoadingSequence.Add(ModelChapterEnum.ALL.pickRandom());
		mapLoadingSequence.Add(ModelChapterEnum.ALL.pickRandom());
		mapLoadingSequence.Add(ModelChapterEnum.ALL.pickRandom());
		mapLoadingSequence.Add(ModelChapterEnum.ALL.pickRandom());

	}

	public override void start() {
		base.start();
		this.LoadNextMap();
	}

	private void LoadNextMap() {
		// The forced collection here and UnloadUnusedAssets after the start bracket each switch,
		// so the previous chapter's memory is released around the load.
		GC.Collect();
		LogicMap_Music.fadeAllInstanceToDestroy();
		// The last chapter's map screen goes first: closing later, it would take the new chapter's scene with it.
		UIBase.manager.destroyAll();
		NormalLevelScene.StartFromChapter(mapLoadingSequence[index]);
		index++;
		// The index wraps to 0 after the last entry, so the six chapters repeat in the same order.
		if(index >= mapLoadingSequence.Count) {
			index = 0;
		}
		Resources.UnloadUnusedAssets();
		// 1000 * 20 is 20000 ms. Re-registering the same method keeps the chain going.
		CallbackTimerEffect.addWaitCallbackToActor(actor, new Callback(this.LoadNextMap), 1000 * 20, false);
	}
}
