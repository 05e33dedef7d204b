/*
 * Page whose only action, the Done handler, navigates to the main view by relative URI.
 */
using System;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace TwoHundredSitups.Views
{
    public partial class ProgramCompletedView : PhoneApplicationPage
    {
        public ProgramCompletedView()
        {
            InitializeComponent();
        }

        void DoneCommand(object sender, System.Windows.RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/Views/MainView.xaml", UriKind.Relative));
        }
    }
}
