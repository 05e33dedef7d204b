/*
 * Main menu page whose buttons navigate to the other views. The trial license is read once, when
 * the page is built. Today's program is redirected by saved state: trial users from the third week
 * on (Week is zero-based) see the trial-expired page, and a CurrentSet of -2 sends the user to the
 * initial test.
 */
using System;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Marketplace;

namespace TwoHundredSitups.Views
{
    public partial class MainView
    {
        private readonly bool _isTrial;

        public MainView()
        {
            InitializeComponent();
            _isTrial = new LicenseInformation().IsTrial();
        }

        private void TodaysProgramCommand(object sender, System.Windows.RoutedEventArgs e)
        {
            // Example: Week 2 on a trial license goes to TrialExpiredView; Week 1 goes on to the
            // CurrentSet check.
            if (App.StateKeeper.Week >= 2 && _isTrial) 
                NavigationService.Navigate(new Uri("/Views/TrialExpiredView.xaml", UriKind.Relative));
            else 
                NavigationService.Navigate(new Uri(App.StateKeeper.CurrentSet == -2 ? "/Views/InitialTestView.xaml" : "/Views/TodaysProgramView.xaml", UriKind.Relative));
        }

        private void LogsAndGraphsCommand(object sender, System.Windows.RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/Views/LogsAndGraphsView.xaml", UriKind.Relative));
        }

        private void SetupCommand(object sender, System.Windows.RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/Views/SettingsView.xaml", UriKind.Relative));
        }

        private void TipsCommand(object sender, System.Windows.RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/Views/TipsView.xaml", UriKind.Relative));
        }
    }
}
