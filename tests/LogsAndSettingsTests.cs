/*
 * Drives the statistics and settings pages with scripted taps, waits and back presses, then checks
 * the text the screen prints for the last page. Each test starts from a prepared StateKeeper that
 * Start hands to the app. Later Screen.Run calls continue the same session, so their order
 * matters. Some tests then read App.StateKeeper to see what the pages stored.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using TwoHundredSitups;
using TwoHundredSitups.Data;
using TwoHundredSitups.Views;
using WindowsPhone;
using Xunit;
using static Tests.Phone;

namespace Tests
{
    public class LogsAndSettingsTests
    {
        private static readonly DateTime Older = new DateTime(2026, 3, 1), Newer = new DateTime(2026, 3, 3);

        /// <summary>
        /// Two workouts are added with the older one first. The first keeps the default week and
        /// day and logs 3+4=7 repetitions. The second is week index 1, day index 2, with 10+12=22,
        /// and the log shows it as Week 2 day 3.
        /// </summary>
        private static StateKeeper TwoLogged()
        {
            var state = Placed(week: 1);
            state.Workouts.Add(new Workout { Date = Older });
            state.Workouts.Add(new Workout { Date = Newer, Week = 1, Day = 2 });
            foreach (var reps in new[] { 3, 4 })
                state.Workouts[0].Sets.Add(new WorkoutSet { Repetitions = reps });
            foreach (var reps in new[] { 10, 12 })
                state.Workouts[1].Sets.Add(new WorkoutSet { Repetitions = reps });
            return state;
        }

        [Fact]
        public void LogShowsWorkoutsNewestFirst()
        {
            // Newer comes before Older in the log, even though TwoLogged adds Older first.
            Assert.EndsWith("[1] Log (selected)\n[2] Chart\n" + Newer.ToShortDateString() + " Week 2 day 3 Total: 22\n" + Older.ToShortDateString() + " Week 1 day 1 Total: 7\n",
                Last(Start(TwoLogged(), "tap 2")));
        }

        [Fact]
        public void ChartShowsPlannedAndDonePointsAfterItsItemIsSelected()
        {
            // The first tap 2 opens statistics from the menu and the second selects the chart
            // item. The planned series is still absent after 0.09 seconds and appears after 0.01
            // more.
            Assert.DoesNotContain("Planned", Last(Start(TwoLogged(), "tap 2\ntap 2\nwait 0.09")));
            var chart = Last(Screen.Run("wait 0.01"));
            Assert.Contains("\nPlanned: 1=18 2=23 3=28 4=32 5=34 6=43 ", chart);
            // Done points follow the plan's position: week index 0 day 0 is point 1, and week
            // index 1 day 2 is point 6, which is 1*3+2+1.
            Assert.EndsWith(" 18=231\nMy workouts: 1=7 6=22\n", chart);
        }

        [Fact]
        public void WeekAndDayChosenInSettingsReachToday()
        {
            // Placed() starts at week 1 day 1, so Week 2 day 3 under Today shows that the settings
            // changes survived going back to the menu.
            Assert.Contains("Week 2 day 3", Last(Start(Placed(), "tap 3\ntap 2\ntap 9\nback\ntap 1")));
        }

        [Fact]
        public void SoundSignalIsKeptAfterRestart()
        {
            Start(Placed(), "tap 3\ntap 10");
            // Restart builds a new App without handing it a StateKeeper, so the ticked box shows
            // that the setting was stored.
            Assert.Contains("[10] [x] Sound signal", Last(Restart("tap 3")));
        }

        [Fact]
        public void ResetWarnsFirstThenClearsProgress()
        {
            // The first Reset tap only shows the warning text, and both workouts are still there.
            Assert.Contains("[11] Reset\n" + App.Strings.SettingsView_ResetText, Last(Start(TwoLogged(), "tap 3\ntap 11")));
            Assert.Equal(2, App.StateKeeper.Workouts.Count);
            // The second tap clears progress and opens the placement test, leaving CurrentSet at
            // -2, as a fresh state has.
            Assert.StartsWith("== /Views/InitialTestView.xaml", Last(Screen.Run("tap 11")));
            var state = App.StateKeeper;
            Assert.Equal((-2, 0, 0, 0), (state.CurrentSet, state.Week, state.Day, state.Workouts.Count));
        }

        [Fact]
        public void StoreButtonsOpenStorePages()
        {
            // With a full licence the settings page has no Buy button; in trial it is button 12.
            Assert.DoesNotContain("Buy", Last(Start(Placed(), "tap 3", trial: false)));
            Assert.Equal("== store page ==\nApplications: this app\n", Last(Start(Placed(), "tap 3\ntap 12")));
            Screen.Run("back");
            var page = (SettingsView)((PhoneApplicationFrame)Application.Current.RootVisual).Content;
            foreach (var (button, id) in new[] { (13, "SQUATS_APP_ID"), (14, "DIPS_APP_ID"), (15, "SITUPS_APP_ID") })
            {
                Assert.Equal("== store page ==\nApplications: " + id + "\n", Last(Screen.Run("tap " + button)));
                foreach (var name in new[] { "squats", "dips", "situps" })
                    Assert.False(((Button)typeof(SettingsView).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page)).IsEnabled);
                Assert.EndsWith("[13] Squats\n[14] Dips\n[15] Situps\n", Last(Screen.Run("back")));
            }
        }
    }
}
