using System.Reflection;
using Xunit;

namespace Game.Tests {
	/// <summary>Game rules, called in process: save/load, secure points, formulas, ranks, story progress.</summary>
	public class RulesTests {
		static ModelStoryCheckpoint FirstSong(System.Func<ModelStoryCheckpoint, bool> match) {
			for (int i = 0; i < ModelStoryCheckpointEnum.ALL.length; i++) {
				if (match(ModelStoryCheckpointEnum.ALL[i])) return ModelStoryCheckpointEnum.ALL[i];
			}
			throw new System.Exception("no such checkpoint");
		}

		[Fact]
		public void SaveRoundTripKeepsWrittenSections_CorruptSaveKeepsWhatLoadedBeforeTheFault() {
			MetaGameProgress.instance = new MetaGameProgress();
			MetaGameProgress saved = new MetaGameProgress();
			ModelStoryCheckpoint song = ModelStoryCheckpointEnum.TUTO_1;
			saved.metaPlayerProfile.bp = 1234;
			saved.metaPlayerProfile.hasMadePlaylist10Songs = true;
			saved.metaPlayerProfile.numRibbonAwarded = 7;
			saved.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(song).completeNoNew(2);
			saved.metaStoryProgress.lastCompletedSong = song;
			saved.metaStoryProgress.lastEnteredSong = song;
			saved.metaArcadeProgress.metaArcadeHard.getSongProgressFromOnModel(song).complete(ModelRankEnum.RANK_A);
			saved.numPlay = 5;
			string text = saved.Save();

			MetaGameProgress loaded = new MetaGameProgress();
			loaded.Load(text);
			Assert.Equal(1234u, loaded.metaPlayerProfile.bp);
			Assert.True(loaded.metaPlayerProfile.hasMadePlaylist10Songs);
			Assert.False(loaded.metaPlayerProfile.hasMadePlaylistBossRun);
			Assert.Equal(7, loaded.metaPlayerProfile.numRibbonAwarded);
			MetaSongProgress level = loaded.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(song);
			Assert.Equal(2, level.nbDeaths);
			// Quit straight after the flag of the song just entered: it comes back as newly completed.
			Assert.True(level.isNewlyCompleted());
			Assert.Same(ModelRankEnum.RANK_A, loaded.metaArcadeProgress.metaArcadeHard.getSongProgressFromOnModel(song).modelRank);
			Assert.True(loaded.metaArcadeProgress.metaArcadeNormal.getSongProgressFromOnModel(song).modelRank.isNull);
			// numPlay is not written; a completed song still makes the save non-empty.
			Assert.Equal(0, loaded.numPlay);
			Assert.False(loaded.IsEmpty());
			Assert.True(new MetaGameProgress().IsEmpty());

			// Not JSON, or a root that is no object: nothing changes.
			MetaGameProgress kept = new MetaGameProgress();
			kept.metaPlayerProfile.bp = 9;
			kept.Load("{not json");
			kept.Load("[1,2]");
			Assert.Equal(9u, kept.metaPlayerProfile.bp);

			// The profile section is not a table: the story section before it stays loaded, the profile and
			// the stats after it keep what they had.
			string corrupt = text.Replace("\"metaPlayerProfile\":{", "\"metaPlayerProfile\":5,\"x\":{");
			Assert.NotEqual(text, corrupt);
			kept.Load(corrupt);
			Assert.Equal(2, kept.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(song).nbDeaths);
			Assert.Same(ModelRankEnum.RANK_A, kept.metaArcadeProgress.metaArcadeHard.getSongProgressFromOnModel(song).modelRank);
			Assert.Equal(9u, kept.metaPlayerProfile.bp);
			Assert.False(kept.metaPlayerProfile.hasMadePlaylist10Songs);
		}

		[Fact]
		public void SecureNumberReadsBackIgnoresNaNAndCatchesTampering() {
			SecureNumber n = new SecureNumber(5);
			Assert.Equal(5f, n.value);
			n.value = 1100;
			n.value = float.NaN;
			Assert.Equal(1100f, n.value);

			MetaPlayerProfile profile = new MetaPlayerProfile();
			profile.bp = 1000;
			profile.AddBp(100);
			Assert.Equal(1100u, profile.bp);

			// Memory edited behind the shadow copy: an unlocked number skips the check and lets it pass (the
			// locked one's cheat screen needs the running game: CheatDetectionTests drives it).
			FieldInfo stored = typeof(SecureNumber).GetField("_value", BindingFlags.NonPublic | BindingFlags.Instance);
			stored.SetValue(n, 99999f);
			n.locked = false;
			Assert.Equal(99999f, n.value);
			n.value = 3;
			n.locked = true;
			Assert.Equal(3f, n.value);
		}

