/*
 * Describes one map: the animations played on its nodes for opening, closing, entering and game
 * over, the FLA assets and backgrounds to load, a panel frame number, and the LogicMap type to
 * instantiate. The checkpoint list for the map is built on the first getSongsToLoad call by
 * comparing this map against ModelMapEnum constants, then cached for later calls. createLogic
 * instantiates the stored type by reflection and gives it the ActorMapLogic.
 */
using System;
using UnityEngine;
using Assets.Plugins.Eldemex;

public class ModelMap : ModelBase {
	
	public ModelFlashAnimation animId;
	/// <summary>
	/// createLogic instantiates this type, so it needs to be a LogicMap type with a public
	/// parameterless constructor.
	/// </summary>
	public Type logicClass;
	
	
	public ModelFlashAnimation openNodeAnim;
	public ModelFlashAnimation closeNodeAnim;
	public ModelFlashAnimation enterNodeAnim;
	public ModelFlashAnimation gameOverNodeAnim;
	public ModelFla[] flasToLoad;
	
	/// <summary>
	/// Null until the first getSongsToLoad call fills it.
	/// </summary>
	private ModelStoryCheckpoint[] songsToLoad;
	public ModelBackGround[] backgroundsList;
	private int frame;
	
	public ModelMap(string pId, 
					ModelFlashAnimation pAnimId, 
					Type pLogicClass, 
					ModelFlashAnimation i_OpenNodeAnim, 
					ModelFlashAnimation i_CloseNodeAnim, 
					ModelFlashAnimation i_EnterNodeAnim, 
					ModelFlashAnimation i_GameOverNodeAnim, 
					ModelFla[] i_FlasToLoad, 
					ModelBackGround[] i_Background,
					int pFrame) : base (pId) {

		this.animId  		= pAnimId;
		this.logicClass 	= pLogicClass;
		
		this.openNodeAnim 	= i_OpenNodeAnim;
		this.closeNodeAnim 	= i_CloseNodeAnim;
		this.enterNodeAnim 	= i_EnterNodeAnim;
		this.gameOverNodeAnim = i_GameOverNodeAnim;
		
		this.flasToLoad 	= i_FlasToLoad;
		this.backgroundsList= i_Background;
		
		this.frame 			= pFrame;
	}

	public ModelStoryCheckpoint[] getSongsToLoad() {
		// An empty array is non-null, so maps without songs are also built only once.
		if(this.songsToLoad == null) {
			this.songsToLoad = this.createSongToLoadArray();
		}
		
		return this.songsToLoad;
	}

