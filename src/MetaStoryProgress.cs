/*
 * Keeps story-mode progress: per-song completion in a song group, the last completed and last
 * entered checkpoints, three one-time flags, and the result of the last game. encode and decode
 * move the song group, both checkpoints by id, and the flags through a Hashtable; the current
 * level and the last result are not saved. The complete helpers mark runs of checkpoints done in
 * index order. The query methods read the song group to decide new-game, tutorial and end-of-story
 * states.
 */
using System.Collections;
using UnityEngine;

public class MetaStoryProgress {
   public MetaSongGroupProgress metaSongGroup;
   public ModelStoryCheckpoint lastCompletedSong;
   public ModelStoryCheckpoint lastEnteredSong;
   public bool hasEverSeenGameOver;
   public bool hasCompletedStoryMode;
   public bool hasSeenAssistModePopup;

   /// <summary>
   /// Not touched by clear, encode or decode; it is set from outside and read by
   /// isCheckTutoVisible.
   /// </summary>
   public MetaSongProgress metaCurrentLevel;
   /// <summary>
   /// Starts as an empty result, but clear and clearLastResult set it to null while resetLastResult
   /// makes a fresh one, so readers must check for null.
   /// </summary>
   public MetaGameResult metaResultLastGame= new MetaGameResult();

   Hashtable saveData= new Hashtable();

   public MetaStoryProgress(){
      metaSongGroup= new MetaSongGroupProgress();
   }

   public void clear(){
      metaSongGroup.clear();
      // Uses the NULL checkpoint rather than null so that encode can still read .id.
      lastCompletedSong= ModelStoryCheckpointEnum.NULL;
      lastEnteredSong= ModelStoryCheckpointEnum.NULL;

      metaResultLastGame= null;
      hasEverSeenGameOver= false;
      hasCompletedStoryMode=false;
      hasSeenAssistModePopup= false;
   }

   public void setLastResult(MetaGameResult m){
      metaResultLastGame= m;
   }

   public void resetLastResult(){
      metaResultLastGame= new MetaGameResult();
   }

   /// <summary>
   /// Acts on the shared MetaGameProgress instance's story progress, which need not be this object.
   /// </summary>
   internal void setForStoryChapterSelect(){
      MetaGameProgress.instance.metaStoryProgress.lastCompletedSong= ModelStoryCheckpointEnum.NULL;
      MetaGameProgress.instance.metaStoryProgress.resetLastResult();
   }

   public void clearLastResult(){
      metaResultLastGame= null;
   }

   /// <summary>
   /// Checkpoints are written as their ids, and decode turns them back with getFromId.
   /// </summary>
   public Hashtable encode(){
      saveData["metaSongGroup"]= metaSongGroup.encode();
      saveData["lastCompletedSong"]= lastCompletedSong.id;
      saveData["lastEnteredSong"]= lastEnteredSong.id;
      saveData["hasEverSeenGameOver"]= hasEverSeenGameOver;
      saveData["hasCompletedStoryMode"]= hasCompletedStoryMode;
      saveData["hasSeenAssistModePopup"]= hasSeenAssistModePopup;
      return saveData;
   }

   public void decode(Hashtable loadData){
      if(loadData== null) return;

      // The song group must be decoded before the check below, which reads its per-song records.
      if(loadData.ContainsKey("metaSongGroup")){
         metaSongGroup.decode((Hashtable)loadData["metaSongGroup"]);
      }
      if(loadData.ContainsKey("lastCompletedSong")){
         lastCompletedSong= ModelStoryCheckpointEnum.getFromId(loadData["lastCompletedSong"].ToString());
      }
      if(loadData.ContainsKey("lastEnteredSong")){
         lastEnteredSong= ModelStoryCheckpointEnum.getFromId(loadData["lastEnteredSong"].ToString());
      }
      // Runs only after both checkpoints are read and only when both are real. When they are the
      // same checkpoint, that song's record is flagged newlyCompleted on load.
      if(!lastEnteredSong.isEquals(ModelStoryCheckpointEnum.NULL) && !lastCompletedSong.isEquals(ModelStoryCheckpointEnum.NULL)){
         if(lastEnteredSong.isEquals(lastCompletedSong)){ // Edge case : quit the game straigh after being hittin flag to trigger end
            MetaSongProgress mlp= this.metaSongGroup.getMetaLevelFromOnModel(this.lastCompletedSong);
            mlp.newlyCompleted= true;
         }   
      }
      
      if(loadData.ContainsKey("hasEverSeenGameOver")){
         hasEverSeenGameOver= FlashUtils.myParseBool(loadData["hasEverSeenGameOver"]);
      }
      if(loadData.ContainsKey("hasCompletedStoryMode")){
         hasCompletedStoryMode= FlashUtils.myParseBool(loadData["hasCompletedStoryMode"]);
      }
      if(loadData.ContainsKey("hasSeenAssistModePopup")){
         hasSeenAssistModePopup= FlashUtils.myParseBool(loadData["hasSeenAssistModePopup"]);
      }
   }

   internal bool isNewGame(){
      // The game counts as new while the song group reports zero completed songs.
      return metaSongGroup.getNumComplete() <= 0;
   }

