/*
 * Code-behind for a settings page that is bound to itself. Its properties read and write
 * App.StateKeeper: each setter fetches the state, changes one field and hands it back through
 * App.UpdateStateKeeper. The page also handles a two-step progress reset, a purchase link shown in
 * trial mode, and three buttons that open Marketplace detail pages.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Marketplace;
using Microsoft.Phone.Tasks;

namespace TwoHundredSitups.Views
{
    public partial class SettingsView : PhoneApplicationPage, INotifyPropertyChanged
    {
        public SettingsView()
        {
            InitializeComponent();

            // BuyVisibility raises no change notification, so it must be set before DataContext is
            // assigned; the buy option is shown only when the license is a trial.
            BuyVisibility = (new LicenseInformation()).IsTrial() ? Visibility.Visible : Visibility.Collapsed;
            ResetWarningVisibility = Visibility.Collapsed;

            DataContext = this;
            Loaded += SettingsView_Loaded;
        }

        /// <summary>
        /// Re-enables the three Marketplace buttons each time the page loads, undoing the disabling
        /// done by their click handlers.
        /// </summary>
        void SettingsView_Loaded(object sender, RoutedEventArgs e)
        {
            squats.IsEnabled = dips.IsEnabled = situps.IsEnabled = true;
        }

        public Visibility BuyVisibility { get; set; }

        private Visibility _resetWarningVisibility;
        public Visibility ResetWarningVisibility
        {
            get { return _resetWarningVisibility; }
            set
            {
                _resetWarningVisibility = value;
                RaisePropertyChanged("ResetWarningVisibility");
            }
        }

        /// <summary>
        /// Choices for the week and day pickers, counted from 1; each get returns a new array.
        /// </summary>
        public int[] PossibleWeeks
        {
            get { return new[] { 1, 2, 3, 4, 5, 6 }; }
        }

        public int[] PossibleDays { get { return new[] { 1, 2, 3, }; } }

        public bool SoundSignal
        {
            get { return App.StateKeeper.SoundSignal; }
            set
            {
                var stateKeeper = App.StateKeeper;
                stateKeeper.SoundSignal = value;
                App.UpdateStateKeeper(stateKeeper);
            }
        }

        /// <summary>
        /// Stored Day counts from 0 but is shown from 1, so a stored 2 reads as 3 and picking 3
        /// stores 2. CurrentWeek below maps the same way.
        /// </summary>
        public int CurrentDay
        {
            get { return App.StateKeeper.Day + 1; }
            set
            {
                var stateKeeper = App.StateKeeper;
                stateKeeper.Day = value - 1;
                App.UpdateStateKeeper(stateKeeper);
            }
        }

        public int CurrentWeek
        {
            get { return App.StateKeeper.Week + 1; }
            set
            {
                var stateKeeper = App.StateKeeper;
                stateKeeper.Week = value - 1;
                App.UpdateStateKeeper(stateKeeper);
            }
        }

        /// <summary>
        /// Two-step reset: the first click only shows the warning and returns. A click while the
        /// warning is visible clears the push-up count, week, day and logged workouts, sets
        /// CurrentSet to -2, saves the state, hides the warning and goes to the initial test page.
        /// </summary>
        void ResetCommand(object sender, RoutedEventArgs e)
        {
            if (ResetWarningVisibility == Visibility.Collapsed)
            {
                ResetWarningVisibility = Visibility.Visible;
                return;
            }

            var stateKeeper = App.StateKeeper;
            stateKeeper.NumberOfPushups = 0;
            stateKeeper.Week = 0;
            stateKeeper.Day = 0;
            stateKeeper.CurrentSet = -2;
            stateKeeper.Workouts.Clear();
            App.UpdateStateKeeper(stateKeeper);

            ResetWarningVisibility = Visibility.Collapsed;
            NavigationService.Navigate(new Uri("/Views/InitialTestView.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Opens a Marketplace application detail page without setting a content identifier, unlike
        /// the three handlers below.
        /// </summary>
        private void BuyCommand(object sender, RoutedEventArgs e)
        {
            var marketplaceDetailTask = new MarketplaceDetailTask();
            marketplaceDetailTask.ContentType = MarketplaceContentType.Applications;
            
            marketplaceDetailTask.Show();
        }

        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        string situpsID = @"SITUPS_APP_ID";
        string dipsID = @"DIPS_APP_ID";
        string squatsID = @"SQUATS_APP_ID";

        /// <summary>
        /// All three buttons are disabled before the task shows, which blocks repeated launches
        /// until Loaded enables them again. situpsClick and squatsClick do the same with their own
        /// identifier.
        /// </summary>
        private void dipsClick(object sender, RoutedEventArgs e)
        {
            squats.IsEnabled = dips.IsEnabled = situps.IsEnabled = false;

            var marketplaceDetailTask = new MarketplaceDetailTask();
            marketplaceDetailTask.ContentType = MarketplaceContentType.Applications;
            marketplaceDetailTask.ContentIdentifier = dipsID;
            marketplaceDetailTask.Show();
        }

        private void situpsClick(object sender, RoutedEventArgs e)
        {
            squats.IsEnabled = dips.IsEnabled = situps.IsEnabled = false;

            var marketplaceDetailTask = new MarketplaceDetailTask();
            marketplaceDetailTask.ContentType = MarketplaceContentType.Applications;
            marketplaceDetailTask.ContentIdentifier = situpsID;
            marketplaceDetailTask.Show();
        }

        private void squatsClick(object sender, RoutedEventArgs e)
        {
            squats.IsEnabled = dips.IsEnabled = situps.IsEnabled = false;

            var marketplaceDetailTask = new MarketplaceDetailTask();
            marketplaceDetailTask.ContentType = MarketplaceContentType.Applications;
            marketplaceDetailTask.ContentIdentifier = squatsID;
            marketplaceDetailTask.Show();
        }
    }
}
