/*
 * Counts player milestones (deaths, rewinds, rescues, levels played and cleared, starts by player
 * count, ribbons) and moves them to and from a Hashtable for saving. Each stat is registered in
 * the static lists, whether it is a named field or one of the per-ribbon stats built in the
 * constructor. clear, encode and decode work only through those lists. Named stats are saved under
 * their key, and ribbon stats under their ribbon id as text.
 */
using System.Collections;
using UnityEngine;

public class MetaStatsProgress {
   /// <summary>
   /// Static, so every instance constructed appends its stats here, and clear, encode and decode
   /// walk every entry, not just this instance's.
   /// </summary>
   public static VectorFlash<MetaStat> allStats= new VectorFlash<MetaStat>();
   public static VectorFlash<MetaRibbonStat> allRibbonStats= new VectorFlash<MetaRibbonStat>();

   /// <summary>
   /// Reused across encode calls, so each call overwrites the same keys and returns the same table
   /// object.
   /// </summary>
   Hashtable saveData= new Hashtable();
   public MetaStat numPlayerDeath= create("numPlayerDeath");
    public MetaStat numRewind= create("numRewind");
    public MetaStat numRescue= create("numRescue");
    public MetaStat numLevelPlayed= create("numLevelPlayed");
    public MetaStat numLevel1Cleared= create("numLevel1Cleared");
    public MetaStat numLevel2Cleared= create("numLevel2Cleared");
    public MetaStat numLevel3Cleared= create("numLevel3Cleared");
    public MetaStat numLevelMortalCleared= create("numLevelMortalCleared");
    public MetaStat numLevelPaperDollCleared= create("numLevelPaperDollCleared");
    public MetaStat numLevelYokumanCleared= create("numLevelYokumanCleared");
    public MetaStat numLevelStartedAt4Players= create("numLevelStartedAt4Players");
    public MetaStat numLevelStartedAt3Players= create("numLevelStartedAt3Players");
    public MetaStat numLevelStartedAt2Players= create("numLevelStartedAt2Players");
    public MetaStat numLevelStartedAt1Player= create("numLevelStartedAt1Player");
    public MetaStat numRibbonUnlocked= create("numRibbonUnlocked");
   public MetaStatsProgress(){
      // Builds one ribbon stat for each ribbon in ModelRibbonEnum.ALL, in that order.
      for(int i=0;i<ModelRibbonEnum.ALL.length;i++){
         createRibbonStats(ModelRibbonEnum.ALL[i].ribbonId);
      }
   }

   public static MetaStat create(string key){
      MetaStat ms= new MetaStat(key);
      allStats.push(ms);
      return ms;
   }
   public static MetaRibbonStat createRibbonStats(byte pRibbonId){
      MetaRibbonStat ms= new MetaRibbonStat(pRibbonId);
      allRibbonStats.push(ms);
      return ms;
   }

   public void clear(){
      for(int i=0;i<allStats.length;i++){
         allStats[i].value= 0;
      }
      for(int i=0;i<allRibbonStats.length;i++){
         allRibbonStats[i].value= 0;
      }
   }
   /// <summary>
   /// Named stats go under their key, and ribbon stats under the ribbon id as a string; for
   /// example, ribbon id 3 is stored under "3".
   /// </summary>
   public Hashtable encode(){
      for(int i=0;i<allStats.length;i++){
         MetaStat ms= allStats[i];
         saveData[ms.key]= ms.value;
      }
      for(int i=0;i<allRibbonStats.length;i++){
         MetaRibbonStat ms= allRibbonStats[i];
         saveData[ms.ribbonId.ToString()]= ms.value;
      }
      return saveData;
   }
   /// <summary>
   /// Keys missing from loadData keep their current value, so call clear first for a fresh load; a
   /// null loadData changes nothing.
   /// </summary>
   public void decode(Hashtable loadData){
      if(loadData== null) return;

      for(int i=0;i<allStats.length;i++){
         MetaStat ms= allStats[i];
         if(loadData.ContainsKey(ms.key)){
            ms.value= FlashUtils.myParseInt(loadData[ms.key]);
         }
      }
      for(int i=0;i<allRibbonStats.length;i++){
         MetaRibbonStat ms= allRibbonStats[i];
         if(loadData.ContainsKey(ms.ribbonId.ToString())){
            ms.value= FlashUtils.myParseInt(loadData[ms.ribbonId.ToString()]);
         }
      }
   }

   /// <summary>
   /// A count outside 1..4, such as 0 or 5, increments only numLevelPlayed.
   /// </summary>
   public void addNewGameWithxPlayers(int n){
      if(n== 1) numLevelStartedAt1Player.value++;
      if(n== 2) numLevelStartedAt2Players.value++;
      if(n== 3) numLevelStartedAt3Players.value++;
      if(n== 4) numLevelStartedAt4Players.value++;
      numLevelPlayed.value++;
   }

   /// <summary>
   /// Every ribbon stat with a matching id is incremented, and numRibbonUnlocked rises once per
   /// call even if no id matched.
   /// </summary>
   public void AddRibbon(ModelRibbon pRibbon){
      for(int i=0;i<allRibbonStats.length;i++){
         MetaRibbonStat ms= allRibbonStats[i];
         if(ms.ribbonId== pRibbon.ribbonId){
            ms.value++;
         }
      }
      numRibbonUnlocked.value++;
   }
   /// <summary>
   /// Returns the value of the first stat with a matching id, or 0 when none matches.
   /// </summary>
   public int GetNumRibbon(ModelRibbon pModelRibbon){
      for(int i=0;i<allRibbonStats.length;i++){
         MetaRibbonStat ms= allRibbonStats[i];
         if(ms.ribbonId== pModelRibbon.ribbonId){
            return ms.value;
         }
      }
      return 0;
   }
}
