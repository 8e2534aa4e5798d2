// Stand-in for the phone SDK's Microsoft.Phone; what the phone shows outside the page is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : ContentControl
    {
        internal Uri Source;

        public Shell.ApplicationBar ApplicationBar { get; set; }
        public PhoneApplicationFrame NavigationService { get; internal set; }
        public NavigationContext NavigationContext { get; internal set; }

        protected internal virtual void OnNavigatedTo(NavigationEventArgs e) { }
    }

    public class PhoneApplicationFrame : ContentControl
    {
        private readonly Stack<PhoneApplicationPage> backStack = new Stack<PhoneApplicationPage>();

        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        public bool CanGoBack
        {
            get { return backStack.Count > 0; }
        }

        public bool Navigate(Uri source)
        {
            string[] parts = source.OriginalString.Split('?');
            Assembly app = Application.Current.GetType().Assembly;
            XElement xaml = Xaml.Open(app, parts[0].TrimStart('/'));
            if (xaml == null)
            {
                var failed = new NavigationFailedEventArgs { Exception = new InvalidOperationException("No XAML was found at the location '" + parts[0] + "'.") };
                if (NavigationFailed != null)
                    NavigationFailed(this, failed);
                if (!failed.Handled)
                    throw failed.Exception;
                return false;
            }
            var page = (PhoneApplicationPage)Activator.CreateInstance(app.GetType(xaml.Attribute(Xaml.X + "Class").Value));
            page.Source = source;
            page.NavigationService = this;
            page.NavigationContext = new NavigationContext
            {
                QueryString = (parts.Length > 1 ? parts[1].Split('&') : new string[0]).Select(p => p.Split(new[] { '=' }, 2))
                    .ToDictionary(p => Uri.UnescapeDataString(p[0]), p => Uri.UnescapeDataString(p.Length > 1 ? p[1] : ""))
            };
            if (Content != null)
                backStack.Push((PhoneApplicationPage)Content);
            Show(page, NavigationMode.New);
            return true;
        }

        public void GoBack()
        {
            Show(backStack.Pop(), NavigationMode.Back);
        }

        private void Show(PhoneApplicationPage page, NavigationMode mode)
        {
            Content = page;
            var e = new NavigationEventArgs { Uri = page.Source, NavigationMode = mode };
            if (Navigated != null)
                Navigated(this, e);
            page.OnNavigatedTo(e);
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode { Enabled, Disabled }

    public class LaunchingEventArgs : EventArgs { }

    public class ActivatedEventArgs : EventArgs { }

    public class DeactivatedEventArgs : EventArgs { }

    public class ClosingEventArgs : EventArgs { }

    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }
        public IdleDetectionMode UserIdleDetectionMode { get; set; }
        public event EventHandler<LaunchingEventArgs> Launching;
        /// <summary>
        /// Handlers are dropped here, so code hooked to Activated or Deactivated never runs,
        /// whereas the phone raises these when the app is resumed or sent to the background.
        /// </summary>
        public event EventHandler<ActivatedEventArgs> Activated { add { } remove { } }
        public event EventHandler<DeactivatedEventArgs> Deactivated { add { } remove { } }
        public event EventHandler<ClosingEventArgs> Closing;

        internal void Launch()
        {
            if (Launching != null)
                Launching(this, new LaunchingEventArgs());
        }

        internal void Close()
        {
            if (Closing != null)
                Closing(this, new ClosingEventArgs());
        }
    }

    public abstract class ShellTileData { }

    public class StandardTileData : ShellTileData
    {
        public string Title { get; set; }
        public Uri BackgroundImage { get; set; }
    }

    public class ShellTile
    {
        private static readonly List<ShellTile> tiles = new List<ShellTile>();

        /// <summary>
        /// This holds only tiles pinned through Create in this run, while on the phone the list
        /// also starts with the app's own primary tile.
        /// </summary>
        public static IEnumerable<ShellTile> ActiveTiles
        {
            get { return tiles; }
        }

        public Uri NavigationUri { get; private set; }

        /// <summary>
        /// This only records and prints the tile, while on the phone creating a tile also sends the
        /// app to the background and shows the Start screen.
        /// </summary>
        public static void Create(Uri navigationUri, ShellTileData initialData)
        {
            if (tiles.Any(t => t.NavigationUri == navigationUri))
                throw new InvalidOperationException("A tile with this navigation URI is already pinned.");
            var data = (StandardTileData)initialData;
            tiles.Add(new ShellTile { NavigationUri = navigationUri });
            Console.WriteLine("[Start] pinned " + data.Title + ", background " + data.BackgroundImage + ", opens " + navigationUri);
        }

        public void Delete()
        {
            tiles.Remove(this);
            Console.WriteLine("[Start] removed " + NavigationUri);
        }
    }

    public class ApplicationBar
    {
        public ApplicationBar()
        {
            MenuItems = new List<ApplicationBarMenuItem>();
        }

        public IList MenuItems { get; private set; }
    }

    public class ApplicationBarMenuItem
    {
        public string Text { get; set; }
        public event EventHandler Click;

        internal void Tap()
        {
            if (Click != null)
                Click(this, EventArgs.Empty);
        }
    }
}

namespace Microsoft.Phone.Tasks
{
    public class MarketplaceReviewTask
    {
        public void Show()
        {
            Console.WriteLine("[Store] review page of app " + Xaml.Manifest().Element("App").Attribute("ProductID").Value);
        }
    }

    public class EmailComposeTask
    {
        public string To { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }

        public void Show()
        {
            Console.WriteLine("[Mail] To: " + To + " | Subject: " + Subject + " | Body: " + Body);
        }
    }
}
