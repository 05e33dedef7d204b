// Stand-in for the phone's data binding: one binding of one element's property, updated when its
// source raises PropertyChanged and, when two-way, passing the user's input back to the source.
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows;

namespace System.Windows.Data
{
    internal class BindingExpression
    {
        internal readonly PropertyInfo Property;
        internal readonly Binding Binding;
        private readonly FrameworkElement _target;
        private INotifyPropertyChanged _watched;

        internal BindingExpression(FrameworkElement target, PropertyInfo property, Binding binding)
        {
            _target = target;
            Property = property;
            Binding = binding;
        }

        private object Source
        {
            get { return Binding.Source ?? _target.DataContext; }
        }

        internal void Update()
        {
            var source = Source;
            if (_watched != source)
            {
                if (_watched != null)
                    _watched.PropertyChanged -= SourceChanged;
                _watched = source as INotifyPropertyChanged;
                if (_watched != null)
                    _watched.PropertyChanged += SourceChanged;
            }
            if (source == null)
                return;
            var value = Get(source, Binding.Path);
            if (Binding.Converter != null)
                value = Binding.Converter.Convert(value, Property.PropertyType, null, CultureInfo.CurrentCulture);
            if (value != DependencyProperty.UnsetValue)
                Property.SetValue(_target, Coerce(value, Property.PropertyType));
        }

        private void SourceChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to the path's first segment, raised by the source itself, is heard
            // here; Silverlight also listens to each object further along the path.
            if (string.IsNullOrEmpty(e.PropertyName) || (Binding.Path ?? "").Split('.', '[')[0] == e.PropertyName)
                Update();
        }

        /// <summary>Writes the target's value to the source; input that doesn't convert is dropped.</summary>
        internal void Push()
        {
            var path = Binding.Path;
            var dot = path.LastIndexOf('.');
            var owner = dot < 0 ? Source : Get(Source, path.Substring(0, dot));
            var property = owner?.GetType().GetProperty(path.Substring(dot + 1));
            if (property == null)
                return;
            object value;
            try
            {
                // ConvertBack is never called, so a converter plays no part on the way back;
                // Silverlight passes the value through the converter's ConvertBack first.
                value = Coerce(Property.GetValue(_target), property.PropertyType);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                return;
            }
            property.SetValue(owner, value);
        }

        private static object Coerce(object value, Type type)
        {
            if (value == null)
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value))
                return value;
            if (type == typeof(string))
                return Convert.ToString(value, CultureInfo.CurrentCulture);
            return Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type, CultureInfo.CurrentCulture);
        }

        /// <summary>Follows a dotted path with indexers (Sets[2].Repetitions); what can't be resolved gives null.</summary>
        internal static object Get(object source, string path)
        {
            foreach (var segment in (path ?? "").Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = segment.Split('[', ']');
                try
                {
                    if (parts[0].Length > 0)
                        source = source?.GetType().GetProperty(parts[0])?.GetValue(source);
                }
                catch (TargetInvocationException)
                {
                    return null;
                }
                for (var i = 1; i < parts.Length && source != null; i += 2)
                {
                    var list = source as IList;
                    var index = int.Parse(parts[i]);
                    source = list != null && index >= 0 && index < list.Count ? list[index] : null;
                }
            }
            return source;
        }
    }
}
