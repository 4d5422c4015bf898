
public class DemoSceneSongSelector {

    /// <summary>
    /// The shuffle happens once, when the class is first used, and the order then stays fixed for
    /// the session.
    /// </summary>
    static VectorFlash<ModelStoryCheckpoint> songToPickInRandom = initSongs();

    static private VectorFlash<ModelStoryCheckpoint> initSongs() {
        VectorFlash<ModelStoryCheckpoint> allSongs = ModelStoryCheckpointEnum.getSongForDemo();
        for (int s = allSongs.length - 1; s > 0; s--) {
            int j = Utils.pickIntBetween(MathFlash.random(), 0, s);
            ModelStoryCheckpoint tmp = allSongs[s];
            allSongs[s] = allSongs[j];
            allSongs[j] = tmp;
        }

        return allSongs;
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
