// Stand-in for the phone's XAML loader behind Application.LoadComponent: reads an embedded view,
// creates its elements by reflection, sets attributes, resources and bindings, joins events.
using System;
using System.Collections;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Xml.Linq;

namespace WindowsPhone
{
    internal class XamlLoader
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        private const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        private static readonly string[] PresentationNamespaces = { "System.Windows", "System.Windows.Controls", "System.Windows.Documents", "System.Windows.Media.Animation" };
        private readonly object _root;
        private readonly List<object> _building = new List<object>();

        internal XamlLoader(object root)
        {
            _root = root;
        }

        /// <summary>Fills the component from the view at "/Assembly;component/path".</summary>
        internal static void Load(object component, Uri resourceLocator)
        {
            var parts = resourceLocator.OriginalString.TrimStart('/').Split(new[] { ";component/" }, StringSplitOptions.None);
            new XamlLoader(component).Fill(component, Read(Assembly.Load(parts[0]), parts[1]).Root);
            (component as FrameworkElement)?.Refresh();
        }

        internal static XDocument Read(Assembly assembly, string path)
        {
            using (var stream = assembly.GetManifestResourceStream(path) ?? throw new ArgumentException("No view at " + path))
                return XDocument.Load(stream);
        }

        internal object Create(XElement element)
        {
            var type = Resolve(element.Name);
            if (type == typeof(DataTemplate))
                return new DataTemplate(element.Elements().Single(), _root);
            var created = Activator.CreateInstance(type);
            Fill(created, element);
            return created;
        }

        private void Fill(object target, XElement element)
        {
            _building.Add(target);
            foreach (var attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                if (attribute.Name == X + "Name" && _root is FrameworkElement scope)
                    scope.Names[attribute.Value] = target;
                else if (attribute.Name.Namespace != X)
                    Set(target, attribute.Name.LocalName, attribute.Value);
            }
            foreach (var child in element.Elements())
            {
                var dot = child.Name.LocalName.IndexOf('.');
                if (dot > 0)
                    foreach (var value in child.Elements())
                        Put(target, child.Name.LocalName.Substring(dot + 1), value);
                else
                    Put(target, target.GetType().GetCustomAttribute<ContentPropertyAttribute>().Name, child);
            }
            _building.Remove(target);
        }

        /// <summary>Adds a child to a collection or dictionary property, or sets the property to it.</summary>
        private void Put(object target, string propertyName, XElement child)
        {
            var property = target.GetType().GetProperty(propertyName);
            var value = Create(child);
            var current = property.GetValue(target);
            if (current is IDictionary dictionary)
                dictionary.Add((string)child.Attribute(X + "Key") ?? (string)child.Attribute(X + "Name"), value);
            else if (current is IList list)
                list.Add(value);
            else
                property.SetValue(target, value);
            if (target is FrameworkElement parent && value is FrameworkElement kid)
                parent.Adopt(kid);
        }

        private void Set(object target, string name, string text)
        {
            var type = target.GetType();
            var handlerEvent = type.GetEvent(name);
            if (handlerEvent != null)
            {
                var handler = _root.GetType().GetMethod(text, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                handlerEvent.AddEventHandler(target, handler.CreateDelegate(handlerEvent.EventHandlerType, _root));
                return;
            }
            // An unknown attribute throws MissingMemberException in this stub, whereas the phone's
            // loader reports it as a XamlParseException.
            var property = type.GetProperty(name) ?? throw new MissingMemberException(type.Name, name);
            var value = text.StartsWith("{") ? Extension(text) : FromString(text, property.PropertyType);
            if (value is Binding binding)
                ((FrameworkElement)target).SetBinding(property, binding);
            else
                property.SetValue(target, value);
        }

        /// <summary>{StaticResource Key} or {Binding Path, Name=Value, ...}.</summary>
        private object Extension(string text)
        {
            text = text.Trim().Substring(1, text.Trim().Length - 2).Trim();
            var space = text.IndexOf(' ');
            var kind = space < 0 ? text : text.Substring(0, space);
            var arguments = space < 0 ? "" : text.Substring(space + 1).Trim();
            if (kind == "StaticResource")
                return FindResource(arguments);
            // Only StaticResource and Binding are understood in this stub, and any other
            // extension, such as x:Null or TemplateBinding, throws NotSupportedException; the
            // phone's loader handles those.
            if (kind != "Binding")
                throw new NotSupportedException(kind);
            var binding = new Binding();
            foreach (var argument in SplitArguments(arguments))
            {
                var equals = argument.IndexOf('=');
                var property = typeof(Binding).GetProperty(equals < 0 ? "Path" : argument.Substring(0, equals).Trim());
                var value = equals < 0 ? argument : argument.Substring(equals + 1).Trim();
                property.SetValue(binding, value.StartsWith("{") ? Extension(value) : FromString(value, property.PropertyType));
            }
            return binding;
        }

        private static IEnumerable<string> SplitArguments(string arguments)
        {
            int depth = 0, start = 0;
            for (var i = 0; i <= arguments.Length; i++)
            {
                if (i == arguments.Length || (arguments[i] == ',' && depth == 0))
                {
                    if (i > start)
                        yield return arguments.Substring(start, i - start).Trim();
                    start = i + 1;
                }
                else if (arguments[i] == '{')
                    depth++;
                else if (arguments[i] == '}')
                    depth--;
            }
        }

        private object FindResource(string key)
        {
            for (var i = _building.Count - 1; i >= 0; i--)
            {
                var resources = (_building[i] as FrameworkElement)?.Resources ?? (_building[i] as Application)?.Resources;
                if (resources != null && resources.TryGetValue(key, out var found))
                    return found;
            }
            return Application.Current.Resources.TryGetValue(key, out var resource) ? resource : throw new KeyNotFoundException(key);
        }

        /// <summary>
        /// This stub converts values only as enums, as Uri, or through Convert.ChangeType with the
        /// invariant culture, not through the type converters the phone's loader uses, so text such
        /// as a brush name or a comma-separated Thickness fails here.
        /// </summary>
        private static object FromString(string text, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsEnum)
                return Enum.Parse(type, text);
            if (type == typeof(Uri))
                return new Uri(text, UriKind.RelativeOrAbsolute);
            return type == typeof(object) ? text : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        private static Type Resolve(XName name)
        {
            // Presentation elements are looked up in only four CLR namespaces here, while the
            // phone's XAML namespace also maps others, such as System.Windows.Media and
            // System.Windows.Shapes.
            var names = name.NamespaceName == Presentation
                ? PresentationNamespaces.Select(n => n + "." + name.LocalName)
                : new[] { name.NamespaceName.Replace("clr-namespace:", "").Split(';')[0] + "." + name.LocalName };
            return names.SelectMany(n => AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(n))).FirstOrDefault(t => t != null)
                ?? throw new TypeLoadException("Unknown element " + name);
        }
    }
}
