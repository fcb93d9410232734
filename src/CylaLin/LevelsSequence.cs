/*
 * Holds fixed, ordered lists of levels and answers lookups against them. GetPassableLevelsSequence
 * builds the main ordered array. GetNextPassableSummary and GetPassableLevelIndex each rebuild
 * that array and search it by comparing the filename field, so a summary can be located without
 * sharing object references. No state is kept between calls, because every lookup starts from a
 * freshly built array. GetEndlessLevelsSequence supplies a separate one-entry list in the same
 * form.
 */
using UnityEngine;

using CylaLin;

namespace CylaLin
{
    /// <summary>
    /// Only static members are declared, so callers use the class name directly and no component
    /// instance is needed for any lookup.
    /// </summary>
    public class LevelsSequence : MonoBehaviour
    {
        /// <summary>
        /// Returns a new array of new LevelSummary objects on every call. Callers may change the
        /// result without affecting later calls, and summaries from separate calls are distinct
        /// objects that have to be matched by filename rather than by reference. Position in the
        /// array is the order the lookups below follow.
        /// </summary>
        public static LevelSummary[] GetPassableLevelsSequence()
        {
            // Each entry passes the same identifier string as its first and fourth argument. The
            // third and fifth arguments carry the same title, the third split with \n and the
            // fifth on one line. The second argument never decreases down the list: it runs 0,
            // then 50, 80, 100, 120, 140, 160, 180 and 200, in blocks separated by blank lines.
            // Inserting or reordering entries shifts the index and the next-entry result for every
            // level after that point.
            LevelSummary[] _seq = new LevelSummary[]
            { 
                new LevelSummary("plvl_straign_outta_cooptown", 0, "STRAIGHT OUTTA\nCOOPTOWN", "plvl_straign_outta_cooptown", "STRAIGHT OUTTA COOPTOWN"),

    			new LevelSummary("plvl_long_line", 50, "LONG LINE", "plvl_long_line", "LONG LINE"),
    			new LevelSummary("plvl_meet_the_box", 50, "MEET THE BOX", "plvl_meet_the_box", "MEET THE BOX"),
			    new LevelSummary("plvl_fall_of_cock", 50, "FALL OF COCK", "plvl_fall_of_cock", "FALL OF COCK"),
			    new LevelSummary("plvl_calm_your_flip", 50, "CALM YOUR FLIP", "plvl_calm_your_flip", "CALM YOUR FLIP"),
			    new LevelSummary("plvl_the_art_of_waiting", 50, "THE ART\nOF WAITING", "plvl_the_art_of_waiting", "THE ART OF WAITING"),
			    new LevelSummary("plvl_meet_the_box_double_trouble", 50, "MEET THE BOX\nDOUBLE TROUBLE", "plvl_meet_the_box_double_trouble", "MEET THE BOX DOUBLE TROUBLE"),
			    new LevelSummary("plvl_longboard", 50, "LONGBOARD", "plvl_longboard", "LONGBOARD"),

			    new LevelSummary("plvl_cozy_place", 80, "COZY PLACE", "plvl_cozy_place", "COZY PLACE"),
			    new LevelSummary("plvl_not_too_high", 80, "NOT TOO HIGH", "plvl_not_too_high", "NOT TOO HIGH"),
			    new LevelSummary("plvl_dizzy_landing", 80, "DIZZY LANDING", "plvl_dizzy_landing", "DIZZY LANDING"),
			    new LevelSummary("plvl_meet_the_box_revenge", 80, "BOX'S REVENGE", "plvl_meet_the_box_revenge", "BOX'S REVENGE"),
			    new LevelSummary("plvl_up_to_hill", 80, "UP TO HILL", "plvl_up_to_hill", "UP TO HILL"),
			    new LevelSummary("plvl_up_up_and_away", 80, "UP UP AND AWAY", "plvl_up_up_and_away", "UP UP AND AWAY"),
			    new LevelSummary("plvl_gap_is_all_you_need", 80, "GAP IS ALL\nYOU NEED", "plvl_gap_is_all_you_need", "GAP IS ALL YOU NEED"),

			    new LevelSummary("plvl_lil_hills", 100, "LIL HILLS", "plvl_lil_hills", "LIL HILLS"),
			    new LevelSummary("plvl_sharpy_danger", 100, "SHARPY DANGER", "plvl_sharpy_danger", "SHARPY DANGER"),
			    new LevelSummary("plvl_box_has_been_planted", 100, "BOX HAS\nBEEN PLANTED", "plvl_box_has_been_planted", "BOX HAS BEEN PLANTED"),
			    new LevelSummary("plvl_histogram", 100, "HISTOGRAM", "plvl_histogram", "HISTOGRAM"),
			    new LevelSummary("plvl_saw_you_next_time", 100, "SAW YOU\nNEXT TIME", "plvl_saw_you_next_time", "SAW YOU NEXT TIME"),
			    new LevelSummary("plvl_meet_trampoline", 100, "MEET\nTRAMPOLINE", "plvl_meet_trampoline", "MEET TRAMPOLINE"),
			    new LevelSummary("pvlv_pretty_simple", 100, "PRETTY SIMPLE", "pvlv_pretty_simple", "PRETTY SIMPLE"),
			    new LevelSummary("plvl_chillout", 100, "CHILLOUT", "plvl_chillout", "CHILLOUT"),
			    new LevelSummary("plvl_air_control", 100, "AIR CONTROL", "plvl_air_control", "AIR CONTROL"),
			    new LevelSummary("plvl_dodge_the_saw", 100, "DODGE THE SAW", "plvl_dodge_the_saw", "DODGE THE SAW"),
			    new LevelSummary("plvl_one_long_jump", 100, "ONE LONG JUMP", "plvl_one_long_jump", "ONE LONG JUMP"),
			    new LevelSummary("plvl_dont_slice_chickens", 100, "DON'T SLICE\nCHICKENS", "plvl_dont_slice_chickens", "DON'T SLICE CHICKENS"),
			    new LevelSummary("plvl_over_the_wall", 100, "OVER THE WALL", "plvl_over_the_wall", "OVER THE WALL"),
			    
			    new LevelSummary("plvl_downstairs", 120, "DOWNSTAIRS", "plvl_downstairs", "DOWNSTAIRS"),
			    new LevelSummary("plvl_explosive_yard", 120, "EXPLOSIVE YARD", "plvl_explosive_yard", "EXPLOSIVE YARD"),
			    new LevelSummary("plvl_from_the_abyss", 120, "FROM THE ABYSS", "plvl_from_the_abyss", "FROM THE ABYSS"),
			    new LevelSummary("plvl_hills_revenge", 120, "HILL'S REVENGE", "plvl_hills_revenge", "HILL'S REVENGE"),
			    new LevelSummary("plvl_bomb_has_been_planted", 120, "BOMB HAS\nBEEN PLANTED", "plvl_bomb_has_been_planted", "BOMB HAS BEEN PLANTED"),

			    new LevelSummary("plvl_abyss", 140, "ABYSS", "plvl_abyss", "ABYSS"),
			    new LevelSummary("plvl_jump_by_jump", 140, "JUMP BY JUMP", "plvl_jump_by_jump", "JUMP BY JUMP"),
			    new LevelSummary("plvl_hiking", 140, "HIKING", "plvl_hiking", "HIKING"),
			    new LevelSummary("plv_jump_to_survive", 140, "JUMP\nTO SURVIVE", "plv_jump_to_survive", "JUMP TO SURVIVE"),
			    new LevelSummary("plv_kfc", 140, "KFC", "plv_kfc", "KFC"),
			    new LevelSummary("plvl_learning_curve", 140, "LEARNING CURVE", "plvl_learning_curve", "LEARNING CURVE"),
			    new LevelSummary("plvl_mined_bridge", 140, "MINED BRIDGE", "plvl_mined_bridge", "MINED BRIDGE"),
			    new LevelSummary("plvl_mountain_trail", 140, "MOUNTAIN TRAIL", "plvl_mountain_trail", "MOUNTAIN TRAIL"),
			    new LevelSummary("plvl_jump_and_fun", 140, "JUMP AND FUN", "plvl_jump_and_fun", "JUMP AND FUN"),
			    new LevelSummary("plvl_choose_your_way", 140, "CHOOSE YOUR\nWAY", "plvl_choose_your_way", "CHOOSE YOUR WAY"),
			    new LevelSummary("plvl_far_far_away", 140, "FAR FAR AWAY", "plvl_far_far_away", "FAR FAR AWAY"),

			    new LevelSummary("plvl_watch_your_way", 160, "WATCH YOUR\nHEAD", "plvl_watch_your_way", "WATCH YOUR HEAD"),
			    new LevelSummary("plvl_double_wall", 160, "DOUBLE WALL", "plvl_double_wall", "DOUBLE WALL"),
			    new LevelSummary("plvl_forgotten_mines", 160, "FORGOTTEN\nMINES", "plvl_forgotten_mines", "FORGOTTEN MINES"),
			    new LevelSummary("plvl_jump_get_some", 160, "JUMP GET SOME", "plvl_jump_get_some", "JUMP GET SOME"),
			    new LevelSummary("plvl_climb_up", 160, "CLIMB UP", "plvl_climb_up", "CLIMB UP"),
			    new LevelSummary("plvl_unstable_way", 160, "UNSTABLE WAY", "plvl_unstable_way", "UNSTABLE WAY"),
			    new LevelSummary("plvl_two_ways_to_glory", 160, "TWO WAYS\nTO GLORY", "plvl_two_ways_to_glory", "TWO WAYS TO GLORY"),
			    new LevelSummary("plvl_boxy_boxes", 160, "BOXY BOXES", "plvl_boxy_boxes", "BOXY BOXES"),
			    
			    new LevelSummary("plvl_breachy_door", 180, "BREACHY DOOR", "plvl_breachy_door", "BREACHY DOOR"),
			    new LevelSummary("plvl_bounce_up", 180, "BOUNCE UP", "plvl_bounce_up", "BOUNCE UP"),
			    new LevelSummary("hlvl_smashy_wall", 180, "SMASHY WALL", "hlvl_smashy_wall", "SMASHY WALL"),
			    new LevelSummary("plvl_between_blades", 180, "BETWEEN BLADES", "plvl_between_blades", "BETWEEN BLADES"),
			    new LevelSummary("plvl_hardy_plank", 180, "HARDY PLANK", "plvl_hardy_plank", "HARDY PLANK"),
			    new LevelSummary("plvl_newtons_wall", 180, "NEWTON'S WALL", "plvl_newtons_wall", "NEWTON'S WALL"),
			    new LevelSummary("plvl_circular_massacre", 180, "CIRCULAR\nMASSACRE", "plvl_circular_massacre", "CIRCULAR MASSACRE"),

			    new LevelSummary("plvl_high_jump", 200, "HIGH JUMP", "plvl_high_jump", "HIGH JUMP"),
			    new LevelSummary("plvl_the_journey", 200, "THE JOURNEY", "plvl_the_journey", "THE JOURNEY"),
				new LevelSummary("hlvl_tomb_raider", 200, "TOMB RAIDER", "hlvl_tomb_raider", "TOMB RAIDER"),
				new LevelSummary("plvl_shredder", 200, "SHREDDER", "plvl_shredder", "SHREDDER"),
				new LevelSummary("hlvl_bomb_sweet_bomb", 200, "BOMB\nSWEET BOMB", "hlvl_bomb_sweet_bomb", "BOMB SWEET BOMB"),
				new LevelSummary("plvl_try_smash_repeat", 200, "TRY, SMASH,\nREPEAT", "plvl_try_smash_repeat", "TRY, SMASH, REPEAT"),
			    new LevelSummary("plvl_watch_each_step", 200, "WATCH EACH\nSTEP", "plvl_watch_each_step", "WATCH EACH STEP"),
				new LevelSummary("hlvl_obstacle_course", 200, "OBSTACLE\nCOURSE", "hlvl_obstacle_course", "OBSTACLE COURSE"),
			    new LevelSummary("hlvl_flip_du_soleil", 200, "FLIP\nDU SOLEIL", "hlvl_flip_du_soleil", "FLIP DU SOLEIL"),
			    new LevelSummary("plvl_triple_wall", 200, "TRIPLE WALL", "plvl_triple_wall", "TRIPLE WALL"),
				new LevelSummary("hlvl_the_сircular_issue", 200, "THE CIRCULAR\nISSUE", "hlvl_the_сircular_issue", "THE CIRCULAR ISSUE"),
				new LevelSummary("plvl_whole_chickens_life", 200, "WHOLE\nCHICKEN'S LIFE", "plvl_whole_chickens_life", "WHOLE CHICKEN'S LIFE"),
				new LevelSummary("plvl_workout", 200, "WORKOUT", "plvl_workout", "WORKOUT"),
				new LevelSummary("hlvl_hard_landing", 200, "HARD LANDING", "hlvl_hard_landing", "HARD LANDING"),
				new LevelSummary("plvl_yamakasi", 200, "YAMAKASI", "plvl_yamakasi", "YAMAKASI"),
				new LevelSummary("hlvl_momentum", 200, "MOMENTUM", "hlvl_momentum", "MOMENTUM"),
				new LevelSummary("plvl_boardtrick", 200, "BOARDTRICK", "plvl_boardtrick", "BOARDTRICK"),
				new LevelSummary("plvl_cuboid", 200, "CUBOID", "plvl_cuboid", "CUBOID"),
			    new LevelSummary("plvl_explosive_cock", 200, "EXPLOSIVE\nCOCK", "plvl_explosive_cock", "EXPLOSIVE COCK"),
			    new LevelSummary("plvl_hardswing", 200, "HARDSWING", "plvl_hardswing", "HARDSWING"),
				new LevelSummary("plvl_hidden_bomb", 200, "HIDDEN\nBOMB", "plvl_hidden_bomb", "HIDDEN BOMB"),
				new LevelSummary("plvl_keep_it_low", 200, "KEEP IT\nLOW", "plvl_keep_it_low", "KEEP IT LOW"),
				new LevelSummary("plvl_multiswings", 200, "MULTISWINGS", "plvl_multiswings", "MULTISWINGS"),
				new LevelSummary("plvl_safy_bridge", 200, "SAFY BRIDGE", "plvl_safy_bridge", "SAFY BRIDGE"),
			    new LevelSummary("plvl_under_construction", 200, "UNDER\nCONSTRUCTION", "plvl_under_construction", "UNDER CONSTRUCTION"),
				new LevelSummary("plvl_unsliced", 200, "UNSLICED", "plvl_unsliced", "UNSLICED"),
			    new LevelSummary("plvl_indiana_cocks", 200, "INDIANA\nCOCKS", "plvl_indiana_cocks", "INDIANA COCKS"),
				new LevelSummary("plvl_sharpy_hole", 200, "SHARPY\nHOLE", "plvl_sharpy_hole", "SHARPY HOLE"),
				new LevelSummary("plvl_hard_plank", 200, "HARD PLANK", "plvl_hard_plank", "HARD PLANK"),
				new LevelSummary("plvl_over_the_gates", 200, "OVER\nTHE GATES", "plvl_over_the_gates", "OVER THE GATES"),
				new LevelSummary("plvl_precise_jump", 200, "PRECISE JUMP", "plvl_precise_jump", "PRECISE JUMP"),
				new LevelSummary("plv_triple_towers", 200, "TRIPLE\nTOWERS", "plv_triple_towers", "TRIPLE TOWERS"),
				new LevelSummary("plvl_yamakasi_two", 200, "YAMAKASI\nTWO", "plvl_yamakasi_two", "YAMAKASI TWO"),
				new LevelSummary("plvl_jump_or_die", 200, "JUMP\nOR DIE", "plvl_jump_or_die", "JUMP OR DIE"),
				new LevelSummary("plvl_unstable_bridge", 200, "UNSTABLE\nBRIDGE", "plvl_unstable_bridge", "UNSTABLE BRIDGE"),
				new LevelSummary("plvl_over_the_saws", 200, "OVER...\nTHE SAWS", "plvl_over_the_saws", "OVER... THE SAWS"),
			};
            return _seq;
        }

