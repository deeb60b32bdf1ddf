// Stand-in for Microsoft.Phone of the Windows Phone SDK, which is not on these machines: the
// frame and page, the application bar and the lifetime service, only the members that the app
// calls, with no window and no rendering.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationFrame : ContentControl
    {
        public event EventHandler<NavigationEventArgs> Navigated;

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        // Loads the XAML that the URI names from the app's assembly and shows a new object of its
        // x:Class. A failure is reported to NavigationFailed, then thrown on to the caller.
        public void Navigate(Uri source)
        {
            try
            {
                Assembly assembly = Application.Current.GetType().Assembly;
                string page = (string)Application.ReadXaml(assembly, source.OriginalString.TrimStart('/')).Attribute(Application.Xaml + "Class");
                Content = Activator.CreateInstance(assembly.GetType(page, true));
            }
            catch
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs());
                throw;
            }
            Navigated?.Invoke(this, new NavigationEventArgs());
        }
    }

    public class PhoneApplicationPage : ContentControl
    {
        public Microsoft.Phone.Shell.ApplicationBar ApplicationBar { get; set; }
    }
}

namespace Microsoft.Phone.Shell
{
    public enum ApplicationBarMode { Minimized }

    public class ApplicationBar
    {
        public ApplicationBarMode Mode { get; set; }

        public double Opacity { get; set; }

        public bool IsVisible { get; set; }

        public bool IsMenuEnabled { get; set; }

        public List<ApplicationBarIconButton> Buttons { get; } = new List<ApplicationBarIconButton>();
    }

    public class ApplicationBarIconButton
    {
        public Uri IconUri { get; set; }

        public string Text { get; set; }

        public event EventHandler Click;

        // The emulator's tap
        public void OnClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    public enum IdleDetectionMode { Disabled }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    // App.xaml creates it among the application's lifetime objects
    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }

        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        public event EventHandler<LaunchingEventArgs> Launching;

        public event EventHandler<ActivatedEventArgs> Activated;

        public event EventHandler<DeactivatedEventArgs> Deactivated;

        public event EventHandler<ClosingEventArgs> Closing;

        // The emulator starts and closes the app through these
        public void OnLaunching()
        {
            Launching?.Invoke(this, new LaunchingEventArgs());
        }

        public void OnClosing()
        {
            Closing?.Invoke(this, new ClosingEventArgs());
        }
    }
}
