/*
 * Runs one day's workout as a three-state page: Work shows the current set, Rest counts down a
 * rest period, and Finished offers to save. The constructor builds the sets from TrainingProgram
 * and resets the shared StateKeeper's CurrentSet to 0. Each button tap goes to SetFinished, which
 * starts a fade-out whose Completed handler switches state and fades back in. During Rest, a
 * one-second DispatcherTimer ends the rest at zero unless a tap ends it first. Visibility
 * properties derived from the state show one panel at a time.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using System.Collections.ObjectModel;
using TwoHundredSitups.Data;
using System.ComponentModel;
using System.Windows.Threading;


namespace TwoHundredSitups.Views
{
	public partial class TodaysProgramView : PhoneApplicationPage, INotifyPropertyChanged
	{
		private enum States
		{
			Work,
			Rest,
			Finished
		};

		private int _intermissionSecondsLeft;
		private string _progressText;
		/// <summary>
		/// The constructor replaces this default with a localized string.
		/// </summary>
		private string _buttonText = "Done";
		private States _currentState;
		private readonly StateKeeper _state;
		private DispatcherTimer _timer;

		public ObservableCollection<WorkoutSet> Sets
		{
			get;
			set;
		}

		public int IntermissionSecondsLeft
		{
			get
			{
				return _intermissionSecondsLeft;
			}

			private set
			{
				_intermissionSecondsLeft = value;
				RaisePropertyChanged("IntermissionSecondsLeft");
			}
		}

		public string ProgressText
		{
			get
			{
				return _progressText;
			}

			private set
			{
				_progressText = value;
				RaisePropertyChanged("ProgressText");
			}
		}

		public string ButtonText
		{
			get
			{
				return _buttonText;
			}

			private set
			{
				_buttonText = value;
				RaisePropertyChanged("ButtonText");
			}
		}

		/// <summary>
		/// For highlighting, one flag per set with only the current index true. It throws if
		/// CurrentSet is outside Sets.
		/// </summary>
		public bool[] CurrentSet
		{
			get
			{
				var result = new bool[Sets.Count];
				result[_state.CurrentSet] = true;
				return result;
			}
		}

		private States CurrentState
		{
			get
			{
				return _currentState;
			}

			// Each template visibility depends on the state, so all three are re-announced
			// together.
			set
			{
				_currentState = value;
				RaisePropertyChanged("WorkoutTemplate");
				RaisePropertyChanged("WorkoutFinishedTemplate");
				RaisePropertyChanged("IntermissionTemplate");
			}
		}

		public TodaysProgramView()
		{
			this.InitializeComponent();

			_state = App.StateKeeper;

			var program = new TrainingProgram();

			ProgressText = App.Strings.LogsAndGraphsView_Week + (_state.Week + 1) + App.Strings.LogsAndGraphsView_Day + (_state.Day + 1);

			// StateKeeper stores zero-based values, while GetWorkout takes one-based ones.
			var workout = program.GetWorkout(_state.Week + 1, _state.Day + 1, _state.Level + 1);

			Sets = new ObservableCollection<WorkoutSet>();

			foreach (var item in workout.Select(reps => new WorkoutSet { Repetitions = reps }))
			{
				Sets.Add(item);
			}

			// Set and CurrentSet index Sets with this value, so it must be reset before binding
			// starts.
			_state.CurrentSet = 0;

			DataContext = this;
			// Fades in the first set.
			CurrentState = States.Work;
			FadeInInfo.Begin();
			ButtonText = App.Strings.InitialTestView_Done;
		}

		private bool firstTime = true;

		private void SetFinished(object sender, RoutedEventArgs e)
		{
			switch (CurrentState)
			{
				case States.Work:
					RaisePropertyChanged("CurrentSet");

					// After the last set there is no rest, so the page goes straight to Finished.
					// A second tap before the fade-out completes must not attach its continuation twice.
					if ((_state.CurrentSet + 1) >= Sets.Count)
					{
						FadeOutInfo.Completed -= ToFinished;
						FadeOutInfo.Completed += ToFinished;
						FadeOutInfo.Begin();
					}
					else
					{
						var program = new TrainingProgram();
						// Passes the zero-based week and day as the grid's row and column. For
						// week 4, day 1 the rest lasts 45 seconds.
						IntermissionSecondsLeft = program.GetRestTime(_state.Week, _state.Day);

						FadeOutInfo.Completed -= ToIntermission;
						FadeOutInfo.Completed += ToIntermission;
						FadeOutInfo.Begin();
					}

					break;

				case States.Rest:

					EndIntermission();

					break;
				case States.Finished:

					App.UpdateStateKeeper(_state);
					NavigationService.Navigate(new Uri("/Views/ReviewWorkoutView.xaml", UriKind.Relative));

					break;
			}
		}

		/// <summary>
		/// Runs when the fade-out completes, so the next set's number is shown only once hidden. It
		/// then detaches itself so that later fade-outs don't reach it.
		/// </summary>
		private void ToIntermission(object sender, EventArgs e)
		{
			FadeOutInfo.Completed -= ToIntermission;

			ButtonText = App.Strings.TodaysProgramView_Ready;

			// Advanced here rather than when the button is tapped.
			_state.CurrentSet++;

			// The rest panel binds to Set, which now refers to the upcoming set.
			RaisePropertyChanged("Set");

			_timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
			_timer.Tick += TimerTick;
			_timer.Start();

			CurrentState = States.Rest;
			FadeInInfo.Begin();
		}

		private void TimerTick(object sender, EventArgs e)
		{
			// Counts down from the rest time set in SetFinished. Reaching zero ends the rest just
			// as a tap would.
			IntermissionSecondsLeft--;

			if (IntermissionSecondsLeft <= 0)
			{
				EndIntermission();
			}
		}

		private void ToFinished(object sender, EventArgs e)
		{
			FadeOutInfo.Completed -= ToFinished;

			// CurrentSet is not advanced, so after the last set it still points at the final
			// index.
			ButtonText = App.Strings.InitialTestView_Done;

			CurrentState = States.Finished;
			FadeInInfo.Begin();
		}

		/// <summary>
		/// This is reached either from the timer or from the button. The handler is detached and
		/// the timer dropped, so there is no second tick later. A tap while the rest fades out finds
		/// no timer: that rest has already ended.
		/// </summary>
		private void EndIntermission()
		{
			if (_timer == null)
			{
				return;
			}

			_timer.Tick -= TimerTick;
			_timer.Stop();
			_timer = null;

			// Rewinds before playing, so the signal starts from the beginning even if the previous
			// one is still playing.
			if (_state.SoundSignal)
			{
				this.media.Stop();
				this.media.Position = TimeSpan.Zero;
				this.media.Play();
			}

			RaisePropertyChanged("CurrentSet");

			// Attached without a prior detach. This relies on the timer check above letting only
			// one caller through per rest.
			FadeOutInfo.Completed += EndIntermissionCont;
			FadeOutInfo.Begin();
		}

		private void EndIntermissionCont(object sender, EventArgs e)
		{
			FadeOutInfo.Completed -= EndIntermissionCont;

			ButtonText = App.Strings.InitialTestView_Done;
			CurrentState = States.Work;
			FadeInInfo.Begin();
		}

		/// <summary>
		/// The set at the shared CurrentSet index, shown during work and rest.
		/// </summary>
		public WorkoutSet Set
		{
			get
			{
				return Sets[_state.CurrentSet];
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private void RaisePropertyChanged(string name)
		{
			var handler = PropertyChanged;

			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(name));
			}
		}

		/// <summary>
		/// This and the two following properties return Visible only for their own state, so one
		/// panel shows at a time.
		/// </summary>
		public Visibility WorkoutTemplate
		{
			get
			{
				if (CurrentState != States.Work)
				{
					return Visibility.Collapsed;
				}

				return Visibility.Visible;
			}
		}

		public Visibility WorkoutFinishedTemplate
		{
			get
			{
				if (CurrentState != States.Finished)
				{
					return Visibility.Collapsed;
				}

				return Visibility.Visible;
			}
		}

		public Visibility IntermissionTemplate
		{
			get
			{
				if (CurrentState != States.Rest)
				{
					return Visibility.Collapsed;
				}

				return Visibility.Visible;
			}
		}
	}
}
