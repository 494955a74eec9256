/*
 * Registration first-step page bound to a RegistrationViewModel_IOS, which can be seeded with
 * social login data at construction and is refreshed by "SOCIAL_LOGIN" messages. While an input
 * has focus, the layout named sl slides up by a fixed offset on two specific screen heights, and
 * it slides back when focus leaves. Typing shows a toolbar "continue" item that runs the view
 * model's NextCommand, and clearing the text removes it. The back button first closes a visible
 * confirmation before normal navigation.
 */
using System;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Models;
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.ViewModels.Account;
using Xamarin.Forms;
using FormsToolkit;

namespace Jalnerel.Mobile.Pages.Account
{
    public partial class Registration1StepPageNew : Registration1StepPageNewXaml
    {
        /// <summary>
        /// Upward shift in layout units, used when App.ScreenHeight truncates to 480.
        /// </summary>
        private const int height_4s = 160;
        /// <summary>
        /// Upward shift in layout units, used when App.ScreenHeight truncates to 568.
        /// </summary>
        private const int height_5s = 80;
        readonly RegistrationViewModel_IOS _viewModel;

        /// <summary>
        /// Passing data puts the view model straight into the social path, with SocialInfo set and
        /// IsFirstStep false.
        /// </summary>
        public Registration1StepPageNew(SocialData data = null)
        {
            InitializeComponent();
            BindingContext = _viewModel = new RegistrationViewModel_IOS(Navigation);

            if (data != null)
            {
                _viewModel.SocialInfo = data;
                _viewModel.IsFirstStep = false;
            }

            // Each message replaces SocialInfo and sets IsInitialized back to false, so later
            // social logins overwrite earlier data.
            MessagingService.Current.Subscribe<SocialData>("SOCIAL_LOGIN", (m, info) =>
            {
                ViewModel.SocialInfo = info;
                ViewModel.IsInitialized = false;
            });
        }

        void Handle_Focused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
            var motionAmount = this.sl.Bounds;

            // A height of 568.4 casts to 568 and gives 80, 480 gives 160, and any other height
            // gives 0, so the layout keeps its vertical position.
            var offset = (int)App.ScreenHeight == 568 ? height_5s : (int)App.ScreenHeight == 480 ? height_4s : 0;

            // The Point is built from a Size, so X stays the same and Y becomes -offset, while the
            // size is unchanged; the animation runs 300 ms, linear.
            var moveTo = new Rectangle(new Point(new Size(motionAmount.X, -offset)),
                                       motionAmount.Size);
            this.sl.LayoutTo(moveTo, 300, Easing.Linear);
        }

        void Handle_Unfocused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
            var motionAmount = this.sl.Bounds;
            // Moves Y back to 0, undoing the shift applied on focus.
            var moveTo = new Rectangle(new Point(new Size(motionAmount.X, 0)),
                                       motionAmount.Size);
            this.sl.LayoutTo(moveTo, 300, Easing.Linear);
        }


        /// <summary>
        /// Null or empty text hides the continue item, and any other text shows it.
        /// </summary>
        void OnEntryTextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.NewTextValue))
            {
                //toolbar not visible
                ShowToolBarAndButton(false);
            }
            else
            {
                //toolbar visible
                ShowToolBarAndButton(true);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // While the confirmation is visible, back only hides it and returns true, which
            // consumes the press.
            if (_viewModel.IsConfirmationVisible)
            {
                _viewModel.IsConfirmationVisible = false;
                return true;
            }

            return base.OnBackButtonPressed();
        }

        void ShowToolBarAndButton(bool isShow)
        {
            if (isShow)
            {
                // This runs on every keystroke, so the count check stops duplicate items from
                // being added.
                if (ToolbarItems.Count == 0)
                {
                    ToolbarItems.Add(new ToolbarItem()
                    {
                        Text = AppResources.TextContinue,
                        Command = _viewModel.NextCommand,
                        CommandParameter = true,
                    }); 
                }
            }
            else
            {
                // Removes every toolbar item, not only the continue item.
                ToolbarItems.Clear();
            }
        }


        protected override void OnAppearing()
        {
            this.Title = AppResources.TextRegistration;
            base.OnAppearing();
        }
    }

    /// <summary>
    /// Gives the XAML a non-generic base type that fixes the view model type.
    /// </summary>
    public abstract class Registration1StepPageNewXaml : Jalnerel.Mobile.Pages.Base.ModelBoundContentPage<Jalnerel.Mobile.ViewModels.Account.RegistrationViewModel_IOS>
    {

    }
}