   internal bool hasFinishedSong(ModelStoryCheckpoint modelSong){
      // Once story mode is complete, every song counts as finished regardless of its own record.
      if(hasCompletedStoryMode){
         return true;
      }
      MetaSongProgress mslp= metaSongGroup.getMetaLevelFromOnModel(modelSong);
      if(mslp.isCompleted()) {
         return true;
      }
      return false;
   }

   public bool hasJustCompletedTutorial(){
      // Returns false after clear or clearLastResult, since the result is null then.
      if(metaResultLastGame== null) return false;
      if(!metaResultLastGame.metaLevelProgress.modelSong.isEquals(ModelStoryCheckpointEnum.TUTORIAL)) return false;
      return true;
   }

   /// <summary>
   /// Returns true only while no song is complete, a current level is set, and that level is not
   /// the tutorial.
   /// </summary>
   public bool isCheckTutoVisible(){
      if(metaSongGroup.getNumComplete()>=1){
         return false;
      }
      if(metaCurrentLevel== null) return false;
      if(metaCurrentLevel.modelSong.isTutorial()) return false;
      return true;
   }

   /// <summary>
   /// Completes the checkpoints before modelSong, not modelSong itself. Example: with modelSong at
   /// index 3, indices 0 and 1 are marked without the new flag, and index 2 is marked with complete
   /// or completeNoNew according to lastIsNewlyComplete, then becomes lastEnteredSong. Index 0
   /// completes nothing, and a null record at the final index is skipped, leaving lastEnteredSong
   /// unchanged. lastCompletedSong is never changed here.
   /// </summary>
   public void completeUpToSong(ModelStoryCheckpoint modelSong, bool lastIsNewlyComplete=true){
      int upTo= ModelStoryCheckpointEnum.getIndexOf(modelSong);
      for (int j= 0; j < upTo; j++) {
         ModelStoryCheckpoint modelSongCheckpoint= ModelStoryCheckpointEnum.getFromIndex(j);
         MetaSongProgress mlp= metaSongGroup.getMetaLevelFromOnModel(modelSongCheckpoint);
         if(mlp.isNull()) { // dont handle fakeSong
            continue;
         }
         if(j < upTo-1){
            mlp.completeNoNew(0);
         }else{
            if(lastIsNewlyComplete){
               mlp.complete(0);            // new on last
            }else{
               mlp.completeNoNew(0);      // do not state new
            }
            this.lastEnteredSong= modelSongCheckpoint;
         }
      }
   }
   /// <summary>
   /// Steps one index past modelSong and completes everything before that, so modelSong itself is
   /// included. Returns with no change when the following checkpoint is null.
   /// </summary>
   public void completeUpToSongAndIncluding(ModelStoryCheckpoint modelSong, bool lastIsNewlyComplete=true){
      int upTo= ModelStoryCheckpointEnum.getIndexOf(modelSong);
      upTo++;
      ModelStoryCheckpoint next= ModelStoryCheckpointEnum.getFromIndex(upTo);
      if(next.isNull) {
         return;
      }
      completeUpToSong(next, true);
   }

   /// <summary>
   /// Fakes a finished run on modelSong credited to player 1, makes it the only newly completed
   /// song, and saves at once.
   /// </summary>
   public void DEBUG_NewlyComplete(ModelStoryCheckpoint modelSong){
      this.metaSongGroup.ClearNewlyCompletedFlags();
      // Looks the record up through the shared instance rather than this.
      MetaSongProgress mlp= MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(modelSong);
      MetaGameResult mgr= new MetaGameResult();
      mgr.playerWhoCollectedTriangle= ModelPlayerEnum.PLAYER_1;
      mgr.metaLevelProgress= mlp;
      mgr.metaLevelProgress.complete(1);
      mgr.metaLevelProgress.newlyCompleted= true;
      this.setLastResult(mgr);
      lastEnteredSong= modelSong;
      SaveGameManager.instance.Save();
   }

   /// <summary>
   /// Returns true when TOWER_BOSS_2 is complete while the story-complete flag is still false.
   /// </summary>
   internal bool isLastBossKilledButNotGameCompleted(){
      if(hasCompletedStoryMode){
         return false;
      }
      if(!metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.TOWER_BOSS_2).isCompleted()){
         return false;
      }
      // Complete tower boss 2
      return true;
   }

   /// <summary>
   /// Reassigns soundtracks on shared static checkpoints, which affects every later use. It then
   /// wipes the shared story progress and completes every checkpoint before VOLCAN_ENTRY_2 without
   /// the new flag.
   /// </summary>
   public void DEBUG_PrepareForGDC2018Build(){
      ModelStoryCheckpointEnum.VOLCAN_ENTRY_2.modelSoundTrack= ModelSoundTrackEnum.DUBWOOFER_SUBSTEP;
      ModelStoryCheckpointEnum.VOLCAN_ENTRY_3.modelSoundTrack= ModelSoundTrackEnum.LOGIC_GATEKEEPER;
      ModelStoryCheckpointEnum.VOLCAN_ENTRY_4.modelSoundTrack= ModelSoundTrackEnum.CHRONOS;
      MetaGameProgress.instance.metaStoryProgress.clear();
      this.completeUpToSong(ModelStoryCheckpointEnum.VOLCAN_ENTRY_2, false);
   }
}
