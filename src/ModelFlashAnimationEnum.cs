// Registry of the game's animations: one entry per animation symbol the scripts show, looked up by id.
global using ModelFlashAnimationEnum = Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum;

namespace Assets.Plugins.jalvelix.jalvelixEngine.animation
{
    /// <summary>
    /// Every animation the scripts name. The id is the field name, which is also what level files store
    /// for a chosen visual, so those resolve through getFromId.
    /// </summary>
    public class ModelFlashAnimationEnum
    {
        /// <summary>
        /// Must stay the first field: every create call below pushes into it.
        /// </summary>
        public static VectorFlash<ModelFlashAnimation> ALL = new VectorFlash<ModelFlashAnimation>();

        /// <summary>
        /// Built with the constructor, so it is not in ALL. getFromId returns it when nothing matches.
        /// </summary>
        public static ModelFlashAnimation NULL = new ModelFlashAnimation(string.Empty);
        /// <summary>
        /// This is the first create call, so the entry sits at index 0 of ALL. Unlike NULL it is
        /// registered: getFromId("EMPTY") returns this object, and a caller that tests the result
        /// against NULL counts it as found.
        /// </summary>
        public static ModelFlashAnimation EMPTY = create("EMPTY");

        /// <summary>
        /// The ANIM_EVILPLANT entries take indexes 1 to 4 of ALL, right after EMPTY. Each id string
        /// is the field name letter for letter. That is what lets getFromId turn a stored name back
        /// into the very object this field holds.
        /// </summary>
        public static ModelFlashAnimation ANIM_EVILPLANT_IDLE = create("ANIM_EVILPLANT_IDLE");
        public static ModelFlashAnimation ANIM_EVILPLANT_IDLEAIR = create("ANIM_EVILPLANT_IDLEAIR");
        public static ModelFlashAnimation ANIM_EVILPLANT_JUMP = create("ANIM_EVILPLANT_JUMP");
        public static ModelFlashAnimation ANIM_EVILPLANT_LAND = create("ANIM_EVILPLANT_LAND");

        /// <summary>
        /// The BOSS_1 block holds 17 entries at indexes 5 to 21 of ALL. getFromId walks ALL from
        /// index 0, so finding BOSS_1_ARM_ANIM takes six comparisons, and entries lower in the file
        /// take more.
        /// </summary>
        public static ModelFlashAnimation BOSS_1_ARM_ANIM = create("BOSS_1_ARM_ANIM");
        public static ModelFlashAnimation BOSS_1_AROUNDTHEWORLD_ANIM = create("BOSS_1_AROUNDTHEWORLD_ANIM");
        public static ModelFlashAnimation BOSS_1_ATTACKDOWNTOIDLE_ANIM = create("BOSS_1_ATTACKDOWNTOIDLE_ANIM");
        public static ModelFlashAnimation BOSS_1_ATTACKDOWN_ANIM = create("BOSS_1_ATTACKDOWN_ANIM");
        public static ModelFlashAnimation BOSS_1_ATTACKUP_ANIM = create("BOSS_1_ATTACKUP_ANIM");
        public static ModelFlashAnimation BOSS_1_ENDING_ANIM = create("BOSS_1_ENDING_ANIM");
        public static ModelFlashAnimation BOSS_1_HEADONLY_ANIM = create("BOSS_1_HEADONLY_ANIM");
        public static ModelFlashAnimation BOSS_1_IDLE2_ANIM = create("BOSS_1_IDLE2_ANIM");
        public static ModelFlashAnimation BOSS_1_IDLE_ANIM = create("BOSS_1_IDLE_ANIM");
        public static ModelFlashAnimation BOSS_1_IDLE_TO_SHOOTARM_2_ANIM = create("BOSS_1_IDLE_TO_SHOOTARM_2_ANIM");
        public static ModelFlashAnimation BOSS_1_IDLE_TO_SHOOTARM_ANIM = create("BOSS_1_IDLE_TO_SHOOTARM_ANIM");
        public static ModelFlashAnimation BOSS_1_INTRO_ANIM = create("BOSS_1_INTRO_ANIM");
        public static ModelFlashAnimation BOSS_1_INTRO_TO_IDLE_ANIM = create("BOSS_1_INTRO_TO_IDLE_ANIM");
        public static ModelFlashAnimation BOSS_1_LAND_ANIM = create("BOSS_1_LAND_ANIM");
        /// <summary>
        /// BOSS_1_LASER_ANIM and BOSS_1_LAZER_ANIM_ANIM on the next line are two ids with two
        /// separate objects. A lookup must use one exact spelling; "BOSS_1_LAZER_ANIM" matches
        /// neither and comes back as NULL.
        /// </summary>
        public static ModelFlashAnimation BOSS_1_LASER_ANIM = create("BOSS_1_LASER_ANIM");
        public static ModelFlashAnimation BOSS_1_LAZER_ANIM_ANIM = create("BOSS_1_LAZER_ANIM_ANIM");
        public static ModelFlashAnimation BOSS_1_LEFT_ATK_ANIM = create("BOSS_1_LEFT_ATK_ANIM");

        /// <summary>
        /// The four barracuda entries sit at indexes 22 to 25. BOSS_BARRACUDA_IDLE_ANIM is declared
        /// last of them, so it follows the attack entries in ALL, which keeps declaration order and
        /// no grouping by state.
        /// </summary>
        public static ModelFlashAnimation BOSS_BARRACUDA_ATK_4_GO_DOWN_ANIM = create("BOSS_BARRACUDA_ATK_4_GO_DOWN_ANIM");
        public static ModelFlashAnimation BOSS_BARRACUDA_ATK_5_AMMO_ANIM = create("BOSS_BARRACUDA_ATK_5_AMMO_ANIM");
        public static ModelFlashAnimation BOSS_BARRACUDA_ATK_6_ANIM = create("BOSS_BARRACUDA_ATK_6_ANIM");
        public static ModelFlashAnimation BOSS_BARRACUDA_IDLE_ANIM = create("BOSS_BARRACUDA_IDLE_ANIM");

        /// <summary>
        /// The closetome block holds 30 entries at indexes 26 to 55. The CRY, CRY_BIG and CRY_PINK
        /// series each run 1 to 5. An id built from a number, such as "BOSS_CLOSETOME_CRY_PINK_" +
        /// 3 + "_ANIM", resolves through getFromId to the entry on the CRY_PINK_3 line. With 6 no
        /// entry matches and the call yields NULL.
        /// </summary>
        public static ModelFlashAnimation BOSS_CLOSETOME_ATK_1_ANIM = create("BOSS_CLOSETOME_ATK_1_ANIM");
        public static ModelFlashAnimation BOSS_CLOSETOME_ATK_1_SELECTED_ANIM = create("BOSS_CLOSETOME_ATK_1_SELECTED_ANIM");
        public static ModelFlashAnimation BOSS_CLOSETOME_ATK_2_ANIM = create("BOSS_CLOSETOME_ATK_2_ANIM");
        public static ModelFlashAnimation BOSS_CLOSETOME_ATK_2_SELECTED_ANIM = create("BOSS_CLOSETOME_ATK_2_SELECTED_ANIM");
        public static ModelFlashAnimation BOSS_CLOSETOME_ATK_3_SELECTED_ANIM = create("BOSS_CLOSETOME_ATK_3_SELECTED_ANIM");
        public static ModelFlashAnimation BOSS_CLOSETOME_ATK_4_ANIM = create("BOSS_CLOSETOME_ATK_4_ANIM");
        public static ModelFlashAnimation BOSS_CLOSETOME_ATK_4_SELECTED_ANIM = create("BOSS_CLOSETOME_ATK_4_SELECTED_ANIM");
        public static ModelFlashAnimation BOSS_CLOSETOME_ATK_HEAD_ANIM = create("BOSS_CLOSETOME_ATK_HEAD_ANIM");
        public static ModelFlashAnimation BOSS_CLOSETOME_ATK_INTRO_ANIM = create("BOSS_CLOSETOME_ATK_INTRO_ANIM");
        public static ModelFlashAnimation BOSS_CLOSETOME_ATK_ROUND_INTRO_ANIM = create("BOSS_CLOSETOME_ATK_ROUND_INTRO_ANIM");
        public static ModelFlashAnimation BOSS_CLOSETOME_CRY_1_ANIM = create("BOSS_CLOSETOME_CRY_1_ANIM");
        public static ModelFlashAnimation BOSS_CLOSETOME_CRY_2_ANIM = create("BOSS_CLOSETOME_CRY_2_ANIM");
        public static ModelFlashAnimation BOSS_CLOSETOME_CRY_3_ANIM = create("BOSS_CLOSETOME_CRY_3_ANIM");
        public static ModelFlashAnimation BOSS_CLOSETOME_CRY_4_ANIM = create("BOSS_CLOSETOME_CRY_4_ANIM");
        public static ModelFlashAnimation BOSS_CLOSETOME_CRY_5_ANIM = create("BOSS_CLOSETOME_CRY_5_ANIM");
        public static ModelFlashAnimation BOSS_CLOSETOME_CRY_BIG_1_ANIM = create("BOSS_CLOSETOME_CRY_BIG_1_ANIM");
        public static ModelFlashAnimation BOSS_CLOSETOME_CRY_BIG_2_ANIM = create("BOSS_CLOSETOME_CRY_BIG_2_ANIM");
        public static ModelFlashAnimation BOSS_CLOSETOME_CRY_BIG_3_ANIM = create("BOSS_CLOSETOME_CRY_BIG_3_ANIM");
        public static ModelFlashAnimation BOSS_CLOSETOME_CRY_BIG_4_ANIM = create("BOSS_CLOSETOME_CRY_BIG_4_ANIM");
        public static ModelFlashAnimation BOSS_CLOSETOME_CRY_BIG_5_ANIM = create("BOSS_CLOSETOME_CRY_BIG_5_ANIM");
        public static ModelFlashAnimation BOSS_CLOSETOME_CRY_PINK_1_ANIM = create("BOSS_CLOSETOME_CRY_PINK_1_ANIM");
        public static ModelFlashAnimation BOSS_CLOSETOME_CRY_PINK_2_ANIM = create("BOSS_CLOSETOME_CRY_PINK_2_ANIM");
        public static ModelFlashAnimation BOSS_CLOSETOME_CRY_PINK_3_ANIM = create("BOSS_CLOSETOME_CRY_PINK_3_ANIM");
        public static ModelFlashAnimation BOSS_CLOSETOME_CRY_PINK_4_ANIM = create("BOSS_CLOSETOME_CRY_PINK_4_ANIM");
        public static ModelFlashAnimation BOSS_CLOSETOME_CRY_PINK_5_ANIM = create("BOSS_CLOSETOME_CRY_PINK_5_ANIM");
        /// <summary>
        /// BOSS_CLOSETOME_IDLE has no _ANIM suffix while its neighbours do, so ids cannot be formed
        /// by appending "_ANIM" to a stem. "BOSS_CLOSETOME_IDLE_ANIM" is not registered and
        /// resolves to NULL.
        /// </summary>
        public static ModelFlashAnimation BOSS_CLOSETOME_IDLE = create("BOSS_CLOSETOME_IDLE");
        public static ModelFlashAnimation BOSS_CLOSETOME_INTRO_ANIM = create("BOSS_CLOSETOME_INTRO_ANIM");
        public static ModelFlashAnimation BOSS_CLOSETOME_SMOKE_ANIM = create("BOSS_CLOSETOME_SMOKE_ANIM");
        public static ModelFlashAnimation BOSS_CLOSETOME_TEARS_ANIM = create("BOSS_CLOSETOME_TEARS_ANIM");
        public static ModelFlashAnimation BOSS_CLOSETOME_TIRED_ANIM = create("BOSS_CLOSETOME_TIRED_ANIM");

