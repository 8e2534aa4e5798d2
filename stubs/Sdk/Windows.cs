// Stand-in for the phone's Silverlight runtime: the members the app and its XAML call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Interop;

namespace System.Windows
{
    public class Application
    {
        public Application()
        {
            Current = this;
            ApplicationLifetimeObjects = new List<object>();
        }

        public static Application Current { get; private set; }
        public readonly SilverlightHost Host = new SilverlightHost();
        public IList ApplicationLifetimeObjects { get; private set; }
        public UIElement RootVisual { get; set; }
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            Xaml.Load(component, resourceLocator);
        }

        internal bool OnUnhandledException()
        {
            var e = new ApplicationUnhandledExceptionEventArgs();
            if (UnhandledException != null)
                UnhandledException(this, e);
            return e.Handled;
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public class PropertyMetadata { }

    public class DependencyProperty
    {
        public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
        {
            return new DependencyProperty();
        }
    }

    public class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        /// <summary>
        /// An unset property gives null here, while Silverlight gives the default value from the
        /// registered metadata.
        /// </summary>
        public object GetValue(DependencyProperty dp)
        {
            object value;
            values.TryGetValue(dp, out value);
            return value;
        }

        public void SetValue(DependencyProperty dp, object value)
        {
            values[dp] = value;
        }
    }

    public class UIElement : DependencyObject { }

    public class FrameworkElement : UIElement
    {
        internal List<object> Parts = new List<object>();

        public string Name { get; set; }

        public object FindName(string name)
        {
            return Parts.OfType<FrameworkElement>().FirstOrDefault(p => p.Name == name);
        }
    }

    public class RoutedEventArgs : EventArgs { }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public static class MessageBox
    {
        /// <summary>
        /// This returns nothing and does not wait, while Silverlight's MessageBox.Show blocks until
        /// dismissed and returns a MessageBoxResult.
        /// </summary>
        public static void Show(string messageBoxText)
        {
            Console.WriteLine("[MessageBox] " + messageBoxText);
        }
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public readonly Settings Settings = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }
}

namespace System.Windows.Controls
{
    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        internal void Tap()
        {
            if (Click != null)
                Click(this, new RoutedEventArgs());
        }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class StackPanel : FrameworkElement
    {
        public StackPanel()
        {
            Children = new List<UIElement>();
        }

        public IList<UIElement> Children { get; private set; }
    }
}

namespace System.Windows.Media
{
    public abstract class ImageSource : DependencyObject { }
}

namespace System.Windows.Navigation
{
    public enum NavigationMode { New, Back }

    public class NavigationEventArgs : EventArgs
    {
        public Uri Uri { get; internal set; }
        public NavigationMode NavigationMode { get; internal set; }
    }

    public class NavigationFailedEventArgs : EventArgs
    {
        public Exception Exception { get; internal set; }
        public bool Handled { get; set; }
    }

    public sealed class NavigationContext
    {
        public IDictionary<string, string> QueryString { get; internal set; }
    }
}

namespace System.Windows.Threading
{
    public class DispatcherTimer
    {
        public TimeSpan Interval { get; set; }
        /// <summary>
        /// Handlers are dropped and Start does nothing, so no Tick ever fires, unlike the real
        /// timer, which raises Tick each Interval.
        /// </summary>
        public event EventHandler Tick { add { } remove { } }
        public void Start() { }
        public void Stop() { }
    }
}

namespace System.IO.IsolatedStorage
{
    public sealed class IsolatedStorageSettings : Dictionary<string, object>
    {
        public static readonly IsolatedStorageSettings ApplicationSettings = new IsolatedStorageSettings();
    }
}
