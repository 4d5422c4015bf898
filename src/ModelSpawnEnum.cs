/*
 * Builds a fixed table of spawnable model kinds when the type is initialized. Each public static
 * field calls create, which numbers the entry with the current length of ALL, stores its factory
 * lambda without running it, and appends it to ALL. Static initializers run in declaration order,
 * so NULL and ALL exist before the first entry, and each entry's index equals its position in ALL.
 * getFromId matches on the id string and getFromIndex on position, and both fall back to NULL on a
 * miss; pickRandom draws from ALL. Besides its parameter list, each entry stores two timing
 * values, an integer frame argument and a skippable flag, exactly as written here.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using System;
using UnityEngine;

/// <summary>
/// An enum-like registry. Entries exist only as static fields, there is no instance state, and ALL
/// is the only list that the lookups scan.
/// </summary>
public class ModelSpawnEnum
{
    /// <summary>
    /// Sentinel returned by getFromId and getFromIndex when nothing matches. It is built with new
    /// ModelSpawn directly rather than through create, so it is never pushed into ALL: getNum
    /// doesn't count it and pickRandom can't return it. It must stay above every create call.
    /// create calls getFromId, which returns this field, and if it were declared later it would
    /// still be null at that point and the isNull check would throw.
    /// </summary>
    public static ModelSpawn NULL = new ModelSpawn(string.Empty, -1, 2, null, new VectorFlash<ModelParam>(), -1f, -1f, true);
    /// <summary>
    /// Shared list that create fills in declaration order. It must be initialized before the first
    /// create call below, because create reads its length and pushes into it. Declared after the
    /// entries, it would still be null when they run.
    /// </summary>
    public static VectorFlash<ModelSpawn> ALL = new VectorFlash<ModelSpawn>();
    
    /// <summary>
    /// First registered entry, so create gives it index 0, SQUARE index 1, WALL index 2, and so on.
    /// The trailing false overrides create's default of true for canBeSkipped.
    /// </summary>
    public static ModelSpawn CHECKPOINT = create("CheckPoint", 3, () => CheckPoint.create(), 5000f, 0f, new ModelParam[]{ ModelParamEnum.BACKGROUND_CHOICE}, false);
    /// <summary>
    /// Defaults are written as strings even for numbers and booleans ("5", "true"). Each entry that
    /// needs its own default calls cloneWithDefaultValue on the shared ModelParamEnum parameter
    /// instead of listing it bare.
    /// </summary>
    public static ModelSpawn SQUARE = create("Square", 4, () => Square.create(), 0f, 0f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.SIDE_CHOICE, ModelParamEnum.SPEED.cloneWithDefaultValue("5"), ModelParamEnum.SHOW_APPEAR_FX.cloneWithDefaultValue("true")});
    /// <summary>
    /// Same parameter list and timings (1500, 500) as SUBSTEP_WALL. The two differ only in id,
    /// frame argument and factory.
    /// </summary>
    public static ModelSpawn WALL = create("Wall", 5, () => Wall.createWall(), 1500f, 500f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.SIDE_CHOICE, ModelParamEnum.SIZE.cloneWithDefaultValue("100"), ModelParamEnum.AUTO_SHAKE_CAM.cloneWithDefaultValue("true"), ModelParamEnum.SHADOW_VISIBLE.cloneWithDefaultValue("true") });

    /// <summary>
    /// getFromId finds this entry only with the string "ExplodiongSpikes" exactly as written,
    /// because it compares ids with ==, which is case- and character-exact. FX_BUBBLE passes the
    /// same frame, 6, and starts with the same four parameters.
    /// </summary>
    public static ModelSpawn EXPLODING_SPIKES = create("ExplodiongSpikes", 6, () => ExplodingSpikes.create(), 1000f, 0f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.NUM_SPIKES.cloneWithDefaultValue("8"), ModelParamEnum.ROTATION_OFFSET, ModelParamEnum.SIDE_CHOICE });
    /// <summary>
    /// The last parameter is built inline: a custom choice over two beam animations whose default
    /// is the id of the first one, ENEMY_BEAM_ANIM. BEAM_MOVING and BEAM_FROMANYWHERE offer a third
    /// option, ENEMY_BEAM_3_ANIM.
    /// </summary>
    public static ModelSpawn BEAM_ON_CAMEDGE = create("Beam", 7, () => BeamOnCamEdge.createBeamOnCamEdge(), 2000f, 350f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.SIDE_CHOICE, ModelParamEnum.PRCT_SPAWN_ON_PLAYER.cloneWithDefaultValue("10"), ModelParamEnum.SIZE.cloneWithDefaultValue("100"), ModelParamEnum.AUTO_SHAKE_CAM.cloneWithDefaultValue("true"), ModelParamEnum.SHAKE_ON_IDLE.cloneWithDefaultValue("false"), 
        ModelParam.createWithDefaultValue("visual", -1, ModelParamTypeEnum.createCustomChoice(new VectorFlash<ModelBase>(new ModelBase[]{ Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ENEMY_BEAM_ANIM, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ENEMY_BEAM_2_ANIM })), Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ENEMY_BEAM_ANIM.id)
    });

    /// <summary>
    /// SPECTRA_BLACK_HOLE passes the same frame, 8, and timings, and adds SIZE_MAX. Note that
    /// DONT_FLASH_WHITE takes "0" while the boolean-looking PLACE_ON_GRID takes "false".
    /// </summary>
    public static ModelSpawn BLACK_HOLE = create("BlackHole", 8, () => BlackHole.create(), 2000f, 1750f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.SIZE.cloneWithDefaultValue("180"), ModelParamEnum.SPEED.cloneWithDefaultValue("1"), ModelParamEnum.DONT_FLASH_WHITE.cloneWithDefaultValue("0"), ModelParamEnum.PLACE_ON_GRID.cloneWithDefaultValue("false") });
    public static ModelSpawn TRIANGLE_SHOOT = create("TriangleShoot", 9, () => TriangleShoot.create(), 2000f, 500f, new ModelParam[] { ModelParamEnum.POSITION });
    public static ModelSpawn EXPLODING_SPIKES_BIG = create("ExplodingSpikesBig", 10, () => ExplodingSpikesBig.create(), 5000f, 0f, new ModelParam[] { ModelParamEnum.POSITION });
    /// <summary>
    /// Declaration order, not the frame argument, decides the index. This entry passes frame 13 but
    /// is registered before ROUND_SPIKES, which passes 12, so its index is lower.
    /// </summary>
    public static ModelSpawn SQUARE_APPEAR_STAY = create("SquareAppearStay", 13, () => SquareAppearStay.create(), 0f, 0f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.SIZE.cloneWithDefaultValue("50") });
    /// <summary>
    /// The "visual" choice draws from the shared ALL_ROUND_SPIKES list with ENEMY_ROUND_SPIKES_ANIM
    /// as its default. FX_CLASH_DIAMOND and FX_CLASH_CANNON use the same list with
    /// ENEMY_ROUND_SPIKES_10_ANIM as the default instead.
    /// </summary>
    public static ModelSpawn ROUND_SPIKES = create("RoundSpikes", 12, () => RoundSpikes.create(), 0f, 0f, new ModelParam[]{ModelParam.createWithDefaultValue("visual", -1, ModelParamTypeEnum.createCustomChoice(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ALL_ROUND_SPIKES), Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ENEMY_ROUND_SPIKES_ANIM.id), ModelParamEnum.POSITION, ModelParamEnum.DIRECTION.cloneWithDefaultValue("0"), ModelParamEnum.SIZE.cloneWithDefaultValue("50"), ModelParamEnum.SPEED.cloneWithDefaultValue("5"), ModelParamEnum.SHOW_APPEAR_FX.cloneWithDefaultValue("true")});
    /// <summary>
    /// The side default comes from ModelSideEnum.DOWN.id rather than a string literal. create
    /// checks only the id string, so this entry and EFFECT_DELETEALL can both pass frame 50 without
    /// any error being logged.
    /// </summary>
    public static ModelSpawn EFFECT_GRAV = create("EffectGrav", 50, () => ApplyGravToAllEnemy.create(), 0f, 0f, new ModelParam[] { ModelParamEnum.SIDE_CHOICE.cloneWithDefaultValue(ModelSideEnum.DOWN.id), ModelParamEnum.SPEED.cloneWithDefaultValue("1"), ModelParamEnum.TARGET }, true);
    /// <summary>
    /// POSITION gets its default through cloneWithDefaultPosValue(640, 680) rather than a string,
    /// and warning time 0 is paired here with outro time 3000.
    /// </summary>
    public static ModelSpawn TEXT_ON_BOTTOM = create("TextOnBottom", 14, () => FxTextOnBottom.create(), 0f, 3000f, new ModelParam[] { ModelParamEnum.POSITION.cloneWithDefaultPosValue(640, 680), ModelParamEnum.TEXT.cloneWithDefaultValue("NOTHING")});
    public static ModelSpawn WARNING = create("Warning", 15, () => Warning.create(), 1000f, 1500f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.SIDE_CHOICE.cloneWithDefaultValue(ModelSideEnum.LEFT.id), ModelParamEnum.SIZE.cloneWithDefaultValue("100") });
    public static ModelSpawn WALL_WITH_ROUND_2 = create("WallWithRound", 16, () => WallRoundGoesTowardsPlayer2.createTowardP2(), 1000f, 500f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.SIDE_CHOICE, ModelParamEnum.DIRECTION_SELECT.cloneWithDefaultValue("left") });
    public static ModelSpawn BOMB = create("Bomb", 17, () => Bomb.create(), 1000f, 500f, new ModelParam[] { ModelParamEnum.POSITION });
    /// <summary>
    /// frameToMs turns these counts into 1000 (60/60*1000) and 833 (50/60*1000 = 833.33, floored).
    /// PILLS passes the same frame argument, 21.
    /// </summary>
    public static ModelSpawn BOMB_SHOCKWAVE = create("BombShockwave", 21, () => BombShockwavePart.create(), frameToMs(60), frameToMs(50), new ModelParam[] { ModelParamEnum.POSITION });
    public static ModelSpawn FLAME_THROWER = create("FlameThrower", 18, () => FlameThrower.create(), 1000f, 500f, new ModelParam[] { ModelParamEnum.POSITION });
    public static ModelSpawn CIRCLE_FROM_EDGES = create("CircleFromEdges", 19, () => CircleFromEdges.create(), 2000f, 350f, new ModelParam[] { ModelParamEnum.POSITION });
    public static ModelSpawn RING_SHRINK = create("RingShrink", 20, () => RingShrink.create(), 2000f, 350f, new ModelParam[] { ModelParamEnum.POSITION });
    /// <summary>
    /// AUTO_SHAKE_CAM is listed bare here, so it keeps the shared parameter's own default, whereas
    /// WALL, SUBSTEP_WALL and others set it to "true" explicitly.
    /// </summary>
    public static ModelSpawn PILLS = create("Pills", 21, () => Pills.create(), 0f, 0f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.BPM, ModelParamEnum.ROTATION_OFFSET, ModelParamEnum.SIZE.cloneWithDefaultValue("100"), ModelParamEnum.INVERT, ModelParamEnum.AUTO_SHAKE_CAM, ModelParamEnum.AUTO_ROTATE.cloneWithDefaultValue("true"), ModelParamEnum.JUMP_DISTANCE.cloneWithDefaultValue("100") });
    public static ModelSpawn LUIKANG_KICK = create("LuiKangKick", 22, () => LuiKangKick.create(), 500f, 0f, new ModelParam[] { ModelParamEnum.POSITION });
    public static ModelSpawn LUIKANG_BICYCLE_KICK = create("LuiKangBicycleKick", 23, () => LuiKangBicycleKick.create(), 0f, 0f, new ModelParam[] { ModelParamEnum.POSITION });
    public static ModelSpawn LUIKANG_UPPERCUT = create("LuiKangUppercut", 24, () => LuiKangUppercut.create(), 1500f, 500f, new ModelParam[] { ModelParamEnum.POSITION });
    /// <summary>
    /// frameToMs(108) = floor(1800.0) = 1800 and frameToMs(60) = 1000, so this entry stores the
    /// same values as writing 1800f and 1000f directly.
    /// </summary>
    public static ModelSpawn LUIKANG_FIREBALL = create("LuiKangFireball", 25, () => LuiKangFireball.create(), frameToMs(108), frameToMs(60), new ModelParam[] { ModelParamEnum.POSITION });
    /// <summary>
    /// BOSS_1 through BOSS_1_LAZER_ANIM all pass frame 26 and false. They stay distinct entries
    /// because their ids differ, and none of them can be skipped.
    /// </summary>
    public static ModelSpawn BOSS_1 = create("Boss1", 26, () => Boss1.create(), 0f, 0f, new ModelParam[]{ ModelParamEnum.POSITION}, false);
    public static ModelSpawn BOSS_1_ARM = create("Boss1Arm", 26, () => Boss1Arm.create(), 2000f, 500f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.SIDE_CHOICE }, false);
    public static ModelSpawn BOSS_1_SPIN = create("Boss1Spin", 26, () => Boss1Spin.create(), 0f, 0f, new ModelParam[] { ModelParamEnum.POSITION}, false);
    public static ModelSpawn BOSS_1_HEADGOINGDOWN = create("Boss1HeadGoingDown", 26, () => Boss1HeadGoingDown.create(), 0f, 0f, new ModelParam[] { ModelParamEnum.POSITION }, false);
    public static ModelSpawn BOSS_1_HEAD_ELDEMEX = create("Boss1HeadEldemex", 26, () => Boss1HeadEldemex.create(), 0f, 0f, new ModelParam[] { ModelParamEnum.POSITION }, false);
    public static ModelSpawn BOSS_1_LAZER_ANIM = create("Boss1LazerAnim", 26, () => Boss1LazerAnim.create(), 500f, 1000f, new ModelParam[] { ModelParamEnum.POSITION }, false);
    /// <summary>
    /// The id "Boss2" doesn't follow the field name, and getFromId("Boss2") is what finds this
    /// entry. new ModelParam[0]{ } and new ModelParam[] { } are both just empty arrays.
    /// </summary>
    public static ModelSpawn BOSS_BARRACUDA = create("Boss2", 67, () => Boss2.create(), 0f, 0f, new ModelParam[0]{ }, false);
    public static ModelSpawn BOSS_BARRACUDA_ATK5 = create("Boss2_Atk5", 77, () => Boss2_Atk5.create(), 0f, 0f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.SIDE_CHOICE }, false);

    /// <summary>
    /// The skippable argument is omitted, so create's default true applies. FX_CHAOS_GAME passes
    /// the same frame, 73.
    /// </summary>
    public static ModelSpawn FX_BOSS2_OUTRO = create("FxBoss2Outro", 73, () => FxBoss2Outro.create(), 0f, 0f, new ModelParam[]{ });
    
    public static ModelSpawn ENEMY_GROUP_CREATOR = create("EnemyGroupCreator", 74, () => EnemyGroupCreator.create(), 1000f, 1000f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.ENEMY_SELECT, ModelParamEnum.NUM, ModelParamEnum.LIMIT_TO_OUTRO.cloneWithDefaultValue( "false") });
    public static ModelSpawn TRIANGLE_SQUID = create("TriangleSquid", 30, () => TriangleSquid.create(), 0f, 0f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.SIDE_CHOICE.cloneWithDefaultValue(ModelSideEnum.RIGHT.id), ModelParamEnum.SPEED.cloneWithDefaultValue("1000") });
    public static ModelSpawn PYRAMID_SNAKE = create("PyramidSnake", 31, () => PyramidSnake.create(), 0f, 0f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.ROTATION_OFFSET.cloneWithDefaultValue("0"), ModelParamEnum.SPEED.cloneWithDefaultValue("7"), ModelParamEnum.WIGGLE_SPEED.cloneWithDefaultValue("15"), ModelParamEnum.WIGGLE_ANGLE.cloneWithDefaultValue("100") });
    /// <summary>
    /// Not skippable, and it has no POSITION parameter, only TEXT and TARGET.
    /// </summary>
    public static ModelSpawn SPAWN_MSG = create("SpawnMsg", 27, () => SpawnMessage.create(), 0f, 0f, new ModelParam[] { ModelParamEnum.TEXT, ModelParamEnum.TARGET }, false);
    /// <summary>
    /// Passes null rather than an array, as do EFFECT_DELETEALL, BEAT and FX_PLESCO_MID_BOSS.
    /// create hands that null straight to the VectorFlash constructor, so what the entry's
    /// parameter list holds then depends on that constructor.
    /// </summary>
    public static ModelSpawn SHOCKWAVE = create("Shockwave", 29, () => Shockwave.create(), 0f, 0f, null, true);
    public static ModelSpawn EFFECT_DELETEALL = create("EffectDeleteAll", 50, () => DeleteAllSpawn.create(), 0f, 0f, null, true);
    /// <summary>
    /// BeatHelper.create also backs the three PREVIEW_BEAT entries. Those differ from this one by
    /// id, by frame argument and by passing false for canBeSkipped.
    /// </summary>
    public static ModelSpawn BEAT = create("Beat", 51, () => BeatHelper.create(), 0f, 0f, null, true);
    /// <summary>
    /// Lookup key is "TutorialWallOfSpikes", not the field name. SPEED shows that defaults may be
    /// decimal strings ("1.5").
    /// </summary>
    public static ModelSpawn WALL_OF_SPIKES = create("TutorialWallOfSpikes", 36, () => TutorialWallOfSpikes.create(), 0f, 0f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.SPEED.cloneWithDefaultValue("1.5"), ModelParamEnum.NUM_SPIKES.cloneWithDefaultValue("5"), ModelParamEnum.SIZE.cloneWithDefaultValue("180") });
    public static ModelSpawn CAVERN_TRIANGLE_GLOW_BUNCH = create("CavernTriangleGlowBunch", 32, () => CavernTriangleGlowBunch.create(), 0f, 0f, new ModelParam[0]{ }, false);
    /// <summary>
    /// Go by the factory rather than the names here. The id "CavernSpikes" builds CavernSpikesSlow,
    /// while the next entry, "CavernSpikesFast", builds CavernSpikes and has no POSITION parameter.
    /// </summary>
    public static ModelSpawn CAVERN_SPIKES_SLOW = create("CavernSpikes", 33, () => CavernSpikesSlow.create(), 1500f, 500f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.SIDE_CHOICE });
    public static ModelSpawn CAVERN_SPIKES_FAST = create("CavernSpikesFast", 33, () => CavernSpikes.create(), 1500f, 500f, new ModelParam[] { ModelParamEnum.SIDE_CHOICE });
    public static ModelSpawn BORDER_APPEAR = create("BorderAppearSlow", 34, () => BorderAppearSlow.create(), 1500f, 500f, new ModelParam[] { ModelParamEnum.SIDE_CHOICE });
    public static ModelSpawn CAVERN_TRIANGLE_LASER = create("CavernTriangleLaser", 35, () => CavernTriangleLaser.create(), 0f, 0f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.ROTATION_OFFSET});
    /// <summary>
    /// createCustomChoices is called without an explicit default, unlike the
    /// ModelParam.createWithDefaultValue form used for "visual". LUNAR_WHALE_EXPLOSION builds its
    /// own VectorFlash over the same three shapes.
    /// </summary>
    public static ModelSpawn LUNAR_WHALE = create("FxLunarWhale", 58, () => FxLunarWhale.create(), 2000f, 775f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.createCustomChoices(new VectorFlash<ModelBase>(new ModelBase[]{ Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_LUNARWHALE_SHAPE1_ANIM, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_LUNARWHALE_SHAPE2_ANIM, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_LUNARWHALE_SHAPE3_ANIM })), ModelParamEnum.SIZE.cloneWithDefaultValue("50") });
    public static ModelSpawn LUNAR_WHALE_BAR = create("FxLunarWhaleBar", 61, () => FxLunarWhaleBar.create(), 2000f, 775f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.ROTATION_OFFSET });
    public static ModelSpawn LUNAR_WHALE_EXPLOSION = create("FxLunarWhaleExplosion", 59, () => FxLunarWhaleExplosion.create(), 2000f, 3000f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.createCustomChoices(new VectorFlash<ModelBase>(new ModelBase[]{ Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_LUNARWHALE_SHAPE1_ANIM, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_LUNARWHALE_SHAPE2_ANIM, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_LUNARWHALE_SHAPE3_ANIM })), ModelParamEnum.SIZE.cloneWithDefaultValue("50") });
    /// <summary>
    /// This entry and FX_PLESCO_CHECKER_WALL have identical parameter lists, timings (1000, 1000)
    /// and BPM default "126". They differ only in id, frame argument and factory.
    /// </summary>
    public static ModelSpawn FX_PLESCO_CHECKER = create("FxPlescoCheckerSquare", 64, () => FxPlescoCheckerSquare.create(), 1000f, 1000f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.SIDE_CHOICE, ModelParamEnum.SIZE.cloneWithDefaultValue("40"), ModelParamEnum.START_FROM_EDGE, ModelParamEnum.BPM.cloneWithDefaultValue("126") });
    public static ModelSpawn FX_PLESCO_CHECKER_WALL = create("FxPlescoCheckerSquareWall", 66, () => FxPlescoCheckerSquareWall.create(), 1000f, 1000f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.SIDE_CHOICE, ModelParamEnum.SIZE.cloneWithDefaultValue("40"), ModelParamEnum.START_FROM_EDGE, ModelParamEnum.BPM.cloneWithDefaultValue("126") });
    public static ModelSpawn FX_PLESCO_MID_BOSS = create("FxPlescoMidBoss", 65, () => FxPlescoMidBoss.create(), 0f, 0f, null);
    /// <summary>
    /// Passes the shared ALL_APPEAR list object rather than a new VectorFlash. FX_SQUARE_LINE, the
    /// two fxLine entries and WHEEL do the same.
    /// </summary>
    public static ModelSpawn FX_SQUARE_APPEAR_STAY_PREPARADISE = create("FxSquareAppearStayPreParadise", 60, () => FxSquareAppearPreParadise.create(), 2000f, 3000f, new ModelParam[] { ModelParamEnum.createCustomChoices(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ALL_APPEAR), ModelParamEnum.POSITION, ModelParamEnum.SIZE.cloneWithDefaultValue("50"), ModelParamEnum.ROTATE_SPEED.cloneWithDefaultValue("0") });
    public static ModelSpawn EFFECT_CAM_MOVE = create("CamMove", 98, () => CamMoveEffect.create(), 0f, 0f, new ModelParam[] { ModelParamEnum.POSITION });
    public static ModelSpawn EFFECT_CAM_POS = create("CamPos", 99, () => CamPosEffect.create(), 0f, 0f, new ModelParam[] { ModelParamEnum.POSITION });
    /// <summary>
    /// Passing true matches create's default, so this behaves the same as omitting the argument.
    /// </summary>
    public static ModelSpawn EFFECT_CAM_SHAKE = create("CamBeatShake", 53, () => CamShakeEffect.create(), 0f, 0f, new ModelParam[] { ModelParamEnum.POSITION }, true);
    public static ModelSpawn EFFECT_CAM_BEAT = create("CamBeatEffect", 52, () => CamBeatEffect.create(), 0f, 0f, new ModelParam[] { ModelParamEnum.SIDE_CHOICE, ModelParamEnum.SPEED.cloneWithDefaultValue("10") }, true);
    public static ModelSpawn SLOW_DOWN_EFFECT = create("SlowDownEffect", 54, () => SlowDownEffect.create(), 0f, 0f, new ModelParam[0]{ }, true);
    public static ModelSpawn WATER_DROP = create("WaterDrop", 57, () => CavernWaterDrop.create(), 2000f, 0f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.SIDE_CHOICE }, true);
    public static ModelSpawn WATER_DROP_KILLBOT = create("WaterDropKillbot", 62, () => CavernWaterDropKillbot.create(), 2000f, 0f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.SIDE_CHOICE }, true);
    /// <summary>
    /// Case matters for lookups: this id is "CavernWater" and SUBSTEP_DROP's is "substepDrop",
    /// lowercase first letter included.
    /// </summary>
    public static ModelSpawn SUBSTEP_WATER = create("CavernWater", 78, () => FxSubstepWaterSpawn.create(), 1000f, 0f, new ModelParam[] { ModelParamEnum.POSITION }, true);
    public static ModelSpawn SUBSTEP_DROP = create("substepDrop", 79, () => FxSubstepDrop.create(), 0f, 0f, new ModelParam[] { ModelParamEnum.POSITION }, true);
    public static ModelSpawn SUBSTEP_WALL = create("SubStepWall", 80, () => SubStepWall.create(), 1500f, 500f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.SIDE_CHOICE, ModelParamEnum.SIZE.cloneWithDefaultValue("100"), ModelParamEnum.AUTO_SHAKE_CAM.cloneWithDefaultValue("true"), ModelParamEnum.SHADOW_VISIBLE.cloneWithDefaultValue("true") });
    public static ModelSpawn SUBSTEP_BEAM = create("SubStepBeam", 81, () => SubStepBeam.create(), 1500f, 500f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.SIDE_CHOICE, ModelParamEnum.SIZE.cloneWithDefaultValue("100"), ModelParamEnum.AUTO_SHAKE_CAM.cloneWithDefaultValue("true") });
    /// <summary>
    /// LIMIT and WIGGLE_SPEED are listed bare here, while DNA_LINE gives them "100" and "0".
    /// </summary>
    public static ModelSpawn FX_SQUARE_LINE = create("FxSquareLine", 72, () => FxSquareLine.create(), 1000f, 5000f, new ModelParam[]{ ModelParamEnum.createCustomChoices(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ALL_APPEAR), ModelParamEnum.POSITION, ModelParamEnum.ROTATION_OFFSET.cloneWithDefaultValue("45"), ModelParamEnum.SIZE.cloneWithDefaultValue("40"), ModelParamEnum.BPM.cloneWithDefaultValue("126"), ModelParamEnum.WIGGLE_SPEED, ModelParamEnum.LIMIT});
    /// <summary>
    /// The custom choice sits last and offers four animations, two DNA particles and two
    /// pre-paradise squares. No default is named in this call.
    /// </summary>
    public static ModelSpawn DNA_LINE = create("dnaLine", 82, () => FxDNALine.create(), 1500f, 500f, new ModelParam[]{ ModelParamEnum.POSITION, ModelParamEnum.SIZE.cloneWithDefaultValue("20"), ModelParamEnum.ROTATION_OFFSET.cloneWithDefaultValue("45"), ModelParamEnum.WIDTH.cloneWithDefaultValue("100"), ModelParamEnum.LIMIT.cloneWithDefaultValue("100"), ModelParamEnum.WIDTH_SPEED.cloneWithDefaultValue("0"), ModelParamEnum.DELAY_BETWEEN_DOT.cloneWithDefaultValue("100"), ModelParamEnum.DIST_BETWEEN_DOT.cloneWithDefaultValue("40"), ModelParamEnum.WIGGLE_SPEED.cloneWithDefaultValue("0"), ModelParamEnum.createCustomChoices(new VectorFlash<ModelBase>(new ModelBase[]{ Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ENEMY_DNA_PARTICLE_1_ANIM, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ENEMY_DNA_PARTICLE_2_ANIM, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ENEMY_APPEAR_SQUARE_PRE_PARADISE_1_ANIM, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ENEMY_APPEAR_SQUARE_PRE_PARADISE_2_ANIM}))});
    /// <summary>
    /// Mixes a literal warning time of 2000 with a converted outro time: frameToMs(50) = 833, the
    /// same outro value as BOMB_SHOCKWAVE.
    /// </summary>
    public static ModelSpawn BOMB_SHOCKWAVE_GROUP = create("BombShockwaveGroup", 56, () => BombShockwaveGroup.create(), 2000f, frameToMs(50), new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.SIDE_CHOICE });
    /// <summary>
    /// WALL_WITH_ROUND_TOP_ON_MSG passes the same frame, 11, but a different factory and its own
    /// parameters.
    /// </summary>
    public static ModelSpawn WALL_WITH_ROUND_TOP = create("WallWithRoundTop", 11, () => WallRoundGoesTowardsPlayer.create(), 1000f, 500f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.SIDE_CHOICE });
    /// <summary>
    /// Shares frame 92 and its first twelve parameters with FX_LINE_ROUND_SPIKES. This entry then
    /// adds LEFT_NUM and RIGHT_NUM ("3" each), where the other uses a single NUM of "5".
    /// </summary>
    public static ModelSpawn FX_LINE_BOWSER = create("fxLineBowser", 92, () => FxLineBowser.create(), 1000f, 2000f, new ModelParam[] { ModelParamEnum.createCustomChoices(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ALL_APPEAR), ModelParamEnum.POSITION, ModelParamEnum.ROTATION_OFFSET.cloneWithDefaultValue("45"), ModelParamEnum.SIZE.cloneWithDefaultValue("40"), ModelParamEnum.DELAY_INTRO.cloneWithDefaultValue("30"), ModelParamEnum.ROTATION_SPEED, ModelParamEnum.ROT_ITSELF, ModelParamEnum.AUTO_ROTATE_EACH.cloneWithDefaultValue("true"), ModelParamEnum.PLACE_ON_GRID.cloneWithDefaultValue("true"), ModelParamEnum.SPEED, ModelParamEnum.DIST_BETWEEN.cloneWithDefaultValue("44"), ModelParamEnum.DIRECTION, ModelParamEnum.LEFT_NUM.cloneWithDefaultValue("3"), ModelParamEnum.RIGHT_NUM.cloneWithDefaultValue("3") });
    public static ModelSpawn FX_LINE_ROUND_SPIKES = create("fxLineOfRoundSpikes", 92, () => FxLineOfRoundSpikes.create(), 1000f, 2000f, new ModelParam[] { ModelParamEnum.createCustomChoices(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ALL_APPEAR), ModelParamEnum.POSITION, ModelParamEnum.ROTATION_OFFSET.cloneWithDefaultValue("45"), ModelParamEnum.SIZE.cloneWithDefaultValue("40"), ModelParamEnum.DELAY_INTRO.cloneWithDefaultValue("30"), ModelParamEnum.ROTATION_SPEED, ModelParamEnum.ROT_ITSELF, ModelParamEnum.AUTO_ROTATE_EACH.cloneWithDefaultValue("true"), ModelParamEnum.PLACE_ON_GRID.cloneWithDefaultValue("true"), ModelParamEnum.SPEED, ModelParamEnum.DIST_BETWEEN.cloneWithDefaultValue("44"), ModelParamEnum.DIRECTION, ModelParamEnum.NUM.cloneWithDefaultValue("5") });

    /// <summary>
    /// Two independent custom choices, "linkAnim" and "edgeAnim". Each defaults to the id of its
    /// first option (FX_CONTRA_LINK_1_ANIM, FX_CONTRA_EDGE_1_ANIM). Warning time 0 is paired with
    /// outro time 500.
    /// </summary>
    public static ModelSpawn CONTRA_SKELETON_BEAM = create("contraEnemy", 84, () => FxContraSkeletonBeam.create(), 0f, 500f, new ModelParam[]
    {
        ModelParamEnum.POSITION,
        ModelParamEnum.BOUNCE_OFF_WALL.cloneWithDefaultValue("true"),
        ModelParamEnum.SIZE.cloneWithDefaultValue("100"),
        ModelParamEnum.ROTATION_OFFSET.cloneWithDefaultValue("45"),
        ModelParamEnum.SPEED.cloneWithDefaultValue("5"),
        ModelParamEnum.SPEED_DESTROY.cloneWithDefaultValue("1"),
        ModelParam.createWithDefaultValue("linkAnim", -1, ModelParamTypeEnum.createCustomChoice(new VectorFlash<ModelBase>(new ModelBase[]
        {
            Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_CONTRA_LINK_1_ANIM,
            Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_CONTRA_LINK_2_ANIM
        })), Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_CONTRA_LINK_1_ANIM.id),

        ModelParam.createWithDefaultValue("edgeAnim", -1, ModelParamTypeEnum.createCustomChoice(new VectorFlash<ModelBase>(new ModelBase[]
        {
            Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_CONTRA_EDGE_1_ANIM,
            Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_CONTRA_EDGE_2_ANIM
        })), Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_CONTRA_EDGE_1_ANIM.id)
    }, true);

    public static ModelSpawn BEAM_GROUP = create("BeamGroup", 39, () => BeamGroup.create(), 2000f, 350f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.NUM_SPIKES.cloneWithDefaultValue("10"), ModelParamEnum.ROTATION_OFFSET });
    public static ModelSpawn FX_SPECTRUM_BAR = create("FxSpectrumBar", 75, () => FxSpectrumBar.create(), 0f, 1000f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.ROTATION_OFFSET, ModelParamEnum.SIZE.cloneWithDefaultValue("100"), ModelParamEnum.WIDTH.cloneWithDefaultValue("100"), ModelParamEnum.WIDTH_RANDOM.cloneWithDefaultValue("300"), ModelParamEnum.REVERSE_ANIM, ModelParamEnum.LIMIT.cloneWithDefaultValue("20"), ModelParamEnum.WIGGLE_SPEED.cloneWithDefaultValue("20"), ModelParamEnum.WIDTH_RANDOM_DELAY.cloneWithDefaultValue("150"), ModelParamEnum.createCustomChoices(new VectorFlash<ModelBase>(new ModelBase[]{ Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_SPECTRUM_BAR_SIDE_1_ANIM, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_SPECTRUM_BAR_SIDE_2_ANIM, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_SPECTRUM_BAR_SIDE_3_ANIM })) });
    /// <summary>
    /// Lookup key is "FxChaosgame", with a lowercase g. The frame argument, 73, repeats
    /// FX_BOSS2_OUTRO's.
    /// </summary>
    public static ModelSpawn FX_CHAOS_GAME = create("FxChaosgame", 73, () => FxChaosGame.create(), 0f, 5000f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.ROTATION_OFFSET.cloneWithDefaultValue("0"), ModelParamEnum.SIZE.cloneWithDefaultValue("325"), ModelParamEnum.NUM_POINTS, ModelParamEnum.MOVE_SCALE});
    public static ModelSpawn BOSS_NEWGAME = create("BossNewGame", 40, () => BossNewGame.create(), 0f, 0f, new ModelParam[] { ModelParamEnum.POSITION }, false);
    public static ModelSpawn GLITCH_MUSIC_EFFECT = create("GlitchMusicEffect", 55, () => GlitchMusicEffect.create(), 0f, 0f, new ModelParam[] { ModelParamEnum.SPEED.cloneWithDefaultValue("10") }, true);
    /// <summary>
    /// This entry and BOSS_CLOSE_TO_ME_END both pass frame 86. Both parameter arrays are empty,
    /// though they are written in two different forms.
    /// </summary>
    public static ModelSpawn BOSS_CLOSE_TO_ME = create("bossCloseToMe", 86, () => BossCloseToMe.create(), 1000f, 1000f, new ModelParam[0]{}, false);
    public static ModelSpawn BOSS_CLOSE_TO_ME_END = create("bossCloseToMeEnd", 86, () => BossCloseToMeEnding.create(), 0f, 1000f, new ModelParam[] { }, false);
    public static ModelSpawn LAZER_ROTATE = create("LazerRotate", 76, () => LazerRotate.create(), 2000f, 5000f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.ROTATION_OFFSET, ModelParamEnum.ROTATE_SPEED.cloneWithDefaultValue("3"), ModelParamEnum.SIZE.cloneWithDefaultValue("4"), ModelParamEnum.LIMIT.cloneWithDefaultValue("20") });
    public static ModelSpawn FX_AVALANCHE = create("FxAvalanche", 71, () => FxAvalanche.create(), 0f, 5000f, new ModelParam[] {  ModelParamEnum.POSITION, ModelParamEnum.ROTATION_OFFSET.cloneWithDefaultValue("0"), ModelParamEnum.SPEED.cloneWithDefaultValue("5"), ModelParamEnum.WIDTH.cloneWithDefaultValue("720"), ModelParamEnum.FOLLOW_CAM.cloneWithDefaultValue("false") });
    public static ModelSpawn FX_SHOOTING_STAR = create("FxShootingStar", 70, () => FxShootingStar.create(), 2000f, 1750f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.ROTATION_OFFSET.cloneWithDefaultValue("30"), ModelParamEnum.SPEED.cloneWithDefaultValue("10") });
    /// <summary>
    /// Frame 87 here. BOSS_FINAL_BOSS_2 and BOSS_FINAL_BOSS_3 both pass 88, which the Volcan
    /// entries repeat.
    /// </summary>
    public static ModelSpawn BOSS_FINAL_BOSS_1 = create("bossFinalBoss1", 87, () => BossFinal1.create(), 0f, 0f, new ModelParam[0]{}, false);
    public static ModelSpawn BOSS_FINAL_BOSS_2 = create("bossFinalBoss2", 88, () => BossFinal2.create(), 0f, 0f, new ModelParam[0]{}, false);
    /// <summary>
    /// Same five parameters and defaults as PYRAMID_SNAKE (rotation "0", speed "7", wiggle "15" and
    /// "100"), but not skippable.
    /// </summary>
    public static ModelSpawn BOSS_FINAL_BOSS_2_CATERPILLAR = create("bossFinalBoss2Caterpillar", 89, () => BossFinal2Caterpillar.create(), 0f, 0f, new ModelParam[]
    {
        ModelParamEnum.POSITION, ModelParamEnum.ROTATION_OFFSET.cloneWithDefaultValue("0"), ModelParamEnum.SPEED.cloneWithDefaultValue("7"), ModelParamEnum.WIGGLE_SPEED.cloneWithDefaultValue("15"), ModelParamEnum.WIGGLE_ANGLE.cloneWithDefaultValue("100")
    }, false);
    /// <summary>
    /// Reuses EXPLODING_SPIKES's frame argument 6 and its first four parameters, then adds SPEED
    /// "15" and FLASH_WHITE_ON_BOOM.
    /// </summary>
    public static ModelSpawn FX_BUBBLE = create("fxBubble", 6, () => FxBubble.create(), 1000f, 0f, new ModelParam[]
    {
        ModelParamEnum.POSITION,
        ModelParamEnum.NUM_SPIKES.cloneWithDefaultValue("8"),
        ModelParamEnum.ROTATION_OFFSET,
        ModelParamEnum.SIDE_CHOICE,
        ModelParamEnum.SPEED.cloneWithDefaultValue("15"),
        ModelParamEnum.FLASH_WHITE_ON_BOOM
    });

    /// <summary>
    /// Frame 89 repeats BOSS_FINAL_BOSS_2_CATERPILLAR's. Outro time 5000 is paired with warning
    /// time 0.
    /// </summary>
    public static ModelSpawn FX_BOSS_FINAL_2_VINE = create("fxBossFinal2Vine", 89, () => FxBossFinalVine.create(), 0f, 5000f, new ModelParam[0]{}, true);
    public static ModelSpawn FX_TILL_ITS_OVER = create("fxBossFinal3Intro", 94, () => FxBossFinal3Intro.create(), 0f, 0f, new ModelParam[0]{}, true);
    /// <summary>
    /// Uses a second factory method on BossFinal2, createTillItsOver, so this entry and
    /// BOSS_FINAL_BOSS_2 build through different calls on the same class.
    /// </summary>
    public static ModelSpawn BOSS_FINAL_BOSS_3 = create("bossFinalBoss3", 88, () => BossFinal2.createTillItsOver(), 0f, 0f, new ModelParam[0]{}, false);
    /// <summary>
    /// The three PREVIEW_BEAT entries pass frames 101, 102 and 103 and all wrap BeatHelper.create.
    /// Their ids are the only lookup difference between them.
    /// </summary>
    public static ModelSpawn PREVIEW_BEAT_SMALL = create("PreviewBeat1", 101, () => BeatHelper.create(), 0f, 0f, new ModelParam[0]{}, false);
    public static ModelSpawn PREVIEW_BEAT_MEDIUM = create("PreviewBeat2", 102, () => BeatHelper.create(), 0f, 0f, new ModelParam[0]{}, false);
    public static ModelSpawn PREVIEW_BEAT_BIG = create("PreviewBeat3", 103, () => BeatHelper.create(), 0f, 0f, new ModelParam[0]{}, false);
    /// <summary>
    /// Frame 103 also appears on PREVIEW_BEAT_BIG and SEVCON_CIRCLE. NUM defaults to "2" and both
    /// center distances to "150".
    /// </summary>
    public static ModelSpawn WHEEL = create("Wheel", 103, () => Wheel.create(), 1000f, 2000f, new ModelParam[]
    {
        ModelParamEnum.createCustomChoices(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ALL_APPEAR),
        ModelParamEnum.POSITION, ModelParamEnum.ROTATION_OFFSET,
        ModelParamEnum.SIZE.cloneWithDefaultValue("100"), ModelParamEnum.NUM.cloneWithDefaultValue("2"),
        ModelParamEnum.ROTATION_SPEED_X, ModelParamEnum.ROTATION_SPEED_Y, ModelParamEnum.DELAY,
        ModelParamEnum.DIST_FROM_CENTER_X.cloneWithDefaultValue("150"), ModelParamEnum.DIST_FROM_CENTER_Y.cloneWithDefaultValue("150"),
        ModelParamEnum.WITH_CENTER, ModelParamEnum.WITH_LINES
    });

    public static ModelSpawn SEVCON_CIRCLE = create("SevconCircle", 103, () => SevconCircle.create(), 0f, 0f, new ModelParam[]
    {
        ModelParamEnum.POSITION
    });
    /// <summary>
    /// The "visual" choice offers two square-wave animations and defaults to the first,
    /// FX_SQUARE_WAVE_ANIM.
    /// </summary>
    public static ModelSpawn SQUARE_WAVE = create("SquareWave", 107, () => SquareWave.create(), 2000f, 500f, new ModelParam[] 
    {
        ModelParamEnum.POSITION, ModelParamEnum.ROTATION_OFFSET, ModelParamEnum.DIRECTION, ModelParamEnum.SPEED,
        ModelParamEnum.SIZE.cloneWithDefaultValue("100"), ModelParamEnum.ROT_SPEED, ModelParamEnum.STATIC,
        ModelParamEnum.WITH_CENTER, ModelParamEnum.AMMO_SPEED,
        ModelParam.createWithDefaultValue("visual", -1, ModelParamTypeEnum.createCustomChoice(new VectorFlash<ModelBase>(new ModelBase[]{ Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_SQUARE_WAVE_ANIM, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_SQUARE_WAVE_2_ANIM})), Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_SQUARE_WAVE_ANIM.id)
    }, true);

    /// <summary>
    /// Has no POSITION. Its parameters are TARGET, PICK_ONLY_ONE_RANDOM and SIDE_CHOICE.
    /// </summary>
    public static ModelSpawn SQUARE_WAVE_MSG = create("SquareWaveMsg", 109, () => SquareWaveMsg.create(), 2000f, 500f, new ModelParam[]
    {
        ModelParamEnum.TARGET, ModelParamEnum.PICK_ONLY_ONE_RANDOM, ModelParamEnum.SIDE_CHOICE
    });

    /// <summary>
    /// Lookup key is "CamBReath" with that capital R; getFromId("CamBreath") would return NULL.
    /// </summary>
    public static ModelSpawn CAM_BREATH = create("CamBReath", 111, () => FxCamBreath.create(), 0f, 0f, new ModelParam[0]{ }, true);
    /// <summary>
    /// Same shape as EFFECT_GRAV, with TARGET last, but it takes VX and VY instead of a side and
    /// speed.
    /// </summary>
    public static ModelSpawn EFFECT_VELOCITY = create("EffectVelocity", 110, () => ApplyVelocityToAllEnemy.create(), 0f, 0f, new ModelParam[] { ModelParamEnum.VX, ModelParamEnum.VY, ModelParamEnum.TARGET }, true);
    public static ModelSpawn BOSS_VOLCAN = create("bossVolcan", 88, () => BossVolcan.create(), 0f, 0f, new ModelParam[0]{ }, false);
    public static ModelSpawn BOSS_VOLCAN_REOUND_ATK = create("bossVolcanRoundAtk", 88, () => BossVolcanRoundAtk.create(), 0f, 0f, new ModelParam[0]{ }, false);
    /// <summary>
    /// SIZE is listed bare, so it keeps the shared default rather than the "100"-style defaults
    /// most entries pass.
    /// </summary>
    public static ModelSpawn BOSS_VOLCAN_CONTRA_ROUND = create("bossVolcanContraRound", 88, () => BossVolcanContraRound.create(), 1550f, 0f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.SIZE, ModelParamEnum.BOSS_VOLCAN_SPLASH }, false);
    public static ModelSpawn BOSS_VOLCAN_LAVA_PLATFORM = create("BossVolcanLavaPlatform", 88, () => LavaPlatform.create(), 0f, 0f, new ModelParam[] { ModelParamEnum.POSITION }, false);
    public static ModelSpawn BOSS_VOLCAN_LAVA_PLATFORM_ANIMATED = create("LavaPlatformAnimated", 88, () => LavaPlatformAnimated.create(), 2000f, 700f, new ModelParam[] { ModelParamEnum.POSITION }, false);
    public static ModelSpawn FX_INTO_THE_ZONE_BACK = create("FxIntoTheZoneBack", 114, () => FxIntoTheZoneBack.create(), 1000f, 2000f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.ROTATION_OFFSET }, true);
    public static ModelSpawn FX_INTO_THE_ZONE_SQAURE_IN = create("FxIntoTheZoneSquareIn", 114, () => FxIntoTheZoneSquareIn.create(), 1000f, 2000f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.ROTATION_OFFSET }, true);
    
    /// <summary>
    /// The "visual" choice has three beam animations here, against two on BEAM_ON_CAMEDGE, and
    /// still defaults to ENEMY_BEAM_ANIM.
    /// </summary>
    public static ModelSpawn BEAM_MOVING = create("BeamMoving", 114, () => BeamMoving.create(), 1000f, 2000f, new ModelParam[]
    {
        ModelParamEnum.POSITION,  ModelParamEnum.ROTATION_OFFSET,  ModelParamEnum.SIZE.cloneWithDefaultValue("100"),
        ModelParamEnum.REDUCE_SIZE.cloneWithDefaultValue("0"), ModelParamEnum.REDUCE_SPEED_EASE.cloneWithDefaultValue("100"), 
        ModelParamEnum.REVERSE_SPEED.cloneWithDefaultValue("false"), ModelParamEnum.AUTO_SHAKE_CAM.cloneWithDefaultValue("true"),
        ModelParamEnum.SPEED, ModelParamEnum.SHAKE_ON_IDLE.cloneWithDefaultValue("false"),
        ModelParam.createWithDefaultValue("visual", -1, ModelParamTypeEnum.createCustomChoice(new VectorFlash<ModelBase>(new ModelBase[]{ Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ENEMY_BEAM_ANIM, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ENEMY_BEAM_2_ANIM, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ENEMY_BEAM_3_ANIM })), Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ENEMY_BEAM_ANIM.id)
    }, true);

    /// <summary>
    /// DIRECTION_MOVE defaults to "0" and START_MOVING_AFTER_WARNING to "false". Skippable is
    /// passed explicitly as true.
    /// </summary>
    public static ModelSpawn WALL_WITH_ROUND_TOP_ON_MSG = create("WallRoundGoesTowardsPlayerOnMsg", 11, () => WallRoundGoesTowardsPlayerOnMsg.create(), 1000f, 500f, new ModelParam[]
    {
        ModelParamEnum.POSITION,
        ModelParamEnum.SIZE.cloneWithDefaultValue("100"),
        ModelParamEnum.ROTATION_OFFSET,
        ModelParamEnum.DIRECTION_MOVE.cloneWithDefaultValue("0"),
        ModelParamEnum.START_MOVING_AFTER_WARNING.cloneWithDefaultValue("false"),
        ModelParamEnum.SIDE_CHOICE
    }, true);

    public static ModelSpawn FX_PLUS = create("fxPlus", 90, () => FxPlus.create(), 0f, 0f, new ModelParam[]
    {
        ModelParamEnum.POSITION, ModelParamEnum.SIZE.cloneWithDefaultValue("100"), ModelParamEnum.ROTATION_OFFSET.cloneWithDefaultValue("0")
    }, true);

    /// <summary>
    /// Built through Beam.createBeam, a different factory from BEAM_ON_CAMEDGE's
    /// BeamOnCamEdge.createBeamOnCamEdge, though both store timings 2000 and 350.
    /// </summary>
    public static ModelSpawn BEAM_FROMANYWHERE = create("BeamFromAnywhere", 93, () => Beam.createBeam(), 2000f, 350f, new ModelParam[]
    {
         ModelParamEnum.POSITION, ModelParamEnum.ROTATION_OFFSET, ModelParamEnum.SIZE.cloneWithDefaultValue("100"), ModelParamEnum.AUTO_SHAKE_CAM.cloneWithDefaultValue("true"),
        ModelParamEnum.SHAKE_ON_IDLE.cloneWithDefaultValue("false"),
        ModelParam.createWithDefaultValue("visual", -1, ModelParamTypeEnum.createCustomChoice(new VectorFlash<ModelBase>(new ModelBase[]{ Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ENEMY_BEAM_ANIM, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ENEMY_BEAM_2_ANIM, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ENEMY_BEAM_3_ANIM})), Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ENEMY_BEAM_ANIM.id)
    }, true);

    public static ModelSpawn COOL_FRIENDS_SAW = create("CoolFriendsSaw", 115, () => CoolFriendsSawGroup.create(), 1000f, 5000f, new ModelParam[]
    {
        ModelParamEnum.POSITION, ModelParamEnum.ROTATION_OFFSET
    });

    public static ModelSpawn COOL_FRIEND_BELT = create("CoolFriendsBelt", 116, () => CoolFriendsBelt.create(), 0f, 5000f, new ModelParam[0]{}, true);

    public static ModelSpawn COOL_FRIEND_HUGE_SAW = create("CoolFriendsHugeSaw", 116, () => CoolFriendsHugeSaw.create(), 1000f, 5000f, new ModelParam[]
    {
        ModelParamEnum.POSITION, ModelParamEnum.REVERSED.cloneWithDefaultValue("false")
    });

    public static ModelSpawn SQUARE_CORNER_WAVE = create("SquareCorner", 108, () => SquareCorner.create(), 2000f, 500f, new ModelParam[]
    {
        ModelParamEnum.POSITION, ModelParamEnum.ROTATION_OFFSET, ModelParamEnum.ROT_SPEED
    });

    /// <summary>
    /// SPEED_ROT_Y shows a fractional default ("0.5"). The "visual" default here is
    /// ENEMY_ROUND_SPIKES_10_ANIM, not ROUND_SPIKES's ENEMY_ROUND_SPIKES_ANIM.
    /// </summary>
    public static ModelSpawn FX_CLASH_DIAMOND = create("FxClashDiamond", 112, () => FxClashDiamond.create(), 1000f, 1000f, new ModelParam[]
    {
        ModelParamEnum.POSITION,
        ModelParamEnum.SPEED_ROT_X.cloneWithDefaultValue("1"),
        ModelParamEnum.SPEED_ROT_Y.cloneWithDefaultValue("0.5"),
        ModelParamEnum.X_DISTANCE.cloneWithDefaultValue("600"),
        ModelParamEnum.Y_DISTANCE.cloneWithDefaultValue("300"),
        ModelParamEnum.SIZE.cloneWithDefaultValue("100"),
        ModelParam.createWithDefaultValue("visual", -1, ModelParamTypeEnum.createCustomChoice(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ALL_ROUND_SPIKES), Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ENEMY_ROUND_SPIKES_10_ANIM.id)
    });

    /// <summary>
    /// Its outro time of 10000 is the largest in this table; every other entry stores 5000 or less.
    /// </summary>
    public static ModelSpawn FX_CLASH_CANNON = create("FxClashCannon", 113, () => FxClashCannon.create(), 1000f, 10000f, new ModelParam[]
    {
        ModelParamEnum.POSITION,
        ModelParamEnum.ROTATION_OFFSET,
        ModelParam.createWithDefaultValue("visual", -1, ModelParamTypeEnum.createCustomChoice(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ALL_ROUND_SPIKES), Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ENEMY_ROUND_SPIKES_10_ANIM.id)
    });

    public static ModelSpawn FX_PISTON = create("fxPiston", 117, () => FxPiston.create(), 0f, 0f, new ModelParam[]
    {
        ModelParamEnum.POSITION, ModelParamEnum.SIZE.cloneWithDefaultValue("100"), ModelParam.createWithDefaultValue("visual", -1, ModelParamTypeEnum.createCustomChoice(new VectorFlash<ModelBase>(new ModelBase[] { Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_PISTON_ANIM, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_PISTON_2_ANIM })), Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_PISTON_ANIM.id), ModelParamEnum.ROTATION_OFFSET.cloneWithDefaultValue("0")
    }, true);


    /// <summary>
    /// SPECTRA_STAGE_END passes the same frame argument, 118, and the same timings (0, 5000).
    /// </summary>
    public static ModelSpawn SPECTRA_STAGE = create("SpectraStage", 118, () => FxSpectraStage.create(), 0f, 5000f, new ModelParam[] { }, true);
    public static ModelSpawn SPECTRA_BLACK_HOLE = create("BlackHoleSpectra", 8, () => BlackHoleSpectra.create(), 2000f, 1750f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.SIZE.cloneWithDefaultValue("180"), ModelParamEnum.SPEED.cloneWithDefaultValue("1"), ModelParamEnum.SIZE_MAX.cloneWithDefaultValue("280"), ModelParamEnum.DONT_FLASH_WHITE.cloneWithDefaultValue("0"), ModelParamEnum.PLACE_ON_GRID.cloneWithDefaultValue("false") });
    /// <summary>
    /// The "visual" choice offers the forward and reverse hexagon-line animations and defaults to
    /// FX_HEGAGON_LINE_ANIM.
    /// </summary>
    public static ModelSpawn FX_HEXAGON_LINE = create("HexagonLine", 119, () => FxHexagonLine.create(), 0f, 5000f, new ModelParam[]
    {
        ModelParamEnum.POSITION, ModelParamEnum.ROTATION_OFFSET, ModelParam.createWithDefaultValue("visual", -1, ModelParamTypeEnum.createCustomChoice(new VectorFlash<ModelBase>(new ModelBase[] { Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_HEGAGON_LINE_ANIM, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_HEGAGON_LINE_REVERSE_ANIM })), Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_HEGAGON_LINE_ANIM.id)
    }, true);

    public static ModelSpawn SPECTRA_ROOM_MSG = create("SpectraRoomMsg", 120, () => SpectraRoomMsg.create(), 2000f, 500f, new ModelParam[] { }, true);
    public static ModelSpawn SPECTRA_TRIANGLE_LINE = create("SpectraTriangleLine", 121, () => SpectraTriangleLine.create(), 2000f, 500f, new ModelParam[] { ModelParamEnum.POSITION }, true);
    /// <summary>
    /// Lookup key is "SpectraIntor" as written, even though the factory is SpectraIntro.create.
    /// </summary>
    public static ModelSpawn SPECTRA_INTRO = create("SpectraIntor", 121, () => SpectraIntro.create(), 2000f, 500f, new ModelParam[] { }, true);
    public static ModelSpawn SPECTRA_HEXAGON_END = create("SpectraHexagonEnd", 121, () => SpectraHeaxgonEnd.create(), 2000f, 500f, new ModelParam[] { ModelParamEnum.ROTATION_OFFSET }, true);
    public static ModelSpawn SPECTRA_STAGE_END = create("SpectraStageEnd", 118, () => FxSpectraStageEnd.create(), 0f, 5000f, new ModelParam[] { }, true);
    public static ModelSpawn TRY_THIS_STAGE = create("FxTryThisStage", 122, () => FxTryThisStage.create(), 0f, 5000f, new ModelParam[] { }, true);
    public static ModelSpawn TRY_THIS_STAGE_INTRO = create("FxTryThisIntro", 122, () => FxTryThisIntro.create(), 0f, 5000f, new ModelParam[] { }, true);
    /// <summary>
    /// Same outro time, 1750, as BLACK_HOLE but warning time 0 instead of 2000. Its SIZE default is
    /// doubled to "360".
    /// </summary>
    public static ModelSpawn TRY_THIS_BLACK_HOLE = create("TryThisBlackHole", 123, () => TryThisBlackHole.create(), 0f, 1750f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.SIZE.cloneWithDefaultValue("360"), ModelParamEnum.SPEED.cloneWithDefaultValue("1"), ModelParamEnum.DONT_FLASH_WHITE.cloneWithDefaultValue("0"), ModelParamEnum.FADE_IN_ALPHA.cloneWithDefaultValue("false"), ModelParamEnum.X_DISTANCE.cloneWithDefaultValue("200"), ModelParamEnum.Y_DISTANCE.cloneWithDefaultValue("100") });
    public static ModelSpawn TRY_THIS_BLACK_HOLE_MSG = create("TryThisBlackHoleMsg", 124, () => TryThisBlackHoleMsg.create(), 2000f, 500f, new ModelParam[] { ModelParamEnum.TARGET, ModelParamEnum.IS_HALF.cloneWithDefaultValue("0") }, true);
    public static ModelSpawn TRY_THIS_GRENADE = create("TryThisGrenade", 124, () => TryThisGrenade.create(), 2000f, 0f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.SIDE_CHOICE }, true);
    public static ModelSpawn LASER_4 = create("Laser4", 95, () => Laser4.create(), 2000f, 1000f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.ROTATION_OFFSET, ModelParamEnum.SIZE.cloneWithDefaultValue("100"), ModelParamEnum.AUTO_SHAKE_CAM.cloneWithDefaultValue("true"), ModelParamEnum.ROTRATE_ITSELF_SPEED.cloneWithDefaultValue("0") }, true);
    /// <summary>
    /// The longest parameter list among the single-line entries. Nearly every value has an explicit
    /// default, including the boolean strings "true" and "false".
    /// </summary>
    public static ModelSpawn SAW_ON_RAIL = create("SawOnRail", 97, () => SawOnRail.create(), 0f, 0f, new ModelParam[] { ModelParamEnum.POSITION, ModelParamEnum.SIZE.cloneWithDefaultValue("100"), ModelParamEnum.DIRECTION.cloneWithDefaultValue("0"), ModelParamEnum.SPEED.cloneWithDefaultValue("5"), ModelParamEnum.SHOW_WARNING.cloneWithDefaultValue("true"), ModelParamEnum.ROTATION_OFFSET, ModelParamEnum.SPEED_ROTATE.cloneWithDefaultValue("3"), ModelParamEnum.WIDTH_ROTATE.cloneWithDefaultValue("100"), ModelParamEnum.ROTRATE_ITSELF_SPEED.cloneWithDefaultValue("0"), ModelParamEnum.WARNING_DO_DMG.cloneWithDefaultValue("false") }, true);

    private static int _id = 0;
    /// <summary>
    /// Registers one entry and returns it. The id is looked up first, the ModelSpawn is built with
    /// ALL.length as its index, fct is wrapped in a CallbackWithReturn so the spawn class's create
    /// runs only when that callback is invoked later, and the entry is then appended. Because the
    /// length is read before the push, the n-th call in declaration order gets index n-1.
    /// </summary>
    public static ModelSpawn create(string id, int frame, Func<Spawn> fct, float pWarningTime, float pOutroTime, ModelParam[] modelParams, bool canBeSkipped = true)
    {
        // A linear scan of ALL, so registering every entry costs comparisons that grow with the
        // square of the entry count, all during type initialization.
        ModelSpawn modelSpawn = ModelSpawnEnum.getFromId(id);
        // A duplicate id is only logged. Execution goes on and the new entry is still pushed, so
        // ALL holds both. getFromId keeps returning the earlier one, and the later one can be
        // reached only through getFromIndex or pickRandom. Only the second occurrence triggers the
        // log, since the first sees no match.
        if (!modelSpawn.isNull)
        {
            Debug.LogError("Duplicate Name Detected ERROR: " + id);
        }
        // modelParams goes to the VectorFlash constructor as given, null included. frame and
        // canBeSkipped are stored unchecked; no uniqueness or range rule applies to frame.
        ModelSpawn modelSpawn2 = new ModelSpawn(id, ModelSpawnEnum.ALL.length, frame, new CallbackWithReturn<Spawn>(fct), new VectorFlash<ModelParam>(modelParams), pWarningTime, pOutroTime, canBeSkipped);
        // Pushing right after construction keeps the index stored in the entry equal to its
        // position, so ALL[index] is that entry.
        ModelSpawnEnum.ALL.push(modelSpawn2);
        return modelSpawn2;
    }

    /// <summary>
    /// Converts a count at 60 per second into whole milliseconds: divide by 60, multiply by 1000,
    /// floor. For example, 60 gives 1000, 50 gives floor(833.33) = 833, 108 gives 1800 and 1 gives
    /// floor(16.67) = 16. The result is returned as a float holding a whole number.
    /// </summary>
    public static float frameToMs(int frame)
    {
        return MathFlash.floor(((float)frame) / 60f * 1000f);
    }

    /// <summary>
    /// Returns the first entry, in registration order, whose id equals the argument under ordinal,
    /// case-sensitive string ==. On no match, including a null argument, it returns NULL rather
    /// than null, so callers test isNull, as create does.
    /// </summary>
    public static ModelSpawn getFromId(string id)
    {
        // ALL.length is read on every pass. While the type is initializing, the k-th create call
        // therefore sees only the k-1 entries registered before it.
        for (int i = 0; i < ModelSpawnEnum.ALL.length; i++)
        {
            ModelSpawn modelSpawn = ModelSpawnEnum.ALL[i];
            if (id == modelSpawn.id)
            {
                return modelSpawn;
            }
        }
        return ModelSpawnEnum.NULL;
    }

    /// <summary>
    /// Maps a position back to its entry. Anything outside 0 to ALL.length - 1 yields NULL instead
    /// of throwing.
    /// </summary>
    public static ModelSpawn getFromIndex(int index)
    {
        // NULL is constructed with -1 in the slot that create fills with the position, so passing
        // that value back here yields NULL again.
        if (index < 0)
        {
            return ModelSpawnEnum.NULL;
        }
        // A position equal to or past the count yields NULL; for example, getFromIndex(getNum())
        // returns NULL.
        if (index >= ModelSpawnEnum.ALL.length)
        {
            return ModelSpawnEnum.NULL;
        }
        return ModelSpawnEnum.ALL[index];
    }

    /// <summary>
    /// Scales the value from MathFlash.random() by the entry count and floors the product to get a
    /// position. With 120 entries, a random value of 0.5 gives floor(60.0) = index 60. NULL is
    /// never a candidate because it isn't in ALL.
    /// </summary>
    public static ModelSpawn pickRandom()
    {
        return ModelSpawnEnum.ALL[(int)MathFlash.floor(((float)ModelSpawnEnum.ALL.length) * MathFlash.random())];
    }

    /// <summary>
    /// Counts only registered entries. NULL isn't among them, so the result is one past the highest
    /// position getFromIndex accepts.
    /// </summary>
    public static int getNum()
    {
        return ModelSpawnEnum.ALL.length;
    }
}
