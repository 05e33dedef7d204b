/*
 * Code-behind for a page that shows the logged workouts and two charts: the planned repetition
 * totals for all 18 program days, and the totals actually logged. The constructor fills three
 * collections from App.StateKeeper and a TrainingProgram, then makes the page its own DataContext.
 * Charts inside pivot items are made visible shortly after their item is selected.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Microsoft.Phone.Controls;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Controls.DataVisualization.Charting;
using TwoHundredSitups.Data;

namespace TwoHundredSitups.Views
{
    public partial class LogsAndGraphsView : PhoneApplicationPage, INotifyPropertyChanged
    {
        private ObservableCollection<GraphPoint> _graphData;
        private ObservableCollection<Workout> _logData;
        private readonly TrainingProgram _trainingProgram;
        private ObservableCollection<GraphPoint> _workouts;

        public LogsAndGraphsView()
        {
            InitializeComponent();

            _trainingProgram = new TrainingProgram();
            // These collections must exist before the Create methods run, because those methods
            // only add to them.
            GraphData = new ObservableCollection<GraphPoint>();
            LogData = new ObservableCollection<Workout>();
            Workouts = new ObservableCollection<GraphPoint>();

            CreateLogData();
            CreateGraphData();
            CreateWorkoutData();

            // Assigned last, so the bindings first read collections that are already filled.
            DataContext = this;
        }

        /// <summary>
        /// When the pivot selection changes and the newly selected item holds a chart that is not
        /// yet visible, a one-shot 100 ms DispatcherTimer shows it. The tick handler stops the
        /// timer, so it fires only once. Any exception, such as an empty AddedItems list or an
        /// entry that is not a PivotItem, is caught and nothing changes.
        /// </summary>
        private void GraphVisibleCommand(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var addedItem = (PivotItem)e.AddedItems[0];

                var chart = addedItem.Content as Chart;

                if (chart != null && chart.Visibility != Visibility.Visible)
                {
                    var timer = new DispatcherTimer();
                    timer.Interval = new TimeSpan(0, 0, 0, 0, 100);
                    timer.Tick += (o, args) =>
                        {
                            chart.Visibility = Visibility.Visible;
                            timer.Stop();
                        };

                    timer.Start();
                }
            }
            catch(Exception exception)
            {
            }
        }

        public ObservableCollection<Workout> LogData
        {
            get { return _logData; }
            private set
            {
                _logData = value;
                RaisePropertyChanged("LogData");
            }
        }

        public ObservableCollection<GraphPoint> Workouts
        {
            get { return _workouts; }
            private set
            {
                _workouts = value;
                RaisePropertyChanged("Workouts");
            }
        }

        public ObservableCollection<GraphPoint> GraphData
        {
            get { return _graphData; }
            private set
            {
                _graphData = value;
                RaisePropertyChanged("GraphData");
            }
        }

        /// <summary>
        /// Builds 18 planned points, one per week and day, with both counted from 1. Day runs from
        /// 1 to 18, so week 2, day 3 gives 3*1+3 = 6. Reps is the sum of the program's workout for
        /// that slot, passing one above the stored Level.
        /// </summary>
        private void CreateGraphData()
        {
            try
            {
                var stateKeeper = App.StateKeeper;
                for (var week = 1; week <= 6; week++)
                {
                    for (var day = 1; day <= 3; day++)
                    {
                        var workoutReps = new GraphPoint
                        {
                            Day = 3*(week - 1) + day,
                            Reps = _trainingProgram.GetWorkout(week, day, stateKeeper.Level + 1).Sum()
                        }; 
                        GraphData.Add(workoutReps);
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Copies the stored workouts into LogData newest first by Date; if reading the state
        /// fails, the log stays empty or only partly filled.
        /// </summary>
        private void CreateLogData()
        {
            try
            {
                var stateKeeper = App.StateKeeper;
                var workouts = stateKeeper.Workouts.OrderByDescending(x => x.Date);

                foreach (var workout in workouts)
                {
                    LogData.Add(workout);
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Adds points only for slots that have a logged workout, so Workouts can hold fewer than
        /// 18 points. Stored Week and Day count from 0, hence the minus one: week 2, day 1 matches
        /// Week 1, Day 0.
        /// </summary>
        private void CreateWorkoutData()
        {
            try
            {
                var stateKeeper = App.StateKeeper;
                for (var week = 1; week <= 6; week++)
                {
                    for (var day = 1; day <= 3; day++)
                    {
                        var currentWeek = week;
                        var currentDay = day;
                        // When several logged workouts share a slot, the last one in stored order
                        // is used.
                        var workout = stateKeeper.Workouts.Where(x => x.Week == currentWeek - 1 && x.Day == currentDay - 1).LastOrDefault();
                        if (workout != null)
                        {
                            var repetitions = workout.Sets.Select(x => x.Repetitions).Sum();
                            var workoutReps = new GraphPoint
                                                  {
                                                      Day = 3*(week - 1) + day,
                                                      Reps = repetitions
                                                  }; 
                            Workouts.Add(workoutReps);
                        }
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// The empty delegate lets RaisePropertyChanged call the event without a null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// One chart point: the program day from 1 to 18 and that day's repetition total.
    /// </summary>
    public class GraphPoint
    {
        public int Day { get; set; }
        public int Reps { get; set; }
    }
}
