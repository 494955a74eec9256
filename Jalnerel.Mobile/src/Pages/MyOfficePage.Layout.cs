/*
 * Builds the office page's view tree in code: a registration prompt shown to unregistered users, a
 * busy indicator, and a photo header, card details and menu bound by property name to the binding
 * context. Resources are looked up in the page's own dictionary first, then in the application's,
 * so InitializeComponent must create Resources and add Padding16 before any OfficeButton is built.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Jalnerel.Mobile.Controls;
using Jalnerel.Mobile.ViewModels;
using Jalnerel.Mobile.Helpers;
using Jalnerel.Mobile.Controls.Account;

namespace Jalnerel.Mobile.Pages
{
    public partial class MyOfficePage : MyOfficePageXaml
    {
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary();
            Resources.Add("Padding16", new Thickness(16, 0, 0, 0));

            var rootLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            // Registration info, shown to users that are not registered yet
            var infoRegView = new InfoRegView_IOS();
            infoRegView.SetBinding(InfoRegView_IOS.BusyChangedProperty, "IsBusy");
            infoRegView.SetValue(InfoRegView_IOS.IsVisibleBindCardProperty, false);
            infoRegView.SetValue(InfoRegView_IOS.IsVisibleInfoProperty, true);
            infoRegView.SetValue(InfoRegView_IOS.TextInfoProperty, TextConstants.InputTextPageMyOffice);
            infoRegView.VerticalOptions = LayoutOptions.FillAndExpand;
            infoRegView.Triggers.Add(new DataTrigger(typeof(InfoRegView_IOS))
            {
                Binding = new Binding("IsRegUser"),
                Value = "true",
                Setters = { new Setter { Property = VisualElement.IsVisibleProperty, Value = false } }
            });
            infoRegView.Triggers.Add(new DataTrigger(typeof(InfoRegView_IOS))
            {
                Binding = new Binding("IsRegUser"),
                Value = "false",
                Setters = { new Setter { Property = VisualElement.IsVisibleProperty, Value = true } }
            });
            rootLayout.Children.Add(infoRegView);

            var activityIndicator = new Controls.ActivityIndicator();
            activityIndicator.SetBinding(Controls.ActivityIndicator.IsBusyProperty, "IsBusy");
            rootLayout.Children.Add(activityIndicator);

            var contentLayout = new StackLayout
            {
                BackgroundColor = GetResource<Color>("ColorGray"),
                Orientation = StackOrientation.Vertical,
                Spacing = GetResource<double>("RowSpacingZero"),
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            contentLayout.SetBinding(VisualElement.IsVisibleProperty, "IsRegUser");

            // Header with the user photo and name
            var captionLayout = new StackLayout
            {
                BackgroundColor = Constants.Colors.LightGreen,
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(15)
            };
            captionLayout.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleCaption");

            var captionGrid = new Grid
            {
                ColumnSpacing = GetResource<double>("RowSpacingZero"),
                HeightRequest = 100
            };
            captionGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            captionGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            var userImage = new CircleImage
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            };
            Grid.SetColumn(userImage, 0);
            userImage.SetBinding(Image.SourceProperty, "UserImage");
            var photoTap = new TapGestureRecognizer();
            photoTap.SetBinding(TapGestureRecognizer.CommandProperty, "TapPhoto");
            userImage.GestureRecognizers.Add(photoTap);
            captionGrid.Children.Add(userImage);

            var nameLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(20, 0, 0, 0),
                Spacing = GetResource<double>("RowSpacingZero"),
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(nameLayout, 1);

            var firstNameLabel = new Label
            {
                FontSize = GetResource<double>("MenuFontSize"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = GetResource<Color>("ColorWhite"),
                VerticalTextAlignment = TextAlignment.Center
            };
            firstNameLabel.SetBinding(Label.TextProperty, "FirstName");
            nameLayout.Children.Add(firstNameLabel);

            var middleNameLabel = new Label
            {
                FontSize = GetResource<double>("MenuFontSize"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = GetResource<Color>("ColorWhite"),
                VerticalTextAlignment = TextAlignment.Center
            };
            middleNameLabel.SetBinding(Label.TextProperty, "MiddleName");
            nameLayout.Children.Add(middleNameLabel);

            captionGrid.Children.Add(nameLayout);
            captionLayout.Children.Add(captionGrid);
            contentLayout.Children.Add(captionLayout);

            var scrollView = new ScrollView
            {
                Orientation = ScrollOrientation.Vertical,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var scrollLayout = new StackLayout
            {
                BackgroundColor = GetResource<Color>("ColorGrayLight"),
                Orientation = StackOrientation.Vertical,
                Spacing = 1
            };

            // Card information
            var cardLayout = new StackLayout
            {
                BackgroundColor = GetResource<Color>("ColorGrayLighter"),
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(0, 17, 0, 5),
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var cardInfoLayout = new StackLayout
            {
                IsVisible = true,
                Orientation = StackOrientation.Vertical
            };
            cardInfoLayout.Children.Add(CreateOfficeLabel("TextMyCard", "my_card_small_gray.png", "CardNumber"));
            cardInfoLayout.Children.Add(CreateOfficeLabel("TextAlreadySaved", "saving_money_gray.png", "ActiveCard.AlreadySaved"));
            cardInfoLayout.Children.Add(CreateOfficeLabel("TextBonusPoints", "bonus_precent_gray.png", "ActiveCard.ActiveBalance"));
            cardInfoLayout.Children.Add(CreateOfficeLabel("TextMoneyBalance", "money_balance_gray.png", "ActiveCard.MoneyBalance"));
            cardLayout.Children.Add(cardInfoLayout);

            // Shown when no card is bound
            var noCardLayout = new StackLayout
            {
                Padding = new Thickness(16, 20, 16, 0)
            };
            noCardLayout.SetBinding(VisualElement.IsVisibleProperty, "IsDisableCard");

            var noCardLabel = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = Translate("ErrorNoBindedCard"),
                FontFamily = GetResource<string>("MainFontBold")
            };
            noCardLayout.Children.Add(noCardLabel);

            var bindButtonLayout = new StackLayout
            {
                Padding = new Thickness(0, 10, 0, 10)
            };
            var bindButton = new Button
            {
                BackgroundColor = Constants.Colors.LightGreen,
                FontFamily = GetResource<string>("MainFontBold"),
                FontSize = GetResource<double>("BaseFontSize"),
                Text = Translate("TextBindCard"),
                BorderRadius = 0,
                TextColor = GetResource<Color>("ColorWhite"),
                VerticalOptions = LayoutOptions.End
            };
            bindButton.SetBinding(Button.CommandProperty, "BindCommand");
            bindButtonLayout.Children.Add(bindButton);
            noCardLayout.Children.Add(bindButtonLayout);

            cardLayout.Children.Add(noCardLayout);
            scrollLayout.Children.Add(cardLayout);

            // Navigation menu
            var menuLayout = new StackLayout
            {
                BackgroundColor = Color.FromRgb(219, 219, 219),
                Orientation = StackOrientation.Vertical,
                Spacing = 1
            };
            menuLayout.SetBinding(VisualElement.IsVisibleProperty, "IsRegUser");
            menuLayout.Children.Add(CreateOfficeButton("TextMyReceipts", "cart.png", 1));
            menuLayout.Children.Add(CreateOfficeButton("TextMyNotifications", "my_messages.png", 3));
            menuLayout.Children.Add(CreateOfficeButton("TextMasterAccount", "master_account.png", 5));
            menuLayout.Children.Add(CreateOfficeButton("TextMyProfile", "my_profile.png", 6));
            scrollLayout.Children.Add(menuLayout);

            scrollView.Content = scrollLayout;
            contentLayout.Children.Add(scrollView);
            rootLayout.Children.Add(contentLayout);

            Content = rootLayout;
        }

        private OfficeLabel CreateOfficeLabel(string titleKey, string imageSource, string textPath)
        {
            var label = new OfficeLabel();
            label.Title = Translate(titleKey);
            label.SetValue(OfficeLabel.ImageSourceProperty, imageSource);
            label.SetBinding(OfficeLabel.TextProperty, textPath);
            return label;
        }

        private OfficeButton CreateOfficeButton(string titleKey, string imageSource, int index)
        {
            var button = new OfficeButton();
            button.Title = Translate(titleKey);
            button.SetValue(OfficeButton.ImageSourceProperty, imageSource);
            button.SetValue(OfficeButton.IndexProperty, index);
            button.Padding = GetResource<Thickness>("Padding16");
            // Every menu button binds the same Command, and the Index value set above tells which
            // entry was tapped.
            button.SetBinding(OfficeButton.TabCommandProperty, "Command");
            return button;
        }

        private static string Translate(string key)
        {
            // Calls the markup extension directly, with no service provider, to get the translated
            // text for the key.
            return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
        }

        private T GetResource<T>(string key)
        {
            object value;
            if (Resources != null && Resources.TryGetValue(key, out value))
                return (T)value;
            // This is the fallback to the application dictionary. The indexer throws if the key is
            // missing there too, and the cast fails unless the stored value is a T.
            return (T)Application.Current.Resources[key];
        }
    }
}
