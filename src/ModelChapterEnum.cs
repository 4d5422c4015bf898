/*
 * Registry of story map chapters, each tied to a chapter group and a story checkpoint. create
 * gives each chapter its slot in ALL as its index, which later becomes its preview frame. Chapters
 * of a group are declared next to each other, so getFirstOfGroup and getLastOfGroup mark the ends
 * of a group's run. Lookups that miss return NULL, a chapter with index -1 that is kept out of
 * ALL.
 */
using UnityEngine;

public class ModelChapterEnum {

    /// <summary>
    /// Must come before every create call, because static initializers run in textual order.
    /// </summary>
    public static VectorFlash<ModelChapter> ALL= new VectorFlash<ModelChapter>();
    public static ModelChapter NULL = new ModelChapter(string.Empty, -1, ModelChapterGroupEnum.NULL, ModelStoryCheckpointEnum.NULL);
    
    public static ModelChapter CHAPTER_TUTO_0= create("mapTuto_0", ModelChapterGroupEnum.TUTO, ModelStoryCheckpointEnum.TUTORIAL);
    public static ModelChapter CHAPTER_TUTO_1= create("mapTuto_1", ModelChapterGroupEnum.TUTO, ModelStoryCheckpointEnum.TUTO_1);
    public static ModelChapter CHAPTER_TUTO_2= create("mapTuto_2", ModelChapterGroupEnum.TUTO, ModelStoryCheckpointEnum.TUTO_BOSS);
    
    public static ModelChapter CHAPTER_PARADISE_0= create("mapParadise_0", ModelChapterGroupEnum.PARADISE, ModelStoryCheckpointEnum.FAKE_SONG_PARADISE_CREDITS);
    public static ModelChapter CHAPTER_PARADISE_1= create("mapParadise_1", ModelChapterGroupEnum.PARADISE, ModelStoryCheckpointEnum.PARADISE_BOSS);
    
    public static ModelChapter CHAPTER_ISLAND_0= create("mapIsland_0", ModelChapterGroupEnum.ISLAND, ModelStoryCheckpointEnum.VOLCAN_ENTRY_1);
    public static ModelChapter CHAPTER_ISLAND_1= create("mapIsland_1", ModelChapterGroupEnum.ISLAND, ModelStoryCheckpointEnum.VOLCAN_ENTRY_2);
    public static ModelChapter CHAPTER_ISLAND_2= create("mapIsland_2", ModelChapterGroupEnum.ISLAND, ModelStoryCheckpointEnum.FAKE_SONG_VOLCAN_CHAPTER_BOAT);
    public static ModelChapter CHAPTER_ISLAND_3= create("mapIsland_3", ModelChapterGroupEnum.ISLAND, ModelStoryCheckpointEnum.FAKE_SONG_VOLCAN_CHAPTER_BARRACUDA);
    
    public static ModelChapter CHAPTER_VOLCANO_0= create("mapVolcano_0", ModelChapterGroupEnum.VOLCANO, ModelStoryCheckpointEnum.VOLCAN_PART1_1);
    public static ModelChapter CHAPTER_VOLCANO_1= create("mapVolcano_1", ModelChapterGroupEnum.VOLCANO, ModelStoryCheckpointEnum.VOLCAN_PART1_2);
    public static ModelChapter CHAPTER_VOLCANO_2= create("mapVolcano_2", ModelChapterGroupEnum.VOLCANO, ModelStoryCheckpointEnum.FAKE_SONG_VOLCAN_PART_2);
    public static ModelChapter CHAPTER_VOLCANO_3= create("mapVolcano_3", ModelChapterGroupEnum.VOLCANO, ModelStoryCheckpointEnum.FAKE_SONG_VOLCAN_ELEVATOR);
    public static ModelChapter CHAPTER_VOLCANO_4= create("mapVolcano_4", ModelChapterGroupEnum.VOLCANO, ModelStoryCheckpointEnum.VOLCAN_PART2_2);
    public static ModelChapter CHAPTER_VOLCANO_5= create("mapVolcano_5", ModelChapterGroupEnum.VOLCANO, ModelStoryCheckpointEnum.FAKE_SONG_VOLCAN_EXIT_TRIANGLE);
    
