// Stand-in for the Windows Phone runtime (Microsoft.Phone, System.Windows) that FlipClockLib builds on.
// It holds only what the library, its tests and its example call, builds each page's element tree
// from its XAML, and draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;

namespace Microsoft.Phone.Controls
{
    /// <summary>
    /// A page; Content holds the root Grid of its XAML.
    /// </summary>
    public class PhoneApplicationPage : FrameworkElement
    {
        public FrameworkElement Content { get; set; }
    }
}

namespace System.Windows
{
    public delegate void SizeChangedEventHandler(object sender, SizeChangedEventArgs e);

    public class SizeChangedEventArgs : EventArgs
    {
    }

    public struct Point
    {
        public double X;
        public double Y;
    }

    public class FrameworkElement
    {
        internal readonly Dictionary<string, object> names = new Dictionary<string, object>();

        /// <summary>
        /// Nothing is laid out, so the event is never raised.
        /// </summary>
        public event SizeChangedEventHandler SizeChanged { add { } remove { } }

        public Dictionary<object, object> Resources { get; } = new Dictionary<object, object>();

        /// <summary>
        /// Finds an x:Name of the XAML that this element was loaded from, resources included.
        /// </summary>
        public object FindName(string name)
        {
            names.TryGetValue(name, out object found);
            return found;
        }
    }

    public static class Application
    {
        /// <summary>
        /// Builds the XAML that "/Assembly;component/Path" names, embedded in that assembly under Path,
        /// onto the component, and enters every x:Name into the component's name scope.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            Assembly assembly = Assembly.Load(parts[0]);
            using (var stream = assembly.GetManifestResourceStream(parts[1]))
            {
                new XamlBuilder((FrameworkElement)component, assembly).Fill(component, XElement.Load(stream));
            }
        }
    }

    /// <summary>
    /// Builds the elements, attributes and property elements that FlipClockLib's pages use.
    /// </summary>
    class XamlBuilder
    {
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        static readonly string[] PresentationNamespaces =
            { "System.Windows.Controls", "System.Windows.Media", "System.Windows.Media.Animation" };

        readonly FrameworkElement page;
        readonly Assembly pageAssembly;

        public XamlBuilder(FrameworkElement page, Assembly pageAssembly)
        {
            this.page = page;
            this.pageAssembly = pageAssembly;
        }

        public void Fill(object target, XElement element)
        {
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                string[] name = attribute.Name.LocalName.Split('.');
                if (attribute.Name == X + "Name")
                {
                    page.names[attribute.Value] = target;
                }
                else if (name.Length == 2)
                {
                    // An attached property such as Grid.Column.
                    MethodInfo set = TypeOf(element.GetDefaultNamespace() + name[0]).GetMethod("Set" + name[1]);
                    set.Invoke(null, new[] { target, Parse(attribute.Value, set.GetParameters()[1].ParameterType) });
                }
                else if (attribute.Name.Namespace == XNamespace.None)
                {
                    PropertyInfo property = target.GetType().GetProperty(name[0]);
                    property.SetValue(target, Parse(attribute.Value, property.PropertyType));
                }
            }
            foreach (XElement child in element.Elements())
            {
                string[] name = child.Name.LocalName.Split('.');
                if (name.Length == 1)
                {
                    AddContent(target, Create(child));
                    continue;
                }
                // A property element such as Grid.Background, Grid.ColumnDefinitions or Resources.
                PropertyInfo property = target.GetType().GetProperty(name[1]);
                foreach (XElement item in child.Elements())
                {
                    object value = Create(item);
                    object current = property.GetValue(target);
                    if (current is IDictionary resources)
                    {
                        resources.Add((string)item.Attribute(X + "Name"), value);
                    }
                    else if (current is IList list)
                    {
                        list.Add(value);
                    }
                    else
                    {
                        property.SetValue(target, value);
                    }
                }
            }
        }

        object Create(XElement element)
        {
            object created = Activator.CreateInstance(TypeOf(element.Name));
            Fill(created, element);
            return created;
        }

        static void AddContent(object parent, object child)
        {
            switch (parent)
            {
                case Grid grid:
                    grid.Children.Add((FrameworkElement)child);
                    break;
                case LinearGradientBrush brush:
                    brush.GradientStops.Add((GradientStop)child);
                    break;
                default:
                    ((Microsoft.Phone.Controls.PhoneApplicationPage)parent).Content = (FrameworkElement)child;
                    break;
            }
        }

        /// <summary>
        /// The default xmlns holds this runtime's controls, media and animations; "clr-namespace:N" names
        /// the page's own assembly and "clr-namespace:N;assembly=A" another one.
        /// </summary>
        Type TypeOf(XName name)
        {
            string xmlns = name.NamespaceName;
            if (!xmlns.StartsWith("clr-namespace:"))
            {
                return PresentationNamespaces.Select(n => typeof(Grid).Assembly.GetType(n + "." + name.LocalName))
                    .First(type => type != null);
            }
            string[] parts = xmlns.Substring("clr-namespace:".Length).Split(";assembly=");
            Assembly assembly = parts.Length > 1 ? Assembly.Load(parts[1]) : pageAssembly;
            return assembly.GetType(parts[0] + "." + name.LocalName, true);
        }

        static object Parse(string text, Type type)
        {
            if (type == typeof(Point))
            {
                double[] xy = text.Split(',').Select(n => double.Parse(n, CultureInfo.InvariantCulture)).ToArray();
                return new Point { X = xy[0], Y = xy[1] };
            }
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}

namespace System.Windows.Controls
{
    public class Grid : FrameworkElement
    {
        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();
        public List<ColumnDefinition> ColumnDefinitions { get; } = new List<ColumnDefinition>();
        public Brush Background { get; set; }

        /// <summary>
        /// Nothing is laid out, so the column is not kept.
        /// </summary>
        public static void SetColumn(FrameworkElement element, int value)
        {
        }
    }

    public class ColumnDefinition
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }
}

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A;
        public byte R;
        public byte G;
        public byte B;

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }

        public override string ToString()
        {
            return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", A, R, G, B);
        }
    }

    public class Brush
    {
    }

    public class LinearGradientBrush : Brush
    {
        public Point StartPoint { get; set; }
        public Point EndPoint { get; set; }
        public List<GradientStop> GradientStops { get; } = new List<GradientStop>();
    }

    public class GradientStop
    {
        public Color Color { get; set; }
        public double Offset { get; set; }
    }
}

namespace System.Windows.Media.Animation
{
    public class Storyboard
    {
        public double SpeedRatio { get; set; } = 1;

        public event EventHandler Completed;

        /// <summary>
        /// Nothing is animated, so the storyboard's duration is zero and it completes as it begins.
        /// </summary>
        public void Begin()
        {
            Completed?.Invoke(this, EventArgs.Empty);
        }
    }
}
