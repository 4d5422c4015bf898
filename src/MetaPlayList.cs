/*
 * Holds an ordered list of song checkpoints, a current index and a random flag, used as a
 * playlist. Songs can be added, removed or toggled. The list can be sorted in place by name,
 * artist, difficulty, highest completed difficulty, or membership in another playlist.
 * initPlaylistForIngame shuffles the list when isRandom is set and rewinds the index, after which
 * setIndexToNext walks through the songs and wraps to the start. getSongAt and getSongOfIndex
 * return ModelStoryCheckpointEnum.NULL for any index outside the list.
 */
using System.Collections.Generic;
using System;

public class MetaPlayList{

	public bool isRandom;

	public VectorFlash<ModelStoryCheckpoint> modelSongList = new VectorFlash<ModelStoryCheckpoint>();
	public int indexOfCurrentSong;


	/// <summary>
	/// Set by sortByIsSelected just before sorting, because the comparison delegate receives only
	/// the two songs.
	/// </summary>
	private MetaPlayList metaPlayListToCompare;

	/// <summary>
	/// Holds one random key per song, refilled by randomizeOrder before each shuffle.
	/// </summary>
	private Dictionary<ModelStoryCheckpoint, double> randomKeys = new Dictionary<ModelStoryCheckpoint, double>();

	public MetaPlayList(){

	}

	public MetaPlayList(List<ModelStoryCheckpoint> practiceList)
	{
		for (int i = 0; i < practiceList.Count; i++)
		{
			add(practiceList[i]);
		}
	}

	/// <summary>
	/// This is one shared static instance, so anything added to it is seen through every use of
	/// NULL.
	/// </summary>
	public static MetaPlayList NULL = new MetaPlayList();

	public void sortByIsSelected(MetaPlayList pMetaPlaylist){
		if (pMetaPlaylist == null)
			return;
		metaPlayListToCompare = pMetaPlaylist;
		modelSongList.sort (sortByIsSelectedFct);
	}

	public void sortByName(){
		modelSongList.sort (sortByNameFct);
	}

	public void sortByArtist(){
		modelSongList.sort (sortByArtistFct);
	}

	public void sortByDiff(){
		modelSongList.sort (sortByDiffFct);
	}

	public void sortByCompletion(){
		modelSongList.sort (sortByCompletionFct);
	}


	int sortByNameFct(ModelStoryCheckpoint a, ModelStoryCheckpoint b){

		return a.name.CompareTo (b.name);
	}

	int sortByArtistFct(ModelStoryCheckpoint a, ModelStoryCheckpoint b){
		return a.artist.CompareTo (b.artist);
	}

	int sortByDiffFct(ModelStoryCheckpoint a, ModelStoryCheckpoint b){
		if (a.difficulty < b.difficulty)
			return -1;
		if (a.difficulty > b.difficulty)
			return 1;
		return 0;
	}

	int sortByCompletionFct(ModelStoryCheckpoint a, ModelStoryCheckpoint b){
		// Ranks each song by the highest difficulty the player has completed on it, read from the
		// global arcade progress, lowest first.
		ModelGameDifficulty a1 = MetaGameProgress.instance.metaArcadeProgress.getHighestDiffCompletedForSong (a);
		ModelGameDifficulty b1 = MetaGameProgress.instance.metaArcadeProgress.getHighestDiffCompletedForSong (b);
		if (a1.difficultyValue < b1.difficultyValue)
			return -1;
		if (a1.difficultyValue > b1.difficultyValue)
			return 1;
		return 0;
	}

	int sortByIsSelectedFct(ModelStoryCheckpoint a, ModelStoryCheckpoint b){

		// Songs in the other playlist sort before those that are not. Two songs in the same group
		// compare as equal.
		if (metaPlayListToCompare.contains (a) && !metaPlayListToCompare.contains (b)) return -1;
		if (!metaPlayListToCompare.contains (a) && metaPlayListToCompare.contains (b)) return 1;

		return 0;
	}

