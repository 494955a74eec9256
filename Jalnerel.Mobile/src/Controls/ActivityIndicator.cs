/*
 * Provides a full-area busy overlay: a stack layout that fills its parent and holds a centred
 * platform spinner. The layout's visibility and the spinner's running and visible states are all
 * bound to IsBusy.
 */
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls
{
    public class ActivityIndicator : StackLayout
    {
        public static readonly BindableProperty IsBusyProperty = BindableProperty.Create<ActivityIndicator, bool>(p => p.IsBusy, false, BindingMode.OneWay);

        public ActivityIndicator()
        {
            var tapped = new TapGestureRecognizer();
            tapped.Tapped += (sender, e) =>
            {

            };
            GestureRecognizers.Insert(0, tapped);
            HorizontalOptions = LayoutOptions.FillAndExpand;
            // The path resolves against the BindingContext, so visibility follows the context's
            // IsBusy rather than this control's own IsBusy property.
            SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBusy"));
            VerticalOptions = LayoutOptions.FillAndExpand;
            // Needs Application.Current set and a Color stored under MainBGColor in its resources;
            // a missing key or another type throws here.
            Color color = (Xamarin.Forms.Color)Application.Current.Resources["MainBGColor"];
            if (Device.OS == TargetPlatform.iOS)
            {
                color = (Xamarin.Forms.Color)Application.Current.Resources["MainBGColor"];
            }

            var actind = new Xamarin.Forms.ActivityIndicator()
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Color = color
            };
            actind.SetBinding(Xamarin.Forms.ActivityIndicator.IsRunningProperty, new Binding("IsBusy"));
            actind.SetBinding(Xamarin.Forms.VisualElement.IsVisibleProperty, new Binding("IsBusy"));
            this.Children.Add(actind);
        }

        public bool IsBusy
        {
            get { return (bool)GetValue(IsBusyProperty); }
            set { SetValue(IsBusyProperty, value);
            }
        }
    }
}
