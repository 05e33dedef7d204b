/*
 * Checks the main menu and where each entry leads. It also checks how Today chooses between the
 * placement test, the workout and the trial-expired page, and that progress survives a restart but
 * not a corrupted state file. An unhandled exception must lead to a mail draft for a bug report.
 */
using System.IO;
using System.IO.IsolatedStorage;
using TwoHundredSitups;
using TwoHundredSitups.Data;
using Xunit;
using static Tests.Phone;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTheMainMenu()
        {
            Assert.Equal("== /Views/MainView.xaml ==\nSix weeks of situps\n[1] Today\n[2] Statistics\n[3] Settings\n[4] Tips\n",
                Start(new StateKeeper(), "").Replace("\r", ""));
        }

        [Fact]
        public void TodayOpensPlacementTestTrialExpiredOrWorkout()
        {
            // Today opens the placement test for a fresh StateKeeper and the workout at week index
            // 1, even in trial. At week index 2 it opens the workout only with a full licence;
            // otherwise it shows the expired page, whose Buy button opens the store.
            Assert.StartsWith("== /Views/InitialTestView.xaml", Last(Start(new StateKeeper(), "tap 1")));
            Assert.StartsWith("== /Views/TodaysProgramView.xaml", Last(Start(Placed(week: 1), "tap 1")));
            Assert.StartsWith("== /Views/TodaysProgramView.xaml", Last(Start(Placed(week: 2), "tap 1", trial: false)));
            var expired = Last(Start(Placed(week: 2), "tap 1"));
            Assert.Contains("Trial expired\n" + App.Strings.TrialExpiredView_Line1 + "\n" + App.Strings.TrialExpiredView_Line2 + "\n[1] Buy", expired);
            Assert.Contains("== store page ==\nApplications: this app", Last(Start(Placed(week: 2), "tap 1\ntap 1")));
        }

        [Fact]
        public void MenuOpensStatisticsSettingsAndTips()
        {
            var output = Start(new StateKeeper(), "tap 2\nback\ntap 3\nback\ntap 4");
            Assert.Contains("== /Views/LogsAndGraphsView.xaml", output);
            Assert.Contains("== /Views/SettingsView.xaml", output);
            var tips = Last(output);
            Assert.StartsWith("== /Views/TipsView.xaml ==\nTips\n", tips);
            Assert.Contains(App.Strings.TipsView_Line1 + "\n", tips);
            Assert.EndsWith(App.Strings.TipsView_Line10 + "\n", tips);
            // The header line, the title, ten tip lines and the empty piece after the last newline
            // make 13 parts.
            Assert.Equal(13, tips.Split('\n').Length);
        }

        [Fact]
        public void ProgressIsWrittenAndReadBack()
        {
            var state = Placed(week: 1, day: 1, level: 2, sound: true);
            state.Workouts.Add(new Workout { Week = 2, Day = 2, Level = 2 });
            state.Workouts[0].Sets.Add(new WorkoutSet { SetNumber = 1, Repetitions = 40 });
            Start(state, "");
            var read = App.StateKeeper;
            Assert.Equal((-1, 1, 1, 2, true), (read.CurrentSet, read.Week, read.Day, read.Level, read.SoundSignal));
            Assert.Equal(40, Assert.Single(Assert.Single(read.Workouts).Sets).Repetitions);
            // Restart reads the stored state back, and Today shows the stored indexes plus one.
            Assert.Contains("Week 2 day 2", Last(Restart("tap 1")));

            // Writing a single byte over the stored state file makes it unreadable, and the next
            // read of App.StateKeeper gives the unplaced CurrentSet of -2.
            using (var store = IsolatedStorageFile.GetUserStoreForApplication())
            using (var file = store.CreateFile(Path.Combine(App.Strings.IsolatedStorageName, "state")))
                file.WriteByte(42);
            Assert.Equal(-2, App.StateKeeper.CurrentSet);
        }

        [Fact]
        public void UnhandledExceptionOffersABugReport()
        {
            // Level 3 makes Today throw IndexOutOfRangeException; answering ok to the report offer
            // opens the mail draft.
            var report = Last(Start(Placed(level: 3), "tap 1\nok"));
            Assert.StartsWith("== mail draft ==\nTo: bugreports@mail.example\nSubject: [BugReport] trouble with Situps app\n", report);
            Assert.Contains("System.IndexOutOfRangeException", report);
            // After cancel, the app goes on and shows the main menu again.
            Assert.StartsWith("== /Views/MainView.xaml", Last(Restart("tap 1\ncancel")));
        }
    }
}
