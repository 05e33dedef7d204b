/*
 * Page for confirming a workout's repetitions before saving. When built, it asks TrainingProgram
 * for the sets of the saved week, day and level and binds them. Saving checks every count, records
 * a Workout, moves the state to the next day, persists it and opens either the main page or the
 * completion page.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Microsoft.Phone.Controls;
using TwoHundredSitups.Data;

namespace TwoHundredSitups.Views
{
    public partial class ReviewWorkoutView : INotifyPropertyChanged
    {
        private Visibility _errorVisibility = Visibility.Collapsed;
        private ObservableCollection<WorkoutSet> _sets;

        public ObservableCollection<WorkoutSet> Sets
        {
            get { return _sets; }
            private set {
                _sets = value;
                RaisePropertyChanged("Sets");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Visibility ErrorVisibility
        {
            get { return _errorVisibility; }
            private set {
                _errorVisibility = value;
                RaisePropertyChanged("ErrorVisibility");
            }
        }

        public ReviewWorkoutView()
        {

            InitializeComponent();
            Sets = new ObservableCollection<WorkoutSet>();
            // Any exception here is swallowed, leaving Sets as the empty collection made on the
            // previous line.
            SetSets(new TrainingProgram());
            DataContext = this;
        }

        private void SetSets(TrainingProgram trainingProgram)
        {
            try
            {
                StateKeeper stateKeeper = App.StateKeeper;
                // StateKeeper holds zero-based week, day and level, while GetWorkout is called
                // with one-based values.
                var repetitions = trainingProgram.GetWorkout(stateKeeper.Week + 1, stateKeeper.Day + 1, stateKeeper.Level + 1);
                var observableCollection = new ObservableCollection<WorkoutSet>();
                int set = 1;
                // Sets are numbered in order from 1. Example: repetitions 10, 12, 8 become sets 1,
                // 2 and 3.
                foreach (var workoutSet in repetitions.Select(reps => new WorkoutSet {
                    SetNumber = set++,
                    Repetitions = reps
                })) 
                    observableCollection.Add(workoutSet);
                Sets = observableCollection;
            }
            catch (Exception)
            {
            }
        }

        private void SaveWorkoutCommand(object sender, RoutedEventArgs routedEventArgs)
        {
            // Any exception is passed on to the app's bug report, leaving the user on this page to
            // save again.
            try
            {
                if (WorkoutIsValid()) 
                {
                    StateKeeper stateKeeper = App.StateKeeper;
                    // Day, Week and Level are copied before UpdateState advances them, so the
                    // workout records the session actually done.
                    var workout = new Workout {
                        Date = DateTime.Now, 
                        Sets = Sets, 
                        Day = stateKeeper.Day, 
                        Level = stateKeeper.Level, 
                        Week = stateKeeper.Week
                    };
                    var programCompleted = UpdateState(workout, stateKeeper);
                    // Saved after UpdateState so the stored state holds both the new workout and
                    // the advanced day.
                    App.UpdateStateKeeper(stateKeeper);
                    NavigationService.Navigate(new Uri(programCompleted ? "/Views/ProgramCompletedView.xaml" : "/Views/MainView.xaml", UriKind.Relative));
                }
                else
                    ErrorVisibility = Visibility.Visible;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private bool WorkoutIsValid()
        {
            // Every set needs 1 to 299 repetitions; 300 fails. An empty Sets passes.
            return !Sets.Any(workoutSet => workoutSet.Repetitions < 1 || workoutSet.Repetitions >= 300);
        }

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChangedEventHandler = PropertyChanged;
            if (propertyChangedEventHandler != null)
                propertyChangedEventHandler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Adds the workout and advances a three-day week through six weeks, returning true only
        /// when the last day of the last week is done. Example: Week 5, Day 2 becomes Week 0, Day 0
        /// and returns true; Week 3, Day 2 becomes Week 4, Day 0 and returns false.
        /// </summary>
        private static bool UpdateState(Workout workout, StateKeeper stateKeeper)
        {
            stateKeeper.Workouts.Add(workout);
            if (stateKeeper.Day == 2) 
            {
                stateKeeper.Day = 0;
                if (stateKeeper.Week == 5) 
                {
                    stateKeeper.Week = 0;
                    return true;
                }
                stateKeeper.Week++;
            }
            else 
                stateKeeper.Day++;
            return false;
        }
    }

}
