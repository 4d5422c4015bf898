
/// <summary>
/// Returns demo songs in round robin over a list shuffled once at class initialization: each pick
/// takes the head and appends it to the tail, so the sequence repeats with a period equal to the
/// list length.
/// </summary>
public class DemoSceneSongSelector {

    static VectorFlash<ModelStoryCheckpoint> songToPickInRandom = initSongs();

    static private VectorFlash<ModelStoryCheckpoint> initSongs() {
        VectorFlash<ModelStoryCheckpoint> allSongs = ModelStoryCheckpointEnum.getSongForDemo();
        MyMath.shuffle(allSongs, s => Utils.pickIntBetween(MathFlash.random(), 0, s));

        return allSongs;
    }

    static public ModelStoryCheckpoint pickNextSong() {
        ModelStoryCheckpoint lSelectedSong = songToPickInRandom.shift();
        songToPickInRandom.push(lSelectedSong);
        return lSelectedSong;
    }
}
