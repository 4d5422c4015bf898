/*
 * Defines the fixed set of story checkpoints as static fields, each pairing a string id, a map and
 * a sound track, and builds them in textual order when the class initializes. The create helpers
 * hand out sequential ushort nIds from one shared counter. Only create and its wrappers add a
 * checkpoint to ALL, and create also adds it to ALL_MULTI when the caller allows multiplayer and
 * the track is not MISSING_SONG. The NULL sentinel and the no-add checkpoints are never in ALL.
 * Every lookup, whether by string id, nId, index or sound track, walks ALL in creation order and
 * falls back to NULL on a miss. Because of this order, ALL, ALL_MULTI and staticIds must stay
 * above every checkpoint field.
 */
using System;
using UnityEngine;

public class ModelStoryCheckpointEnum
{
	/// <summary>
	/// Holds every checkpoint made through create, createExtra or createCheckpointNoSong, in
	/// declaration order. A checkpoint's position here is not its nId, because the no-add helpers
	/// also draw nIds. It must be initialized before the first checkpoint field, or create would
	/// push into a null list.
	/// </summary>
	public static VectorFlash<ModelStoryCheckpoint> ALL = new VectorFlash<ModelStoryCheckpoint>();

	/// <summary>
	/// Subset of ALL kept for multiplayer. Only create fills it, so its order follows ALL.
	/// </summary>
	public static VectorFlash<ModelStoryCheckpoint> ALL_MULTI = new VectorFlash<ModelStoryCheckpoint>();

	/// <summary>
	/// Next nId to hand out. It starts at 1 because NULL holds 0. It is declared above the
	/// checkpoints so it already reads 1 when the first create runs; declared lower, the earlier
	/// calls would see 0 and its initializer would later reset it to 1, giving duplicate nIds.
	/// </summary>
	private static ushort staticIds = 1;

	/// <summary>
	/// Sentinel returned by every failed lookup. It is built directly with nId 0, so it is in
	/// neither list and uses no counter value.
	/// </summary>
	public static ModelStoryCheckpoint NULL = new ModelStoryCheckpoint(0, string.Empty, ModelMapEnum.NULL, ModelSoundTrackEnum.NULL);

	/// <summary>
	/// Takes nId 1 but stays out of ALL, so getFromId("music_gameover") and getFromNId(1) both
	/// return NULL; this field is the only way to reach it.
	/// </summary>
	public static ModelStoryCheckpoint MUSIC_GAMEOVER = ModelStoryCheckpointEnum.createNoAdd("music_gameover", ModelMapEnum.NULL, ModelSoundTrackEnum.MUSIC_GAMEOVER);

	/// <summary>
	/// The createNoAddStory checkpoints, this one through MUSIC_STORY_AMBIANCE_PARADISE_BROKEN plus
	/// the volcano part-1 enter one, take nIds 2 to 6 and 8. They carry isStory and are absent from
	/// ALL.
	/// </summary>
	public static ModelStoryCheckpoint MUSIC_STORY_PARADISE = ModelStoryCheckpointEnum.createNoAddStory("storyParadise", ModelMapEnum.NULL, ModelSoundTrackEnum.MUSIC_STORY_PARADISE);

	public static ModelStoryCheckpoint MUSIC_STORY_PARADISE_BOSS = ModelStoryCheckpointEnum.createNoAddStory("storyParadiseBoss", ModelMapEnum.NULL, ModelSoundTrackEnum.MUSIC_STORY_PARADISE_BOSS);

	public static ModelStoryCheckpoint MUSIC_STORY_AMBIANCE_TUTO = ModelStoryCheckpointEnum.createNoAddStory("storyAmbianceTuto", ModelMapEnum.NULL, ModelSoundTrackEnum.MUSIC_STORY_AMBIANCE_TUTO);

	public static ModelStoryCheckpoint MUSIC_STORY_AMBIANCE_PRE_PARADISE = ModelStoryCheckpointEnum.createNoAddStory("storyAmbiancePreParadise", ModelMapEnum.NULL, ModelSoundTrackEnum.MUSIC_STORY_AMBIANCE_PRE_PARADISE);

	public static ModelStoryCheckpoint MUSIC_STORY_AMBIANCE_PARADISE_BROKEN = ModelStoryCheckpointEnum.createNoAddStory("storyAmbianceParadiseBroken", ModelMapEnum.NULL, ModelSoundTrackEnum.MUSIC_STORY_AMBIANCE_PARADISE_BROKEN);

	/// <summary>
	/// First entry of ALL, at index 0 but with nId 7, because the six checkpoints above it took
	/// nIds 1 to 6 without being added. Passing false keeps it out of ALL_MULTI.
	/// </summary>
	public static ModelStoryCheckpoint MUSIC_STORY_AMBIANCE_ISLAND = ModelStoryCheckpointEnum.create("storyAmbianceIsland", ModelMapEnum.NULL, ModelSoundTrackEnum.MUSIC_ISLAND_AMBIENCE, false);

