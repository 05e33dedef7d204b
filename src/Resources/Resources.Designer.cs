namespace TwoHundredSitups.Resources {
    using System;
    
    
    public class Resources : System.ComponentModel.INotifyPropertyChanged {
        
        private global::System.Resources.ResourceManager _resourceMan;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void InvokePropertyChanged(string propertyName)
        {
            var propertyChanged = PropertyChanged;
            if (propertyChanged != null) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        public System.Globalization.CultureInfo SelectedCulture {
            get {
                return _selectedCulture;
            }
            set {
                _selectedCulture = value;

				InvokePropertyChanged("SelectedCulture");
				foreach (string name in Names) 
				{
					InvokePropertyChanged(name);
				}
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        private global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(_resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TwoHundredSitups.Resources", typeof(Resources).Assembly);
                    _resourceMan = temp;
                }
                return _resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        private string GetResourceString(string key, params string[] tokens) {
            var culture = SelectedCulture;

            var val = ResourceManager.GetString(key, culture);
            if (tokens != null && tokens.Length > 0)
                val = string.Format(val, tokens);

            return val;
        }

		public string GetString(string key) {
			return GetResourceString(key);
		}
        
        public string AppTitle {
            get {
                return GetResourceString("AppTitle");
            }
        }
        
        public string Exercise {
            get {
                return GetResourceString("Exercise");
            }
        }
        
        public string Exercises {
            get {
                return GetResourceString("Exercises");
            }
        }
        
        public string InitialTestView_Done {
            get {
                return GetResourceString("InitialTestView_Done");
            }
        }
        
        public string InitialTestView_Question {
            get {
                return GetResourceString("InitialTestView_Question");
            }
        }
        
        public string InitialTestView_Title {
            get {
                return GetResourceString("InitialTestView_Title");
            }
        }
        
        public string InitialTestView_Validation {
            get {
                return GetResourceString("InitialTestView_Validation");
            }
        }
        
        public string IsolatedStorageName {
            get {
                return GetResourceString("IsolatedStorageName");
            }
        }
        
        public string LogsAndGraphsView_Chart {
            get {
                return GetResourceString("LogsAndGraphsView_Chart");
            }
        }
        
        public string LogsAndGraphsView_Day {
            get {
                return GetResourceString("LogsAndGraphsView_Day");
            }
        }
        
        public string LogsAndGraphsView_Logs {
            get {
                return GetResourceString("LogsAndGraphsView_Logs");
            }
        }
        
        public string LogsAndGraphsView_MyWorkouts {
            get {
                return GetResourceString("LogsAndGraphsView_MyWorkouts");
            }
        }
        
        public string LogsAndGraphsView_Rep {
            get {
                return GetResourceString("LogsAndGraphsView_Rep");
            }
        }
        
        public string LogsAndGraphsView_Set {
            get {
                return GetResourceString("LogsAndGraphsView_Set");
            }
        }
        
        public string LogsAndGraphsView_Total {
            get {
                return GetResourceString("LogsAndGraphsView_Total");
            }
        }
        
        public string LogsAndGraphsView_TP {
            get {
                return GetResourceString("LogsAndGraphsView_TP");
            }
        }
        
        public string LogsAndGraphsView_Week {
            get {
                return GetResourceString("LogsAndGraphsView_Week");
            }
        }
        
        public string MainView_Settings {
            get {
                return GetResourceString("MainView_Settings");
            }
        }
        
        public string MainView_Statistics {
            get {
                return GetResourceString("MainView_Statistics");
            }
        }
        
        public string MainView_Tips {
            get {
                return GetResourceString("MainView_Tips");
            }
        }
        
        public string MainView_Title {
            get {
                return GetResourceString("MainView_Title");
            }
        }
        
        public string MainView_Today {
            get {
                return GetResourceString("MainView_Today");
            }
        }
        
        public string ProgramCompletedView_Line {
            get {
                return GetResourceString("ProgramCompletedView_Line");
            }
        }
        
        public string ProgramCompletedView_Title {
            get {
                return GetResourceString("ProgramCompletedView_Title");
            }
        }
        
        public string ReviewWorkoutView_Title {
            get {
                return GetResourceString("ReviewWorkoutView_Title");
            }
        }
        
        public string SettingsView_About {
            get {
                return GetResourceString("SettingsView_About");
            }
        }
        
        public string SettingsView_App {
            get {
                return GetResourceString("SettingsView_App");
            }
        }
        
        public string SettingsView_BuyBtn {
            get {
                return GetResourceString("SettingsView_BuyBtn");
            }
        }
        
        public string SettingsView_Contact {
            get {
                return GetResourceString("SettingsView_Contact");
            }
        }
        
        public string SettingsView_Copyright {
            get {
                return GetResourceString("SettingsView_Copyright");
            }
        }
        
        public string SettingsView_CurrentDay {
            get {
                return GetResourceString("SettingsView_CurrentDay");
            }
        }
        
        public string SettingsView_CurrentWeek {
            get {
                return GetResourceString("SettingsView_CurrentWeek");
            }
        }
        
        public string SettingsView_ResetBtn {
            get {
                return GetResourceString("SettingsView_ResetBtn");
            }
        }
        
        public string SettingsView_ResetText {
            get {
                return GetResourceString("SettingsView_ResetText");
            }
        }
        
        public string SettingsView_Title {
            get {
                return GetResourceString("SettingsView_Title");
            }
        }
        
        public string SettingsView_Ver {
            get {
                return GetResourceString("SettingsView_Ver");
            }
        }
        
        public string ReviewWorkoutView_SaveBtn {
            get {
                return GetResourceString("ReviewWorkoutView_SaveBtn");
            }
        }
        
        public string SettingsView_SoundSignal {
            get {
                return GetResourceString("SettingsView_SoundSignal");
            }
        }
        
        public string SettingsView_Squats {
            get {
                return GetResourceString("SettingsView_Squats");
            }
        }
        
        public string SettingsView_Dips {
            get {
                return GetResourceString("SettingsView_Dips");
            }
        }
        
        public string SettingsView_Situps {
            get {
                return GetResourceString("SettingsView_Situps");
            }
        }
        
        public string TipsView_Line1 {
            get {
                return GetResourceString("TipsView_Line1");
            }
        }
        
        public string TipsView_Line10 {
            get {
                return GetResourceString("TipsView_Line10");
            }
        }
        
        public string TipsView_Line2 {
            get {
                return GetResourceString("TipsView_Line2");
            }
        }
        
        public string TipsView_Line3 {
            get {
                return GetResourceString("TipsView_Line3");
            }
        }
        
        public string TipsView_Line4 {
            get {
                return GetResourceString("TipsView_Line4");
            }
        }
        
        public string TipsView_Line5 {
            get {
                return GetResourceString("TipsView_Line5");
            }
        }
        
        public string TipsView_Line6 {
            get {
                return GetResourceString("TipsView_Line6");
            }
        }
        
        public string TipsView_Line7 {
            get {
                return GetResourceString("TipsView_Line7");
            }
        }
        
        public string TipsView_Line8 {
            get {
                return GetResourceString("TipsView_Line8");
            }
        }
        
        public string TipsView_Line9 {
            get {
                return GetResourceString("TipsView_Line9");
            }
        }
        
        public string TipsView_Title {
            get {
                return GetResourceString("TipsView_Title");
            }
        }
        
        public string TodayProgramView_Complete {
            get {
                return GetResourceString("TodayProgramView_Complete");
            }
        }
        
        public string TodayProgramView_Perform {
            get {
                return GetResourceString("TodayProgramView_Perform");
            }
        }
        
        public string TodayProgramView_RestFor {
            get {
                return GetResourceString("TodayProgramView_RestFor");
            }
        }
        
        public string TodayProgramView_Seconds {
            get {
                return GetResourceString("TodayProgramView_Seconds");
            }
        }
        
        public string TodayProgramView_Situps {
            get {
                return GetResourceString("TodayProgramView_Situps");
            }
        }
        
        public string TodayProgramView_Title {
            get {
                return GetResourceString("TodayProgramView_Title");
            }
        }
        
        public string TodayProgramView_Workout {
            get {
                return GetResourceString("TodayProgramView_Workout");
            }
        }
        
        public string TodaysProgramView_Ready {
            get {
                return GetResourceString("TodaysProgramView_Ready");
            }
        }
        
        public string TrialExpiredView_Buy {
            get {
                return GetResourceString("TrialExpiredView_Buy");
            }
        }
        
        public string TrialExpiredView_Line1 {
            get {
                return GetResourceString("TrialExpiredView_Line1");
            }
        }
        
        public string TrialExpiredView_Line2 {
            get {
                return GetResourceString("TrialExpiredView_Line2");
            }
        }
        
        public string TrialExpiredView_Title {
            get {
                return GetResourceString("TrialExpiredView_Title");
            }
        }
        
        public string Version {
            get {
                return GetResourceString("Version");
            }
        }

        private System.Globalization.CultureInfo _selectedCulture = System.Threading.Thread.CurrentThread.CurrentCulture;

        public string[] Names = new string[] {
            "AppTitle",
            "Exercise",
            "Exercises",
            "InitialTestView_Done",
            "InitialTestView_Question",
            "InitialTestView_Title",
            "InitialTestView_Validation",
            "IsolatedStorageName",
            "LogsAndGraphsView_Chart",
            "LogsAndGraphsView_Day",
            "LogsAndGraphsView_Logs",
            "LogsAndGraphsView_MyWorkouts",
            "LogsAndGraphsView_Rep",
            "LogsAndGraphsView_Set",
            "LogsAndGraphsView_Total",
            "LogsAndGraphsView_TP",
            "LogsAndGraphsView_Week",
            "MainView_Settings",
            "MainView_Statistics",
            "MainView_Tips",
            "MainView_Title",
            "MainView_Today",
            "ProgramCompletedView_Line",
            "ProgramCompletedView_Title",
            "ReviewWorkoutView_Title",
            "SettingsView_About",
            "SettingsView_App",
            "SettingsView_BuyBtn",
            "SettingsView_Contact",
            "SettingsView_Copyright",
            "SettingsView_CurrentDay",
            "SettingsView_CurrentWeek",
            "SettingsView_ResetBtn",
            "SettingsView_ResetText",
            "SettingsView_Title",
            "SettingsView_Ver",
            "ReviewWorkoutView_SaveBtn",
            "SettingsView_SoundSignal",
            "SettingsView_Squats",
            "SettingsView_Dips",
            "SettingsView_Situps",
            "TipsView_Line1",
            "TipsView_Line10",
            "TipsView_Line2",
            "TipsView_Line3",
            "TipsView_Line4",
            "TipsView_Line5",
            "TipsView_Line6",
            "TipsView_Line7",
            "TipsView_Line8",
            "TipsView_Line9",
            "TipsView_Title",
            "TodayProgramView_Complete",
            "TodayProgramView_Perform",
            "TodayProgramView_RestFor",
            "TodayProgramView_Seconds",
            "TodayProgramView_Situps",
            "TodayProgramView_Title",
            "TodayProgramView_Workout",
            "TodaysProgramView_Ready",
            "TrialExpiredView_Buy",
            "TrialExpiredView_Line1",
            "TrialExpiredView_Line2",
            "TrialExpiredView_Title",
            "Version"
        };
    }
}