		[Fact]
		public void MetaValueWorksOutFormulasBracketsAndRandom() {
			MetaValue v = new MetaValue();
			v.setValueAndBakeIfNeeded("2 + 3 * 4");
			Assert.Equal(14f, v.getSimpleValueAsNumber());
			v.setValueAndBakeIfNeeded("(2+3)*4 - 10/4");
			Assert.Equal(17.5f, v.getSimpleValueAsNumber());
			v.setValueAndBakeIfNeeded("-7 % 4");
			Assert.Equal(-3f, v.getSimpleValueAsNumber());
			// Square brackets are never a number.
			v.setValueAndBakeIfNeeded("[3]");
			Assert.Equal(0f, v.getSimpleValueAsNumber());
			v.setValueAndBakeIfNeeded("true");
			Assert.True(v.getSimpleValueAsBool());
			v.setValueAndBakeIfNeeded("0");
			Assert.False(v.getSimpleValueAsBool());

			// A value with random is not baked: each read works it out again with the current random.
			try {
				FlashUtils.SetParserRandom(0.5f);
				v.setValueAndBakeIfNeeded("Random*10+1");
				Assert.False(v.canBeBaked);
				Assert.Equal(6f, v.getSimpleValueAsNumber());
				FlashUtils.SetParserRandom(0.25f);
				Assert.Equal(3.5f, v.getSimpleValueAsNumber());
			} finally {
				FlashUtils.SetParserRandom(0f);
			}
		}

		[Fact]
		public void ArcadeRankOnlyRisesAndRanksMapBackFromRibbonsAndIds() {
			MetaArcadeProgress arcade = new MetaArcadeProgress();
			MetaArcadeSongProgress song = arcade.metaArcadeNormal.getSongProgressFromOnModel(ModelStoryCheckpointEnum.TUTO_2);
			Assert.False(song.isCompleted());
			song.complete(ModelRankEnum.RANK_B);
			song.complete(ModelRankEnum.RANK_C);
			Assert.Same(ModelRankEnum.RANK_B, song.modelRank);
			song.complete(ModelRankEnum.RANK_S);
			Assert.Same(ModelRankEnum.RANK_S, song.modelRank);
			arcade.metaArcadeExpert.getSongProgressFromOnModel(ModelStoryCheckpointEnum.TUTO_3).complete(ModelRankEnum.RANK_B);
			Assert.Equal(2, arcade.getNumRankEqualOrHigher(ModelRankEnum.RANK_B));
			Assert.Equal(1, arcade.getNumRankEqualOrHigher(ModelRankEnum.RANK_A));
			Assert.Same(ModelGameDifficultyEnum.EXPERT, arcade.getHighestDiffCompletedForSong(ModelStoryCheckpointEnum.TUTO_3));
			Assert.Same(ModelGameDifficultyEnum.NULL, arcade.getHighestDiffCompletedForSong(ModelStoryCheckpointEnum.TUTO_BOSS));

			// The shared sentinel for a missing song is never ranked.
			MetaArcadeSongProgress.NULL.complete(ModelRankEnum.RANK_S);
			Assert.True(MetaArcadeSongProgress.NULL.modelRank.isNull);

			Assert.Same(ModelRankEnum.RANK_A, ModelRankEnum.getRankFromRibbon(ModelRibbonEnum.RIBBON_RANK_A));
			Assert.Same(ModelRankEnum.RANK_S, ModelRankEnum.getFromNId(3));
			Assert.True(ModelRankEnum.getFromIndex(4).isNull);
			Assert.True(ModelRankEnum.getFromIndex(-1).isNull);
			// An unknown saved id loads as no rank at all.
			song.decode(new System.Collections.Hashtable { ["modelCompletion"] = "bogus" });
			Assert.False(song.isCompleted());
		}

