// Stand-in for the phone itself: starts the app, passes on taps, Back and launch URIs, and prints the page.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using PhoneMusicKiller;

public class Phone
{
    public App App { get; private set; }
    public bool Running { get; private set; }

    public static void Main(string[] args)
    {
        var phone = new Phone();
        phone.Start(args.Length > 0 ? args[0] : null);
        string line;
        while (phone.Running && (line = Console.ReadLine()) != null)
            phone.Do(line);
        if (phone.Running)
            phone.Do("close");
    }

    public void Start(string uri)
    {
        Running = true;
        Run(() =>
        {
            App = new App();
            PhoneApplicationService.Current.Launch();
            App.RootFrame.Navigate(new Uri(uri ?? "/" + Xaml.Manifest().Descendants("DefaultTask").First().Attribute("NavigationPage").Value, UriKind.Relative));
        });
    }

    public void Do(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        Run(() =>
        {
            var page = (PhoneApplicationPage)App.RootFrame.Content;
            var button = words[0] == "tap" ? page.FindName(words[1]) as Button : null;
            if (button != null)
                button.Tap();
            else if (words[0] == "tap" && page.ApplicationBar != null)
                page.ApplicationBar.MenuItems.Cast<ApplicationBarMenuItem>().Where(i => i.Text == words[1]).ToList().ForEach(i => i.Tap());
            else if (words[0] == "back" && App.RootFrame.CanGoBack)
                App.RootFrame.GoBack();
            else if (words[0] == "back" || words[0] == "close")
            {
                PhoneApplicationService.Current.Close();
                Running = false;
                Console.WriteLine("app closed");
            }
            else if (words[0] == "open")
                App.RootFrame.Navigate(new Uri(words[1], UriKind.Relative));
        });
    }

    private void Run(Action action)
    {
        try
        {
            action();
            if (Running)
            {
                var page = (PhoneApplicationPage)App.RootFrame.Content;
                Console.WriteLine(page.Source + ": " + string.Join(" | ", page.Parts.OfType<TextBlock>().Select(t => t.Text)));
            }
        }
        catch (Exception e)
        {
            if (Application.Current.OnUnhandledException())
                return;
            Running = false;
            Console.WriteLine("app ended: " + e.Message);
        }
    }
}