	public static ModelStoryCheckpoint MUSIC_STORY_AMBIANCE_VOLCANO_PART1_ENTER = ModelStoryCheckpointEnum.createNoAddStory("storyAmbianceVolcanoPart1Enter", ModelMapEnum.NULL, ModelSoundTrackEnum.MUSIC_STORY_AMBIANCE_VOLCAN_PART1_ENTER);

	public static ModelStoryCheckpoint MUSIC_STORY_AMBIANCE_VOLCANO = ModelStoryCheckpointEnum.create("storyAmbianceVolcano", ModelMapEnum.NULL, ModelSoundTrackEnum.MUSIC_VOLCANO, false);

	public static ModelStoryCheckpoint MUSIC_STORY_AMBIANCE_RAINBOW_ROAD = ModelStoryCheckpointEnum.create("storyAmbianceVolcanExit", ModelMapEnum.NULL, ModelSoundTrackEnum.MUSIC_RAINBOW_ROAD, false);

	public static ModelStoryCheckpoint MUSIC_STORY_AMBIANCE_FRIEND_GOODBYE = ModelStoryCheckpointEnum.create("storyAmbianceFriendGoodbye", ModelMapEnum.NULL, ModelSoundTrackEnum.MUSIC_FRIEND_GOODBYE, false);

	public static ModelStoryCheckpoint MUSIC_STORY_AMBIANCE_LAST_BOSS_GUITAR = ModelStoryCheckpointEnum.create("storyAmbianceLastBossGuitar", ModelMapEnum.NULL, ModelSoundTrackEnum.MUSIC_LAST_BOSS_GUITAR, false);

	public static ModelStoryCheckpoint MUSIC_STORY_AMBIANCE_INTENSE = ModelStoryCheckpointEnum.create("storyAmbianceLastIntense", ModelMapEnum.NULL, ModelSoundTrackEnum.MUSIC_INDUSTRY_INTENSE, false);

	public static ModelStoryCheckpoint MUSIC_STORY_AMBIANCE_CAVERN = ModelStoryCheckpointEnum.create("storyAmbianceCavern", ModelMapEnum.NULL, ModelSoundTrackEnum.MUSIC_CAVERN, false);

	public static ModelStoryCheckpoint MUSIC_STORY_AMBIANCE_INDUSTRY = ModelStoryCheckpointEnum.create("storyAmbianceIndustry", ModelMapEnum.NULL, ModelSoundTrackEnum.MUSIC_INDUSTRY, false);

	public static ModelStoryCheckpoint MUSIC_GAMEOVER_HAPPY = ModelStoryCheckpointEnum.create("music_gameover_happy", ModelMapEnum.NULL, ModelSoundTrackEnum.MUSIC_GAMEOVER_HAPPY, false);

	public static ModelStoryCheckpoint MUSIC_STORY_BOAT_GAMEPLAY = ModelStoryCheckpointEnum.create("music_story_gameplay_boat", ModelMapEnum.NULL, ModelSoundTrackEnum.MUSIC_BOAT_GAMEPLAY, false);

	public static ModelStoryCheckpoint MUSIC_ELEVATOR_CAVERN = ModelStoryCheckpointEnum.create("cavernElevatorBoss", ModelMapEnum.NULL, ModelSoundTrackEnum.MUSIC_ELEVATOR_CAVERN, false);

	public static ModelStoryCheckpoint MUSIC_ELEVATOR_VOLCAN = ModelStoryCheckpointEnum.create("cavernElevatorVolcan", ModelMapEnum.NULL, ModelSoundTrackEnum.MUSIC_ELEVATOR_VOLCAN, false);

	public static ModelStoryCheckpoint MUSIC_STORY_TOWER_BOSS_2_SLOW = ModelStoryCheckpointEnum.create("storyBossTower2", ModelMapEnum.NULL, ModelSoundTrackEnum.DESTROY_ANNIHILATE, false);

	public static ModelStoryCheckpoint MUSIC_STORY_CLOSE_TO_ME_SLOW = ModelStoryCheckpointEnum.create("storyCloseToMeSlow", ModelMapEnum.NULL, ModelSoundTrackEnum.CLOSE_TO_ME, false);

	public static ModelStoryCheckpoint MUSIC_CHALLENGE_LOOP = ModelStoryCheckpointEnum.create("music_challenge_loop", ModelMapEnum.NULL, ModelSoundTrackEnum.MUSIC_CHALLENGE_LOOP, false);

	public static ModelStoryCheckpoint MUSIC_CREDITS_PARTY = ModelStoryCheckpointEnum.create("music_credits_party", ModelMapEnum.NULL, ModelSoundTrackEnum.MUSIC_CREDITS_PARTY, false);

