// Stand-in for the phone, which is a device: a console program that does the phone's part and
// no more. It starts the app, types into its boxes and taps its buttons as standard input says,
// one action a line (NAME=TEXT types, NAME taps), and prints the screen after each tap.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Personality_Number_Test;

namespace Emulator
{
    public class Phone
    {
        public App App { get; private set; }

        public PhoneApplicationPage Page => (PhoneApplicationPage)App.RootFrame.Content;

        // Creates the app, launches it and opens the default page that the manifest names
        public void Start()
        {
            App = new App();
            PhoneApplicationService.Current.OnLaunching();
            XElement manifest = XElement.Load(Path.Combine(AppContext.BaseDirectory, "Properties", "WMAppManifest.xml"));
            string page = (string)manifest.Descendants().First(task => task.Name.LocalName == "DefaultTask").Attribute("NavigationPage");
            App.RootFrame.Navigate(new Uri("/" + page, UriKind.Relative));
        }

        // Empties the box, then types one character at a time as the keypad does
        public void Type(string name, string text)
        {
            var box = (TextBox)Page.FindName(name);
            box.Text = "";
            foreach (char character in text)
            {
                if (!box.IsReadOnly && (box.MaxLength == 0 || box.Text.Length < box.MaxLength))
                    box.Text += character;
            }
        }

        // Taps the button of that x:Name, or the app-bar button of that text
        public void Tap(string name)
        {
            if (Page.FindName(name) is Button button)
                button.OnClick();
            else
                Page.ApplicationBar.Buttons.First(appBarButton => appBarButton.Text == name).OnClick();
        }

        public void Close()
        {
            PhoneApplicationService.Current.OnClosing();
        }

        // The visible elements in page order, one a line, then the app bar's buttons
        public string Screen()
        {
            var screen = new StringBuilder();
            Print(App.RootVisual, screen);
            if (Page.ApplicationBar != null && Page.ApplicationBar.IsVisible)
                foreach (ApplicationBarIconButton appBarButton in Page.ApplicationBar.Buttons)
                    screen.AppendLine("[" + appBarButton.Text + "]");
            return screen.ToString();
        }

        static void Print(object element, StringBuilder screen)
        {
            if (element is UIElement visible && visible.Visibility != Visibility.Visible)
                return;
            if (element is TextBlock textBlock)
                screen.AppendLine(textBlock.Text);
            else if (element is TextBox textBox)
                screen.AppendLine(textBox.Name + ": [" + textBox.Text + "]");
            else if (element is Button button)
                screen.AppendLine("[" + button.Content + "]");
            else if (element is ContentControl control)
                Print(control.Content, screen);
            else if (element is Panel panel)
                foreach (UIElement child in panel.Children)
                    Print(child, screen);
        }

        // An exception from the app's code goes to Application.UnhandledException; unless a
        // handler sets Handled, it is printed and the app is closed, as on the phone
        static bool Run(Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception exception)
            {
                if (Application.Current != null && Application.Current.OnUnhandledException())
                    return true;
                Console.WriteLine(exception);
                return false;
            }
        }

        public static int Main()
        {
            var phone = new Phone();
            if (!Run(phone.Start))
                return 1;
            Console.WriteLine(phone.Screen());
            for (string line; (line = Console.ReadLine()) != null;)
            {
                if (line.Trim() == "")
                    continue;
                int equals = line.IndexOf('=');
                bool ran = equals >= 0
                    ? Run(() => phone.Type(line.Substring(0, equals), line.Substring(equals + 1)))
                    : Run(() => { phone.Tap(line.Trim()); Console.WriteLine(phone.Screen()); });
                if (!ran)
                    return 1;
            }
            return Run(phone.Close) ? 0 : 1;
        }
    }
}
