// Stand-in for the phone's Silverlight runtime: the core types of System.Windows and its
// namespaces that the app and its views use, each doing the plain thing. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Data;
using System.Xml.Linq;
using WindowsPhone;

namespace System.Windows
{
    public class Application
    {
        public Application()
        {
            Current = this;
            Screen.Reset();
        }

        public static Application Current { get; private set; }

        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        /// <summary>
        /// Objects added here are only kept; Silverlight starts each application service among them
        /// with StartService.
        /// </summary>
        public IList ApplicationLifetimeObjects { get; } = new List<object>();

        public FrameworkElement RootVisual { get; set; }

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlLoader.Load(component, resourceLocator);
        }

        /// <summary>Raises UnhandledException; true when a handler marked the exception handled.</summary>
        internal bool Report(Exception exception)
        {
            var args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; internal set; }
        public bool Handled { get; set; }
    }

    public class ResourceDictionary : Dictionary<object, object>
    {
    }

    public static class DependencyProperty
    {
        public static readonly object UnsetValue = new object();
    }

    public enum Visibility
    {
        Visible,
        Collapsed
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public enum MessageBoxButton
    {
        OK,
        OKCancel
    }

    public enum MessageBoxResult
    {
        OK,
        Cancel
    }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            return Screen.Ask(caption, messageBoxText, button == MessageBoxButton.OKCancel);
        }
    }

    public class FrameworkElement
    {
        private object _dataContext;
        private bool _hasDataContext;
        private readonly List<BindingExpression> _bindings = new List<BindingExpression>();
        internal FrameworkElement Parent;
        internal readonly List<FrameworkElement> Kids = new List<FrameworkElement>();
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();

        public Visibility Visibility { get; set; }

        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        public event RoutedEventHandler Loaded;

        /// <summary>Inherited from the parent until set; setting it updates the bindings below.</summary>
        public object DataContext
        {
            get { return _hasDataContext ? _dataContext : Parent?.DataContext; }
            set
            {
                _dataContext = value;
                _hasDataContext = true;
                Refresh();
            }
        }

        public object FindName(string name)
        {
            return Names.TryGetValue(name, out var found) ? found : Parent?.FindName(name);
        }

        internal void Adopt(FrameworkElement kid)
        {
            kid.Parent = this;
            Kids.Add(kid);
        }

        internal void Refresh()
        {
            _bindings.ForEach(b => b.Update());
            Kids.ForEach(k => k.Refresh());
        }

        internal void SetBinding(PropertyInfo property, Binding binding)
        {
            var expression = new BindingExpression(this, property, binding);
            _bindings.Add(expression);
            expression.Update();
        }

        /// <summary>Passes the user's input in a property back through its two-way binding.</summary>
        internal void UpdateSource(string property)
        {
            _bindings.FindAll(b => b.Property.Name == property && b.Binding.Mode == BindingMode.TwoWay).ForEach(b => b.Push());
        }

        internal void RaiseLoaded()
        {
            // Only pages get Loaded here, raised by the frame and by the screen's back;
            // Silverlight raises Loaded on every element as it joins the visual tree.
            Loaded?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class DataTemplate
    {
        private readonly XElement _content;
        private readonly object _root;

        internal DataTemplate(XElement content, object root)
        {
            _content = content;
            _root = root;
        }

        public object LoadContent()
        {
            return new XamlLoader(_root).Create(_content);
        }
    }
}

namespace System.Windows.Markup
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}

namespace System.Windows.Data
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, Globalization.CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, Globalization.CultureInfo culture);
    }

    public enum BindingMode
    {
        OneWay,
        TwoWay
    }

    /// <summary>
    /// Other Silverlight Binding properties, such as ElementName and ConverterParameter, are absent
    /// here.
    /// </summary>
    public class Binding
    {
        public string Path { get; set; }
        public object Source { get; set; }
        public IValueConverter Converter { get; set; }
        public BindingMode Mode { get; set; }
    }
}

namespace System.Windows.Documents
{
    public class Inline
    {
    }

    public class Run : Inline
    {
        public string Text { get; set; }
    }

    public class LineBreak : Inline
    {
    }
}

namespace System.Windows.Media.Animation
{
    /// <summary>Its animations are not played: Begin completes at once.</summary>
    public class Storyboard
    {
        public event EventHandler Completed;

        public void Begin()
        {
            Completed?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace System.Windows.Threading
{
    /// <summary>Ticks on the stand-in's clock, when the screen's wait lets time pass.</summary>
    public class DispatcherTimer
    {
        private static readonly List<DispatcherTimer> Running = new List<DispatcherTimer>();
        internal TimeSpan Due;

        public TimeSpan Interval { get; set; }

        public event EventHandler Tick;

        public void Start()
        {
            Due = Screen.Now + Interval;
            if (!Running.Contains(this))
                Running.Add(this);
        }

        public void Stop()
        {
            Running.Remove(this);
        }

        internal static void StopAll()
        {
            Running.Clear();
        }

        /// <summary>The running timer due first, at or before the given time.</summary>
        internal static DispatcherTimer Next(TimeSpan until)
        {
            DispatcherTimer next = null;
            foreach (var timer in Running)
                if (timer.Due <= until && (next == null || timer.Due < next.Due))
                    next = timer;
            return next;
        }

        internal void Fire()
        {
            Due += Interval;
            Tick?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationService
    {
        private readonly Microsoft.Phone.Controls.PhoneApplicationFrame _frame;

        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame)
        {
            _frame = frame;
        }

        public bool Navigate(Uri source)
        {
            return _frame.Navigate(source);
        }
    }

    public class NavigationEventArgs : EventArgs
    {
        internal NavigationEventArgs(object content, Uri uri)
        {
            Content = content;
            Uri = uri;
        }

        public object Content { get; }
        public Uri Uri { get; }
    }

    public delegate void NavigatedEventHandler(object sender, NavigationEventArgs e);
}
