/*
 * Fills the ten tip text blocks with localized text from App.Strings. This runs in a Loaded
 * handler registered by the constructor, after InitializeComponent has created the named blocks.
 * Every load of the page reassigns the same strings.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace TwoHundredSitups.Views
{
	public partial class TipsView : PhoneApplicationPage
	{
		public TipsView()
		{
			InitializeComponent();
			this.Loaded += TipsViewLoaded;
		}

		private void TipsViewLoaded(object sender, RoutedEventArgs e)
		{
			this.line1.Text = App.Strings.TipsView_Line1;
			this.line2.Text = App.Strings.TipsView_Line2;
			this.line3.Text = App.Strings.TipsView_Line3;
			this.line4.Text = App.Strings.TipsView_Line4;
			this.line5.Text = App.Strings.TipsView_Line5;
			this.line6.Text = App.Strings.TipsView_Line6;
			this.line7.Text = App.Strings.TipsView_Line7;
			this.line8.Text = App.Strings.TipsView_Line8;
			this.line9.Text = App.Strings.TipsView_Line9;
			this.line10.Text = App.Strings.TipsView_Line10;
		}
	}
}
