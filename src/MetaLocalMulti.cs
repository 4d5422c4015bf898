/// <summary>
/// Holds a playlist, which setRandom refills with every ALL_MULTI song and marks random.
/// </summary>
public class MetaLocalMulti
{

    public MetaPlayList metaPlaylist = new MetaPlayList();

    public MetaLocalMulti()
    {
    }

    public void setRandom()
    {
        metaPlaylist.clear();
		metaPlaylist.feedFrom(ModelStoryCheckpointEnum.ALL_MULTI);
		metaPlaylist.isRandom = true;
    }
}