		[Fact]
		public void StorySongCompletionNewFlagBossLockAndDemo() {
			MetaGameProgress.instance = new MetaGameProgress();
			MetaSongGroupProgress group = MetaGameProgress.instance.metaStoryProgress.metaSongGroup;
			ModelStoryCheckpoint boss = FirstSong(m => m.isBossBattle());
			ModelStoryCheckpoint a = FirstSong(m => !m.isBossBattle() && !m.isSecret());
			ModelStoryCheckpoint b = FirstSong(m => !m.isBossBattle() && !m.isSecret() && m.id != a.id);
			Assert.True(group.getMetaLevelFromOnModel(boss).isLocked());
			Assert.False(group.getMetaLevelFromOnModel(a).isLocked());

			// 0 deaths is a completion; only the first one marks it new and last completed.
			MetaSongProgress first = group.getMetaLevelFromOnModel(a);
			first.complete(0);
			Assert.True(first.isNewlyCompleted());
			Assert.Same(a, MetaGameProgress.instance.metaStoryProgress.lastCompletedSong);
			first.removeNewlyCompletedFlag();
			MetaGameProgress.instance.metaStoryProgress.lastCompletedSong = ModelStoryCheckpointEnum.NULL;
			first.complete(3);
			Assert.False(first.isNewlyCompleted());
			Assert.True(first.isCompletedButNotNew());
			Assert.Equal(3, first.nbDeaths);
			Assert.True(MetaGameProgress.instance.metaStoryProgress.lastCompletedSong.isNull);
			Assert.True(group.getMetaLevelFromOnModel(boss).isLocked());

			// The boss opens once two songs of the group are done.
			group.getMetaLevelFromOnModel(b).complete(1);
			Assert.Equal(2, group.getNumComplete());
			Assert.False(group.getMetaLevelFromOnModel(boss).isLocked());

			// The demo is complete once every song that is not secret is done.
			Assert.False(group.isDemoComplete());
			for (int i = 0; i < group.metaLevels.length; i++) {
				if (!group.metaLevels[i].isSecret()) group.metaLevels[i].completeNoNew(0);
			}
			Assert.True(group.isDemoComplete());
			group.ClearNewlyCompletedFlags();
			Assert.False(group.getMetaLevelFromOnModel(b).isNewlyCompleted());
			Assert.Same(MetaSongProgress.NULL, group.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.MUSIC_GAMEOVER));
			Assert.False(MetaSongProgress.NULL.isCompleted());
			MetaGameProgress.instance = new MetaGameProgress();
		}
			[Fact]
		public void SpawnTimelinePhasesMapToAnimationFrames() {
			// Warning from 1000 ms, strike at 2000, outro at 2500 (idle held at frame 50); no music, so the time is the timeline's offset.
			Spawn spawn = new Spawn();
			spawn.Init();
			spawn.metaSpawn = MetaSpawn.createInTime(ModelSpawnEnum.WALL, 2000);
			spawn.metaSpawn.getTimeline().setWarning(1000);
			spawn.metaSpawn.getTimeline().setOutro(500);
			spawn.timeline.basedOnJukebox = false;
			LogicSyncRenderWithTimeline sync = LogicSyncRenderWithTimeline.addToActor(spawn, 31, 50, 61);
			int[] frames = new int[] { 500, 1000, 1500, 1999, 2000, 2250, 2499, 2500, 2600 };
			int[] expected = new int[] { 1, 1, 16, 31, 31, 46, 50, 61, 67 };
			for (int i = 0; i < frames.Length; i++) {
				spawn.timeline.offset = frames[i];
				Assert.Equal(frames[i], spawn.timeline.getTimeMs());
				Assert.Equal(expected[i], sync.getFrameOfAnim(frames[i]));
			}
			spawn.timeline.offset = 1500;
			Assert.Equal(0.5f, spawn.timeline.getTimeLeftWarningPrct());
			Assert.Equal(500f, spawn.timeline.getDeltaFromWarning());
			Assert.False(spawn.timeline.isBeforeWarningOrAfterOutro());
			spawn.timeline.offset = 2600;
			Assert.True(spawn.timeline.isBeforeWarningOrAfterOutro());
			Assert.Equal(0f, spawn.timeline.getTimeLeftOutro());
			Assert.Equal(600f, spawn.timeline.getTimeSinceStrike());
		}
	}
}