	public static ModelStoryCheckpoint MUSIC_JSBTHEME = ModelStoryCheckpointEnum.create("music_jsbtheme", ModelMapEnum.NULL, ModelSoundTrackEnum.MUSIC_JSBTHEME, false);

	public static ModelStoryCheckpoint MUSIC_JSBTHEME_GUITAR = ModelStoryCheckpointEnum.create("music_jsbtheme_guitar", ModelMapEnum.NULL, ModelSoundTrackEnum.MUSIC_JSBTHEME_GUITAR, false);

	/// <summary>
	/// The promo checkpoints share MAP_PROMO_EVENT and all pass false, so none of them reach
	/// ALL_MULTI.
	/// </summary>
	public static ModelStoryCheckpoint PROMO_1 = ModelStoryCheckpointEnum.create("promo_1", ModelMapEnum.MAP_PROMO_EVENT, ModelSoundTrackEnum.CHRONOS_WITH_TEXT, false);

	public static ModelStoryCheckpoint PROMO_2 = ModelStoryCheckpointEnum.create("promo_2", ModelMapEnum.MAP_PROMO_EVENT, ModelSoundTrackEnum.LOGIC_GATEKEEPER, false);

	public static ModelStoryCheckpoint PROMO_2A = ModelStoryCheckpointEnum.create("promo_2A", ModelMapEnum.MAP_PROMO_EVENT, ModelSoundTrackEnum.DUBWOOFER_SUBSTEP, false);

	public static ModelStoryCheckpoint PROMO_2B = ModelStoryCheckpointEnum.create("promo_2B", ModelMapEnum.MAP_PROMO_EVENT, ModelSoundTrackEnum.CASCADE, false);

	public static ModelStoryCheckpoint PROMO_3 = ModelStoryCheckpointEnum.create("promo_3", ModelMapEnum.MAP_PROMO_EVENT, ModelSoundTrackEnum.LONG_LIVE_THE_NEW_FRESH, false);

	public static ModelStoryCheckpoint PROMO_4 = ModelStoryCheckpointEnum.create("promo_4", ModelMapEnum.MAP_PROMO_EVENT, ModelSoundTrackEnum.MORTAL_KOMBAT, false);

	/// <summary>
	/// Passes false, so unlike TUTO_1 to TUTO_BOSS it is not in ALL_MULTI even though it has a
	/// track.
	/// </summary>
	public static ModelStoryCheckpoint TUTORIAL = ModelStoryCheckpointEnum.create("tuto_0", ModelMapEnum.MAP_TUTORIAL, ModelSoundTrackEnum.CORRUPTED, false);

	public static ModelStoryCheckpoint TUTO_1 = ModelStoryCheckpointEnum.create("tuto_1", ModelMapEnum.MAP_TUTORIAL, ModelSoundTrackEnum.CHRONOS, true);

	public static ModelStoryCheckpoint TUTO_2 = ModelStoryCheckpointEnum.create("tuto_2", ModelMapEnum.MAP_TUTORIAL, ModelSoundTrackEnum.MILKYWAYS, true);

	public static ModelStoryCheckpoint TUTO_3 = ModelStoryCheckpointEnum.create("tuto_3", ModelMapEnum.MAP_TUTORIAL, ModelSoundTrackEnum.LOGIC_GATEKEEPER, true);

	public static ModelStoryCheckpoint TUTO_BOSS = ModelStoryCheckpointEnum.create("tuto_boss", ModelMapEnum.MAP_TUTORIAL, ModelSoundTrackEnum.LONG_LIVE_THE_NEW_FRESH, true);

	/// <summary>
	/// Listed in ALL with ModelSoundTrackEnum.NULL as its track and never in ALL_MULTI.
	/// </summary>
	public static ModelStoryCheckpoint FAKE_SONG_1ST_TRIANGLE_CUTSCENE = ModelStoryCheckpointEnum.createCheckpointNoSong("fakeSong1stTriangleCutscene", ModelMapEnum.MAP_TUTORIAL);

	/// <summary>
	/// Passes true, yet create leaves it out of ALL_MULTI because its track is MISSING_SONG. The
	/// same holds for CAVERN_2 to CAVERN_5 and the four PARADISE_ENTRY checkpoints.
	/// </summary>
	public static ModelStoryCheckpoint CAVERN_1 = ModelStoryCheckpointEnum.create("cavern_1", ModelMapEnum.MAP_CAVERN, ModelSoundTrackEnum.MISSING_SONG, true);

	public static ModelStoryCheckpoint CAVERN_2 = ModelStoryCheckpointEnum.create("cavern_2", ModelMapEnum.MAP_CAVERN, ModelSoundTrackEnum.MISSING_SONG, true);

	public static ModelStoryCheckpoint CAVERN_3 = ModelStoryCheckpointEnum.create("cavern_3", ModelMapEnum.MAP_CAVERN, ModelSoundTrackEnum.MISSING_SONG, true);

