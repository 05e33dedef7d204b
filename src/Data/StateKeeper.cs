/*
 * Holds the user's progress and settings: test result, week, day, level, current set index, sound
 * option and workout log. Pages read it from App.StateKeeper and store it through
 * App.UpdateStateKeeper.
 */
using System.Collections.Generic;
using System.Security.Cryptography;

namespace TwoHundredSitups.Data
{
	public class StateKeeper
	{
		public StateKeeper()
		{
			// Starts at -2. The initial test page sets -1, and the workout page sets 0 and counts
			// upward from there.
			CurrentSet = -2;
			Workouts = new List<Workout>();
		}

		public int CurrentSet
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

		public int NumberOfPushups
		{
			get;
			set;
		}

		public int Week
		{
			get;
			set;
		}

		public List<Workout> Workouts
		{
			get;
			set;
		}

		public bool SoundSignal
		{
			get;
			set;
		}
	}
}