    public static ModelChapter CHAPTER_INDUSTRY_0= create("mapIndustry_0", ModelChapterGroupEnum.INDUSTRY, ModelStoryCheckpointEnum.INDUSTRY_ENTRY_1);
    public static ModelChapter CHAPTER_INDUSTRY_1= create("mapIndustry_1", ModelChapterGroupEnum.INDUSTRY, ModelStoryCheckpointEnum.INDUSTRY_PART1_1);
    public static ModelChapter CHAPTER_INDUSTRY_2= create("mapIndustry_2", ModelChapterGroupEnum.INDUSTRY, ModelStoryCheckpointEnum.FAKE_SONG_INDUSTRY_GAMEPLAY_INTENSE);
    public static ModelChapter CHAPTER_INDUSTRY_3= create("mapIndustry_3", ModelChapterGroupEnum.INDUSTRY, ModelStoryCheckpointEnum.FAKE_SONG_INDUSTRY_GAMEPLAY_HELICO);
    public static ModelChapter CHAPTER_INDUSTRY_4= create("mapIndustry_4", ModelChapterGroupEnum.INDUSTRY, ModelStoryCheckpointEnum.INDUSTRY_PART3_2);
    public static ModelChapter CHAPTER_INDUSTRY_5= create("mapIndustry_5", ModelChapterGroupEnum.INDUSTRY, ModelStoryCheckpointEnum.FAKE_SONG_INDUSTRY_TRIANGLE_ANIM);
    
    public static ModelChapter CHAPTER_TOWER_0= create("mapTower_0", ModelChapterGroupEnum.TOWER, ModelStoryCheckpointEnum.INDUSTRY_PART4_1);
    public static ModelChapter CHAPTER_TOWER_1= create("mapTower_1", ModelChapterGroupEnum.TOWER, ModelStoryCheckpointEnum.TOWER_BOSS_1);
    public static ModelChapter CHAPTER_TOWER_2= create("mapTower_2", ModelChapterGroupEnum.TOWER, ModelStoryCheckpointEnum.TOWER_BOSS_2);
    public static ModelChapter CHAPTER_TOWER_3= create("mapTower_3", ModelChapterGroupEnum.TOWER, ModelStoryCheckpointEnum.TOWER_BOSS_3);
    
    public static ModelChapter CHAPTER_ENDING_0= create("mapEnding_0", ModelChapterGroupEnum.ENDING, ModelStoryCheckpointEnum.EXTRA_1);
    /// <summary>
    /// Uses the same EXTRA_1 checkpoint as CHAPTER_ENDING_0, while keeping a distinct id.
    /// </summary>
    public static ModelChapter CHAPTER_ENDING_1= create("mapEnding_1", ModelChapterGroupEnum.ENDING, ModelStoryCheckpointEnum.EXTRA_1);
    
   /// <summary>
   /// The index is ALL.length before the push, so it equals the chapter's slot: the first chapter
   /// gets 0 and the second 1. A duplicate id is logged but still added, and getFromId then returns
   /// the earlier one.
   /// </summary>
   public static ModelChapter create(string id, ModelChapterGroup modelGroup, ModelStoryCheckpoint modelSong){
		ModelChapter md= new ModelChapter(id, ALL.length, modelGroup, modelSong);
		if(!getFromId(id).isNull){
			Debug.LogError("Duplicate ID!");
		}
		ALL.push(md);
		return md;
	}
	public static ModelChapter getFromId(string id){
		for(int i= 0; i<ALL.length; ++i)
		{
			ModelChapter md = ALL[i];
			if (id == md.id) {
				return md;
			}
		}
		return NULL;
	}
   /// <summary>
   /// Any index outside 0..ALL.Length-1 returns NULL.
   /// </summary>
   public static ModelChapter getFromIndex(int index){
      if(index>=ALL.Length) return NULL;
		if(index < 0) return NULL;
      return ALL[index];
   }

   /// <summary>
   /// Scans from the start, so for VOLCANO it returns CHAPTER_VOLCANO_0.
   /// </summary>
   internal static ModelChapter getFirstOfGroup(ModelChapterGroup modelChapterGroup) {
      for(int i= 0; i<ALL.length; ++i)
		{
         ModelChapter modelChapter = ALL[i];
         if(modelChapter.modelGroup.isEquals(modelChapterGroup)){
            return modelChapter;
         }
      }
      return NULL;
   }
   /// <summary>
   /// Scans from the end, so for VOLCANO it returns CHAPTER_VOLCANO_5; a group with no chapters
   /// gives NULL from either method.
   /// </summary>
   internal static ModelChapter getLastOfGroup(ModelChapterGroup modelChapterGroup) {
      for(int i= ALL.length-1; i>=0; --i){
         ModelChapter modelChapter = ALL[i];
         if(modelChapter.modelGroup.isEquals(modelChapterGroup)){
            return modelChapter;
         }
      }
      return NULL;
   }
   public static int getNum() {
        return ALL.length;
    }
}
