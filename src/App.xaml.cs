/*
 * Sets up the application and gives every page two shared entry points: localized strings, and a
 * StateKeeper read from and written to an ObjectStore under the key "state". The constructor hooks
 * the crash handler first, loads the XAML, publishes the strings as an application resource, and
 * prepares a TransitionFrame that becomes the root visual after its first navigation. Any
 * unhandled exception is marked handled, after the user is offered an email report.
 */
using System.Windows;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;
using TwoHundredSitups.Data;
using TwoHundredSitups.Resources;

namespace TwoHundredSitups
{
    public partial class App : Application
    {
        static readonly ObjectStore ObjectStore = new ObjectStore();
        public static Resources.Resources Strings
        {
            get { return new Resources.Resources(); }
        }

        /// <summary>
        /// Each read calls ObjectStore.Load again; pages load it, change it, then hand it to
        /// UpdateStateKeeper to persist the change.
        /// </summary>
        public static StateKeeper StateKeeper
        {
            get { return ObjectStore.Load<StateKeeper>("state"); }
        }

        public static void UpdateStateKeeper(StateKeeper value)
        {
            ObjectStore.Save(value, "state");
        }

        public PhoneApplicationFrame RootFrame { get; private set; }

        public App()
        {
            // Registered before InitializeComponent so exceptions thrown while loading the XAML
            // also reach the handler.
            UnhandledException += App_UnhandledException;

            InitializeComponent();

            // Stored under "Strings" so XAML bindings can find the localized text as an
            // application resource.
            Resources.Add("Strings", Strings);

            InitializePhoneApplication();

            // Disabling application idle detection keeps the app running when the lock screen
            // engages.
            PhoneApplicationService.Current.ApplicationIdleDetectionMode = IdleDetectionMode.Disabled;
        }

        void App_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            var messageBoxResult = MessageBox.Show("Some terrible bug happened. Do you want to send bug report(this will allow author to fix this bug)?", "Something terrible happened", MessageBoxButton.OKCancel);
            if (messageBoxResult == MessageBoxResult.OK)
            {
                var emailComposeTask = new EmailComposeTask
                {
                    To = "bugreports@mail.example",
                    Subject = "[BugReport] trouble with " + Strings.AppTitle + " app",
                    Body = "Please do not change following: \r\n\r\n" + e.ExceptionObject
                };
                emailComposeTask.Show();
            }
            // Set whether or not the user agreed to email, so the app keeps running instead of
            // closing.
            e.Handled = true;
        }

        // Initialize the app's RootFrame
        private bool _phoneApplicationInitialized;
        private void InitializePhoneApplication()
        {
            // Guard flag so the frame and its Navigated handler are created only once.
            if (_phoneApplicationInitialized)
                return;

            RootFrame = new TransitionFrame();
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // Ensure we don't initialize again
            _phoneApplicationInitialized = true;
        }

        // Do not add any additional code to this method
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // The frame is made the root visual only after its first page has loaded, and the
            // handler then detaches so this runs once.
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }
    }
}