	public static ModelStoryCheckpoint CAVERN_4 = ModelStoryCheckpointEnum.create("cavern_4", ModelMapEnum.MAP_CAVERN, ModelSoundTrackEnum.MISSING_SONG, true);

	public static ModelStoryCheckpoint CAVERN_5 = ModelStoryCheckpointEnum.create("cavern_5", ModelMapEnum.MAP_CAVERN, ModelSoundTrackEnum.MISSING_SONG, true);

	public static ModelStoryCheckpoint FAKE_SONG_CAVERN_ELEVATOR = ModelStoryCheckpointEnum.create("fakeSongLevelCavernElevator", ModelMapEnum.MAP_CAVERN_ELEVATOR, ModelSoundTrackEnum.MUSIC_CAVERN, false);

	public static ModelStoryCheckpoint FAKE_SONG_CAVERN_ELEVATOR_OUT = ModelStoryCheckpointEnum.createCheckpointNoSong("fakeSongLevelCavernElevatorOut", ModelMapEnum.MAP_CAVERN_ELEVATOR);

	public static ModelStoryCheckpoint PARADISE_ENTRY_1 = ModelStoryCheckpointEnum.create("paradiseEntry_1", ModelMapEnum.MAP_PARADISE_ENTRY, ModelSoundTrackEnum.MISSING_SONG, true);

	public static ModelStoryCheckpoint PARADISE_ENTRY_2 = ModelStoryCheckpointEnum.create("paradiseEntry_2", ModelMapEnum.MAP_PARADISE_ENTRY, ModelSoundTrackEnum.MISSING_SONG, true);

	public static ModelStoryCheckpoint PARADISE_ENTRY_3 = ModelStoryCheckpointEnum.create("paradiseEntry_3", ModelMapEnum.MAP_PARADISE_ENTRY, ModelSoundTrackEnum.MISSING_SONG, true);

	public static ModelStoryCheckpoint PARADISE_ENTRY_BOSS = ModelStoryCheckpointEnum.create("paradiseEntry_Boss", ModelMapEnum.MAP_PARADISE_ENTRY, ModelSoundTrackEnum.MISSING_SONG, true);

	public static ModelStoryCheckpoint FAKE_SONG_PARADISE_CREDITS = ModelStoryCheckpointEnum.createCheckpointNoSong("fakeSongParadiseCredits", ModelMapEnum.MAP_PARADISE);

	public static ModelStoryCheckpoint PARADISE_BOSS = ModelStoryCheckpointEnum.create("paradise_Boss", ModelMapEnum.MAP_PARADISE_NEW_GAME, ModelSoundTrackEnum.NEW_GAME, true);

	public static ModelStoryCheckpoint VOLCAN_ENTRY_1 = ModelStoryCheckpointEnum.create("volcanEntry_1", ModelMapEnum.MAP_VOLCAN_ENTRY, ModelSoundTrackEnum.ART_OF_WAR, true);

	public static ModelStoryCheckpoint VOLCAN_ENTRY_2 = ModelStoryCheckpointEnum.create("volcanEntry_2", ModelMapEnum.MAP_VOLCAN_ENTRY, ModelSoundTrackEnum.TERMINATION_SHOCK, true);

	public static ModelStoryCheckpoint VOLCAN_ENTRY_3 = ModelStoryCheckpointEnum.create("volcanEntry_3", ModelMapEnum.MAP_VOLCAN_ENTRY, ModelSoundTrackEnum.SEVCON, true);

	public static ModelStoryCheckpoint VOLCAN_ENTRY_4 = ModelStoryCheckpointEnum.create("volcanEntry_4", ModelMapEnum.MAP_VOLCAN_ENTRY, ModelSoundTrackEnum.CASCADE, true);

	public static ModelStoryCheckpoint FAKE_SONG_VOLCAN_CHAPTER_BOAT = ModelStoryCheckpointEnum.createCheckpointNoSong("fakeSongVolcanChapterBoat", ModelMapEnum.MAP_VOLCAN_ENTRY);

	public static ModelStoryCheckpoint FAKE_SONG_VOLCAN_CHAPTER_BARRACUDA = ModelStoryCheckpointEnum.createCheckpointNoSong("fakeSongVolcanChapterBarracuda", ModelMapEnum.MAP_VOLCAN_ENTRY);

	public static ModelStoryCheckpoint VOLCAN_ENTRY_BARRACUDA = ModelStoryCheckpointEnum.create("volcanEntryBoss", ModelMapEnum.MAP_VOLCAN_ENTRY, ModelSoundTrackEnum.BARRACUDA, true);

	public static ModelStoryCheckpoint FAKE_SONG_VOLCAN_START = ModelStoryCheckpointEnum.create("fakeSongLevelVolcanBoatOut", ModelMapEnum.MAP_VOLCAN_PART1, ModelSoundTrackEnum.MUSIC_VOLCANO, false);

