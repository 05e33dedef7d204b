using System;
using System.Linq;
using Microsoft.Phone.Marketplace;
using TwoHundredSitups;
using TwoHundredSitups.Data;
using WindowsPhone;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Starts the app as example/ does and drives it through the stand-in screen.</summary>
    public static class Phone
    {
        public static string Start(StateKeeper state, string commands, bool trial = true)
        {
            LicenseInformation.Trial = trial;
            App.UpdateStateKeeper(state);
            return Restart(commands);
        }

        public static string Restart(string commands)
        {
            var app = new App();
            app.RootFrame.Navigate(new Uri("/Views/MainView.xaml", UriKind.Relative));
            return Screen.Run(commands);
        }

        /// <summary>The screen as the last command left it.</summary>
        public static string Last(string output)
        {
            return output.Substring(output.LastIndexOf("== ", StringComparison.Ordinal));
        }

        public static StateKeeper Placed(int week = 0, int day = 0, int level = 0, bool sound = false)
        {
            return new StateKeeper { CurrentSet = -1, Week = week, Day = day, Level = level, SoundSignal = sound };
        }

        /// <summary>Done and Ready through every set, Done to finish and Done to open the review.</summary>
        public static string Workout(int sets)
        {
            var done = "tap " + (sets + 1) + "\n";
            return string.Concat(Enumerable.Repeat(done + done, sets));
        }
    }
}