	int sortRandom(ModelStoryCheckpoint a, ModelStoryCheckpoint b){
		// Orders by the random keys drawn in randomizeOrder, so answers stay consistent during a sort.
		return randomKeys[a].CompareTo (randomKeys[b]);
	}

	internal static MetaPlayList DEBUG_createDummy(int numSong)
	{
		MetaPlayList m = new MetaPlayList();
		for (int j = 0; j < numSong; j++)
		{
			m.add(ModelStoryCheckpointEnum.ALL_MULTI.pickRandom());
		}

		return m;
	}
	
	internal static MetaPlayList DEBUG_createDummy()
	{
		MetaPlayList m = new MetaPlayList();
		m.add(ModelStoryCheckpointEnum.getFromSoundtrack(ModelSoundTrackEnum.ART_OF_WAR));
		m.add(ModelStoryCheckpointEnum.getFromSoundtrack(ModelSoundTrackEnum.BARRACUDA));
		m.add(ModelStoryCheckpointEnum.getFromSoundtrack(ModelSoundTrackEnum.CASCADE));
		m.add(ModelStoryCheckpointEnum.getFromSoundtrack(ModelSoundTrackEnum.CHEAT_CODES));
		m.add(ModelStoryCheckpointEnum.getFromSoundtrack(ModelSoundTrackEnum.CHRONOS));
		m.add(ModelStoryCheckpointEnum.getFromSoundtrack(ModelSoundTrackEnum.CLASH));
		m.add(ModelStoryCheckpointEnum.getFromSoundtrack(ModelSoundTrackEnum.CLOSE_TO_ME));
		return m;
	}

	/// <summary>
	/// No duplicate check is made, so the same song can appear more than once.
	/// </summary>
	public void add(ModelStoryCheckpoint m){
		modelSongList.push (m);
	}

	public void remove(ModelStoryCheckpoint m){
		// Removes only the first occurrence found.
		int i = modelSongList.IndexOf (m);
		if (i != -1)
			modelSongList.splice(i,1);
	}

	public bool contains(ModelStoryCheckpoint m){
		return modelSongList.IndexOf (m) == -1 ? false : true;
	}

	public void toggleSong(ModelStoryCheckpoint modelSong)
	{
		if (contains(modelSong))
		{
			remove(modelSong);
			return;
		}

		add (modelSong);
	}

	public void setIndexToNext(){
		indexOfCurrentSong ++;
		// Wraps to 0 after the last song: with 3 songs the index goes 0, 1, 2, 0. On an empty list
		// it stays at 0.
		if (indexOfCurrentSong >= modelSongList.Length)
			indexOfCurrentSong = 0;
	}

	public ModelStoryCheckpoint getSongOfIndex(){
		return getSongAt (indexOfCurrentSong);
	}

	public ModelStoryCheckpoint getSongAt(int i){
		if (i < 0)
			return ModelStoryCheckpointEnum.NULL;
		if (i >= modelSongList.Length)
			return ModelStoryCheckpointEnum.NULL;
		return modelSongList [i];
	}	

	public void toggleRandom(){
		isRandom = !isRandom;
	}

	public bool isEmpty(){
		return modelSongList.Length <= 0;
	}

	public void feedFrom(VectorFlash<ModelStoryCheckpoint> allMulti){
		for (int i = 0; i < allMulti.length; i++) {
			add(allMulti[i]);
		}
	}

	public void clear(){
		while (modelSongList.Length > 0)
			modelSongList.pop ();
	}

	public void randomizeOrder(){
		// A song listed twice gets a single key, because the later draw overwrites the earlier
		// one.
		randomKeys.Clear ();
		for (int i = 0; i < modelSongList.Length; i++)
			randomKeys[modelSongList[i]] = MathFlash.random();
		modelSongList.sort (sortRandom);
	}

	public int getNumSongs(){
		return modelSongList.length;
	}

	public void initPlaylistForIngame(){
		if (isRandom)
			randomizeOrder ();
		// Shuffling happens before the reset, so play starts at the first song of the new order.
		indexOfCurrentSong = 0;
	}
}