	public static ModelStoryCheckpoint VOLCAN_PART1_1 = ModelStoryCheckpointEnum.create("volcanPart1_1", ModelMapEnum.MAP_VOLCAN_PART1, ModelSoundTrackEnum.DUBWOOFER_SUBSTEP, true);

	public static ModelStoryCheckpoint VOLCAN_PART1_2 = ModelStoryCheckpointEnum.create("volcanPart1_2", ModelMapEnum.MAP_VOLCAN_PART1, ModelSoundTrackEnum.CHEAT_CODES, true);

	public static ModelStoryCheckpoint FAKE_SONG_VOLCAN_PART_2 = ModelStoryCheckpointEnum.createCheckpointNoSong("volcanPart2_entry", ModelMapEnum.MAP_VOLCAN_PART2);

	public static ModelStoryCheckpoint VOLCAN_PART2_1 = ModelStoryCheckpointEnum.create("volcanPart2_1", ModelMapEnum.MAP_VOLCAN_PART2, ModelSoundTrackEnum.CLASH, true);

	public static ModelStoryCheckpoint FAKE_SONG_VOLCAN_ELEVATOR = ModelStoryCheckpointEnum.create("fakeSongLevelVolcanElevator", ModelMapEnum.MAP_VOLCAN_ELEVATOR, ModelSoundTrackEnum.MUSIC_ELEVATOR_VOLCAN, false);

	public static ModelStoryCheckpoint FAKE_SONG_VOLCAN_ELEVATOR_OUT = ModelStoryCheckpointEnum.create("fakeSongLevelVolcanElevatorOut", ModelMapEnum.MAP_VOLCAN_PART2, ModelSoundTrackEnum.MUSIC_ELEVATOR_VOLCAN, false);

	public static ModelStoryCheckpoint VOLCAN_PART2_2 = ModelStoryCheckpointEnum.create("volcanPart2_2", ModelMapEnum.MAP_VOLCAN_PART2, ModelSoundTrackEnum.LYCANTHROPY, true);

	public static ModelStoryCheckpoint FAKE_SONG_VOLCAN_EXIT_TRIANGLE = ModelStoryCheckpointEnum.create("fakeSongTriangleSaved", ModelMapEnum.MAP_INDUSTRY_ENTRY, ModelSoundTrackEnum.MUSIC_INDUSTRY, false);

	public static ModelStoryCheckpoint INDUSTRY_ENTRY_1 = ModelStoryCheckpointEnum.create("industryEntry_1", ModelMapEnum.MAP_INDUSTRY_ENTRY, ModelSoundTrackEnum.COOL_FRIENDS, true);

	public static ModelStoryCheckpoint INDUSTRY_PART1_1 = ModelStoryCheckpointEnum.create("industryPart1_1", ModelMapEnum.MAP_INDUSTRY_PART1, ModelSoundTrackEnum.LUNAR_WHALE, true);

	public static ModelStoryCheckpoint INDUSTRY_PART1_2 = ModelStoryCheckpointEnum.create("industryPart1_2", ModelMapEnum.MAP_INDUSTRY_PART1, ModelSoundTrackEnum.SPECTRA, true);

	public static ModelStoryCheckpoint INDUSTRY_PART1_3 = ModelStoryCheckpointEnum.create("industryPart1_3", ModelMapEnum.MAP_INDUSTRY_PART1, ModelSoundTrackEnum.PLESCO_UNLOCKED, true);

	public static ModelStoryCheckpoint FAKE_SONG_INDUSTRY_GAMEPLAY_INTENSE = ModelStoryCheckpointEnum.create("fakeIndustryGameplayIntense", ModelMapEnum.MAP_INDUSTRY_PART2, ModelSoundTrackEnum.MUSIC_INDUSTRY_INTENSE, false);

	public static ModelStoryCheckpoint FAKE_SONG_INDUSTRY_GAMEPLAY_HELICO = ModelStoryCheckpointEnum.create("fakeIndustryGameplayHelico", ModelMapEnum.MAP_INDUSTRY_PART2, ModelSoundTrackEnum.MUSIC_INDUSTRY, false);

	public static ModelStoryCheckpoint INDUSTRY_PART3_2 = ModelStoryCheckpointEnum.create("industryPart3_2", ModelMapEnum.MAP_INDUSTRY_PART3, ModelSoundTrackEnum.CLOSE_TO_ME, true);

	public static ModelStoryCheckpoint FAKE_SONG_INDUSTRY_TRIANGLE_ANIM = ModelStoryCheckpointEnum.create("fakeIndustryTriangle", ModelMapEnum.MAP_INDUSTRY_PART3, ModelSoundTrackEnum.MUSIC_INDUSTRY, false);

