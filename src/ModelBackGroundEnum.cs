/*
 * Registry of background definitions, each with an id, a stage colour and an optional frame.
 * Entries made by create or createWithFrame go into ALL in declaration order, and only these are
 * seen by getFromId, getFromIndex, pickRandom and getNum. NULL, WHITE and the two end-level
 * backgrounds stay out of ALL and are reachable only through their fields. The LIST_ arrays group
 * subsets of entries by theme.
 */
using UnityEngine;

public class ModelBackGroundEnum {
    /// <summary>
    /// Never incremented here; getNum returns ALL's length instead.
    /// </summary>
    private static int _id = 0;
    /// <summary>
    /// Must stay above the entries below, because static initializers run in textual order and a
    /// create placed earlier would push into a null list.
    /// </summary>
    public static VectorFlash<ModelBase> ALL= new VectorFlash<ModelBase>();
    
    public ModelBackGroundEnum(){}

	/// <summary>
	/// Fallback returned by lookups that miss; it is not in ALL.
	/// </summary>
	public static ModelBackGround NULL= new ModelBackGround(string.Empty, 0x0);
   
    public static ModelBackGround BACK_1= createWithFrame("back1", 0xB0E10, 1);
    public static ModelBackGround BACK_2= createWithFrame("back2", 0x101A, 2);
    public static ModelBackGround BACK_4= createWithFrame("back4", 0x3A233E, 4);
    public static ModelBackGround BACK_5= createWithFrame("back5", 0x2731, 5);
    public static ModelBackGround BACK_6= createWithFrame("back6", 0x2F2E30, 6);
    public static ModelBackGround BACK_7= createWithFrame("back7", 0x490735, 7);
    /// <summary>
    /// Built with createWithFrameNoAdd, so getFromId("back8") returns NULL and pickRandom never
    /// yields it.
    /// </summary>
    public static ModelBackGround BACK_ENDLEVEL= createWithFrameNoAdd("back8", 0xffffff, 8);
    public static ModelBackGround BACK_ENDLEVEL_WHITE= createWithFrameNoAdd("back9", 0xffffff, 9);
    public static ModelBackGround BLACK= create("black", 0x0);
    public static ModelBackGround STANDARD_1= create("standard1", 0x152425);
    public static ModelBackGround STANDARD_2= create("standard2", 0x21B23);
    public static ModelBackGround STANDARD_3= create("standard3", 0x28262B);
    public static ModelBackGround STANDARD_4= create("standard4", 0x123234);
    public static ModelBackGround STANDARD_5= create("standard5", 0x3A233E);
    public static ModelBackGround CAVERN_1= create("cavern1", 0x81413);
    public static ModelBackGround CAVERN_2= create("cavern2", 0xE2221);
    public static ModelBackGround CAVERN_3= create("cavern3", 0xE2B29);
    public static ModelBackGround CAVERN_4= create("cavern4", 0x123430);
    public static ModelBackGround VOLCAN_1= create("volcano1", 0x16101B);
    public static ModelBackGround VOLCAN_2= create("volcano2", 0x1F1726);
    public static ModelBackGround VOLCAN_3= create("volcano3", 0x2A2131);
    public static ModelBackGround VOLCAN_4= create("volcano4", 0x312739);
    public static ModelBackGround INDUSTRY_1= create("industry1", 0x13121E);
    public static ModelBackGround INDUSTRY_2= create("industry2", 0x1D182A);
    public static ModelBackGround INDUSTRY_3= create("industry3", 0x292239);
    public static ModelBackGround INDUSTRY_4= create("industry4", 0x33233E);
    public static ModelBackGround BOSSES_1= create("bosses1", 0x13040B);
    public static ModelBackGround BOSSES_2= create("bosses2", 0x210713);
    public static ModelBackGround BOSSES_3= create("bosses3", 0x320A1C);
    
    public static ModelBackGround BOSSES_4= create("bosses4", 0x420D25);
    
    /// <summary>
    /// Constructed directly, so it is also left out of ALL.
    /// </summary>
    public static ModelBackGround WHITE= new ModelBackGround("white", 0xffffff);

    /// <summary>
    /// Declared after their members so each array holds initialized instances rather than nulls.
    /// </summary>
    public static ModelBackGround[] LIST_STANDARD= new ModelBackGround[]{
      BLACK,
      STANDARD_1,
      STANDARD_2,
      STANDARD_4
   };
    public static ModelBackGround[] LIST_CAVERN= new ModelBackGround[]{
      BLACK,
      CAVERN_1,
      CAVERN_2
   };
    public static ModelBackGround[] LIST_VOLCANO= new ModelBackGround[]{
      BLACK,
      VOLCAN_1,
      VOLCAN_2
   };
    public static ModelBackGround[] LIST_INDUSTRY= new ModelBackGround[]{
      BLACK,
      INDUSTRY_1,
      INDUSTRY_2
   };
    public static ModelBackGround[] LIST_BOSSES= new ModelBackGround[]{
      BLACK,
      BOSSES_1,
      BOSSES_2
   };

    /// <summary>
    /// Holds only entries made by createWithFrame, each carrying its own frame number.
    /// </summary>
    public static ModelBackGround[] LIST_PROMO= new ModelBackGround[]{
      BACK_1,
      BACK_2,
      BACK_4,
      BACK_5,
      BACK_6,
      BACK_7
   };

    private static ModelBackGround createWithFrameNoAdd(string id, uint color, int frame){
        ModelBackGround md= new ModelBackGround(id, color);
        md.frame= frame;
        return md;
    }
    private static ModelBackGround createWithFrame(string id, uint color, int frame){
        ModelBackGround md= new ModelBackGround(id, color);
        md.frame= frame;
        ALL.push(md);
        return md;
    }
   /// <summary>
   /// Does not check for duplicate ids, so with a repeated id getFromId returns the earlier entry.
   /// </summary>
   public static ModelBackGround create(string id, uint stageColor){
		ModelBackGround mt= new ModelBackGround(id, stageColor);
		ALL.push(mt);
		return mt;
	}
	public static ModelBackGround getFromId(string id){
		for(int i= 0; i<ALL.length; ++i)
		{
			ModelBackGround md = ((ModelBackGround)ALL[i]);
			if (id == md.id) {
				return md;
			}
		}
		return NULL;
	}
   /// <summary>
   /// Indexes follow ALL's order: 0 gives BACK_1 and 6 gives BLACK, because the end-level entries
   /// are skipped.
   /// </summary>
   public static ModelBackGround getFromIndex(int i){
      if(i < 0) return NULL;
		if(i >= ALL.Length) return NULL;
		return ((ModelBackGround)ALL[i]);
   }

    /// <summary>
    /// Draws only from ALL, so it can return BLACK but never NULL, WHITE or the end-level
    /// backgrounds.
    /// </summary>
    internal static ModelBackGround pickRandom() {
        return (ModelBackGround)ALL.pickRandom();
    }

    public static int getNum() {
        return ALL.length;
    }
}
