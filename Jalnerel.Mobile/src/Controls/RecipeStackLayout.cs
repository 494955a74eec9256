/*
 * Builds a colored recipe tile that shows a title, a clock icon with a time, and a heart the user
 * can tap to like the recipe. Text and Time reach their labels through property-changed callbacks,
 * and GroupColor sets the background. A tap flips Like. The Like setter does nothing while sign-in
 * is needed. Otherwise it sends the RecipeId and the new value to LikeCommand, then stores the
 * value, and the LikeProperty callback swaps the heart image.
 */
using System;
using System.Windows.Input;
using Jalnerel.Mobile.Pages;
using Xamarin.Forms;
using Jalnerel.Mobile.Constants;

namespace Jalnerel.Mobile.Controls
{
    public class RecipeStackLayout : StackLayout
    {
        readonly Label _textLabel;
        readonly Label _timeLabel;
        readonly Image _likeImage;
        /// <summary>
        /// Set by the RecipeIdProperty callback. The Like setter reads RecipeId instead.
        /// </summary>
        Guid _recipeId;

        public RecipeStackLayout()
        {
            _textLabel = new Label
            {
                TextColor = Color.White,
                FontSize = 17,
                FontAttributes = FontAttributes.Bold
            };

            _timeLabel = new Label
            {
                TextColor = Color.White,
                FontSize = 17,
                VerticalTextAlignment = TextAlignment.Center,
                FontAttributes = FontAttributes.Bold
            };

            var tapGestureRecognizer = new TapGestureRecognizer();
            // The tap goes through the Like setter, so it runs the sign-in check and the command,
            // not just a visual toggle.
            tapGestureRecognizer.Tapped += (sender, e) => {
                Like = !Like;
            };

            // Starts with the outline icon, which matches LikeProperty's default of false.
            _likeImage = new Image { Source = _favorIconUnChecked, HeightRequest = 17, WidthRequest = 17, GestureRecognizers = { tapGestureRecognizer } };

            Padding = 10;
            Orientation = StackOrientation.Vertical;
            VerticalOptions = LayoutOptions.FillAndExpand;
            // Uses GroupColor's current value, Red unless already set. Later changes reach
            // BackgroundColor through the GroupColorProperty callback.
            BackgroundColor = GroupColor;
            Opacity = Jalnerel.Mobile.Constants.Colors.OpacityLevel;

            Children.Add(_textLabel);
            Children.Add(new StackLayout { 
                Orientation = StackOrientation.Horizontal,
                Children = {
                    new Image { Source="ic_clock_white.png"},
                    _timeLabel
                }
            });

            // EndAndExpand pushes this row to the bottom of the vertical tile, below the title and
            // time rows.
            Children.Add(new StackLayout
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.Start,
                Children = {
                    _likeImage
                }
            });

            // Visibility is decided once, here. Nothing shown updates it if the sign-in state
            // changes later.
            if (App.AccountService.NeedToSignIn)
            {
                _likeImage.IsVisible = false;
            }
            else 
            {				
                _likeImage.IsVisible = true;
            }
        }

        public ICommand LikeCommand
        {
            get { return (ICommand)GetValue(LikeCommandProperty); }
            set { SetValue(LikeCommandProperty, value); }
        }

        public static readonly BindableProperty LikeCommandProperty =
            BindableProperty.Create<OfficeButton, ICommand>(
                    p => p.TabCommand, null, BindingMode.OneWay);

        public Color GroupColor
        {
            get { return (Color)GetValue(GroupColorProperty); }
            set { SetValue(GroupColorProperty, value); }
        }

        public static readonly BindableProperty GroupColorProperty =
            BindableProperty.Create("GroupColor", typeof(Color), typeof(RecipeStackLayout), Color.Red, BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) =>
            {
                var recipeStackLayout = bindable as RecipeStackLayout;
                if (recipeStackLayout == null)
                {
                    return;
                }
                if (newValue != null)
                {
                    // Applies the new group color as the tile background.
                    recipeStackLayout.BackgroundColor = (Color)newValue;
                    recipeStackLayout.GroupColor = (Color)newValue;
                }
            });

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create<RecipeStackLayout, string>(
                p => p.Text, string.Empty, BindingMode.OneWay, null, propertyChanged: (bindable, value, newValue) =>
                {
                    var item = (RecipeStackLayout)bindable;
                    // A null value leaves the label showing its previous text.
                    if (newValue != null)
                    {
                        item._textLabel.Text = newValue;
                    }
                });

        public string Time
        {
            get { return (string)GetValue(TimeProperty); }
            set { SetValue(TimeProperty, value); }
        }

        public static readonly BindableProperty TimeProperty = BindableProperty.Create<RecipeStackLayout, string>(
                p => p.Time, string.Empty, BindingMode.OneWay, null, propertyChanged: (bindable, value, newValue) =>
                {
                    var item = (RecipeStackLayout)bindable;
                    if (newValue != null)
                    {
                        // A null value leaves the label showing its previous time.
                        item._timeLabel.Text = newValue;
                    }
                });

        const string _favorIconChecked = "ic_heart_white.png";
        const string _favorIconUnChecked = "ic_heart_outline_white.png";
        /// <summary>
        /// Bindings and direct SetValue calls write LikeProperty without running this setter. Only
        /// callers that go through the setter, like the tap, trigger the sign-in check and
        /// LikeCommand.
        /// </summary>
        public bool Like
        {
            get { return (bool)GetValue(LikeProperty); }
            set 
            {
                // While sign-in is needed, the value is dropped entirely: no command runs and the
                // heart keeps its current image.
                if (App.AccountService.NeedToSignIn)
                {
                    return;
                }

                // The command gets the recipe and the requested state as one pair. For example,
                // tapping an unliked heart sends (RecipeId, true).
                var value_and_recipeid = new System.Collections.Generic.KeyValuePair<Guid, bool>(RecipeId, value);
                if (LikeCommand != null && LikeCommand.CanExecute(value_and_recipeid))
                {
                    // The command runs before SetValue, so during execution Like still returns the
                    // old value and only the pair carries the new one.
                    LikeCommand.Execute(value_and_recipeid);
                }

                // Storing the value fires the LikeProperty callback, which updates the heart icon.
                SetValue(LikeProperty, value);
            }
        }

        public static readonly BindableProperty LikeProperty = BindableProperty.Create<RecipeStackLayout, bool>(
                p => p.Like, false, BindingMode.OneWay, null, propertyChanged: (bindable, value, newValue) =>
                {
                    var item = (RecipeStackLayout)bindable;
                    // true shows the filled heart, false the outline.
                    item._likeImage.Source = newValue ? _favorIconChecked : _favorIconUnChecked;
                });

        public Guid RecipeId
        {
            get { return (Guid)GetValue(RecipeIdProperty); }
            set { SetValue(RecipeIdProperty, value); }
        }

        public static readonly BindableProperty RecipeIdProperty = BindableProperty.Create<RecipeStackLayout, Guid>(
                p => p.RecipeId, Guid.Empty, BindingMode.OneWay, null, propertyChanged: (bindable, value, newValue) =>
                {
                    var item = (RecipeStackLayout)bindable;
                    item._recipeId = newValue;
                });
    }
}