        /// <summary>
        /// Finds the entry whose filename equals the given summary's and returns the entry right
        /// after it. The search stops at the first match. A missing filename gives null, and so
        /// does a match on the last entry. A null argument throws NullReferenceException when its
        /// filename is read.
        /// </summary>
        public static LevelSummary GetNextPassableSummary(LevelSummary _summary)
        {
            // The whole list is rebuilt here, so each call allocates every entry again, and
            // calling this in a per-frame loop repeats that work each time.
            var _seq = GetPassableLevelsSequence();
            for (int i = 0; i < _seq.Length; i++)
            {
                // The test i + 1 < _seq.Length keeps _seq[i + 1] from being read past the end. For
                // example, a summary matching index 0 returns index 1, and one matching index 1
                // returns index 2. One matching the final entry fails the bounds test there, so
                // the loop finishes without returning.
                if (_seq[i].filename == _summary.filename && i + 1 < _seq.Length && _seq[i + 1] != null)
                    return _seq[i + 1];
            }
            // Reached both when nothing matched and when the match had no successor, so callers
            // get null in either case and must check for it.
            return null;
        }

        /// <summary>
        /// Returns the zero-based position of the first entry whose filename matches. It builds the
        /// same array as GetNextPassableSummary, so both methods agree on ordering.
        /// </summary>
        public static int GetPassableLevelIndex(LevelSummary _summary)
        {
            var _seq = GetPassableLevelsSequence();
            for (int i = 0; i < _seq.Length; i++)
            {
                if (_summary.filename == _seq[i].filename)
                    return i;
            }
            // A filename not in the list also returns 0, the same value as a match on the first
            // entry, so this result alone cannot tell the two apart.
            return 0;
        }


        /// <summary>
        /// Builds a separate one-entry list, again as a fresh array on each call. Its entry passes
        /// 0 as the second argument and the same identifier as its first and fourth arguments, like
        /// the entries above.
        /// </summary>
        public static LevelSummary[] GetEndlessLevelsSequence()
        {
            LevelSummary[] _seq = new LevelSummary[]
            {
    			new LevelSummary("_monoScene_random", 0, "THE LONG WALK", "_monoScene_random", "THE LONG WALK"),
            };
            return _seq;
        }
    }
}
