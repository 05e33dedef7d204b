/*
 * One logged workout: its date, week, day, level and sets. The sets are kept in an
 * ObservableCollection, so bound lists follow additions and removals.
 */
using System;
using System.Collections.ObjectModel;

namespace TwoHundredSitups.Data
{
	public class Workout
	{
		public Workout()
		{
			Sets = new ObservableCollection<WorkoutSet>();
		}

		public DateTime Date
		{
			get;
			set;
		}

		public int Day
		{
			get;
			set;
		}

		public int Level
		{
			get;
			set;
		}

		public ObservableCollection<WorkoutSet> Sets
		{
			get;
			set;
		}

		public int Week
		{
			get;
			set;
		}
	}
}