	public static ModelStoryCheckpoint INDUSTRY_PART4_1 = ModelStoryCheckpointEnum.create("industryPart4_1", ModelMapEnum.MAP_INDUSTRY_PART4, ModelSoundTrackEnum.INTO_THE_ZONE, true);

	public static ModelStoryCheckpoint INDUSTRY_PART4_2 = ModelStoryCheckpointEnum.create("industryPart4_2", ModelMapEnum.MAP_INDUSTRY_PART4, ModelSoundTrackEnum.VINDICATE_ME, true);

	public static ModelStoryCheckpoint INDUSTRY_PART4_3 = ModelStoryCheckpointEnum.create("industryPart4_3", ModelMapEnum.MAP_INDUSTRY_PART4, ModelSoundTrackEnum.TRY_THIS, true);

	public static ModelStoryCheckpoint TOWER_BOSS_1 = ModelStoryCheckpointEnum.create("towerBoss_1", ModelMapEnum.MAP_INDUSTRY_PART4, ModelSoundTrackEnum.FINAL_BOSS, true);

	public static ModelStoryCheckpoint TOWER_BOSS_2 = ModelStoryCheckpointEnum.create("towerBoss_2", ModelMapEnum.MAP_INDUSTRY_PART5, ModelSoundTrackEnum.DESTROY_ANNIHILATE, true);

	/// <summary>
	/// Passes false, so the last tower checkpoint is in ALL only.
	/// </summary>
	public static ModelStoryCheckpoint TOWER_BOSS_3 = ModelStoryCheckpointEnum.create("towerBoss_3", ModelMapEnum.MAP_INDUSTRY_PART5, ModelSoundTrackEnum.TILL_ITS_OVER, false);

	/// <summary>
	/// Extras have no map. Each one gets the requirement at the matching index of
	/// ModelRequirementLevelEnum, from index 0 for extra1 up to 9 for extra10.
	/// </summary>
	public static ModelStoryCheckpoint EXTRA_1 = ModelStoryCheckpointEnum.createExtra("extra1", ModelMapEnum.NULL, ModelSoundTrackEnum.LEGACY, true, ModelRequirementLevelEnum.getFromIndex(0));

	public static ModelStoryCheckpoint EXTRA_2 = ModelStoryCheckpointEnum.createExtra("extra2", ModelMapEnum.NULL, ModelSoundTrackEnum.WICKED, true, ModelRequirementLevelEnum.getFromIndex(1));

	public static ModelStoryCheckpoint EXTRA_3 = ModelStoryCheckpointEnum.createExtra("extra3", ModelMapEnum.NULL, ModelSoundTrackEnum.FIRST_CRUSH, true, ModelRequirementLevelEnum.getFromIndex(2));

	public static ModelStoryCheckpoint EXTRA_4 = ModelStoryCheckpointEnum.createExtra("extra4", ModelMapEnum.NULL, ModelSoundTrackEnum.YOKUMAN, true, ModelRequirementLevelEnum.getFromIndex(3));

	public static ModelStoryCheckpoint EXTRA_5 = ModelStoryCheckpointEnum.createExtra("extra5", ModelMapEnum.NULL, ModelSoundTrackEnum.PAPER_DOLLS, true, ModelRequirementLevelEnum.getFromIndex(4));

	public static ModelStoryCheckpoint EXTRA_6 = ModelStoryCheckpointEnum.createExtra("extra6", ModelMapEnum.NULL, ModelSoundTrackEnum.COMMANDO_STEVE, true, ModelRequirementLevelEnum.getFromIndex(5));

	public static ModelStoryCheckpoint EXTRA_7 = ModelStoryCheckpointEnum.createExtra("extra7", ModelMapEnum.NULL, ModelSoundTrackEnum.HOUSTON, true, ModelRequirementLevelEnum.getFromIndex(6));

	public static ModelStoryCheckpoint EXTRA_8 = ModelStoryCheckpointEnum.createExtra("extra8", ModelMapEnum.NULL, ModelSoundTrackEnum.HYPE, true, ModelRequirementLevelEnum.getFromIndex(7));

	public static ModelStoryCheckpoint EXTRA_9 = ModelStoryCheckpointEnum.createExtra("extra9", ModelMapEnum.NULL, ModelSoundTrackEnum.TOKYO_SKIES, true, ModelRequirementLevelEnum.getFromIndex(8));

	public static ModelStoryCheckpoint EXTRA_10 = ModelStoryCheckpointEnum.createExtra("extra10", ModelMapEnum.NULL, ModelSoundTrackEnum.MORTAL_KOMBAT, true, ModelRequirementLevelEnum.getFromIndex(9));

