// Stand-in for Silverlight's System.Windows classes of the Windows Phone SDK, which is not on
// these machines: only the members that the app calls, with no window and no rendering.
// LoadComponent builds the element tree from a page's XAML, embedded in the app's assembly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using System.Windows.Controls;

namespace System.Windows
{
    public class Application
    {
        static readonly XNamespace Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        internal static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }

        public SilverlightHost Host { get; } = new SilverlightHost();

        public List<object> ApplicationLifetimeObjects { get; } = new List<object>();

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        // The emulator hands an exception from the app's code here; true when a handler set Handled
        public bool OnUnhandledException()
        {
            var args = new ApplicationUnhandledExceptionEventArgs();
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }

        // resourceLocator is "/Assembly;component/File.xaml"
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(new[] { ";component/" }, 2, StringSplitOptions.None);
            Fill(component, ReadXaml(Assembly.Load(parts[0]), parts[1]), component);
        }

        internal static XElement ReadXaml(Assembly assembly, string name)
        {
            using (Stream stream = assembly.GetManifestResourceStream(name) ?? throw new FileNotFoundException("No XAML resource " + name))
            {
                return XElement.Load(stream);
            }
        }

        // Sets the attributes and children of one XAML element on the object made for it. Events go
        // to the root's methods of that name; markup extensions, attached properties and properties
        // that the stand-in lacks are skipped.
        static void Fill(object target, XElement element, object root)
        {
            Type type = target.GetType();
            foreach (XAttribute attribute in element.Attributes())
            {
                string name = attribute.Name.LocalName, value = attribute.Value;
                if (attribute.Name == Xaml + "Name")
                {
                    ((FrameworkElement)target).Name = value;
                    ((FrameworkElement)root).names[value] = target;
                    continue;
                }
                if (attribute.IsNamespaceDeclaration || attribute.Name.Namespace != XNamespace.None || name.Contains('.') || value.StartsWith("{"))
                    continue;
                EventInfo eventInfo = type.GetEvent(name);
                PropertyInfo property = type.GetProperty(name);
                if (eventInfo != null)
                    eventInfo.AddEventHandler(target, Delegate.CreateDelegate(eventInfo.EventHandlerType, root, value));
                else if (property != null && property.CanWrite)
                    property.SetValue(target, property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, value)
                        : property.PropertyType == typeof(object) ? value
                        : Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture));
            }
            foreach (XElement child in element.Elements())
            {
                string name = child.Name.LocalName;
                if (name.Contains('.'))
                {
                    // A property element fills the collection of that name, where the object has one
                    if (type.GetProperty(name.Substring(name.IndexOf('.') + 1))?.GetValue(target) is IList list)
                        foreach (XElement item in child.Elements())
                            list.Add(Create(item, root));
                }
                else if (target is Panel panel)
                    panel.Children.Add((UIElement)Create(child, root));
                else
                    ((ContentControl)target).Content = Create(child, root);
            }
        }

        // The default xmlns holds the controls; a clr-namespace xmlns names its namespace and assembly
        static object Create(XElement element, object root)
        {
            string xmlns = element.Name.NamespaceName, typeName;
            if (xmlns == Presentation.NamespaceName)
                typeName = "System.Windows.Controls." + element.Name.LocalName + ", " + typeof(Application).Assembly.FullName;
            else
            {
                string[] parts = xmlns.Substring("clr-namespace:".Length).Split(';');
                typeName = parts[0] + "." + element.Name.LocalName + ", "
                    + (parts.Length > 1 ? parts[1].Substring("assembly=".Length) : root.GetType().Assembly.FullName);
            }
            object created = Activator.CreateInstance(Type.GetType(typeName, true));
            Fill(created, element, root);
            return created;
        }
    }

    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public enum MessageBoxButton { OK }

    public enum MessageBoxResult { OK }

    public static class MessageBox
    {
        // No dialog: the message goes to standard output and is answered OK
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Console.WriteLine(caption + ": " + messageBoxText);
            return MessageBoxResult.OK;
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public enum Visibility { Visible, Collapsed }

    public class UIElement
    {
        public Visibility Visibility { get; set; }
    }

    public class FrameworkElement : UIElement
    {
        // The x:Names of the XAML whose root this element is
        internal readonly Dictionary<string, object> names = new Dictionary<string, object>();

        public string Name { get; set; }

        public object FindName(string name)
        {
            return names.TryGetValue(name, out object found) ? found : null;
        }
    }
}
