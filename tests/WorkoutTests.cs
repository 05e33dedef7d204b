/*
 * Runs the placement test and whole workouts through the screen and checks what they leave in
 * App.StateKeeper: the placed week and level, the logged sets, and how the week, day and program
 * completion advance. Counts typed on the placement and review pages are validated. The workout
 * page plays a sound after a rest only when the signal is on.
 */
using System.Linq;
using TwoHundredSitups;
using TwoHundredSitups.Data;
using WindowsPhone;
using Xunit;
using static Tests.Phone;

namespace Tests
{
    public class WorkoutTests
    {
        [Theory]
        [InlineData(10, 0, 0)]
        [InlineData(11, 0, 1)]
        [InlineData(30, 0, 2)]
        [InlineData(31, 2, 1)]
        [InlineData(41, 2, 2)]
        public void PlacementTestPlacesWeekAndLevelByCount(int count, int week, int level)
        {
            // type 1 N enters N into text box 1 and tap 2 submits it. The cases show 30 as the
            // last count placed in week index 0 and 31 as the first placed in week index 2.
            Assert.StartsWith("== /Views/MainView.xaml", Last(Start(new StateKeeper(), "tap 1\ntype 1 " + count + "\ntap 2")));
            var state = App.StateKeeper;
            Assert.Equal((-1, count, week, level), (state.CurrentSet, state.NumberOfPushups, state.Week, state.Level));
        }

        [Theory]
        [InlineData("0")]
        [InlineData("abc")]
        public void PlacementTestRejectsZeroAndText(string count)
        {
            var page = Last(Start(new StateKeeper(), "tap 1\ntype 1 " + count + "\ntap 2"));
            Assert.StartsWith("== /Views/InitialTestView.xaml", page);
            Assert.Contains(App.Strings.InitialTestView_Validation, page);
            // A refused count keeps the placement page open and leaves the state unplaced, with
            // CurrentSet at -2.
            Assert.Equal(-2, App.StateKeeper.CurrentSet);
        }

        [Fact]
        public void WorkoutRunsThroughRestsToTheReview()
        {
            var page = Last(Start(Placed(sound: true), "tap 1"));
            // Week index 0, day 0, level 0 plans the sets 3, 4, 3, 3 and 5, which total 18, the
            // first Planned point on the chart.
            Assert.Contains("Week 1 day 1\nSets:\n[1] (o) 3 (disabled)\n[2] ( ) 4 (disabled)\n[3] ( ) 3 (disabled)\n[4] ( ) 3 (disabled)\n[5] ( ) 5 (disabled)\nDo 3 situps\n[6] Done", page);
            Assert.Contains("Rest for 60 seconds\nDo 4 situps\n[6] Ready", Last(Screen.Run("tap 6")));
            // The rest counts down from 60 seconds; one more second returns to Done for set 2 and
            // plays the sound, since Placed(sound: true) was used.
            Assert.Contains("Rest for 1 seconds", Last(Screen.Run("wait 59")));
            page = Last(Screen.Run("wait 1"));
            Assert.Contains("[2] (o) 4 (disabled)", page);
            Assert.Contains("Do 4 situps\n[6] Done\n(sound playing)", page);
            // Each set takes two taps on button 6: Done starts the rest, and Ready ends it without
            // waiting.
            Assert.Contains("[3] (o) 3 (disabled)\n[4] ( ) 3 (disabled)\n[5] ( ) 5 (disabled)\nDo 3 situps\n[6] Done", Last(Screen.Run("tap 6\ntap 6")));
            Assert.Contains("Workout complete!\n[6] Done", Last(Screen.Run("tap 6\ntap 6\ntap 6\ntap 6\ntap 6")));
            // After the fifth Done, one more tap opens the review with the planned counts filled
            // in.
            Assert.Contains("Set 1 [1] text box: 3\nSet 2 [2] text box: 4\nSet 3 [3] text box: 3\nSet 4 [4] text box: 3\nSet 5 [5] text box: 5\n[6] Save", Last(Screen.Run("tap 6")));

            foreach (var wrong in new[] { "0", "300" })
            {
                // Both 0 and 300 are refused: the review page stays open and nothing is logged.
                page = Last(Screen.Run("type 1 " + wrong + "\ntap 6"));
                Assert.StartsWith("== /Views/ReviewWorkoutView.xaml", page);
                Assert.Contains(App.Strings.InitialTestView_Validation, page);
                Assert.Empty(App.StateKeeper.Workouts);
            }
            Assert.StartsWith("== /Views/MainView.xaml", Last(Screen.Run("type 1 7\ntap 6")));
            var state = App.StateKeeper;
            var workout = Assert.Single(state.Workouts);
            // Typing 7 for set 1 replaces its planned 3, so the total is 18-3+7=22; Today then
            // moves on to day 2.
            Assert.Equal((0, 0, 0, 22), (workout.Week, workout.Day, workout.Level, workout.Sets.Sum(s => s.Repetitions)));
            Assert.Contains("Week 1 day 2", Last(Screen.Run("tap 1")));
        }

        [Fact]
        public void NoSoundWithTheSignalOff()
        {
            Assert.DoesNotContain("(sound playing)", Start(Placed(), "tap 1\ntap 6\ntap 6"));
        }

        [Fact]
        public void ReviewAfterDayThreeMovesToTheNextWeek()
        {
            // Workout(5) makes ten taps on button 6: Done and Ready for four sets, Done for the
            // fifth, and one tap to open the review. The final tap 6 saves it. Day index 2 then
            // rolls over to week index 1, day 0, while the log keeps week 0, day 2.
            Assert.StartsWith("== /Views/MainView.xaml", Last(Start(Placed(day: 2), "tap 1\n" + Workout(5) + "tap 6")));
            var state = App.StateKeeper;
            Assert.Equal((1, 0, 0, 2), (state.Week, state.Day, state.Workouts[0].Week, state.Workouts[0].Day));
        }

        [Fact]
        public void LastWorkoutCompletesTheProgram()
        {
            // Week index 5, day index 2 is the last workout. Its nine sets move the action button
            // to 10, and a full licence is needed because trial stops at week index 2.
            var page = Last(Start(Placed(week: 5, day: 2), "tap 1\n" + Workout(9) + "tap 10", trial: false));
            Assert.Equal("== /Views/ProgramCompletedView.xaml ==\nProgram completed\n" + App.Strings.ProgramCompletedView_Line + "\n[1] Done\n", page);
            // Completing the program sets week and day back to 0.
            Assert.Equal((0, 0), (App.StateKeeper.Week, App.StateKeeper.Day));
            Assert.StartsWith("== /Views/MainView.xaml", Last(Screen.Run("tap 1")));
        }
    }
}