	/// <summary>
	/// Main factory: draws the next nId, builds the checkpoint, always appends it to ALL and
	/// conditionally to ALL_MULTI. The other creators either wrap it or copy its first steps.
	/// </summary>
	public static ModelStoryCheckpoint create(string id, ModelMap i_Map, ModelSoundTrack i_ModelSoundTrack, bool availableInMultiplayer)
	{
		// Reads and then bumps the shared counter. The ushort cast wraps past 65535 back to 0,
		// which is NULL's nId.
		ushort nId = ModelStoryCheckpointEnum.staticIds;
		ModelStoryCheckpointEnum.staticIds = (ushort)(nId + 1);
		ModelStoryCheckpoint modelStoryCheckpoint = new ModelStoryCheckpoint(nId, id, i_Map, i_ModelSoundTrack);
		ModelStoryCheckpointEnum.ALL.push(modelStoryCheckpoint);
		// For example, CAVERN_1 passes true with MISSING_SONG and lands only in ALL, while TUTO_1
		// passes true with CHRONOS and lands in both lists.
		if (availableInMultiplayer && !i_ModelSoundTrack.isEquals(ModelSoundTrackEnum.MISSING_SONG))
		{
			ModelStoryCheckpointEnum.ALL_MULTI.push(modelStoryCheckpoint);
		}
		return modelStoryCheckpoint;
	}

	public static ModelStoryCheckpoint createExtra(string id, ModelMap i_Map, ModelSoundTrack i_ModelSoundTrack, bool availableInMultiplayer, ModelRequirement modelRequirement)
	{
		ModelStoryCheckpoint result = ModelStoryCheckpointEnum.create(id, i_Map, i_ModelSoundTrack, availableInMultiplayer);
		// Set after create returns, so the checkpoint is already listed when the requirement is
		// attached; create itself never reads modelRequirement.
		result.modelRequirement = modelRequirement;
		return result;
	}

	/// <summary>
	/// Checkpoint with no song: it is listed in ALL with ModelSoundTrackEnum.NULL as its track and
	/// is never in ALL_MULTI.
	/// </summary>
	public static ModelStoryCheckpoint createCheckpointNoSong(string id, ModelMap i_Map)
	{
		return ModelStoryCheckpointEnum.create(id, i_Map, ModelSoundTrackEnum.NULL, false);
	}

	/// <summary>
	/// Uses an nId like create but returns the object without listing it, so getFromId, getFromNId,
	/// getNum, getIndexOf and isAllLoaded never see it.
	/// </summary>
	public static ModelStoryCheckpoint createNoAdd(string id, ModelMap i_Map, ModelSoundTrack i_ModelSoundTrack)
	{
		ushort nId = ModelStoryCheckpointEnum.staticIds;
		ModelStoryCheckpointEnum.staticIds = (ushort)(nId + 1);
		return new ModelStoryCheckpoint(nId, id, i_Map, i_ModelSoundTrack);
	}

	/// <summary>
	/// Same as createNoAdd but marks isStory; it is the only method here that sets that flag.
	/// </summary>
	public static ModelStoryCheckpoint createNoAddStory(string id, ModelMap i_Map, ModelSoundTrack i_ModelSoundTrack)
	{
		ushort nId = ModelStoryCheckpointEnum.staticIds;
		ModelStoryCheckpointEnum.staticIds = (ushort)(nId + 1);
		return new ModelStoryCheckpoint(nId, id, i_Map, i_ModelSoundTrack)
		{
			isStory = true
		};
	}

	/// <summary>
	/// Linear scan of ALL comparing string ids with ==, which is case-sensitive; the first match
	/// wins and a miss gives NULL. For example, "cavern_3" finds CAVERN_3, while "storyParadise"
	/// returns NULL because that checkpoint is not in ALL.
	/// </summary>
	public static ModelStoryCheckpoint getFromId(string id)
	{
		int i = 0;
		while (i < ModelStoryCheckpointEnum.ALL.length)
		{
			ModelStoryCheckpoint modelStoryCheckpoint = ModelStoryCheckpointEnum.ALL[i];
			if (id == modelStoryCheckpoint.id)
			{
				return modelStoryCheckpoint;
			}
			i++;
		}
		return ModelStoryCheckpointEnum.NULL;
	}

	/// <summary>
	/// Same scan keyed on nId. nIds used by the no-add helpers and nId 0 return NULL, while
	/// getFromNId(7) returns MUSIC_STORY_AMBIANCE_ISLAND.
	/// </summary>
	public static ModelStoryCheckpoint getFromNId(ushort nId)
	{
		int i = 0;
		while (i < ModelStoryCheckpointEnum.ALL.length)
		{
			ModelStoryCheckpoint modelStoryCheckpoint = ModelStoryCheckpointEnum.ALL[i];
			if (nId == modelStoryCheckpoint.nId)
			{
				return modelStoryCheckpoint;
			}
			i++;
		}
		return ModelStoryCheckpointEnum.NULL;
	}

