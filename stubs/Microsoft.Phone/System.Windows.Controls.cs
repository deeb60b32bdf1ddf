// Stand-in for Silverlight's controls of the Windows Phone SDK, which is not on these machines:
// only the members that the app calls, with no window and no rendering.
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace System.Windows.Controls
{
    public class TextBox : FrameworkElement
    {
        string text = "";

        public string Text
        {
            get { return text; }
            set
            {
                if (value == text)
                    return;
                text = value;
                TextChanged?.Invoke(this, new TextChangedEventArgs());
            }
        }

        public int MaxLength { get; set; }

        public bool IsReadOnly { get; set; }

        public int SelectionStart { get; set; }

        public InputScope InputScope { get; set; }

        public event EventHandler<TextChangedEventArgs> TextChanged;
    }

    public class TextChangedEventArgs : RoutedEventArgs
    {
    }

    public class TextBlock : FrameworkElement
    {
        /// <summary>
        /// Text starts as null in this stub, whereas Silverlight's TextBlock starts with an empty
        /// string.
        /// </summary>
        public string Text { get; set; }
    }

    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }
    }

    public class Button : ContentControl
    {
        public event EventHandler<RoutedEventArgs> Click;

        // The emulator's tap
        public void OnClick()
        {
            // This method is public here so the emulator can tap; in Silverlight,
            // ButtonBase.OnClick is protected.
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class Image : FrameworkElement
    {
    }
}

namespace System.Windows.Input
{
    public enum InputScopeNameValue { TelephoneNumber }

    public class InputScopeName
    {
        public InputScopeNameValue NameValue { get; set; }
    }

    public class InputScope
    {
        public List<InputScopeName> Names { get; } = new List<InputScopeName>();
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
    }
}
