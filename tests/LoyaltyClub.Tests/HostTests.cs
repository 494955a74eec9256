/*
 * Checks the console host on a bare Xamarin.Forms app built inside Start. It covers a delayed
 * async push, back navigation and an alert answered by button number, reading the numbered screen
 * text and counting Appearing events.
 */
using System.IO;
using System.Threading.Tasks;
using Host;
using Xamarin.Forms;
using Xunit;

namespace LoyaltyClub.Tests
{
    /// <summary>
    /// The host stand-in: a tapped button's async command runs on the UI loop, the screen then shows the
    /// pushed page (which got Appearing), back pops it, and an alert waits on top until a button answers it.
    /// </summary>
    [Collection("App")]
    public class HostTests
    {
        [Fact]
        public void TapRunsTheCommandAndTheScreenShowsThePushedPageAndTheAlert()
        {
            // Platform.Init runs before any page is created.
            Platform.Init();
            var host = new HostRunner(TextWriter.Null);
            int appeared = 0;
            host.Start(() =>
            {
                var first = new ContentPage { Title = "First" };
                var second = new ContentPage { Title = "Second", Content = new Label { Text = "Arrived" } };
                second.Appearing += (s, e) => appeared++;
                var ask = new Button { Text = "Ask" };
                ask.Command = new Command(async () => ask.Text = await first.DisplayAlert("Sure?", "Go on", "Yes", "No") ? "yes" : "no");
                first.Content = new StackLayout
                {
                    Children =
                    {
                        new Button { Text = "Next", Command = new Command(async () => { await Task.Delay(100); await first.Navigation.PushAsync(second); }) },
                        ask,
                    },
                };
                return new Application { MainPage = new NavigationPage(first) };
            });
            Assert.Contains("1. button: Next", host.Screen.Text);

            // Tap waits out the command's 100 ms delay and the push, so the screen already shows
            // only the second page's label.
            host.Execute("tap 1");
            Assert.Equal("=== Second ===\n1. label: Arrived\n", host.Screen.Text.Replace("\r\n", "\n"));
            Assert.Equal(1, appeared);

            host.Execute("back");
            // Back returns to the first page, where the second button, Ask, opens the alert.
            host.Execute("tap 2");
            Assert.Contains("=== alert: Sure? ===", host.Screen.Text);
            Assert.Contains("1. button: Yes", host.Screen.Text);

            // Button 1 of the alert is Yes, so DisplayAlert returns true and the ask button's text
            // becomes yes.
            host.Execute("tap 1");
            Assert.Contains("=== First ===", host.Screen.Text);
            Assert.Contains("2. button: yes", host.Screen.Text);
        }
    }
}
