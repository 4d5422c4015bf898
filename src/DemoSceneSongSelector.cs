
public class DemoSceneSongSelector {

    /// <summary>
    /// The shuffle happens once, when the class is first used, and the order then stays fixed for
    /// the session.
    /// </summary>
    static VectorFlash<ModelStoryCheckpoint> songToPickInRandom = initSongs();

    static private VectorFlash<ModelStoryCheckpoint> initSongs() {
        VectorFlash<ModelStoryCheckpoint> allSongs = ModelStoryCheckpointEnum.getSongForDemo();
        allSongs.sort(sortRandom);

        return allSongs;
    }

    /// <summary>
    /// A random comparator gives an uneven shuffle, because results are not consistent across
    /// comparisons.
    /// </summary>
    static int sortRandom(ModelStoryCheckpoint a,ModelStoryCheckpoint b) {
        float r = MathFlash.random();
        return r < 0.5f ? -1 : 1;
    }

    /// <summary>
    /// Rotates the queue: the song taken from the front goes back onto the end.
    /// </summary>
    static public ModelStoryCheckpoint pickNextSong() {
        ModelStoryCheckpoint lSelectedSong = songToPickInRandom.shift();
        songToPickInRandom.push(lSelectedSong);
        return lSelectedSong;
    }
}