        /// <summary>
        /// Both final boss phases share one run of 46 entries at indexes 56 to 101: the
        /// BOSS_FINAL_BOSS_1 ids first, then the BOSS_FINAL_BOSS_2 ids from the AMMO line on. The
        /// phase number lives only in the id text.
        /// </summary>
        public static ModelFlashAnimation BOSS_FINAL_BOSS_1_CANNON_ANIM = create("BOSS_FINAL_BOSS_1_CANNON_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_1_CANNON_JUMP_ANIM = create("BOSS_FINAL_BOSS_1_CANNON_JUMP_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_1_CANNON_JUMP_INTRO_ANIM = create("BOSS_FINAL_BOSS_1_CANNON_JUMP_INTRO_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_1_CANNON_OUT_ANIM = create("BOSS_FINAL_BOSS_1_CANNON_OUT_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_1_CANNON_PARTICLE_ANIM = create("BOSS_FINAL_BOSS_1_CANNON_PARTICLE_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_1_CROWN_INTRO_2_ANIM = create("BOSS_FINAL_BOSS_1_CROWN_INTRO_2_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_1_CROWN_INTRO_ANIM = create("BOSS_FINAL_BOSS_1_CROWN_INTRO_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_1_CROWN_OUTRO_ANIM = create("BOSS_FINAL_BOSS_1_CROWN_OUTRO_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_1_FLOWER_IDLE_ANIM = create("BOSS_FINAL_BOSS_1_FLOWER_IDLE_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_1_FLOWER_INTRO_ANIM = create("BOSS_FINAL_BOSS_1_FLOWER_INTRO_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_1_FLOWER_JUMP_ANIM = create("BOSS_FINAL_BOSS_1_FLOWER_JUMP_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_1_FLOWER_JUMP_WALL_ANIM = create("BOSS_FINAL_BOSS_1_FLOWER_JUMP_WALL_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_1_RAMP_DOWN_ANIM = create("BOSS_FINAL_BOSS_1_RAMP_DOWN_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_1_RAMP_DOWN_INTRO_ANIM = create("BOSS_FINAL_BOSS_1_RAMP_DOWN_INTRO_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_1_RAMP_UP_ANIM = create("BOSS_FINAL_BOSS_1_RAMP_UP_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_AMMO_ANIM = create("BOSS_FINAL_BOSS_2_AMMO_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_AMMO_ROUND_ANIM = create("BOSS_FINAL_BOSS_2_AMMO_ROUND_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_BACKGROUND_ANIM = create("BOSS_FINAL_BOSS_2_BACKGROUND_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_BACKGROUND_LINES_ANIM = create("BOSS_FINAL_BOSS_2_BACKGROUND_LINES_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_FOREGROUND_INTRO_2_ANIM = create("BOSS_FINAL_BOSS_2_FOREGROUND_INTRO_2_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_FOREGROUND_INTRO_3_ANIM = create("BOSS_FINAL_BOSS_2_FOREGROUND_INTRO_3_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_FOREGROUND_INTRO_ANIM = create("BOSS_FINAL_BOSS_2_FOREGROUND_INTRO_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_HEAD_CRYING_ANIM = create("BOSS_FINAL_BOSS_2_HEAD_CRYING_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_HEAD_CRYING_TO_ELDEMEX_ANIM = create("BOSS_FINAL_BOSS_2_HEAD_CRYING_TO_ELDEMEX_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_HEAD_CRYING_TO_TRANSFORM_ANIM = create("BOSS_FINAL_BOSS_2_HEAD_CRYING_TO_TRANSFORM_ANIM");
        /// <summary>
        /// The HIT entries here, like the MUNCH ones below, are a base id plus _2 and _3 variants.
        /// getFromId matches whole strings, so "BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_HIT" returns only
        /// the base entry and never a numbered one.
        /// </summary>
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_HIT = create("BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_HIT");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_HIT_2 = create("BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_HIT_2");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_HIT_3 = create("BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_HIT_3");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_IDLE_ANIM = create("BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_IDLE_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_INTRO_TILLITS_OVER_ANIM = create("BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_INTRO_TILLITS_OVER_ANIM");
        /// <summary>
        /// The LAST_PHASE ids end without _ANIM, unlike most of this block, so a stored id for one
        /// of them has to be written without that suffix.
        /// </summary>
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_LAST_PHASE_ATK = create("BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_LAST_PHASE_ATK");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_LAST_PHASE_DYING = create("BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_LAST_PHASE_DYING");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_LAST_PHASE_IDLE = create("BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_LAST_PHASE_IDLE");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_LAST_PHASE_INTRO = create("BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_LAST_PHASE_INTRO");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_MUNCH_2 = create("BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_MUNCH_2");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_MUNCH_3 = create("BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_MUNCH_3");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_MUNCH_ANIM = create("BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_MUNCH_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_OUTRO_ANIM = create("BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_OUTRO_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_OUTRO_MOUTH_ANIM = create("BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_OUTRO_MOUTH_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_OUTRO_MOUTH_LAST_ANIM = create("BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_OUTRO_MOUTH_LAST_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_TO_ORGANIC_ANIM = create("BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_TO_ORGANIC_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_HEAD_INTRO_ANIM = create("BOSS_FINAL_BOSS_2_HEAD_INTRO_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_HEAD_MOUTH_ATK_ANIM = create("BOSS_FINAL_BOSS_2_HEAD_MOUTH_ATK_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_HEAD_MOUTH_ATK_FIRST_ANIM = create("BOSS_FINAL_BOSS_2_HEAD_MOUTH_ATK_FIRST_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_OUTRO_PUSHTOWARD_MOUTH_ANIM = create("BOSS_FINAL_BOSS_2_OUTRO_PUSHTOWARD_MOUTH_ANIM");
        public static ModelFlashAnimation BOSS_FINAL_BOSS_2_TURN_INTRO_ANIM = create("BOSS_FINAL_BOSS_2_TURN_INTRO_ANIM");

        /// <summary>
        /// The BOSS_NEWGAME block holds 37 entries at indexes 102 to 138. Its PART1 to PART4
        /// entries carry the part number only in the id, and nothing in the class groups them by
        /// part.
        /// </summary>
        public static ModelFlashAnimation BOSS_NEWGAME_CANONWARNING = create("BOSS_NEWGAME_CANONWARNING");
        public static ModelFlashAnimation BOSS_NEWGAME_CANON_TO_END_ANIM = create("BOSS_NEWGAME_CANON_TO_END_ANIM");
        /// <summary>
        /// Two ids that differ only by a trailing word, like CANON_TO_END_ANIM and this NOT_STORY
        /// one, are distinct objects. getFromId never falls back from one to the other.
        /// </summary>
        public static ModelFlashAnimation BOSS_NEWGAME_CANON_TO_END_NOT_STORY = create("BOSS_NEWGAME_CANON_TO_END_NOT_STORY");
        public static ModelFlashAnimation BOSS_NEWGAME_END_MUSHROOM_ANIM = create("BOSS_NEWGAME_END_MUSHROOM_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_FX_RIPPLE_ANIM = create("BOSS_NEWGAME_FX_RIPPLE_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_FX_RIPPLE_HUGE_ANIM = create("BOSS_NEWGAME_FX_RIPPLE_HUGE_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_GROUND_ANIM = create("BOSS_NEWGAME_GROUND_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_GROUND_PATCH_ANIM = create("BOSS_NEWGAME_GROUND_PATCH_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_PART1_HOVER_LOOP_ANIM = create("BOSS_NEWGAME_PART1_HOVER_LOOP_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_PART1_PUNCH_LOOP_ANIM = create("BOSS_NEWGAME_PART1_PUNCH_LOOP_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_PART1_PUNCH_OUT2_ANIM = create("BOSS_NEWGAME_PART1_PUNCH_OUT2_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_PART1_TO_PUNCH_ANIM = create("BOSS_NEWGAME_PART1_TO_PUNCH_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_PART1_TREE_IN_GROUND_ANIM = create("BOSS_NEWGAME_PART1_TREE_IN_GROUND_ANIM");
        /// <summary>
        /// The tower floor loop has a plain and a _SLOW id, registered as two objects, each reached
        /// only by its own id.
        /// </summary>
        public static ModelFlashAnimation BOSS_NEWGAME_PART2_TOWER_ADD_FLOOR_LOOP_ANIM = create("BOSS_NEWGAME_PART2_TOWER_ADD_FLOOR_LOOP_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_PART2_TOWER_ADD_FLOOR_LOOP_SLOW_ANIM = create("BOSS_NEWGAME_PART2_TOWER_ADD_FLOOR_LOOP_SLOW_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_PART3_TAKE_TRIANGLE_ANIM = create("BOSS_NEWGAME_PART3_TAKE_TRIANGLE_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_PART3_TRIANGLE_DIVIDED_ANIM = create("BOSS_NEWGAME_PART3_TRIANGLE_DIVIDED_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_PART3_TRIANGLE_DRINK_ANIM = create("BOSS_NEWGAME_PART3_TRIANGLE_DRINK_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_PART3_TRIANGLE_TRANSFORM1_ANIM = create("BOSS_NEWGAME_PART3_TRIANGLE_TRANSFORM1_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_PART3_TRIANGLE_TRANSFORM2_ANIM = create("BOSS_NEWGAME_PART3_TRIANGLE_TRANSFORM2_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_PART4_BEAT_ANIM = create("BOSS_NEWGAME_PART4_BEAT_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_PART4_BEAT_INTRO_ANIM = create("BOSS_NEWGAME_PART4_BEAT_INTRO_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_PART4_BEAT_TO_IDLE_ANIM = create("BOSS_NEWGAME_PART4_BEAT_TO_IDLE_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_PART4_CANON_ANIM = create("BOSS_NEWGAME_PART4_CANON_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_PART4_CANON_BIG_CIRCLE_2_ANIM = create("BOSS_NEWGAME_PART4_CANON_BIG_CIRCLE_2_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_PART4_CANON_POINT_IN_ANIM = create("BOSS_NEWGAME_PART4_CANON_POINT_IN_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_PART4_CANON_TO_IDLE_ANIM = create("BOSS_NEWGAME_PART4_CANON_TO_IDLE_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_PART4_IDLE_TO_CANON_ANIM = create("BOSS_NEWGAME_PART4_IDLE_TO_CANON_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_PART4_JUMP_BOUNCE_IN_ANIM = create("BOSS_NEWGAME_PART4_JUMP_BOUNCE_IN_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_PART4_JUMP_BOUNCE_LOOP_ANIM = create("BOSS_NEWGAME_PART4_JUMP_BOUNCE_LOOP_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_PART4_JUMP_BOUNCE_OUT_PIPE_ANIM = create("BOSS_NEWGAME_PART4_JUMP_BOUNCE_OUT_PIPE_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_PART4_PUNCH_UP_ANIM = create("BOSS_NEWGAME_PART4_PUNCH_UP_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_PART4_ROLLONWALL_ANIM = create("BOSS_NEWGAME_PART4_ROLLONWALL_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_PIPE_TO_MARIO_ANIM = create("BOSS_NEWGAME_PIPE_TO_MARIO_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_PIPE_TO_PACMAN_ANIM = create("BOSS_NEWGAME_PIPE_TO_PACMAN_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_TOWER_FLOOR_ANIM = create("BOSS_NEWGAME_TOWER_FLOOR_ANIM");
        public static ModelFlashAnimation BOSS_NEWGAME_TRIANGLE_ANIM = create("BOSS_NEWGAME_TRIANGLE_ANIM");

        /// <summary>
        /// ALL_APPEAR near the end of the class also holds three of these appear entries:
        /// ROUND_SPIKES_1 and the two SQUARE_PRE_PARADISE ones. ENEMY_APPEAR_ANIM and
        /// ENEMY_APPEAR_SQUARE_ANIM are not in it. The list slots hold the same instances as these
        /// fields and as ALL, so reference comparisons between them hold.
        /// </summary>
        public static ModelFlashAnimation ENEMY_APPEAR_ANIM = create("ENEMY_APPEAR_ANIM");
        public static ModelFlashAnimation ENEMY_APPEAR_ROUND_SPIKES_1 = create("ENEMY_APPEAR_ROUND_SPIKES_1");
        public static ModelFlashAnimation ENEMY_APPEAR_SQUARE_ANIM = create("ENEMY_APPEAR_SQUARE_ANIM");
        public static ModelFlashAnimation ENEMY_APPEAR_SQUARE_PRE_PARADISE_1_ANIM = create("ENEMY_APPEAR_SQUARE_PRE_PARADISE_1_ANIM");
        public static ModelFlashAnimation ENEMY_APPEAR_SQUARE_PRE_PARADISE_2_ANIM = create("ENEMY_APPEAR_SQUARE_PRE_PARADISE_2_ANIM");

        /// <summary>
        /// ENEMY_BEAM_ANIM is declared after _2 and _3, so it follows them in ALL. Index order
        /// comes from source order, not from the number in the id.
        /// </summary>
        public static ModelFlashAnimation ENEMY_BEAM_2_ANIM = create("ENEMY_BEAM_2_ANIM");
        public static ModelFlashAnimation ENEMY_BEAM_3_ANIM = create("ENEMY_BEAM_3_ANIM");
        public static ModelFlashAnimation ENEMY_BEAM_ANIM = create("ENEMY_BEAM_ANIM");

        /// <summary>
        /// From here the enemy entries run without group breaks. Their place in ALL only sets how
        /// many comparisons getFromId makes before it reaches them.
        /// </summary>
        public static ModelFlashAnimation ENEMY_BLACK_HOLE_ANIM = create("ENEMY_BLACK_HOLE_ANIM");
        public static ModelFlashAnimation ENEMY_BLACK_HOLE_TRY_THIS_ANIM = create("ENEMY_BLACK_HOLE_TRY_THIS_ANIM");
        public static ModelFlashAnimation ENEMY_BOMB_ANIM = create("ENEMY_BOMB_ANIM");
        public static ModelFlashAnimation ENEMY_BOMB_SHOCKWAVE_PART_ANIM = create("ENEMY_BOMB_SHOCKWAVE_PART_ANIM");
        public static ModelFlashAnimation ENEMY_BORDER_ANIM = create("ENEMY_BORDER_ANIM");
        public static ModelFlashAnimation ENEMY_CAVERN_SPIKES_ANIM = create("ENEMY_CAVERN_SPIKES_ANIM");
        public static ModelFlashAnimation ENEMY_CAVERN_SPIKES_SLOW_ANIM = create("ENEMY_CAVERN_SPIKES_SLOW_ANIM");
        public static ModelFlashAnimation ENEMY_CIRCLE_FROM_EDGES_ANIM = create("ENEMY_CIRCLE_FROM_EDGES_ANIM");
        public static ModelFlashAnimation ENEMY_COOL_FRIENDS_HUGE_SAW_ANIM = create("ENEMY_COOL_FRIENDS_HUGE_SAW_ANIM");
        public static ModelFlashAnimation ENEMY_COOL_FRIENDS_SAW_GROUP_ANIM = create("ENEMY_COOL_FRIENDS_SAW_GROUP_ANIM");
        public static ModelFlashAnimation ENEMY_DNA_PARTICLE_1_ANIM = create("ENEMY_DNA_PARTICLE_1_ANIM");
        public static ModelFlashAnimation ENEMY_DNA_PARTICLE_2_ANIM = create("ENEMY_DNA_PARTICLE_2_ANIM");
        public static ModelFlashAnimation ENEMY_EXPLODING_SPIKE_ANIM = create("ENEMY_EXPLODING_SPIKE_ANIM");
        public static ModelFlashAnimation ENEMY_EXPLOSION_STAR_ANIM = create("ENEMY_EXPLOSION_STAR_ANIM");
        public static ModelFlashAnimation ENEMY_FLAME_THROWER_ANIM = create("ENEMY_FLAME_THROWER_ANIM");
        public static ModelFlashAnimation ENEMY_LASER_4_ANIM = create("ENEMY_LASER_4_ANIM");

        public static ModelFlashAnimation ENEMY_LUIKANG_BICYCLE_KICK_ANIM = create("ENEMY_LUIKANG_BICYCLE_KICK_ANIM");
        public static ModelFlashAnimation ENEMY_LUIKANG_FIREBALL_ANIM = create("ENEMY_LUIKANG_FIREBALL_ANIM");
        public static ModelFlashAnimation ENEMY_LUIKANG_KICK_ANIM = create("ENEMY_LUIKANG_KICK_ANIM");
        public static ModelFlashAnimation ENEMY_LUIKANG_UPPERCUT_ANIM = create("ENEMY_LUIKANG_UPPERCUT_ANIM");

        /// <summary>
        /// The single lunar whale enemy entry keeps BLOCK1 in its id, so a stored
        /// "ENEMY_LUNAR_WHALE_BLOCK1_ANIM" resolves to it. Any other block number resolves to NULL.
        /// </summary>
        public static ModelFlashAnimation ENEMY_LUNAR_WHALE_BLOCK1_ANIM = create("ENEMY_LUNAR_WHALE_BLOCK1_ANIM");

        public static ModelFlashAnimation ENEMY_MIDBOSS_PLESCO_UNLOCKED_1_ANIM = create("ENEMY_MIDBOSS_PLESCO_UNLOCKED_1_ANIM");
        public static ModelFlashAnimation ENEMY_MIDBOSS_PLESCO_UNLOCKED_2_ANIM = create("ENEMY_MIDBOSS_PLESCO_UNLOCKED_2_ANIM");
        public static ModelFlashAnimation ENEMY_MIDBOSS_PLESCO_UNLOCKED_OUT_ANIM = create("ENEMY_MIDBOSS_PLESCO_UNLOCKED_OUT_ANIM");
        public static ModelFlashAnimation ENEMY_MIDBOSS_PLESCO_UNLOCKED_TURNS_ANIM = create("ENEMY_MIDBOSS_PLESCO_UNLOCKED_TURNS_ANIM");

        public static ModelFlashAnimation ENEMY_PILLS_ANIM = create("ENEMY_PILLS_ANIM");
        public static ModelFlashAnimation ENEMY_PYRAMID_SNAKE_BODY_ANIM = create("ENEMY_PYRAMID_SNAKE_BODY_ANIM");
        public static ModelFlashAnimation ENEMY_PYRAMID_SNAKE_HEAD_ANIM = create("ENEMY_PYRAMID_SNAKE_HEAD_ANIM");
        public static ModelFlashAnimation ENEMY_REDAMMO_ANIM = create("ENEMY_REDAMMO_ANIM");
        public static ModelFlashAnimation ENEMY_RING_SHRINK_ANIM = create("ENEMY_RING_SHRINK_ANIM");

        /// <summary>
        /// These three are declared in the order 10, 3, base, and ALL_ROUND_SPIKES lists them base,
        /// 3, 10. Index 0 of that list is ENEMY_ROUND_SPIKES_ANIM and index 2 is
        /// ENEMY_ROUND_SPIKES_10_ANIM, while in ALL the _10 entry comes first of the three.
        /// </summary>
        public static ModelFlashAnimation ENEMY_ROUND_SPIKES_10_ANIM = create("ENEMY_ROUND_SPIKES_10_ANIM");
        public static ModelFlashAnimation ENEMY_ROUND_SPIKES_3_ANIM = create("ENEMY_ROUND_SPIKES_3_ANIM");
        public static ModelFlashAnimation ENEMY_ROUND_SPIKES_ANIM = create("ENEMY_ROUND_SPIKES_ANIM");

        public static ModelFlashAnimation ENEMY_SAW_ON_RAIL_ANIM = create("ENEMY_SAW_ON_RAIL_ANIM");
        public static ModelFlashAnimation ENEMY_SHOCKWAVE_ANIM = create("ENEMY_SHOCKWAVE_ANIM");
        public static ModelFlashAnimation ENEMY_SQUARE_ANIM = create("ENEMY_SQUARE_ANIM");
        public static ModelFlashAnimation ENEMY_TRIANGLE_SHOOT_ANIM = create("ENEMY_TRIANGLE_SHOOT_ANIM");
        public static ModelFlashAnimation ENEMY_TRIANGLE_SQUID_ANIM = create("ENEMY_TRIANGLE_SQUID_ANIM");
        public static ModelFlashAnimation ENEMY_WALL_ANIM = create("ENEMY_WALL_ANIM");
        public static ModelFlashAnimation ENEMY_WALL_ROUND_ANIM = create("ENEMY_WALL_ROUND_ANIM");
        public static ModelFlashAnimation ENEMY_WATER_DROP_ANIM = create("ENEMY_WATER_DROP_ANIM");
        /// <summary>
        /// The FX entries begin on this line with no blank line before them; blank lines in this
        /// class only group the source and change nothing at run time.
        /// </summary>
        public static ModelFlashAnimation FX_ACTIVATEBOSS_IDLE = create("FX_ACTIVATEBOSS_IDLE");
        public static ModelFlashAnimation FX_ALL_ALBUM = create("FX_ALL_ALBUM");
        public static ModelFlashAnimation FX_ASSIST_HP_TO_HERO = create("FX_ASSIST_HP_TO_HERO");
        public static ModelFlashAnimation FX_BACKGROUND_PARALLAX1_ANIM = create("FX_BACKGROUND_PARALLAX1_ANIM");
        public static ModelFlashAnimation FX_BARRACUDA_ATK_6_AMMO_ANIM = create("FX_BARRACUDA_ATK_6_AMMO_ANIM");
        public static ModelFlashAnimation FX_BG_INGAME_ANIM = create("FX_BG_INGAME_ANIM");

        /// <summary>
        /// The bird ids mix PIECE and PIECES. getFromId needs the exact form, so
        /// "FX_BIRD_PIECE_IDLE" finds nothing while "FX_BIRD_PIECES_IDLE" finds this entry.
        /// </summary>
        public static ModelFlashAnimation FX_BIRD_FLY_ANIM = create("FX_BIRD_FLY_ANIM");
        public static ModelFlashAnimation FX_BIRD_PIECES_IDLE = create("FX_BIRD_PIECES_IDLE");
        public static ModelFlashAnimation FX_BIRD_PIECE_ASSEMBLE = create("FX_BIRD_PIECE_ASSEMBLE");
        public static ModelFlashAnimation FX_BIRD_PIECE_COMPLETED = create("FX_BIRD_PIECE_COMPLETED");
        public static ModelFlashAnimation FX_BIRD_PIECE_FLY = create("FX_BIRD_PIECE_FLY");

        /// <summary>
        /// Most of the ten boat ids end without _ANIM, but FX_BOAT_IDLE_ANIM and
        /// FX_BOAT_LAND_TUTO_ANIM carry it. Suffixes follow no single rule here, so ids must be
        /// copied from the field names.
        /// </summary>
        public static ModelFlashAnimation FX_BOAT_CATCH_PLAYER = create("FX_BOAT_CATCH_PLAYER");
        public static ModelFlashAnimation FX_BOAT_IDLE_ANIM = create("FX_BOAT_IDLE_ANIM");
        public static ModelFlashAnimation FX_BOAT_LAND_TUTO_ANIM = create("FX_BOAT_LAND_TUTO_ANIM");
        public static ModelFlashAnimation FX_BOAT_LOOKUP = create("FX_BOAT_LOOKUP");
        public static ModelFlashAnimation FX_BOAT_PANIC = create("FX_BOAT_PANIC");
        public static ModelFlashAnimation FX_BOAT_PITCH_PLAYER = create("FX_BOAT_PITCH_PLAYER");
        public static ModelFlashAnimation FX_BOAT_PLAY_BLOCK = create("FX_BOAT_PLAY_BLOCK");
        public static ModelFlashAnimation FX_BOAT_PLAY_CAR = create("FX_BOAT_PLAY_CAR");
        public static ModelFlashAnimation FX_BOAT_PLAY_ROCKET = create("FX_BOAT_PLAY_ROCKET");
        public static ModelFlashAnimation FX_BOAT_THROW_PLAYER_ON_LEDGE = create("FX_BOAT_THROW_PLAYER_ON_LEDGE");

        /// <summary>
        /// The FX_BOSS entries are art for the bosses of the BOSS_ blocks higher up, but no code
        /// ties an FX_BOSS entry to a BOSS_ entry; each is found only by its own id.
        /// </summary>
        public static ModelFlashAnimation FX_BOSS_BARRACUDA_OUTRO_BACKGROUND_ANIM = create("FX_BOSS_BARRACUDA_OUTRO_BACKGROUND_ANIM");
        public static ModelFlashAnimation FX_BOSS_BARRACUDA_OUTRO_BEAT_BLUE_ANIM = create("FX_BOSS_BARRACUDA_OUTRO_BEAT_BLUE_ANIM");
        public static ModelFlashAnimation FX_BOSS_BARRACUDA_OUTRO_TRIANGLE_IN_YOUR_FACE_ANIM = create("FX_BOSS_BARRACUDA_OUTRO_TRIANGLE_IN_YOUR_FACE_ANIM");
        public static ModelFlashAnimation FX_BOSS_BARRACUDA_TRIANGLE_AMMO_ANIM = create("FX_BOSS_BARRACUDA_TRIANGLE_AMMO_ANIM");
        public static ModelFlashAnimation FX_BOSS_BARRACUDA_TRIANGLE_BLUE_AMMO_ANIM = create("FX_BOSS_BARRACUDA_TRIANGLE_BLUE_AMMO_ANIM");
        public static ModelFlashAnimation FX_BOSS_BARRACUDA_TRIANGLE_OUTRO_TO_MAP_ANIM = create("FX_BOSS_BARRACUDA_TRIANGLE_OUTRO_TO_MAP_ANIM");
        public static ModelFlashAnimation FX_BOSS_BARRACUDA_TRIANGLE_OUTRO_TRIANGLE_BIG_CREATED_2_ANIM = create("FX_BOSS_BARRACUDA_TRIANGLE_OUTRO_TRIANGLE_BIG_CREATED_2_ANIM");
        public static ModelFlashAnimation FX_BOSS_BARRACUDA_TRIANGLE_OUTRO_TRIANGLE_BIG_CREATED_3_ANIM = create("FX_BOSS_BARRACUDA_TRIANGLE_OUTRO_TRIANGLE_BIG_CREATED_3_ANIM");
        public static ModelFlashAnimation FX_BOSS_BARRACUDA_TRIANGLE_OUTRO_TRIANGLE_BIG_CREATED_4_ANIM = create("FX_BOSS_BARRACUDA_TRIANGLE_OUTRO_TRIANGLE_BIG_CREATED_4_ANIM");
        public static ModelFlashAnimation FX_BOSS_BARRACUDA_TRIANGLE_OUTRO_TRIANGLE_BIG_CREATED_ANIM = create("FX_BOSS_BARRACUDA_TRIANGLE_OUTRO_TRIANGLE_BIG_CREATED_ANIM");
        public static ModelFlashAnimation FX_BOSS_BARRACUDA_TRIANGLE_OUTRO_TRIFORCE_1_ANIM = create("FX_BOSS_BARRACUDA_TRIANGLE_OUTRO_TRIFORCE_1_ANIM");
        public static ModelFlashAnimation FX_BOSS_BARRACUDA_TRIANGLE_OUTRO_TRIFORCE_2_ANIM = create("FX_BOSS_BARRACUDA_TRIANGLE_OUTRO_TRIFORCE_2_ANIM");
        public static ModelFlashAnimation FX_BOSS_FINAL_BOSS_2_DROP1_ANIM = create("FX_BOSS_FINAL_BOSS_2_DROP1_ANIM");
        public static ModelFlashAnimation FX_BOSS_FINAL_BOSS_2_DROP2_ANIM = create("FX_BOSS_FINAL_BOSS_2_DROP2_ANIM");
        public static ModelFlashAnimation FX_BOSS_OUT = create("FX_BOSS_OUT");
        public static ModelFlashAnimation FX_BOSS_PART_DIE_ANIM = create("FX_BOSS_PART_DIE_ANIM");
        public static ModelFlashAnimation FX_BOSS_VOLCAN_IDLE_ANIM = create("FX_BOSS_VOLCAN_IDLE_ANIM");
        public static ModelFlashAnimation FX_BOSS_VOLCAN_INTRO_2_ANIM = create("FX_BOSS_VOLCAN_INTRO_2_ANIM");
        public static ModelFlashAnimation FX_BOSS_VOLCAN_INTRO_BOSS_ANIM = create("FX_BOSS_VOLCAN_INTRO_BOSS_ANIM");
        public static ModelFlashAnimation FX_BOSS_VOLCAN_JUMP_BURST_WATER_ANIM = create("FX_BOSS_VOLCAN_JUMP_BURST_WATER_ANIM");
        /// <summary>
        /// The three JUMP_BURST_WATER ids nest, each longer one starting with the shorter.
        /// getFromId compares whole ids, so the shortest never captures a lookup meant for a longer
        /// one.
        /// </summary>
        public static ModelFlashAnimation FX_BOSS_VOLCAN_JUMP_BURST_WATER_BOSS_ANIM = create("FX_BOSS_VOLCAN_JUMP_BURST_WATER_BOSS_ANIM");
        public static ModelFlashAnimation FX_BOSS_VOLCAN_JUMP_BURST_WATER_BOSS_FROM_WATER_ANIM = create("FX_BOSS_VOLCAN_JUMP_BURST_WATER_BOSS_FROM_WATER_ANIM");
        public static ModelFlashAnimation FX_BOSS_VOLCAN_JUMP_SPAWN_LAVA_ANIM = create("FX_BOSS_VOLCAN_JUMP_SPAWN_LAVA_ANIM");
        public static ModelFlashAnimation FX_BOSS_VOLCAN_LASER_SHOOT_FALL_ANIM = create("FX_BOSS_VOLCAN_LASER_SHOOT_FALL_ANIM");
        public static ModelFlashAnimation FX_BOSS_VOLCAN_LAVA_PLATFORM_ANIM = create("FX_BOSS_VOLCAN_LAVA_PLATFORM_ANIM");
        public static ModelFlashAnimation FX_BOSS_VOLCAN_LAVA_PLATFORM_ANIMATED_ANIM = create("FX_BOSS_VOLCAN_LAVA_PLATFORM_ANIMATED_ANIM");
        public static ModelFlashAnimation FX_BOSS_VOLCAN_SPLASH_ANIM = create("FX_BOSS_VOLCAN_SPLASH_ANIM");
        public static ModelFlashAnimation FX_BOSS_VOLCAN_TO_LASER_ANIM = create("FX_BOSS_VOLCAN_TO_LASER_ANIM");
        public static ModelFlashAnimation FX_BOSS_VOLCAN_WIGGLE_2_ANIM = create("FX_BOSS_VOLCAN_WIGGLE_2_ANIM");
        public static ModelFlashAnimation FX_BOSS_VOLCAN_WIGGLE_BOSS_ANIM = create("FX_BOSS_VOLCAN_WIGGLE_BOSS_ANIM");
        public static ModelFlashAnimation FX_BOSS_VOLCAN_WIGGLE_BOSS_FAST_ANIM = create("FX_BOSS_VOLCAN_WIGGLE_BOSS_FAST_ANIM");

        /// <summary>
        /// FX_BROKEN_ARM runs from 1 to 4. An id built with 0 or 5 has no entry, and getFromId
        /// answers NULL.
        /// </summary>
        public static ModelFlashAnimation FX_BROKEN_ARM_1_ANIM = create("FX_BROKEN_ARM_1_ANIM");
        public static ModelFlashAnimation FX_BROKEN_ARM_2_ANIM = create("FX_BROKEN_ARM_2_ANIM");
        public static ModelFlashAnimation FX_BROKEN_ARM_3_ANIM = create("FX_BROKEN_ARM_3_ANIM");
        public static ModelFlashAnimation FX_BROKEN_ARM_4_ANIM = create("FX_BROKEN_ARM_4_ANIM");

        public static ModelFlashAnimation FX_BUBBLE_ANIM = create("FX_BUBBLE_ANIM");
        public static ModelFlashAnimation FX_BUBBLE_POP_ANIM = create("FX_BUBBLE_POP_ANIM");
        public static ModelFlashAnimation FX_CATERPILLAR_BODY_ANIM = create("FX_CATERPILLAR_BODY_ANIM");
        public static ModelFlashAnimation FX_CATERPILLAR_HEAD_ANIM = create("FX_CATERPILLAR_HEAD_ANIM");
        public static ModelFlashAnimation FX_CAVERN_LIGHT = create("FX_CAVERN_LIGHT");
        public static ModelFlashAnimation FX_CAVERNBOSS_BACKGROUNDLOOP_ANIM = create("FX_CAVERNBOSS_BACKGROUNDLOOP_ANIM");
        public static ModelFlashAnimation FX_CAVERNBOSS_CLIMBUP_ANIM = create("FX_CAVERNBOSS_CLIMBUP_ANIM");
        /// <summary>
        /// FX_CHECKPOINTINUI_ANIM joins CHECKPOINT and IN with no underscore, unlike the two ids
        /// above it, and a lookup must match that form.
        /// </summary>
        public static ModelFlashAnimation FX_CHECKPOINT_ANIM = create("FX_CHECKPOINT_ANIM");
        public static ModelFlashAnimation FX_CHECKPOINT_REACHED_ANIM = create("FX_CHECKPOINT_REACHED_ANIM");
        public static ModelFlashAnimation FX_CHECKPOINTINUI_ANIM = create("FX_CHECKPOINTINUI_ANIM");
        /// <summary>
        /// Circle, pentagon, square and triangle each have a CONSTRUCTION_ANIM_ANIM and a
        /// CONSTRUCTION_CHALLENGE_ANIM entry. Of these eight, only FX_SQUARE_CONSTRUCTION_ANIM_ANIM
        /// is created with a fla.
        /// </summary>
        public static ModelFlashAnimation FX_CIRCLE_CONSTRUCTION_ANIM_ANIM = create("FX_CIRCLE_CONSTRUCTION_ANIM_ANIM");
        public static ModelFlashAnimation FX_CIRCLE_CONSTRUCTION_CHALLENGE_ANIM = create("FX_CIRCLE_CONSTRUCTION_CHALLENGE_ANIM");
        public static ModelFlashAnimation FX_CLASH_CANNON_ANIM = create("FX_CLASH_CANNON_ANIM");

        /// <summary>
        /// The CLOSE_NODE set has one entry per area word: BOSS, CAVERN, INDUSTRY, PARADISE, TUTO
        /// and VOLCAN. ENTER_LEVEL, GAMEOVER_NODE and OPEN_NODE below use the same six words, so an
        /// id can be built as prefix plus area. "FX_CLOSE_NODE_" + "VOLCAN" finds the last entry of
        /// this set; any other area word gives NULL.
        /// </summary>
        public static ModelFlashAnimation FX_CLOSE_NODE_BOSS = create("FX_CLOSE_NODE_BOSS");
        public static ModelFlashAnimation FX_CLOSE_NODE_CAVERN = create("FX_CLOSE_NODE_CAVERN");
        public static ModelFlashAnimation FX_CLOSE_NODE_INDUSTRY = create("FX_CLOSE_NODE_INDUSTRY");
        public static ModelFlashAnimation FX_CLOSE_NODE_PARADISE = create("FX_CLOSE_NODE_PARADISE");
        public static ModelFlashAnimation FX_CLOSE_NODE_TUTO = create("FX_CLOSE_NODE_TUTO");
        public static ModelFlashAnimation FX_CLOSE_NODE_VOLCAN = create("FX_CLOSE_NODE_VOLCAN");

        public static ModelFlashAnimation FX_CONFETTI_ANIM = create("FX_CONFETTI_ANIM");

        public static ModelFlashAnimation FX_CONTRA_EDGE_1_ANIM = create("FX_CONTRA_EDGE_1_ANIM");
        public static ModelFlashAnimation FX_CONTRA_EDGE_2_ANIM = create("FX_CONTRA_EDGE_2_ANIM");
        public static ModelFlashAnimation FX_CONTRA_LINK_1_ANIM = create("FX_CONTRA_LINK_1_ANIM");
        public static ModelFlashAnimation FX_CONTRA_LINK_2_ANIM = create("FX_CONTRA_LINK_2_ANIM");

        public static ModelFlashAnimation FX_COOL_FRIENDS_BELT_ANIM = create("FX_COOL_FRIENDS_BELT_ANIM");

        /// <summary>
        /// Each DJ entry has a _MAINMENU twin with its own id and object.
        /// getFromId("FX_CREDITS_PARTY_DJ_1") returns the plain one, not its twin, because the
        /// match is on the whole id.
        /// </summary>
        public static ModelFlashAnimation FX_CREDITS_PARTY_DJ_1 = create("FX_CREDITS_PARTY_DJ_1");
        public static ModelFlashAnimation FX_CREDITS_PARTY_DJ_1_MAINMENU = create("FX_CREDITS_PARTY_DJ_1_MAINMENU");
        public static ModelFlashAnimation FX_CREDITS_PARTY_DJ_2 = create("FX_CREDITS_PARTY_DJ_2");
        public static ModelFlashAnimation FX_CREDITS_PARTY_DJ_2_MAINMENU = create("FX_CREDITS_PARTY_DJ_2_MAINMENU");
        public static ModelFlashAnimation FX_CREDITS_PARTY_DJ_3 = create("FX_CREDITS_PARTY_DJ_3");
        public static ModelFlashAnimation FX_CREDITS_PARTY_DJ_3_MAINMENU = create("FX_CREDITS_PARTY_DJ_3_MAINMENU");

        public static ModelFlashAnimation FX_CROWNANIM = create("FX_CROWNANIM");
        public static ModelFlashAnimation FX_DARK_HOLE_TRANSITION = create("FX_DARK_HOLE_TRANSITION");
        public static ModelFlashAnimation FX_DARK_HOLE_TRANSITION_ITS_OVER = create("FX_DARK_HOLE_TRANSITION_ITS_OVER");
        public static ModelFlashAnimation FX_DEMO_PRESS_TO_PLAY_UI_ANIM = create("FX_DEMO_PRESS_TO_PLAY_UI_ANIM");
        public static ModelFlashAnimation FX_EGG_OPEN_ANIM = create("FX_EGG_OPEN_ANIM");

        /// <summary>
        /// The elevator backgrounds exist for CAVERN and VOLCAN in plain and LOOP forms, with the
        /// area word at the end of the id. FX_ELEVATOR_CAVERN and FX_ELEVATOR_VOLCAN at the end of
        /// this run are further separate entries, and none of them is created with a fla.
        /// </summary>
        public static ModelFlashAnimation FX_ELEVATOR_BG_CAVERN = create("FX_ELEVATOR_BG_CAVERN");
        public static ModelFlashAnimation FX_ELEVATOR_BG_LOOP_CAVERN = create("FX_ELEVATOR_BG_LOOP_CAVERN");
        public static ModelFlashAnimation FX_ELEVATOR_BG_LOOP_VOLCAN = create("FX_ELEVATOR_BG_LOOP_VOLCAN");
        public static ModelFlashAnimation FX_ELEVATOR_BG_VOLCAN = create("FX_ELEVATOR_BG_VOLCAN");
        public static ModelFlashAnimation FX_ELEVATOR_BOSS_ATTACK_BALL_ANIM = create("FX_ELEVATOR_BOSS_ATTACK_BALL_ANIM");
        public static ModelFlashAnimation FX_ELEVATOR_BOSS_ATTACK_LASER_LEFT_ANIM = create("FX_ELEVATOR_BOSS_ATTACK_LASER_LEFT_ANIM");
        public static ModelFlashAnimation FX_ELEVATOR_BOSS_ATTACK_LASER_RIGHT_ANIM = create("FX_ELEVATOR_BOSS_ATTACK_LASER_RIGHT_ANIM");
        public static ModelFlashAnimation FX_ELEVATOR_BOSS_INTRO_ANIM = create("FX_ELEVATOR_BOSS_INTRO_ANIM");
        public static ModelFlashAnimation FX_ELEVATOR_BOSS_LOOP_ANIM = create("FX_ELEVATOR_BOSS_LOOP_ANIM");
        public static ModelFlashAnimation FX_ELEVATOR_CAVERN = create("FX_ELEVATOR_CAVERN");
        public static ModelFlashAnimation FX_ELEVATOR_VOLCAN = create("FX_ELEVATOR_VOLCAN");

        /// <summary>
        /// The six ENTER_LEVEL entries use the same area words as the node sets, so
        /// "FX_ENTER_LEVEL_" + "TUTO" resolves to the tuto entry here.
        /// </summary>
        public static ModelFlashAnimation FX_ENTER_LEVEL_BOSS = create("FX_ENTER_LEVEL_BOSS");
        public static ModelFlashAnimation FX_ENTER_LEVEL_CAVERN = create("FX_ENTER_LEVEL_CAVERN");
        public static ModelFlashAnimation FX_ENTER_LEVEL_INDUSTRY = create("FX_ENTER_LEVEL_INDUSTRY");
        public static ModelFlashAnimation FX_ENTER_LEVEL_PARADISE = create("FX_ENTER_LEVEL_PARADISE");
        public static ModelFlashAnimation FX_ENTER_LEVEL_TUTO = create("FX_ENTER_LEVEL_TUTO");
        public static ModelFlashAnimation FX_ENTER_LEVEL_VOLCAN = create("FX_ENTER_LEVEL_VOLCAN");

        public static ModelFlashAnimation FX_EXCLAMATION_SQUARE = create("FX_EXCLAMATION_SQUARE");
        public static ModelFlashAnimation FX_EXPERIMENT_1 = create("FX_EXPERIMENT_1");

        public static ModelFlashAnimation FX_FALLING_ROCK_BREAK_CAVERN = create("FX_FALLING_ROCK_BREAK_CAVERN");
        public static ModelFlashAnimation FX_FALLING_ROCK_BREAK_VOLCAN = create("FX_FALLING_ROCK_BREAK_VOLCAN");
        public static ModelFlashAnimation FX_FALLING_ROCK_CAVERN = create("FX_FALLING_ROCK_CAVERN");
        public static ModelFlashAnimation FX_FALLING_ROCK_VOLCAN = create("FX_FALLING_ROCK_VOLCAN");
        public static ModelFlashAnimation FX_FALLING_ROCK_VOLCAN_BOTTOM = create("FX_FALLING_ROCK_VOLCAN_BOTTOM");

        public static ModelFlashAnimation FX_FINAL_BOSS2_GLOWDYING = create("FX_FINAL_BOSS2_GLOWDYING");
        public static ModelFlashAnimation FX_FIREWORK_GLOW = create("FX_FIREWORK_GLOW");

        /// <summary>
        /// The ten FIRSTTRIANGLE ids split into CAGE and SAVE states. Each state is a separate
        /// object, so showing another state means looking up or naming another entry.
        /// </summary>
        public static ModelFlashAnimation FX_FIRSTTRIANGLE_CAGE_BREAK = create("FX_FIRSTTRIANGLE_CAGE_BREAK");
        public static ModelFlashAnimation FX_FIRSTTRIANGLE_CAGE_FALL = create("FX_FIRSTTRIANGLE_CAGE_FALL");
        public static ModelFlashAnimation FX_FIRSTTRIANGLE_CAGE_GETBUMPON = create("FX_FIRSTTRIANGLE_CAGE_GETBUMPON");
        public static ModelFlashAnimation FX_FIRSTTRIANGLE_CAGE_GETFRIEND = create("FX_FIRSTTRIANGLE_CAGE_GETFRIEND");
        public static ModelFlashAnimation FX_FIRSTTRIANGLE_CAGE_IDLE = create("FX_FIRSTTRIANGLE_CAGE_IDLE");
        public static ModelFlashAnimation FX_FIRSTTRIANGLE_CAGE_PUT_HERO_TO_LAST_PART = create("FX_FIRSTTRIANGLE_CAGE_PUT_HERO_TO_LAST_PART");
        public static ModelFlashAnimation FX_FIRSTTRIANGLE_CAGE_SHAKE = create("FX_FIRSTTRIANGLE_CAGE_SHAKE");
        public static ModelFlashAnimation FX_FIRSTTRIANGLE_SAVE_BREAK = create("FX_FIRSTTRIANGLE_SAVE_BREAK");
        public static ModelFlashAnimation FX_FIRSTTRIANGLE_SAVE_FLY = create("FX_FIRSTTRIANGLE_SAVE_FLY");
        public static ModelFlashAnimation FX_FIRSTTRIANGLE_SAVE_IDLE = create("FX_FIRSTTRIANGLE_SAVE_IDLE");

        /// <summary>
        /// The friend ids pair a pose with a mood word at the end. "FX_FRIEND_WALK_" + "HAPPY"
        /// resolves, and any mood word other than HAPPY or SAD resolves to NULL.
        /// </summary>
        public static ModelFlashAnimation FX_FRIEND_IDLEWATER_HAPPY = create("FX_FRIEND_IDLEWATER_HAPPY");
        public static ModelFlashAnimation FX_FRIEND_IDLEWATER_SAD = create("FX_FRIEND_IDLEWATER_SAD");
        public static ModelFlashAnimation FX_FRIEND_WALK_HAPPY = create("FX_FRIEND_WALK_HAPPY");
        public static ModelFlashAnimation FX_FRIEND_WALK_SAD = create("FX_FRIEND_WALK_SAD");

        public static ModelFlashAnimation FX_FRIENDHELPYOU_GRAB = create("FX_FRIENDHELPYOU_GRAB");
        public static ModelFlashAnimation FX_FRIENDHELPYOU_IDLE = create("FX_FRIENDHELPYOU_IDLE");
        public static ModelFlashAnimation FX_FRIENDHELPYOU_IDLE_UP = create("FX_FRIENDHELPYOU_IDLE_UP");

        /// <summary>
        /// The eleven FRIENDSECTION entries sit together in ALL. Their order there follows these
        /// lines and implies no sequence of play.
        /// </summary>
        public static ModelFlashAnimation FX_FRIENDSECTION_FREE = create("FX_FRIENDSECTION_FREE");
        public static ModelFlashAnimation FX_FRIENDSECTION_FREE_IDLE = create("FX_FRIENDSECTION_FREE_IDLE");
        public static ModelFlashAnimation FX_FRIENDSECTION_HUG = create("FX_FRIENDSECTION_HUG");
        public static ModelFlashAnimation FX_FRIENDSECTION_HUG_IDLE = create("FX_FRIENDSECTION_HUG_IDLE");
        public static ModelFlashAnimation FX_FRIENDSECTION_IDLE = create("FX_FRIENDSECTION_IDLE");
        public static ModelFlashAnimation FX_FRIENDSECTION_LOVE_END_SAD = create("FX_FRIENDSECTION_LOVE_END_SAD");
        public static ModelFlashAnimation FX_FRIENDSECTION_LOVE_LOOP_IN = create("FX_FRIENDSECTION_LOVE_LOOP_IN");
        public static ModelFlashAnimation FX_FRIENDSECTION_LOVE_LOOP_OUT = create("FX_FRIENDSECTION_LOVE_LOOP_OUT");
        public static ModelFlashAnimation FX_FRIENDSECTION_LOVE_LOOP_OUT_IDLE = create("FX_FRIENDSECTION_LOVE_LOOP_OUT_IDLE");
        public static ModelFlashAnimation FX_FRIENDSECTION_LOVE_MOVE = create("FX_FRIENDSECTION_LOVE_MOVE");
        public static ModelFlashAnimation FX_FRIENDSECTION_LOVE_TRANSITION = create("FX_FRIENDSECTION_LOVE_TRANSITION");

        public static ModelFlashAnimation FX_FULL_POWER_AMMO = create("FX_FULL_POWER_AMMO");
        public static ModelFlashAnimation FX_FULL_POWER_LAZER = create("FX_FULL_POWER_LAZER");
        public static ModelFlashAnimation FX_FULL_POWER_LAZER_PARTICLE = create("FX_FULL_POWER_LAZER_PARTICLE");

        /// <summary>
        /// The GAMEOVER_NODE set repeats the six area words of the CLOSE_NODE set, in the same
        /// order.
        /// </summary>
        public static ModelFlashAnimation FX_GAMEOVER_NODE_BOSS = create("FX_GAMEOVER_NODE_BOSS");
        public static ModelFlashAnimation FX_GAMEOVER_NODE_CAVERN = create("FX_GAMEOVER_NODE_CAVERN");
        public static ModelFlashAnimation FX_GAMEOVER_NODE_INDUSTRY = create("FX_GAMEOVER_NODE_INDUSTRY");
        public static ModelFlashAnimation FX_GAMEOVER_NODE_PARADISE = create("FX_GAMEOVER_NODE_PARADISE");
        public static ModelFlashAnimation FX_GAMEOVER_NODE_TUTO = create("FX_GAMEOVER_NODE_TUTO");
        public static ModelFlashAnimation FX_GAMEOVER_NODE_VOLCAN = create("FX_GAMEOVER_NODE_VOLCAN");

        public static ModelFlashAnimation FX_GREYWALLWITHCRACKS_ANIM = create("FX_GREYWALLWITHCRACKS_ANIM");
        /// <summary>
        /// Both ids here are spelled HEGAGON, so a lookup of "FX_HEXAGON_LINE_ANIM" returns NULL.
        /// </summary>
        public static ModelFlashAnimation FX_HEGAGON_LINE_ANIM = create("FX_HEGAGON_LINE_ANIM");
        public static ModelFlashAnimation FX_HEGAGON_LINE_REVERSE_ANIM = create("FX_HEGAGON_LINE_REVERSE_ANIM");

        /// <summary>
        /// The HELICO run holds 18 entries whose ids mix _ANIM endings with bare state words, such
        /// as FX_HELICO_SAD_ANIM next to FX_HELICO_SAD_IDLE.
        /// </summary>
        public static ModelFlashAnimation FX_HELICO_CRASH_ANIM = create("FX_HELICO_CRASH_ANIM");
        public static ModelFlashAnimation FX_HELICO_DANCE_ANIM = create("FX_HELICO_DANCE_ANIM");
        public static ModelFlashAnimation FX_HELICO_FLY_HIT_SWITCH = create("FX_HELICO_FLY_HIT_SWITCH");
        public static ModelFlashAnimation FX_HELICO_FLY_SWITCH_ANIM = create("FX_HELICO_FLY_SWITCH_ANIM");
        public static ModelFlashAnimation FX_HELICO_HANDS_ANIM = create("FX_HELICO_HANDS_ANIM");
        public static ModelFlashAnimation FX_HELICO_HAPPY_GRABPLAYER = create("FX_HELICO_HAPPY_GRABPLAYER");
        public static ModelFlashAnimation FX_HELICO_HAPPY_IDLE = create("FX_HELICO_HAPPY_IDLE");
        public static ModelFlashAnimation FX_HELICO_HAPPY_LAND = create("FX_HELICO_HAPPY_LAND");
        public static ModelFlashAnimation FX_HELICO_HIT_WALL = create("FX_HELICO_HIT_WALL");
        public static ModelFlashAnimation FX_HELICO_IDLE_ANIM = create("FX_HELICO_IDLE_ANIM");
        public static ModelFlashAnimation FX_HELICO_IDLE_FLOAT_ANIM = create("FX_HELICO_IDLE_FLOAT_ANIM");
        public static ModelFlashAnimation FX_HELICO_IDLE_TO_FLY_ANIM = create("FX_HELICO_IDLE_TO_FLY_ANIM");
        public static ModelFlashAnimation FX_HELICO_LAND_ANIM = create("FX_HELICO_LAND_ANIM");
        public static ModelFlashAnimation FX_HELICO_LAND_TUTO_ANIM = create("FX_HELICO_LAND_TUTO_ANIM");
        public static ModelFlashAnimation FX_HELICO_RUSH_IDLE_ANIM = create("FX_HELICO_RUSH_IDLE_ANIM");
        public static ModelFlashAnimation FX_HELICO_SAD_ANIM = create("FX_HELICO_SAD_ANIM");
        public static ModelFlashAnimation FX_HELICO_SAD_IDLE = create("FX_HELICO_SAD_IDLE");
        public static ModelFlashAnimation FX_HELICO_THROW_ANIM = create("FX_HELICO_THROW_ANIM");

        /// <summary>
        /// The six HERO_FIREWORK ids end in a shape word. "FX_HERO_FIREWORK_" + "SUN" finds the
        /// last of them.
        /// </summary>
        public static ModelFlashAnimation FX_HERO_FIREWORK_HEART = create("FX_HERO_FIREWORK_HEART");
        public static ModelFlashAnimation FX_HERO_FIREWORK_RAINBOW = create("FX_HERO_FIREWORK_RAINBOW");
        public static ModelFlashAnimation FX_HERO_FIREWORK_SKULL = create("FX_HERO_FIREWORK_SKULL");
        public static ModelFlashAnimation FX_HERO_FIREWORK_SMILEY = create("FX_HERO_FIREWORK_SMILEY");
        public static ModelFlashAnimation FX_HERO_FIREWORK_SNOWMAN = create("FX_HERO_FIREWORK_SNOWMAN");
        public static ModelFlashAnimation FX_HERO_FIREWORK_SUN = create("FX_HERO_FIREWORK_SUN");

        public static ModelFlashAnimation FX_HP_X2 = create("FX_HP_X2");

        /// <summary>
        /// The plant numbers here start at 1, while the PART2_NODE_STRUCT numbers start at 0 and
        /// end with _LAST instead of 5. So "FX_INDUSTRY_PART2_NODE_STRUCT_0" resolves, but
        /// "FX_INDUSTRY_PART2_NODE_STRUCT_5" yields NULL.
        /// </summary>
        public static ModelFlashAnimation FX_INDUSTRY_ENTRY_PLANT1 = create("FX_INDUSTRY_ENTRY_PLANT1");
        public static ModelFlashAnimation FX_INDUSTRY_ENTRY_PLANT2 = create("FX_INDUSTRY_ENTRY_PLANT2");
        public static ModelFlashAnimation FX_INDUSTRY_ENTRY_PLANT3 = create("FX_INDUSTRY_ENTRY_PLANT3");
        public static ModelFlashAnimation FX_INDUSTRY_PART2_NODE_STRUCT_0 = create("FX_INDUSTRY_PART2_NODE_STRUCT_0");
        public static ModelFlashAnimation FX_INDUSTRY_PART2_NODE_STRUCT_1 = create("FX_INDUSTRY_PART2_NODE_STRUCT_1");
        public static ModelFlashAnimation FX_INDUSTRY_PART2_NODE_STRUCT_2 = create("FX_INDUSTRY_PART2_NODE_STRUCT_2");
        public static ModelFlashAnimation FX_INDUSTRY_PART2_NODE_STRUCT_3 = create("FX_INDUSTRY_PART2_NODE_STRUCT_3");
        public static ModelFlashAnimation FX_INDUSTRY_PART2_NODE_STRUCT_4 = create("FX_INDUSTRY_PART2_NODE_STRUCT_4");
        public static ModelFlashAnimation FX_INDUSTRY_PART2_NODE_STRUCT_LAST = create("FX_INDUSTRY_PART2_NODE_STRUCT_LAST");
        public static ModelFlashAnimation FX_INDUSTRY_PART3_FRIEND_RESCUE = create("FX_INDUSTRY_PART3_FRIEND_RESCUE");
        public static ModelFlashAnimation FX_INDUSTRY_PART4_BOSS = create("FX_INDUSTRY_PART4_BOSS");
        public static ModelFlashAnimation FX_INDUSTRY_PART5_BG_ANIM = create("FX_INDUSTRY_PART5_BG_ANIM");
        public static ModelFlashAnimation FX_INDUSTRY_PART5_DROP = create("FX_INDUSTRY_PART5_DROP");
        public static ModelFlashAnimation FX_INDUSTRY_PLANTS_PART3 = create("FX_INDUSTRY_PLANTS_PART3");

        public static ModelFlashAnimation FX_INTO_THE_ZONE_BACK_ANIM = create("FX_INTO_THE_ZONE_BACK_ANIM");
        public static ModelFlashAnimation FX_INTO_THE_ZONE_SQUARE_IN_ANIM = create("FX_INTO_THE_ZONE_SQUARE_IN_ANIM");
        public static ModelFlashAnimation FX_ITS_NOT_OVER_TXT = create("FX_ITS_NOT_OVER_TXT");
        public static ModelFlashAnimation FX_ITS_OVER_TXT = create("FX_ITS_OVER_TXT");
        public static ModelFlashAnimation FX_KILLBOT_SPLASH_ANIM = create("FX_KILLBOT_SPLASH_ANIM");
        public static ModelFlashAnimation FX_LAVA_PARTICLE_ANIM = create("FX_LAVA_PARTICLE_ANIM");
        public static ModelFlashAnimation FX_LETSGO = create("FX_LETSGO");
        public static ModelFlashAnimation FX_LINECHARGING_ANIM = create("FX_LINECHARGING_ANIM");
        public static ModelFlashAnimation FX_LOADING_TIPS = create("FX_LOADING_TIPS");

        /// <summary>
        /// The three LUNARWHALE shape ids are numbered 1 to 3. FX_LUNARWHALEBAR_ANIM, two lines
        /// below, is a separate entry whose stem has no underscore.
        /// </summary>
        public static ModelFlashAnimation FX_LUNARWHALE_SHAPE1_ANIM = create("FX_LUNARWHALE_SHAPE1_ANIM");
        public static ModelFlashAnimation FX_LUNARWHALE_SHAPE2_ANIM = create("FX_LUNARWHALE_SHAPE2_ANIM");
        public static ModelFlashAnimation FX_LUNARWHALE_SHAPE3_ANIM = create("FX_LUNARWHALE_SHAPE3_ANIM");

        public static ModelFlashAnimation FX_LUNARWHALEBAR_ANIM = create("FX_LUNARWHALEBAR_ANIM");
        public static ModelFlashAnimation FX_MAINMENU_PROGRESS = create("FX_MAINMENU_PROGRESS");
        public static ModelFlashAnimation FX_MAINMENU_PROGRESS_WITH_EXIT = create("FX_MAINMENU_PROGRESS_WITH_EXIT");

        /// <summary>
        /// Ten water slice ids follow the four industry backs; they differ only in the area or
        /// colour words after FX_MAP_WATER_SLICE, each word giving its own object.
        /// </summary>
        public static ModelFlashAnimation FX_MAP_INDUSTRY_ENTRY_BACK = create("FX_MAP_INDUSTRY_ENTRY_BACK");
        public static ModelFlashAnimation FX_MAP_INDUSTRY_PART1_BACK = create("FX_MAP_INDUSTRY_PART1_BACK");
        public static ModelFlashAnimation FX_MAP_INDUSTRY_PART2_BACK = create("FX_MAP_INDUSTRY_PART2_BACK");
        public static ModelFlashAnimation FX_MAP_INDUSTRY_PART3_BACK = create("FX_MAP_INDUSTRY_PART3_BACK");
        public static ModelFlashAnimation FX_MAP_PARADISE_BIG_SPLASH_FRIEND_LAND_ANIM = create("FX_MAP_PARADISE_BIG_SPLASH_FRIEND_LAND_ANIM");
        public static ModelFlashAnimation FX_MAP_PROMO_EVENT_SANDBOX_ANIM = create("FX_MAP_PROMO_EVENT_SANDBOX_ANIM");
        public static ModelFlashAnimation FX_MAP_VOLCAN_ENTRY_BG_GRADIENT_ANIM = create("FX_MAP_VOLCAN_ENTRY_BG_GRADIENT_ANIM");
        public static ModelFlashAnimation FX_MAP_WATER_SLICE_ANIM = create("FX_MAP_WATER_SLICE_ANIM");
        public static ModelFlashAnimation FX_MAP_WATER_SLICE_BLACK_ANIM = create("FX_MAP_WATER_SLICE_BLACK_ANIM");
        public static ModelFlashAnimation FX_MAP_WATER_SLICE_INDUSTRY = create("FX_MAP_WATER_SLICE_INDUSTRY");
        public static ModelFlashAnimation FX_MAP_WATER_SLICE_PARADISE = create("FX_MAP_WATER_SLICE_PARADISE");
        public static ModelFlashAnimation FX_MAP_WATER_SLICE_PARADISE_TO_PINK = create("FX_MAP_WATER_SLICE_PARADISE_TO_PINK");
        public static ModelFlashAnimation FX_MAP_WATER_SLICE_PINK = create("FX_MAP_WATER_SLICE_PINK");
        public static ModelFlashAnimation FX_MAP_WATER_SLICE_VOLCAN = create("FX_MAP_WATER_SLICE_VOLCAN");
        public static ModelFlashAnimation FX_MAP_WATER_SLICE_VOLCAN_BLUE = create("FX_MAP_WATER_SLICE_VOLCAN_BLUE");
        public static ModelFlashAnimation FX_MAP_WATER_SLICE_VOLCAN_ELEVATOR = create("FX_MAP_WATER_SLICE_VOLCAN_ELEVATOR");
        public static ModelFlashAnimation FX_MAP_WATER_SLICE_VOLCAN_TO_BLUE = create("FX_MAP_WATER_SLICE_VOLCAN_TO_BLUE");

        public static ModelFlashAnimation FX_MAPCAVERN_HELICO_SAD_1_ANIM = create("FX_MAPCAVERN_HELICO_SAD_1_ANIM");
        public static ModelFlashAnimation FX_MAPCAVERN_HELICO_SAD_2_ANIM = create("FX_MAPCAVERN_HELICO_SAD_2_ANIM");
        public static ModelFlashAnimation FX_MAPLEVELDETAILS_ANIM = create("FX_MAPLEVELDETAILS_ANIM");
        public static ModelFlashAnimation FX_MSG_ANIM = create("FX_MSG_ANIM");

        /// <summary>
        /// OPEN_NODE is the last of the four sets keyed by the same six area words, so any of the
        /// four prefixes combines with any of those words to form a registered id.
        /// </summary>
        public static ModelFlashAnimation FX_OPEN_NODE_BOSS = create("FX_OPEN_NODE_BOSS");
        public static ModelFlashAnimation FX_OPEN_NODE_CAVERN = create("FX_OPEN_NODE_CAVERN");
        public static ModelFlashAnimation FX_OPEN_NODE_INDUSTRY = create("FX_OPEN_NODE_INDUSTRY");
        public static ModelFlashAnimation FX_OPEN_NODE_PARADISE = create("FX_OPEN_NODE_PARADISE");
        public static ModelFlashAnimation FX_OPEN_NODE_TUTO = create("FX_OPEN_NODE_TUTO");
        public static ModelFlashAnimation FX_OPEN_NODE_VOLCAN = create("FX_OPEN_NODE_VOLCAN");

        public static ModelFlashAnimation FX_OPENPLANT_ACTIVATE = create("FX_OPENPLANT_ACTIVATE");
        public static ModelFlashAnimation FX_OPENPLANT_IDLE = create("FX_OPENPLANT_IDLE");

        /// <summary>
        /// The paradise meteor has four separate entries: the meteor, its impact, particle and
        /// splash.
        /// </summary>
        public static ModelFlashAnimation FX_PARADISE_METEOR = create("FX_PARADISE_METEOR");
        public static ModelFlashAnimation FX_PARADISE_METEOR_IMPACT = create("FX_PARADISE_METEOR_IMPACT");
        public static ModelFlashAnimation FX_PARADISE_METEOR_PARTICLE = create("FX_PARADISE_METEOR_PARTICLE");
        public static ModelFlashAnimation FX_PARADISE_METEOR_SPLASH = create("FX_PARADISE_METEOR_SPLASH");

        public static ModelFlashAnimation FX_PARTY_LVL_UP = create("FX_PARTY_LVL_UP");
        public static ModelFlashAnimation FX_PENTAGON_CONSTRUCTION_ANIM_ANIM = create("FX_PENTAGON_CONSTRUCTION_ANIM_ANIM");
        public static ModelFlashAnimation FX_PENTAGON_CONSTRUCTION_CHALLENGE_ANIM = create("FX_PENTAGON_CONSTRUCTION_CHALLENGE_ANIM");
        public static ModelFlashAnimation FX_PIRATED_GAME = create("FX_PIRATED_GAME");
        public static ModelFlashAnimation FX_PISTON_2_ANIM = create("FX_PISTON_2_ANIM");
        public static ModelFlashAnimation FX_PISTON_ANIM = create("FX_PISTON_ANIM");
        public static ModelFlashAnimation FX_PLANT_INDUSTRY_PART2_0 = create("FX_PLANT_INDUSTRY_PART2_0");
        public static ModelFlashAnimation FX_PLUS_ANIM = create("FX_PLUS_ANIM");

        /// <summary>
        /// FX_RIPPLE_SINGLE_ANIM and its PINK variant differ by a word before _ANIM, so the variant
        /// is not found by appending to the base id.
        /// </summary>
        public static ModelFlashAnimation FX_RIPPLE_ANIM = create("FX_RIPPLE_ANIM");
        public static ModelFlashAnimation FX_RIPPLE_PIANO = create("FX_RIPPLE_PIANO");
        public static ModelFlashAnimation FX_RIPPLE_SINGLE_ANIM = create("FX_RIPPLE_SINGLE_ANIM");
        public static ModelFlashAnimation FX_RIPPLE_SINGLE_PINK_ANIM = create("FX_RIPPLE_SINGLE_PINK_ANIM");

        public static ModelFlashAnimation FX_SLIDE_ACTIVATE = create("FX_SLIDE_ACTIVATE");
        public static ModelFlashAnimation FX_SLIDE_IDLE = create("FX_SLIDE_IDLE");
        public static ModelFlashAnimation FX_SMALL_SHROOM = create("FX_SMALL_SHROOM");
        public static ModelFlashAnimation FX_SONG_PRACTICE = create("FX_SONG_PRACTICE");

        public static ModelFlashAnimation FX_SPECTRA_HEXAGON_END_ANIM = create("FX_SPECTRA_HEXAGON_END_ANIM");
        public static ModelFlashAnimation FX_SPECTRA_INTRO_ANIM = create("FX_SPECTRA_INTRO_ANIM");
        public static ModelFlashAnimation FX_SPECTRA_STAGE_EASY_ANIM = create("FX_SPECTRA_STAGE_EASY_ANIM");
        public static ModelFlashAnimation FX_SPECTRA_STAGE_END_EASY_2_ANIM = create("FX_SPECTRA_STAGE_END_EASY_2_ANIM");
        public static ModelFlashAnimation FX_SPECTRA_TRIANGLE_LINE_ANIM = create("FX_SPECTRA_TRIANGLE_LINE_ANIM");

        /// <summary>
        /// The spectrum bar sides run 1 to 4, and FX_SPECTRUM_MAINMENU is a separate entry after
        /// them.
        /// </summary>
        public static ModelFlashAnimation FX_SPECTRUM_BAR_SIDE_1_ANIM = create("FX_SPECTRUM_BAR_SIDE_1_ANIM");
        public static ModelFlashAnimation FX_SPECTRUM_BAR_SIDE_2_ANIM = create("FX_SPECTRUM_BAR_SIDE_2_ANIM");
        public static ModelFlashAnimation FX_SPECTRUM_BAR_SIDE_3_ANIM = create("FX_SPECTRUM_BAR_SIDE_3_ANIM");
        public static ModelFlashAnimation FX_SPECTRUM_BAR_SIDE_4_ANIM = create("FX_SPECTRUM_BAR_SIDE_4_ANIM");
        public static ModelFlashAnimation FX_SPECTRUM_MAINMENU = create("FX_SPECTRUM_MAINMENU");

        public static ModelFlashAnimation FX_SPEED_LINE_ANIM = create("FX_SPEED_LINE_ANIM");
        public static ModelFlashAnimation FX_SPEED_LINE_END_ANIM = create("FX_SPEED_LINE_END_ANIM");
        public static ModelFlashAnimation FX_SPIKE_CONSTRUCTION_ANIM = create("FX_SPIKE_CONSTRUCTION_ANIM");
        /// <summary>
        /// FX_SPIKE_CONSTRUCTION_ANIM_2 places its number after _ANIM, while FX_SQUARE_WAVE_2_ANIM
        /// below places it before. Building either id needs the order that entry uses.
        /// </summary>
        public static ModelFlashAnimation FX_SPIKE_CONSTRUCTION_ANIM_2 = create("FX_SPIKE_CONSTRUCTION_ANIM_2");

        /// <summary>
        /// The level scenes preload its sprite from JSB_MAPFX, so it names that fla.
        /// </summary>
        public static ModelFlashAnimation FX_SQUARE_CONSTRUCTION_ANIM_ANIM = create("FX_SQUARE_CONSTRUCTION_ANIM_ANIM", Assets.Plugins.Eldemex.ModelFlaEnum.JSB_MAPFX);
        /// <summary>
        /// Unlike FX_SQUARE_CONSTRUCTION_ANIM_ANIM just above it, this entry passes no fla to
        /// create, as do all the other construction entries.
        /// </summary>
        public static ModelFlashAnimation FX_SQUARE_CONSTRUCTION_CHALLENGE_ANIM = create("FX_SQUARE_CONSTRUCTION_CHALLENGE_ANIM");
        public static ModelFlashAnimation FX_SQUARE_CORNER_ANIM = create("FX_SQUARE_CORNER_ANIM");
        public static ModelFlashAnimation FX_SQUARE_WAVE_2_ANIM = create("FX_SQUARE_WAVE_2_ANIM");
        public static ModelFlashAnimation FX_SQUARE_WAVE_ANIM = create("FX_SQUARE_WAVE_ANIM");

        public static ModelFlashAnimation FX_STORY_SELECT = create("FX_STORY_SELECT");
        public static ModelFlashAnimation FX_STORY_SELECT_CHAPTERS = create("FX_STORY_SELECT_CHAPTERS");

        public static ModelFlashAnimation FX_SUBSTEP_LAVA_PARTICLE_ANIM = create("FX_SUBSTEP_LAVA_PARTICLE_ANIM");
        public static ModelFlashAnimation FX_SUBSTEP_SPLASH_ANIM = create("FX_SUBSTEP_SPLASH_ANIM");
        public static ModelFlashAnimation FX_SUBSTEP_WATER_PINK_ANIM = create("FX_SUBSTEP_WATER_PINK_ANIM");

        /// <summary>
        /// The TARGET_X ids end in CAVERN, VOLCAN and VOLCAN_TOP. "FX_TARGET_X_VOLCAN" finds only
        /// the plain one, never the _TOP entry.
        /// </summary>
        public static ModelFlashAnimation FX_TARGET_X_CAVERN = create("FX_TARGET_X_CAVERN");
        public static ModelFlashAnimation FX_TARGET_X_VOLCAN = create("FX_TARGET_X_VOLCAN");
        public static ModelFlashAnimation FX_TARGET_X_VOLCAN_TOP = create("FX_TARGET_X_VOLCAN_TOP");

        public static ModelFlashAnimation FX_TEXT_ANIM = create("FX_TEXT_ANIM");
        public static ModelFlashAnimation FX_TILL_ITS_OVER_ANIM = create("FX_TILL_ITS_OVER_ANIM");

        /// <summary>
        /// TOPCAGE 01 and 02 each have five states, and 03 has FALL, IDLE and SHAKE.
        /// "FX_TOPCAGE_03_BREAK" is not registered and resolves to NULL.
        /// </summary>
        public static ModelFlashAnimation FX_TOPCAGE_01_BREAK = create("FX_TOPCAGE_01_BREAK");
        public static ModelFlashAnimation FX_TOPCAGE_01_FALL = create("FX_TOPCAGE_01_FALL");
        public static ModelFlashAnimation FX_TOPCAGE_01_IDLE = create("FX_TOPCAGE_01_IDLE");
        public static ModelFlashAnimation FX_TOPCAGE_01_PLATFORMIDLE = create("FX_TOPCAGE_01_PLATFORMIDLE");
        public static ModelFlashAnimation FX_TOPCAGE_01_SHAKE = create("FX_TOPCAGE_01_SHAKE");
        public static ModelFlashAnimation FX_TOPCAGE_02_BREAK = create("FX_TOPCAGE_02_BREAK");
        public static ModelFlashAnimation FX_TOPCAGE_02_FALL = create("FX_TOPCAGE_02_FALL");
        public static ModelFlashAnimation FX_TOPCAGE_02_IDLE = create("FX_TOPCAGE_02_IDLE");
        public static ModelFlashAnimation FX_TOPCAGE_02_PLATFORMIDLE = create("FX_TOPCAGE_02_PLATFORMIDLE");
        public static ModelFlashAnimation FX_TOPCAGE_02_SHAKE = create("FX_TOPCAGE_02_SHAKE");
        public static ModelFlashAnimation FX_TOPCAGE_03_FALL = create("FX_TOPCAGE_03_FALL");
        public static ModelFlashAnimation FX_TOPCAGE_03_IDLE = create("FX_TOPCAGE_03_IDLE");
        public static ModelFlashAnimation FX_TOPCAGE_03_SHAKE = create("FX_TOPCAGE_03_SHAKE");

        public static ModelFlashAnimation FX_TOWER_THUNDER_LOOP = create("FX_TOWER_THUNDER_LOOP");

        /// <summary>
        /// The thirteen triangle ids mix GLOW, APPEAR and SMALL words in several orders, such as
        /// GLOW_APPEAR_SMALL next to GLOW_SMALL, so each must be used exactly as written.
        /// </summary>
        public static ModelFlashAnimation FX_TRIANGLE_BIG_CONSTRUCTION_ANIM = create("FX_TRIANGLE_BIG_CONSTRUCTION_ANIM");
        public static ModelFlashAnimation FX_TRIANGLE_BLUE = create("FX_TRIANGLE_BLUE");
        public static ModelFlashAnimation FX_TRIANGLE_CONSTRUCTION_ANIM_ANIM = create("FX_TRIANGLE_CONSTRUCTION_ANIM_ANIM");
        public static ModelFlashAnimation FX_TRIANGLE_CONSTRUCTION_CHALLENGE_ANIM = create("FX_TRIANGLE_CONSTRUCTION_CHALLENGE_ANIM");
        public static ModelFlashAnimation FX_TRIANGLE_ESCAPE = create("FX_TRIANGLE_ESCAPE");
        public static ModelFlashAnimation FX_TRIANGLE_GLOW_ANIM = create("FX_TRIANGLE_GLOW_ANIM");
        public static ModelFlashAnimation FX_TRIANGLE_GLOW_APPEAR_ANIM = create("FX_TRIANGLE_GLOW_APPEAR_ANIM");
        public static ModelFlashAnimation FX_TRIANGLE_GLOW_APPEAR_SMALL_ANIM = create("FX_TRIANGLE_GLOW_APPEAR_SMALL_ANIM");
        public static ModelFlashAnimation FX_TRIANGLE_GLOW_SMALL_ANIM = create("FX_TRIANGLE_GLOW_SMALL_ANIM");
        public static ModelFlashAnimation FX_TRIANGLE_IDLE = create("FX_TRIANGLE_IDLE");
        public static ModelFlashAnimation FX_TRIANGLE_LASER_ANIM = create("FX_TRIANGLE_LASER_ANIM");
        public static ModelFlashAnimation FX_TRIANGLE_TRY_ESCAPE = create("FX_TRIANGLE_TRY_ESCAPE");
        public static ModelFlashAnimation FX_TRIANGLE_UNLOCK = create("FX_TRIANGLE_UNLOCK");

        public static ModelFlashAnimation FX_TRY_THIS_GRENAGE_ANIM = create("FX_TRY_THIS_GRENAGE_ANIM");
        public static ModelFlashAnimation FX_TRY_THIS_INTRO_ANIM = create("FX_TRY_THIS_INTRO_ANIM");
        public static ModelFlashAnimation FX_TRY_THIS_STAGE_ANIM = create("FX_TRY_THIS_STAGE_ANIM");

        public static ModelFlashAnimation FX_TUNNEL_OVERLAY = create("FX_TUNNEL_OVERLAY");
        public static ModelFlashAnimation FX_TUTO_ANIM_INTRO = create("FX_TUTO_ANIM_INTRO");
        public static ModelFlashAnimation FX_TUTO_BIRD = create("FX_TUTO_BIRD");
        public static ModelFlashAnimation FX_TUTORIAL_TRIANGLE_COLLECTED_ANIM = create("FX_TUTORIAL_TRIANGLE_COLLECTED_ANIM");
        public static ModelFlashAnimation FX_TUTORIAL_TRIANGLE_TO_COLLECT_ANIM = create("FX_TUTORIAL_TRIANGLE_TO_COLLECT_ANIM");
        public static ModelFlashAnimation FX_TUYAU_ENTRANCE = create("FX_TUYAU_ENTRANCE");
        public static ModelFlashAnimation FX_TXT_BIG = create("FX_TXT_BIG");

        /// <summary>
        /// The coin ids come first, then the vote song ids, all under one FX_UI prefix. Position in
        /// ALL is the only thing that sets them apart from entries elsewhere in the file.
        /// </summary>
        public static ModelFlashAnimation FX_UI_BP_COIN = create("FX_UI_BP_COIN");
        public static ModelFlashAnimation FX_UI_BP_COIN_WITH_FLASH_ANIM = create("FX_UI_BP_COIN_WITH_FLASH_ANIM");
        public static ModelFlashAnimation FX_UI_CURSOR_ANIM = create("FX_UI_CURSOR_ANIM");
        public static ModelFlashAnimation FX_UI_CURSOR_DASH_ANIM = create("FX_UI_CURSOR_DASH_ANIM");
        public static ModelFlashAnimation FX_UI_RIBBON_REWARD_COIN_FLYING = create("FX_UI_RIBBON_REWARD_COIN_FLYING");
        public static ModelFlashAnimation FX_UI_RIBBON_REWARD_COIN_FLYING_FROM_RANK = create("FX_UI_RIBBON_REWARD_COIN_FLYING_FROM_RANK");
        /// <summary>
        /// Three songs each have the same six states, 18 entries in all. "FX_UI_VOTE_SONG" + 2 +
        /// "_WIN_ANIM" gives FX_UI_VOTE_SONG2_WIN_ANIM, which getFromId returns. A song number of 4
        /// builds an unregistered id and gets NULL.
        /// </summary>
        public static ModelFlashAnimation FX_UI_VOTE_SONG1_1VOTE_ANIM = create("FX_UI_VOTE_SONG1_1VOTE_ANIM");
        public static ModelFlashAnimation FX_UI_VOTE_SONG1_INTRO_ANIM = create("FX_UI_VOTE_SONG1_INTRO_ANIM");
        public static ModelFlashAnimation FX_UI_VOTE_SONG1_INTRO_TO_IDLE_ANIM = create("FX_UI_VOTE_SONG1_INTRO_TO_IDLE_ANIM");
        public static ModelFlashAnimation FX_UI_VOTE_SONG1_LOSE_ANIM = create("FX_UI_VOTE_SONG1_LOSE_ANIM");
        public static ModelFlashAnimation FX_UI_VOTE_SONG1_OVER_ANIM = create("FX_UI_VOTE_SONG1_OVER_ANIM");
        public static ModelFlashAnimation FX_UI_VOTE_SONG1_WIN_ANIM = create("FX_UI_VOTE_SONG1_WIN_ANIM");
        public static ModelFlashAnimation FX_UI_VOTE_SONG2_1VOTE_ANIM = create("FX_UI_VOTE_SONG2_1VOTE_ANIM");
        public static ModelFlashAnimation FX_UI_VOTE_SONG2_INTRO_ANIM = create("FX_UI_VOTE_SONG2_INTRO_ANIM");
        public static ModelFlashAnimation FX_UI_VOTE_SONG2_INTRO_TO_IDLE_ANIM = create("FX_UI_VOTE_SONG2_INTRO_TO_IDLE_ANIM");
        public static ModelFlashAnimation FX_UI_VOTE_SONG2_LOSE_ANIM = create("FX_UI_VOTE_SONG2_LOSE_ANIM");
        public static ModelFlashAnimation FX_UI_VOTE_SONG2_OVER_ANIM = create("FX_UI_VOTE_SONG2_OVER_ANIM");
        public static ModelFlashAnimation FX_UI_VOTE_SONG2_WIN_ANIM = create("FX_UI_VOTE_SONG2_WIN_ANIM");
        public static ModelFlashAnimation FX_UI_VOTE_SONG3_1VOTE_ANIM = create("FX_UI_VOTE_SONG3_1VOTE_ANIM");
        public static ModelFlashAnimation FX_UI_VOTE_SONG3_INTRO_ANIM = create("FX_UI_VOTE_SONG3_INTRO_ANIM");
        public static ModelFlashAnimation FX_UI_VOTE_SONG3_INTRO_TO_IDLE_ANIM = create("FX_UI_VOTE_SONG3_INTRO_TO_IDLE_ANIM");
        public static ModelFlashAnimation FX_UI_VOTE_SONG3_LOSE_ANIM = create("FX_UI_VOTE_SONG3_LOSE_ANIM");
        public static ModelFlashAnimation FX_UI_VOTE_SONG3_OVER_ANIM = create("FX_UI_VOTE_SONG3_OVER_ANIM");
        public static ModelFlashAnimation FX_UI_VOTE_SONG3_WIN_ANIM = create("FX_UI_VOTE_SONG3_WIN_ANIM");

        /// <summary>
        /// These ids use the VOLCAN stem, while the next group uses VOLCANO. A lookup must use the
        /// stem that the entry itself carries.
        /// </summary>
        public static ModelFlashAnimation FX_VOLCAN_BALL_FLOWER = create("FX_VOLCAN_BALL_FLOWER");
        public static ModelFlashAnimation FX_VOLCAN_ELEVATOR_FLOWER_JUMP = create("FX_VOLCAN_ELEVATOR_FLOWER_JUMP");
        public static ModelFlashAnimation FX_VOLCAN_ELEVATOR_FLOWER_JUMP_CIRCLE = create("FX_VOLCAN_ELEVATOR_FLOWER_JUMP_CIRCLE");
        public static ModelFlashAnimation FX_VOLCAN_PART_1_BG_GRADIENT = create("FX_VOLCAN_PART_1_BG_GRADIENT");
        public static ModelFlashAnimation FX_VOLCAN_SHADOW = create("FX_VOLCAN_SHADOW");

        /// <summary>
        /// The VOLCANO entries pair a plain form with a _BLUE form, each a separate object.
        /// FX_VOLCANO_RAINDROP_ANIM and FX_VOLCANO_RAINDROP_BLUE differ in their last word, not by
        /// an added suffix.
        /// </summary>
        public static ModelFlashAnimation FX_VOLCANO_BIG_SPLASH_BOAT_LAND_ANIM = create("FX_VOLCANO_BIG_SPLASH_BOAT_LAND_ANIM");
        public static ModelFlashAnimation FX_VOLCANO_BIG_SPLASH_BOAT_LAND_BLUE = create("FX_VOLCANO_BIG_SPLASH_BOAT_LAND_BLUE");
        public static ModelFlashAnimation FX_VOLCANO_METEOR_PARTICLE = create("FX_VOLCANO_METEOR_PARTICLE");
        public static ModelFlashAnimation FX_VOLCANO_RAINDROP_ANIM = create("FX_VOLCANO_RAINDROP_ANIM");
        public static ModelFlashAnimation FX_VOLCANO_RAINDROP_BLUE = create("FX_VOLCANO_RAINDROP_BLUE");
        public static ModelFlashAnimation FX_VOLCANO_RAINDROP_SPLASH_ANIM = create("FX_VOLCANO_RAINDROP_SPLASH_ANIM");
        public static ModelFlashAnimation FX_VOLCANO_RAINDROP_SPLASH_BLUE = create("FX_VOLCANO_RAINDROP_SPLASH_BLUE");
        public static ModelFlashAnimation FX_VOLCANO_THUNDER_LOOP = create("FX_VOLCANO_THUNDER_LOOP");

        public static ModelFlashAnimation FX_VOTE = create("FX_VOTE");
        public static ModelFlashAnimation FX_WARNING_CONE_ANIM = create("FX_WARNING_CONE_ANIM");
        public static ModelFlashAnimation FX_WARP_ZONE = create("FX_WARP_ZONE");

        /// <summary>
        /// The four boat particle ids end in colour words. The INDUSTRY one drops the _ANIM suffix
        /// that the other three carry.
        /// </summary>
        public static ModelFlashAnimation FX_WATER_BOAT_PARTICLE_BLUE_ANIM = create("FX_WATER_BOAT_PARTICLE_BLUE_ANIM");
        public static ModelFlashAnimation FX_WATER_BOAT_PARTICLE_BLUE_INDUSTRY = create("FX_WATER_BOAT_PARTICLE_BLUE_INDUSTRY");
        public static ModelFlashAnimation FX_WATER_BOAT_PARTICLE_PINK_ANIM = create("FX_WATER_BOAT_PARTICLE_PINK_ANIM");
        public static ModelFlashAnimation FX_WATER_BOAT_PARTICLE_PINK_DARK_ANIM = create("FX_WATER_BOAT_PARTICLE_PINK_DARK_ANIM");

        public static ModelFlashAnimation FX_WORLD_TREE_PART_1 = create("FX_WORLD_TREE_PART_1");
        public static ModelFlashAnimation FX_WORLD_TREE_PART_2 = create("FX_WORLD_TREE_PART_2");
        public static ModelFlashAnimation FX_YOU_HAVE_BEEN_ANIM = create("FX_YOU_HAVE_BEEN_ANIM");
        /// <summary>
        /// The HERO entries follow the FX ones without a break. HERO_ANIM's id is only its field
        /// name, so a stored "HERO_ANIM" resolves here, while "hero_anim" in lower case does not.
        /// </summary>
        public static ModelFlashAnimation HERO_ANIM = create("HERO_ANIM");
        public static ModelFlashAnimation HERO_COOLDOWN_ANIM = create("HERO_COOLDOWN_ANIM");
        public static ModelFlashAnimation HERO_COOLDOWN_DISCONNECT = create("HERO_COOLDOWN_DISCONNECT");
        public static ModelFlashAnimation HERO_DASH_ANIM = create("HERO_DASH_ANIM");
        public static ModelFlashAnimation HERO_DIE_ANIM = create("HERO_DIE_ANIM");
        public static ModelFlashAnimation HERO_GHOST_ANIM = create("HERO_GHOST_ANIM");
        public static ModelFlashAnimation HERO_NAME = create("HERO_NAME");

        /// <summary>
        /// The particle ids are spelled PARTICULE. A lookup of "HERO_PARTICLE_X" returns NULL,
        /// while "HERO_PARTICULE_X" returns the last entry of this run.
        /// </summary>
        public static ModelFlashAnimation HERO_PARTICULE_CIRCLE = create("HERO_PARTICULE_CIRCLE");
        public static ModelFlashAnimation HERO_PARTICULE_FULL_POWER = create("HERO_PARTICULE_FULL_POWER");
        public static ModelFlashAnimation HERO_PARTICULE_PENTAGONE = create("HERO_PARTICULE_PENTAGONE");
        public static ModelFlashAnimation HERO_PARTICULE_SNOWFLAKE = create("HERO_PARTICULE_SNOWFLAKE");
        public static ModelFlashAnimation HERO_PARTICULE_SQUARE = create("HERO_PARTICULE_SQUARE");
        public static ModelFlashAnimation HERO_PARTICULE_TRIANGLE = create("HERO_PARTICULE_TRIANGLE");
        public static ModelFlashAnimation HERO_PARTICULE_X = create("HERO_PARTICULE_X");

        /// <summary>
        /// The named respawns, CROSS and STAR, use an underscore, while the numbered ones, 1 to 4,
        /// put the digit straight after RESPAWN and end in _ANIM.
        /// </summary>
        public static ModelFlashAnimation HERO_RESPAWN_CROSS = create("HERO_RESPAWN_CROSS");
        public static ModelFlashAnimation HERO_RESPAWN_STAR = create("HERO_RESPAWN_STAR");
        public static ModelFlashAnimation HERO_RESPAWN1_ANIM = create("HERO_RESPAWN1_ANIM");
        public static ModelFlashAnimation HERO_RESPAWN2_ANIM = create("HERO_RESPAWN2_ANIM");
        public static ModelFlashAnimation HERO_RESPAWN3_ANIM = create("HERO_RESPAWN3_ANIM");
        public static ModelFlashAnimation HERO_RESPAWN4_ANIM = create("HERO_RESPAWN4_ANIM");
        public static ModelFlashAnimation HERO_SHAPE = create("HERO_SHAPE");
        public static ModelFlashAnimation HERO_WIN_ANIM = create("HERO_WIN_ANIM");
        public static ModelFlashAnimation MAP_CAVERN = create("MAP_CAVERN");

        /// <summary>
        /// These MAP_ ids share their area and part words with the JSB_MAP files in ModelFlaEnum.
        /// Each is created without a fla, so this class keeps no link from a map animation to its
        /// file.
        /// </summary>
        public static ModelFlashAnimation MAP_INDUSTRY_ENTRY = create("MAP_INDUSTRY_ENTRY");
        public static ModelFlashAnimation MAP_INDUSTRY_PART1 = create("MAP_INDUSTRY_PART1");
        public static ModelFlashAnimation MAP_INDUSTRY_PART2 = create("MAP_INDUSTRY_PART2");
        public static ModelFlashAnimation MAP_INDUSTRY_PART3 = create("MAP_INDUSTRY_PART3");
        public static ModelFlashAnimation MAP_INDUSTRY_PART4 = create("MAP_INDUSTRY_PART4");
        public static ModelFlashAnimation MAP_INDUSTRY_PART5 = create("MAP_INDUSTRY_PART5");

        public static ModelFlashAnimation MAP_PARADISE = create("MAP_PARADISE");
        public static ModelFlashAnimation MAP_PARADISE_ENTRY = create("MAP_PARADISE_ENTRY");
        public static ModelFlashAnimation MAP_PARADISE_NEWGAME = create("MAP_PARADISE_NEWGAME");

        public static ModelFlashAnimation MAP_PROMO_EVENT_ANIM = create("MAP_PROMO_EVENT_ANIM");
        public static ModelFlashAnimation MAP_TUTORIAL_ANIM = create("MAP_TUTORIAL_ANIM");

        public static ModelFlashAnimation MAP_VOLCAN_ENTRY = create("MAP_VOLCAN_ENTRY");
        public static ModelFlashAnimation MAP_VOLCAN_EXIT = create("MAP_VOLCAN_EXIT");
        public static ModelFlashAnimation MAP_VOLCAN_PART1 = create("MAP_VOLCAN_PART1");
        public static ModelFlashAnimation MAP_VOLCAN_PART2 = create("MAP_VOLCAN_PART2");

        /// <summary>
        /// The UI block runs 23 entries before the first break. Like every other entry, each is
        /// appended to ALL in line order when the class's static fields are set.
        /// </summary>
        public static ModelFlashAnimation UI_ASSISTMODE = create("UI_ASSISTMODE");
        public static ModelFlashAnimation UI_AUTOSAVEICON_ANIM = create("UI_AUTOSAVEICON_ANIM");
        public static ModelFlashAnimation UI_AUTOSAVESPLASH_ANIM = create("UI_AUTOSAVESPLASH_ANIM");
        public static ModelFlashAnimation UI_BACKGROUND = create("UI_BACKGROUND");
        public static ModelFlashAnimation UI_BOSS_BAR = create("UI_BOSS_BAR");
        public static ModelFlashAnimation UI_CHALLENGEBOSSWARNING = create("UI_CHALLENGEBOSSWARNING");
        public static ModelFlashAnimation UI_CHALLENGEENDRESULT = create("UI_CHALLENGEENDRESULT");
        public static ModelFlashAnimation UI_CHALLENGEGAMEOVER = create("UI_CHALLENGEGAMEOVER");
        public static ModelFlashAnimation UI_CHALLENGERESULT = create("UI_CHALLENGERESULT");
        public static ModelFlashAnimation UI_CHALLENGESTART = create("UI_CHALLENGESTART");
        public static ModelFlashAnimation UI_CHEAT_DETECTED = create("UI_CHEAT_DETECTED");
        public static ModelFlashAnimation UI_CREDITSPARTY = create("UI_CREDITSPARTY");
        public static ModelFlashAnimation UI_ENDDEMO_ANIM = create("UI_ENDDEMO_ANIM");
        public static ModelFlashAnimation UI_FOREGROUND = create("UI_FOREGROUND");
        public static ModelFlashAnimation UI_GAMEOVER_ANIM = create("UI_GAMEOVER_ANIM");
        public static ModelFlashAnimation UI_GAMEOVER_FAKETILLITSOVER = create("UI_GAMEOVER_FAKETILLITSOVER");
        public static ModelFlashAnimation UI_GAMEOVERNO_ANIM = create("UI_GAMEOVERNO_ANIM");
        public static ModelFlashAnimation UI_INGAME_ANIM = create("UI_INGAME_ANIM");
        public static ModelFlashAnimation UI_INGAMELEVELCREDITS_ANIM = create("UI_INGAMELEVELCREDITS_ANIM");
        public static ModelFlashAnimation UI_INTRO_02_PRINOMEX = create("UI_INTRO_02_PRINOMEX");
        public static ModelFlashAnimation UI_LIVES_ANIM = create("UI_LIVES_ANIM");
        public static ModelFlashAnimation UI_LOADING_WITH_TIPS = create("UI_LOADING_WITH_TIPS");
        public static ModelFlashAnimation UI_LOBBYSTART = create("UI_LOBBYSTART");

        /// <summary>
        /// The main menu screens take seven consecutive indexes in ALL; nothing here ties them to
        /// the JSB_INTERFACES flas listed in ModelFlaEnum.LIST_MAINMENU.
        /// </summary>
        public static ModelFlashAnimation UI_MAINMENU_02 = create("UI_MAINMENU_02");
        public static ModelFlashAnimation UI_MAINMENU_CHALLENGE = create("UI_MAINMENU_CHALLENGE");
        public static ModelFlashAnimation UI_MAINMENU_LOBBY = create("UI_MAINMENU_LOBBY");
        public static ModelFlashAnimation UI_MAINMENU_PRACTICEMODE = create("UI_MAINMENU_PRACTICEMODE");
        public static ModelFlashAnimation UI_MAINMENU_PRACTICE_DIFFPOPUP = create("UI_MAINMENU_PRACTICE_DIFFPOPUP");
        public static ModelFlashAnimation UI_MAINMENU_STORYSELECT_ANIM = create("UI_MAINMENU_STORYSELECT_ANIM");
        public static ModelFlashAnimation UI_MAINMENU_TRANSITION = create("UI_MAINMENU_TRANSITION");

        public static ModelFlashAnimation UI_MAP_ANIM = create("UI_MAP_ANIM");
        public static ModelFlashAnimation UI_NEWPLAYER_ANIM = create("UI_NEWPLAYER_ANIM");

        /// <summary>
        /// The seven OPTIONS entries are ordinary registered entries; they can be looked up by id
        /// like the rest.
        /// </summary>
        public static ModelFlashAnimation UI_OPTIONS_ADVANCED_ANIM = create("UI_OPTIONS_ADVANCED_ANIM");
        public static ModelFlashAnimation UI_OPTIONS_CASUALMODE = create("UI_OPTIONS_CASUALMODE");
        public static ModelFlashAnimation UI_OPTIONS_CONTROLS_ANIM = create("UI_OPTIONS_CONTROLS_ANIM");
        public static ModelFlashAnimation UI_OPTIONS_CONTROLS_SIMPLE_ANIM = create("UI_OPTIONS_CONTROLS_SIMPLE_ANIM");
        public static ModelFlashAnimation UI_OPTIONS_CREDITS_ANIM = create("UI_OPTIONS_CREDITS_ANIM");
        public static ModelFlashAnimation UI_OPTIONS_PANELDEBUG = create("UI_OPTIONS_PANELDEBUG");
        public static ModelFlashAnimation UI_OPTIONS_SETTINGS_ANIM = create("UI_OPTIONS_SETTINGS_ANIM");

        /// <summary>
        /// UI_OPTIONSDEBUG and UI_OPTIONS_PANELDEBUG above are distinct ids, one with the
        /// underscore after OPTIONS and one without.
        /// </summary>
        public static ModelFlashAnimation UI_OPTIONSDEBUG = create("UI_OPTIONSDEBUG");
        public static ModelFlashAnimation UI_OPTIONSMAP_ANIM = create("UI_OPTIONSMAP_ANIM");
        public static ModelFlashAnimation UI_OPTIONSNEW_ANIM = create("UI_OPTIONSNEW_ANIM");
        public static ModelFlashAnimation UI_PARTYLVLUP = create("UI_PARTYLVLUP");
        public static ModelFlashAnimation UI_PAUSENEW_ANIM = create("UI_PAUSENEW_ANIM");
        public static ModelFlashAnimation UI_PLAYLISTENDRESULT = create("UI_PLAYLISTENDRESULT");
        public static ModelFlashAnimation UI_PLAYLISTRESULT = create("UI_PLAYLISTRESULT");
        public static ModelFlashAnimation UI_PLAYLISTSTART = create("UI_PLAYLISTSTART");
        public static ModelFlashAnimation UI_POPUPASSISTMODE = create("UI_POPUPASSISTMODE");
        public static ModelFlashAnimation UI_POPUPCOMPLETEGAME = create("UI_POPUPCOMPLETEGAME");
        public static ModelFlashAnimation UI_POPUPNEW_ANIM = create("UI_POPUPNEW_ANIM");
        public static ModelFlashAnimation UI_POPUPNEWCONTROLLER_ANIM = create("UI_POPUPNEWCONTROLLER_ANIM");
        public static ModelFlashAnimation UI_POPUPOKONLY_ANIM = create("UI_POPUPOKONLY_ANIM");
        public static ModelFlashAnimation UI_POPUPOKONLYNETWORK = create("UI_POPUPOKONLYNETWORK");
        public static ModelFlashAnimation UI_POPUPUNLOCKREWARD = create("UI_POPUPUNLOCKREWARD");
        public static ModelFlashAnimation UI_TEST_BEAT_POINTS = create("UI_TEST_BEAT_POINTS");
        public static ModelFlashAnimation UI_TUTORIAL_ANIM = create("UI_TUTORIAL_ANIM");

        /// <summary>
        /// The two UI_VOTE_SONG ids and the wait id are separate from the FX_UI_VOTE entries, which
        /// carry the song numbers.
        /// </summary>
        public static ModelFlashAnimation UI_VOTE_SONG_ANIM = create("UI_VOTE_SONG_ANIM");
        public static ModelFlashAnimation UI_VOTE_SONG_TUTO_ANIM = create("UI_VOTE_SONG_TUTO_ANIM");
        public static ModelFlashAnimation UI_VOTE_WAIT_ANIM = create("UI_VOTE_WAIT_ANIM");

        public static ModelFlashAnimation UI_WARNING_ANIM = create("UI_WARNING_ANIM");
        /// <summary>
        /// This is the last create call, so its entry has the highest index in ALL. A lookup of its
        /// id compares against every earlier entry first, and an unknown id makes the same full
        /// walk before NULL comes back.
        /// </summary>
        public static ModelFlashAnimation VOLCANO_BLUE_SPIKES = create("VOLCANO_BLUE_SPIKES");

        /// <summary>
        /// Choices offered by the spawns that pick an appear visual. Declared after the entries they hold,
        /// since static fields are set in textual order.
        /// </summary>
        public static VectorFlash<ModelBase> ALL_APPEAR = new VectorFlash<ModelBase>(new ModelBase[] { ENEMY_APPEAR_SQUARE_PRE_PARADISE_1_ANIM, ENEMY_APPEAR_SQUARE_PRE_PARADISE_2_ANIM, ENEMY_APPEAR_ROUND_SPIKES_1 });
        /// <summary>
        /// This list is built after every create call, from a fresh array of three existing fields,
        /// and is a different object from ALL. The spikes keep their place in ALL, and this list
        /// only gathers them for the spawns that choose among them.
        /// </summary>
        public static VectorFlash<ModelBase> ALL_ROUND_SPIKES = new VectorFlash<ModelBase>(new ModelBase[] { ENEMY_ROUND_SPIKES_ANIM, ENEMY_ROUND_SPIKES_3_ANIM, ENEMY_ROUND_SPIKES_10_ANIM });

        /// <summary>
        /// All the data here is static, so an instance holds nothing, and no code shown needs one
        /// to use the registry.
        /// </summary>
        public ModelFlashAnimationEnum()
        {
        }

        /// <summary>
        /// create is public, so calls from elsewhere append after VOLCANO_BLUE_SPIKES. It checks
        /// nothing: a second call with an id already registered adds a second entry that getFromId
        /// can never return, because the first match wins. When no fla is passed, modelFla defaults
        /// to null, which every call above uses but one.
        /// </summary>
        public static ModelFlashAnimation create(string id, Assets.Plugins.Eldemex.ModelFla modelFla = null)
        {
            // The model receives the fla as given, including null, and create makes no check on
            // it.
            ModelFlashAnimation model = new ModelFlashAnimation(id, modelFla);
            // push appends at the end, so an entry's index equals the number of create calls
            // before it: EMPTY gets 0, ANIM_EVILPLANT_IDLE 1. If ALL were still unset here, this
            // call would throw a NullReferenceException during static setup. The runtime reports
            // that as a TypeInitializationException, and every later use of the class fails with
            // it.
            ALL.push(model);
            // The returned object is the one just pushed, so each field and its slot in ALL are
            // the same instance.
            return model;
        }
        //========================================================
        //FCTS
        //========================================================
        public static ModelFlashAnimation getFromId(string id)
        {
            // This is a linear scan from index 0, so the cost grows with an entry's position.
            // BOSS_1_ARM_ANIM at index 5 is found on the sixth comparison, and a miss costs one
            // comparison per entry.
            for (int i = 0; i < ALL.length; i++)
            {
                ModelFlashAnimation model = ALL[i];
                // Ids match whole and exactly: string equality here is ordinal and case-sensitive,
                // with no trimming or prefix match. "HERO_ANIM " with a trailing space, or
                // "Hero_Anim", finds nothing.
                if (id == model.id)
                {
                    // The first match ends the search, so with duplicate ids the earliest entry in
                    // ALL always wins.
                    return model;
                }
            }
            // A miss returns the shared NULL object, not null, so the call itself never hands back
            // a null reference. Callers detect a miss by comparing against
            // ModelFlashAnimationEnum.NULL.
            return NULL;
        }
    }
}
