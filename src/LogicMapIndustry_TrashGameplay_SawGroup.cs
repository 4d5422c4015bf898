/*
 * Builds one saw controller per child of the saw container clip and applies enable state and speed
 * to all of them. The saws start disabled and are switched on only when the trash starts rolling,
 * and switched off on rewind or when the hero reaches safety.
 */
using UnityEngine;

public class LogicMapIndustry_TrashGameplay_SawGroup : ActorComponent {
	public LogicMapIndustry_Part2_TrashGameplay logicTrashGamePlay;

	public MovieClip visual;

	private VectorFlash<LogicMapIndustry_Part2_OneSaw> logicSaws;

	public LogicMapIndustry_TrashGameplay_SawGroup(LogicMapIndustry_Part2_TrashGameplay logicMapIndustry_Part2_TrashGameplay, MovieClip pVisual) {
		logicTrashGamePlay = logicMapIndustry_Part2_TrashGameplay;
		visual = pVisual;
		logicSaws = new VectorFlash<LogicMapIndustry_Part2_OneSaw>();
		createSaws();
		// Saws begin disabled, so none can hit the hero before rolling starts.
		enableAll(false);
	}

	private void createSaws() {
		int i = 0;
		for (; i < visual.numChildren; i++)
		{
			// Each child's position in the container is its index; every child becomes a saw.
			MovieClip movieClip = visual.getChildAt(i) as MovieClip;
			LogicMapIndustry_Part2_OneSaw logicMapIndustry_Part2_OneSaw = new LogicMapIndustry_Part2_OneSaw(this, movieClip);
			logicTrashGamePlay.logicMap.actor.addComponent(logicMapIndustry_Part2_OneSaw);
			logicSaws.push(logicMapIndustry_Part2_OneSaw);
		}
	}

	public void enableAll(bool b) {
		int i = 0;
		for (; i < logicSaws.length; i++)
		{
			logicSaws[i].enabled = b;
		}
	}

	/// <summary>
	/// Passes the same factor to every saw's playback and rotation.
	/// </summary>
	internal void setSpeed(float newGameSpeed) {
		int i = 0;
		for (; i < logicSaws.length; i++)
		{
			logicSaws[i].setSpeed(newGameSpeed);
		}
	}


}
