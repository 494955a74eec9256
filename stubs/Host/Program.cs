// Host stand-in for the phone and Xamarin.Forms' platform, written for this project:
// the program. It starts the platform, creates the Application, then reads commands from standard input
// and prints the screen after each (see HostRunner.Help).
using System;
using Xamarin.Forms;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Platform.Init();
            var host = new HostRunner(Console.Out);
            host.Start(() =>
            {
                var app = CreateApplication();
                return app;
            });
            host.Run(Console.In);
            return 0;
        }

        // replaced by new App() once the app builds
        private static Application CreateApplication()
        {
            var name = new Entry { Placeholder = "Your name" };
            var page = new ContentPage { Title = "Welcome" };
            page.Content = new StackLayout
            {
                Children =
                {
                    new Label { Text = "Hello from the host" },
                    name,
                    new Button
                    {
                        Text = "Next page",
                        Command = new Command(async () => await page.Navigation.PushAsync(
                            new ContentPage { Title = "Second", Content = new Label { Text = "Hi, " + name.Text } })),
                    },
                    new Button
                    {
                        Text = "Alert",
                        Command = new Command(async () => await page.DisplayAlert("Hello", "Name: " + name.Text, "OK")),
                    },
                },
            };
            return new Application { MainPage = new NavigationPage(page) };
        }
    }
}
