// Stand-in for the phone's display and touch: after each command it prints the current page as
// text, numbering the controls that the user can act on. Commands, one a line: tap N,
// type N TEXT, wait SECONDS, back, quit; a message box takes ok or cancel.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Threading;
using Microsoft.Phone.Controls;

namespace WindowsPhone
{
    public static class Screen
    {
        private static readonly List<Control> Controls = new List<Control>();
        private static TextReader _input = TextReader.Null;
        private static TextWriter _output = TextWriter.Null;
        private static string _away;
        private static bool _ended;

        /// <summary>The stand-in's clock, moved on only by wait.</summary>
        internal static TimeSpan Now { get; private set; }

        /// <summary>Shows the screen, then runs each command and shows the screen again.</summary>
        public static void Run(TextReader input, TextWriter output)
        {
            _input = input;
            _output = output;
            Show();
            for (string line; !_ended && (line = input.ReadLine()) != null && line.Trim() != "quit";)
            {
                Do(line.Trim());
                Show();
            }
        }

        public static string Run(string commands)
        {
            var output = new StringWriter();
            Run(new StringReader(commands), output);
            return output.ToString();
        }

        /// <summary>A new app starts on a phone that shows it, with no timer running.</summary>
        internal static void Reset()
        {
            _away = null;
            _ended = false;
            DispatcherTimer.StopAll();
        }

        /// <summary>Leaves the app for a page of the phone's own; back returns.</summary>
        internal static void Leave(string page, string text)
        {
            _away = "== " + page + " ==\n" + text;
        }

        internal static MessageBoxResult Ask(string caption, string text, bool canCancel)
        {
            _output.WriteLine("== message box ==\n" + caption + "\n" + text + "\n" + (canCancel ? "ok / cancel" : "ok"));
            for (string answer; (answer = _input.ReadLine()) != null;)
            {
                if (answer.Trim() == "ok")
                    return MessageBoxResult.OK;
                if (answer.Trim() == "cancel" && canCancel)
                    return MessageBoxResult.Cancel;
            }
            // When input runs out, the box answers Cancel, or OK when that is the only button; the
            // phone's message box waits for a tap instead.
            return canCancel ? MessageBoxResult.Cancel : MessageBoxResult.OK;
        }

        private static PhoneApplicationFrame Frame
        {
            get { return (PhoneApplicationFrame)Application.Current.RootVisual; }
        }

        private static void Do(string line)
        {
            var words = line.Split(new[] { ' ' }, 3);
            int number;
            var control = words.Length > 1 && int.TryParse(words[1], out number) && number >= 1 && number <= Controls.Count ? Controls[number - 1] : null;
            if (words[0] == "wait" && words.Length > 1)
                Wait(TimeSpan.FromSeconds(double.Parse(words[1], CultureInfo.InvariantCulture)));
            else if (words[0] == "back")
                Guard(Back);
            else if (words[0] == "tap" && control != null && control.IsEnabled)
                Guard(control.Tap);
            else if (words[0] == "type" && control is TextBox box && control.IsEnabled)
                Guard(() => box.Type(words.Length > 2 ? words[2] : ""));
            else
                _output.WriteLine("? " + line);
        }

        /// <summary>
        /// Timers tick only here, so time stands still between commands and a running
        /// DispatcherTimer fires only when a wait passes its due time; on the phone it ticks with
        /// real time.
        /// </summary>
        private static void Wait(TimeSpan span)
        {
            var end = Now + span;
            for (DispatcherTimer timer; !_ended && (timer = DispatcherTimer.Next(end)) != null;)
            {
                Now = timer.Due;
                Guard(timer.Fire);
            }
            Now = end;
        }

        private static void Back()
        {
            if (_away != null)
            {
                _away = null;
                ((FrameworkElement)Frame.Content).RaiseLoaded();
            }
            else if (Frame.CanGoBack)
                Frame.GoBack();
            else
                End("The app has closed.");
        }

        /// <summary>An exception that escapes the app goes to Application.UnhandledException.</summary>
        private static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null)
                    e = e.InnerException;
                if (!Application.Current.Report(e))
                    End("The app has ended: " + e);
            }
        }

        private static void End(string text)
        {
            _ended = true;
            _output.WriteLine(text);
        }

        private static void Show()
        {
            Controls.Clear();
            if (_ended)
                return;
            if (_away != null)
            {
                _output.WriteLine(_away);
                return;
            }
            _output.WriteLine("== " + Frame?.CurrentSource + " ==");
            Show(Frame?.Content);
        }

        private static void Show(object shown)
        {
            if (shown == null || (shown as FrameworkElement)?.Visibility == Visibility.Collapsed)
                return;
            switch (shown)
            {
                case TextBlock block:
                    Line(block.Inlines.Count == 0 ? block.Text : string.Concat(block.Inlines.Select(i => (i as Run)?.Text ?? "\n")));
                    break;
                case TextBox box:
                    Act(box, "text box: " + box.Text);
                    break;
                case RadioButton radio:
                    Act(radio, (radio.IsChecked == true ? "(o) " : "( ) ") + radio.Content);
                    break;
                case CheckBox check:
                    Act(check, (check.IsChecked == true ? "[x] " : "[ ] ") + check.Content);
                    break;
                case ListBoxItem item:
                    Act(item, item.Content + (Equals(item.DataContext, ((Selector)item.Parent).SelectedItem) ? " (selected)" : ""));
                    break;
                case Button button:
                    Act(button, button.Content + "");
                    break;
                case Pivot pivot:
                    Line(pivot.Title + "");
                    var selected = pivot.SelectedItem ?? pivot.Items.FirstOrDefault();
                    foreach (PivotItem item in pivot.Items)
                        Act(item, item.Header + (item == selected ? " (selected)" : ""));
                    Show((selected as PivotItem)?.Content);
                    break;
                case ItemsControl items:
                    items.Containers.ForEach(Show);
                    break;
                case StackPanel panel when panel.Orientation == Orientation.Horizontal:
                    var lines = _output;
                    _output = new StringWriter();
                    panel.Children.ForEach(Show);
                    var row = _output.ToString();
                    _output = lines;
                    Line(string.Join(" ", row.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)));
                    break;
                case StackPanel panel:
                    panel.Children.ForEach(Show);
                    break;
                case ContentControl content:
                    Show(content.Content);
                    break;
                case Page page:
                    Show(page.Content);
                    break;
                case Chart chart:
                    foreach (var series in chart.Series.Where(s => s.Visibility == Visibility.Visible))
                        Line(series.Title + ": " + string.Join(" ", series.ItemsSource.Cast<object>().Select(point =>
                            BindingExpression.Get(point, series.IndependentValuePath) + "=" + BindingExpression.Get(point, series.DependentValuePath))));
                    break;
                case MediaElement media:
                    if (media.IsPlaying)
                        Line("(sound playing)");
                    break;
                default:
                    Line(shown + "");
                    break;
            }
        }

        private static void Line(string text)
        {
            if (!string.IsNullOrWhiteSpace(text))
                _output.WriteLine(text);
        }

        private static void Act(Control control, string text)
        {
            Controls.Add(control);
            _output.WriteLine("[" + Controls.Count + "] " + text + (control.IsEnabled ? "" : " (disabled)"));
        }
    }
}
