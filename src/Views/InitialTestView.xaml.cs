/*
 * Turns the push-up count from the initial test into a starting week and level in the shared
 * StateKeeper, saves it and opens the main page. The page is its own data context, so its
 * NumberOfPushups and ErrorVisibility properties drive the input and the error message.
 */
using System;
using Microsoft.Phone.Controls;
using System.Windows;
using TwoHundredSitups.Data;


namespace TwoHundredSitups.Views
{


    public partial class InitialTestView : PhoneApplicationPage, System.ComponentModel.INotifyPropertyChanged
    {
        public InitialTestView()
        {
            InitializeComponent();

			DataContext = this;
		}

		private void SaveNumberOfPushups(object sender, RoutedEventArgs e)
		{
			try
			{
				// A count of zero or less is thrown to the catch block, which shows the error and
				// neither saves nor navigates. Any exception while saving ends up there too.
				if (_numberOfPushups <= 0)
				{
					throw new Exception();
				}

				var state = App.StateKeeper;
				state.NumberOfPushups = NumberOfPushups;

				// Week and Level are zero-based, and the workout page adds one to each. A count of
				// 35 stores Week 2, Level 1. Counts 1–10 assign nothing, and 11–30 leave Week as
				// it was.
				if ((NumberOfPushups >= 11) && (NumberOfPushups <= 20))
				{
					state.Level = 1;
				} 
				else if ((_numberOfPushups > 20) && (_numberOfPushups <= 30))
				{
					state.Level = 2;
				}
				else if (_numberOfPushups > 30)
				{
					if (_numberOfPushups <= 40)
					{
						state.Week = 2;
						state.Level = 1;
					}
					else
					{
						state.Week = 2;
						state.Level = 2;
					}
				}

				// Saved along with the rest of the state, so -1 persists until the workout page
				// resets it to 0.
				state.CurrentSet = -1;

				App.UpdateStateKeeper(state);
			} 
			catch (Exception)
			{
				ErrorVisibility = Visibility.Visible;
				return;
			}

			ErrorVisibility = Visibility.Collapsed;

			NavigationService.Navigate(new Uri("/Views/MainView.xaml", UriKind.Relative));
		}

		private Visibility _errorVisibility = Visibility.Collapsed;

		public Visibility ErrorVisibility
		{
			get
			{
				return _errorVisibility;
			}

			private set
			{
				_errorVisibility = value;
				this.RaisePropertyChanged("ErrorVisibility");
			}
		}

		private int _numberOfPushups;

		public int NumberOfPushups
		{
			get
			{
				return _numberOfPushups;
			}

			set
			{
				_numberOfPushups = value;
				RaisePropertyChanged("NumberOfPushups");
			}
		}

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		private void RaisePropertyChanged(string name)
		{
			var handler = PropertyChanged;

			if (handler != null)
			{
				handler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
			}
		}
	}
}