	/// <summary>
	/// Positional access into ALL with both bounds checked, so -1 or any index at or past
	/// ALL.Length gives NULL. The index is the position in ALL, not the nId: getFromIndex(0) is
	/// MUSIC_STORY_AMBIANCE_ISLAND, whose nId is 7.
	/// </summary>
	public static ModelStoryCheckpoint getFromIndex(int index)
	{
		ModelStoryCheckpoint result;
		if (index >= ModelStoryCheckpointEnum.ALL.Length)
		{
			result = ModelStoryCheckpointEnum.NULL;
		}
		else
		{
			if (index < 0)
			{
				result = ModelStoryCheckpointEnum.NULL;
			}
			else
			{
				result = ModelStoryCheckpointEnum.ALL[index];
			}
		}
		return result;
	}

	/// <summary>
	/// Returns the first checkpoint in ALL whose track isEquals the argument, or NULL on a miss.
	/// Several checkpoints share a track, so declaration order decides. If isEquals matches the
	/// same track, CASCADE gives PROMO_2B rather than VOLCAN_ENTRY_4, and DESTROY_ANNIHILATE gives
	/// MUSIC_STORY_TOWER_BOSS_2_SLOW rather than TOWER_BOSS_2.
	/// </summary>
	public static ModelStoryCheckpoint getFromSoundtrack(ModelSoundTrack modelSoundTrack)
	{
		int i = 0;
		while (i < ModelStoryCheckpointEnum.ALL.length)
		{
			ModelStoryCheckpoint modelStoryCheckpoint = ModelStoryCheckpointEnum.ALL[i];
			if (modelStoryCheckpoint.modelSoundTrack.isEquals(modelSoundTrack))
			{
				return modelStoryCheckpoint;
			}
			i++;
		}
		return ModelStoryCheckpointEnum.NULL;
	}

	/// <summary>
	/// True only if every checkpoint in ALL reports its metasong loaded. It stops at the first one
	/// that has not, and an empty ALL gives true. NULL and the no-add checkpoints are not checked.
	/// </summary>
	public static bool isAllLoaded()
	{
		int i = 0;
		while (i < ModelStoryCheckpointEnum.ALL.length)
		{
			ModelStoryCheckpoint modelStoryCheckpoint = ModelStoryCheckpointEnum.ALL[i];
			if (!modelStoryCheckpoint.isMetasongLoaded())
			{
				return false;
			}
			i++;
		}
		return true;
	}

	/// <summary>
	/// Counts ALL only, which leaves out NULL and the seven no-add checkpoints.
	/// </summary>
	public static int getNum()
	{
		return ModelStoryCheckpointEnum.ALL.length;
	}

	/// <summary>
	/// Builds a new list on each call from five fixed tracks, each resolved through
	/// GetModelSongFromTrack in this order. A track with no checkpoint adds NULL rather than being
	/// skipped.
	/// </summary>
	public static VectorFlash<ModelStoryCheckpoint> getSongForDemo()
	{
		VectorFlash<ModelStoryCheckpoint> songs = new VectorFlash<ModelStoryCheckpoint>();
		songs.push(ModelStoryCheckpointEnum.GetModelSongFromTrack(ModelSoundTrackEnum.CHRONOS));
		// If isEquals matches the same track, this resolves to PROMO_2, the first checkpoint in
		// ALL with LOGIC_GATEKEEPER, rather than TUTO_3.
		songs.push(ModelStoryCheckpointEnum.GetModelSongFromTrack(ModelSoundTrackEnum.LOGIC_GATEKEEPER));
		songs.push(ModelStoryCheckpointEnum.GetModelSongFromTrack(ModelSoundTrackEnum.LEGACY));
		songs.push(ModelStoryCheckpointEnum.GetModelSongFromTrack(ModelSoundTrackEnum.YOKUMAN));
		songs.push(ModelStoryCheckpointEnum.GetModelSongFromTrack(ModelSoundTrackEnum.PAPER_DOLLS));
		return songs;
	}

	/// <summary>
	/// Position in ALL as given by VectorFlash.IndexOf. It pairs with getFromIndex, not with nId.
	/// </summary>
	public static int getIndexOf(ModelStoryCheckpoint modelSong)
	{
		return ModelStoryCheckpointEnum.ALL.IndexOf(modelSong);
	}

	/// <summary>
	/// Same search as getFromSoundtrack, but isEquals is called on the argument rather than on each
	/// checkpoint's track. Both return the first match in ALL order, or NULL.
	/// </summary>
	public static ModelStoryCheckpoint GetModelSongFromTrack(ModelSoundTrack i_ModelSoundTrack)
	{
		int i = 0;
		while (i < ModelStoryCheckpointEnum.ALL.length)
		{
			ModelStoryCheckpoint modelStoryCheckpoint = ModelStoryCheckpointEnum.ALL[i];
			if (i_ModelSoundTrack.isEquals(modelStoryCheckpoint.modelSoundTrack))
			{
				return modelStoryCheckpoint;
			}
			i++;
		}
		return ModelStoryCheckpointEnum.NULL;
	}
}
