// Stand-in for the phone's controls: the few Silverlight, phone and toolkit controls that the
// views use. They hold their state for the screen; nothing is laid out or drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Navigation;
using WindowsPhone;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        public bool IsEnabled { get; set; } = true;

        /// <summary>What a tap on the screen does to the control.</summary>
        internal virtual void Tap()
        {
        }
    }

    [ContentProperty("Content")]
    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        internal override void Tap()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class CheckBox : ContentControl
    {
        public bool? IsChecked { get; set; } = false;

        internal override void Tap()
        {
            // Checking a radio button here leaves the others in its group as they were;
            // Silverlight unchecks the rest of the group.
            IsChecked = this is RadioButton || IsChecked != true;
            UpdateSource("IsChecked");
        }
    }

    public class RadioButton : CheckBox
    {
    }

    public class TextBox : Control
    {
        public string Text { get; set; } = "";

        internal void Type(string text)
        {
            Text = text;
            // The source gets the text at once; a Silverlight TextBox sends a two-way Text binding
            // back only when it loses focus.
            UpdateSource("Text");
        }
    }

    [ContentProperty("Inlines")]
    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }

        public List<Inline> Inlines { get; } = new List<Inline>();
    }

    public enum Orientation
    {
        Vertical,
        Horizontal
    }

    [ContentProperty("Children")]
    public class StackPanel : FrameworkElement
    {
        public Orientation Orientation { get; set; }

        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();
    }

    [ContentProperty("Items")]
    public class ItemsControl : Control
    {
        private IEnumerable _itemsSource;
        private List<FrameworkElement> _containers;

        public List<object> Items { get; } = new List<object>();

        public IEnumerable ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                if (value == _itemsSource)
                    return;
                _itemsSource = value;
                // Containers are built once per ItemsSource, so later changes to the collection
                // don't show; Silverlight follows INotifyCollectionChanged.
                _containers = Build();
            }
        }

        public DataTemplate ItemTemplate { get; set; }

        /// <summary>One element per item, built from ItemTemplate with the item as DataContext.</summary>
        internal List<FrameworkElement> Containers
        {
            get { return _containers ?? (_containers = Build()); }
        }

        private List<FrameworkElement> Build()
        {
            return (ItemsSource ?? Items).Cast<object>().Select(Contain).ToList();
        }

        internal virtual FrameworkElement Contain(object item)
        {
            if (item is FrameworkElement element)
                return element;
            var container = (FrameworkElement)ItemTemplate?.LoadContent() ?? new TextBlock { Text = item + "" };
            container.Parent = this;
            container.DataContext = item;
            return container;
        }
    }

    public class SelectionChangedEventArgs : RoutedEventArgs
    {
        public SelectionChangedEventArgs(IList removedItems, IList addedItems)
        {
            RemovedItems = removedItems;
            AddedItems = addedItems;
        }

        public IList AddedItems { get; }
        public IList RemovedItems { get; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public class Selector : ItemsControl
    {
        public object SelectedItem { get; set; }

        public event SelectionChangedEventHandler SelectionChanged;

        internal void Select(object item)
        {
            var removed = SelectedItem;
            SelectedItem = item;
            UpdateSource("SelectedItem");
            // SelectionChanged fires even when the same item is picked again, with null in
            // RemovedItems if nothing was selected; Silverlight stays silent for an unchanged
            // selection and gives an empty list.
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(new[] { removed }, new[] { item }));
        }
    }

    public class ListBox : Selector
    {
        internal override FrameworkElement Contain(object item)
        {
            var container = new ListBoxItem { Content = item, Parent = this };
            container.DataContext = item;
            return container;
        }
    }

    public class ListBoxItem : ContentControl
    {
        internal override void Tap()
        {
            ((Selector)Parent).Select(DataContext);
        }
    }

    [ContentProperty("Content")]
    public class Page : FrameworkElement
    {
        public object Content { get; set; }

        public NavigationService NavigationService { get; internal set; }
    }

    /// <summary>Plays on the stand-in's clock; the placeholder sound lasts a second.</summary>
    public class MediaElement : FrameworkElement
    {
        private TimeSpan? _started;

        public Uri Source { get; set; }
        /// <summary>
        /// Source and AutoPlay are not read here: nothing plays until Play is called, while
        /// Silverlight starts an AutoPlay source once it opens.
        /// </summary>
        public bool AutoPlay { get; set; } = true;
        public TimeSpan Position { get; set; }

        internal bool IsPlaying
        {
            get { return _started != null && Screen.Now - _started < TimeSpan.FromSeconds(1); }
        }

        public void Play()
        {
            _started = Screen.Now;
        }

        public void Stop()
        {
            _started = null;
        }
    }
}

namespace System.Windows.Controls.DataVisualization.Charting
{
    [ContentProperty("Series")]
    public class Chart : Control
    {
        public List<LineSeries> Series { get; } = new List<LineSeries>();
    }

    public class LineSeries : FrameworkElement
    {
        public object Title { get; set; }
        public IEnumerable ItemsSource { get; set; }
        public string IndependentValuePath { get; set; }
        public string DependentValuePath { get; set; }
    }
}

namespace Microsoft.Phone.Controls
{
    using System.Windows.Controls;

    public class PhoneApplicationPage : Page
    {
    }

    /// <summary>Shows one page at a time and keeps the pages behind it for the back key.</summary>
    public class PhoneApplicationFrame : ContentControl
    {
        private readonly Stack<Tuple<Uri, object>> _backStack = new Stack<Tuple<Uri, object>>();

        public Uri CurrentSource { get; private set; }

        public bool CanGoBack
        {
            get { return _backStack.Count > 0; }
        }

        public event NavigatedEventHandler Navigated;

        /// <summary>Reads the view at the path, creates its x:Class and shows it.</summary>
        public bool Navigate(Uri source)
        {
            var assembly = Application.Current.GetType().Assembly;
            var view = XamlLoader.Read(assembly, source.OriginalString.TrimStart('/')).Root;
            var page = (Page)Activator.CreateInstance(assembly.GetType(view.Attribute(XamlLoader.X + "Class").Value));
            page.NavigationService = new NavigationService(this);
            if (Content != null)
                _backStack.Push(Tuple.Create(CurrentSource, Content));
            Show(source, page);
            // Navigation completes before this returns; Silverlight navigates asynchronously.
            return true;
        }

        public void GoBack()
        {
            var previous = _backStack.Pop();
            Show(previous.Item1, previous.Item2);
        }

        private void Show(Uri source, object page)
        {
            CurrentSource = source;
            Content = page;
            Navigated?.Invoke(this, new NavigationEventArgs(page, source));
            ((FrameworkElement)page).RaiseLoaded();
        }
    }

    public class TransitionFrame : PhoneApplicationFrame
    {
    }

    public class Pivot : Selector
    {
        public object Title { get; set; }
    }

    public class PivotItem : ContentControl
    {
        public object Header { get; set; }

        internal override void Tap()
        {
            ((Selector)Parent).Select(this);
        }
    }
}
