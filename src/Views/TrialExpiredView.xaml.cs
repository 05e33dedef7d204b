/*
 * Tells the user that the trial has ended and offers the full app. The explanatory lines come from
 * App.Strings on load, and the buy button opens the Marketplace.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Marketplace;
using Microsoft.Phone.Tasks;

namespace TwoHundredSitups.Views
{
	public partial class TrialExpiredView : PhoneApplicationPage
	{
		public TrialExpiredView()
		{
			InitializeComponent();
			// Filled after InitializeComponent has created run1 and run2.
			this.Loaded += TrialExpiredView_Loaded;
		}

		void TrialExpiredView_Loaded(object sender, RoutedEventArgs e)
		{
			this.run1.Text = App.Strings.TrialExpiredView_Line1;
			this.run2.Text = App.Strings.TrialExpiredView_Line2;
		}

		private void BuyCommand(object sender, RoutedEventArgs e)
		{
			// No ContentIdentifier is set, so the task shows the details page of the running
			// application.
			var task = new MarketplaceDetailTask { ContentType = MarketplaceContentType.Applications };
			task.Show();
		}
	}
}
