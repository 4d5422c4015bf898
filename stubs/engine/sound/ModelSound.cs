// Stands in for the engine's ModelSound: one sound effect of the ModelSoundEnum registry, known by its id.
public class ModelSound : ModelBase {
	public ModelSound(string pId) : base(pId) {
	}

	// Loads the sound ahead so it plays without delay; the sounds here are silent and need no loading.
	public void preload() {
	}
}
