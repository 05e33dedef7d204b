/*
 * Plain data holder pairing a set number with its repetition count.
 */
namespace TwoHundredSitups.Data
{
    public class WorkoutSet
    {
        public int Repetitions { get; set; }

        public int SetNumber { get; set; }
    }
}
