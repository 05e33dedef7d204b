/*
 * Supplies the daily repetition plan and rest periods. GetWorkout picks one of eighteen set tables
 * by week and day, then reads one column by level. GetRestTime reads a fixed grid. Both throw
 * IndexOutOfRangeException for arguments outside their tables.
 */
using System.Collections.Generic;

namespace TwoHundredSitups.Data
{
    public class TrainingProgram
    {
        private readonly int[,] restTime = new int[,]
                                               {
                                                   { 60,60,60 },
                                                   { 60,60,60 },
                                                   { 60,60,60 },
                                                   { 60,60,60 },
                                                   { 60,45,45 },
                                                   { 60,45,45 },
                                               };

        /// <summary>
        /// Both indices are zero-based into the six-row, three-column restTime grid. For example,
        /// GetRestTime(4, 1) reads row 4, column 1 and returns 45.
        /// </summary>
        public int GetRestTime(int week, int set)
        {
            return restTime[week, set];
        }

        public List<int> GetWorkout(int week, int day, int level)
        {
            // Arguments are one-based, and the index assumes three days per week. Week 2, day 3
            // gives (2-1)*3 + (3-1) = 5, which is the sixth table.
            var workoutIndex = (week - 1) * 3 + (day - 1);
            var table = _repetitions[workoutIndex];

            var result = new List<int>();

            // GetUpperBound(0) is the last row index, and each row is one set. The list length
            // therefore follows the table, giving five, eight or nine sets.
            for (var i = 0; i <= table.GetUpperBound(0); i++)
            {
                // Columns are levels 1 to 3, hence level - 1. For week 1, day 1, level 1 the
                // result is 3, 4, 3, 3, 5.
                result.Add(table[i, level - 1]);
            }

            return result;
        }

        /// <summary>
        /// Eighteen tables in week-then-day order, so index 0 is week 1, day 1. Each table has one
        /// row per set and three level columns.
        /// </summary>
        private readonly int[][,] _repetitions = new[] {
            new int[,] { { 3,8,13 }, { 4,8,16 }, { 3,5,9 }, { 3,5,9 }, { 5,7,13 } },
            new int[,] { { 5,8,13 }, { 5,11,16 }, { 3,8,13 }, { 5,8,13 }, { 5,9,16 } },
            new int[,] { { 5,11,15 }, { 6,13,20 }, { 5,10,13 }, { 5,10,13 }, { 7,13,18 } },
            new int[,] { { 6,13,19 }, { 8,15,19 }, { 5,11,13 }, { 5,11,13 }, { 8,15,20 } },
            new int[,] { { 6,13,19 }, { 8,16,22 }, { 5,13,16 }, { 5,13,16 }, { 10,18,23 } },
            new int[,] { { 7,16,22 }, { 11,18,22 }, { 7,13,19 }, { 7,13,19 }, { 11,21,27 } },
            new int[,] { { 13,16,19 }, { 16,22,24 }, { 10,17,19 }, { 10,17,19 }, { 13,22,27 } },
            new int[,] { { 13,19,27 }, { 16,25,34 }, { 11,19,21 }, { 11,19,21 }, { 16,25,34 } },
            new int[,] { { 15,22,30 }, { 18,29,38 }, { 13,20,27 }, { 13,21,27 }, { 18,29,40 } },
            new int[,] { { 16,24,29 }, { 19,30,34 }, { 15,22,29 }, { 13,22,29 }, { 22,34,43 } },
            new int[,] { { 19,27,34 }, { 22,34,40 }, { 16,27,34 }, { 16,27,34 }, { 24,38,49 } },
            new int[,] { { 22,31,40 }, { 24,38,45 }, { 18,31,40 }, { 18,31,40 }, { 27,45,54 } },
            new int[,] { { 23,38,49 }, { 27,47,54 }, { 21,34,40 }, { 21,30,32 }, { 27,47,54 } },
            new int[,] { { 13,24,27 }, { 13,24,27 }, { 18,27,32 }, { 18,27,32 }, { 13,19,24 }, { 13,19,24 }, { 13,22,30 }, { 34,54,63 } },
            new int[,] { { 16,23,27 }, { 16,23,27 }, { 20,27,32 }, { 20,27,32 }, { 16,23,27 }, { 16,23,27 }, { 13,27,36 }, { 40,60,67 } },
            new int[,] { { 34,54,63 }, { 40,67,76 }, { 27,34,47 }, { 20,31,40 }, {54,67,76} },
            new int[,] { { 19,27,30 }, { 19,27,30 }, { 21,31,40 }, { 21,31,40 }, { 19,27,32 }, { 19,27,32 }, { 13,24,29 }, { 13,24,29 }, {59,72,81} },
            new int[,] { { 18,30,35 }, { 18,30,35 }, { 23,40,45 }, { 23,40,45 }, { 22,31,35 }, { 22,31,35 }, { 19,24,30 }, { 19,24,30 }, {67,81,100} },
        };
    }
}