	private ModelStoryCheckpoint[] createSongToLoadArray() {
		// Checks run in order and the first matching map returns its list. Some maps share
		// entries; for example, industry entry and industry part 1 both return only the industry
		// ambiance.
		if(this.isEquals(ModelMapEnum.MAP_CAVERN))
			return new ModelStoryCheckpoint[] {
				ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_CAVERN
			};

		if(this.isEquals(ModelMapEnum.MAP_CAVERN_ELEVATOR))
			return new ModelStoryCheckpoint[] {
				ModelStoryCheckpointEnum.MUSIC_ELEVATOR_CAVERN
			};

		if(this.isEquals(ModelMapEnum.MAP_INDUSTRY_ENTRY))
			return new ModelStoryCheckpoint[] {
				ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_INDUSTRY
			};

		if(this.isEquals(ModelMapEnum.MAP_INDUSTRY_PART1))
			return new ModelStoryCheckpoint[] {
				ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_INDUSTRY
			};
		
		if(this.isEquals(ModelMapEnum.MAP_INDUSTRY_PART2))
			return new ModelStoryCheckpoint[] {
				ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_INDUSTRY,
				ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_INTENSE
			};
		
		if(this.isEquals(ModelMapEnum.MAP_INDUSTRY_PART3))
			return new ModelStoryCheckpoint[] {
				ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_INDUSTRY,
				ModelStoryCheckpointEnum.MUSIC_STORY_CLOSE_TO_ME_SLOW,
				ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_RAINBOW_ROAD
			};
		
		if(this.isEquals(ModelMapEnum.MAP_INDUSTRY_PART4))
			return new ModelStoryCheckpoint[] {
				ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_LAST_BOSS_GUITAR,
				ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_FRIEND_GOODBYE
			};
		
		if(this.isEquals(ModelMapEnum.MAP_INDUSTRY_PART5))
			return new ModelStoryCheckpoint[] {
				ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_PRE_PARADISE,
				ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_RAINBOW_ROAD,
				ModelStoryCheckpointEnum.MUSIC_STORY_TOWER_BOSS_2_SLOW
			};
		
		if(this.isEquals(ModelMapEnum.MAP_PARADISE))
			return new ModelStoryCheckpoint[] {
				ModelStoryCheckpointEnum.MUSIC_STORY_PARADISE,
				ModelStoryCheckpointEnum.MUSIC_STORY_PARADISE_BOSS
			};

		if(this.isEquals(ModelMapEnum.MAP_PARADISE_ENTRY))
			return new ModelStoryCheckpoint[] {
				ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_CAVERN
			};
		
		if(this.isEquals(ModelMapEnum.MAP_PARADISE_NEW_GAME))
			return new ModelStoryCheckpoint[] {
				ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_PARADISE_BROKEN
			};
		
		// The promo event, promo sandbox, story select and tutorial maps deliberately get empty
		// lists, the same result as the fallback at the end.
		if(this.isEquals(ModelMapEnum.MAP_PROMO_EVENT))
			return new ModelStoryCheckpoint[] {
			};

		if(this.isEquals(ModelMapEnum.MAP_PROMO_SANDBOX))
			return new ModelStoryCheckpoint[] {
			};
		
		if(this.isEquals(ModelMapEnum.MAP_STORY_SELECT))
			return new ModelStoryCheckpoint[] {
			};
		
		if(this.isEquals(ModelMapEnum.MAP_TUTORIAL))
			return new ModelStoryCheckpoint[] {
			};

		if(this.isEquals(ModelMapEnum.MAP_VOLCAN_ELEVATOR))
			return new ModelStoryCheckpoint[] {
				ModelStoryCheckpointEnum.MUSIC_ELEVATOR_VOLCAN
			};
		
		if(this.isEquals(ModelMapEnum.MAP_VOLCAN_ENTRY))
			return new ModelStoryCheckpoint[] {
				ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_ISLAND,
				ModelStoryCheckpointEnum.MUSIC_STORY_BOAT_GAMEPLAY,
				ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_INTENSE
			};
		
		if(this.isEquals(ModelMapEnum.MAP_VOLCAN_EXIT))
			return new ModelStoryCheckpoint[] {
				ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_VOLCANO,
				ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_INTENSE,
				ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_RAINBOW_ROAD,
				ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_LAST_BOSS_GUITAR
			};
		
		if(this.isEquals(ModelMapEnum.MAP_VOLCAN_PART1))
			return new ModelStoryCheckpoint[] {
				ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_VOLCANO_PART1_ENTER,
				ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_VOLCANO
			};

		
		if(this.isEquals(ModelMapEnum.MAP_VOLCAN_PART2))
			return new ModelStoryCheckpoint[] {
				ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_VOLCANO,
				ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_INTENSE
			};
		// Any map not matched above gets an empty list rather than null.
		return new ModelStoryCheckpoint[]{};
	}

	internal int getFrameOfPanel() {
		// This is the value given to the constructor as pFrame; nothing else in this class changes
		// it.
		return frame;
	}

	public LogicMap createLogic(ActorMapLogic actorGameLogic) {
		// Activator.CreateInstance throws if the type lacks a public parameterless constructor.
		// The "as" cast yields null for a non-LogicMap type, which then fails on the next line.
		LogicMap ret = Activator.CreateInstance(logicClass) as LogicMap;
		ret.actorMapLogic = actorGameLogic;
		return ret;	
	}

	public bool isPromoEvent() {
		return this.isEquals(ModelMapEnum.MAP_PROMO_EVENT);
	}
	
	internal ModelBackGround getRandomBackground() {
		// One entry of backgroundsList, as picked by Utils.pickRandomIn.
		return Utils.pickRandomIn(backgroundsList);
	}
}
