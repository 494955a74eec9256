/*
 * Builds a Xamarin.Forms gender picker row: a tappable grid with a title, the current choice and
 * an arrow icon, above a thin coloured underline and a hidden error row. Tapping the grid runs a
 * command that shows an action sheet of localized gender names on CurrentPage. A pick updates the
 * shown text and sets Selected to the mapped number. EntryState drives the underline colour and
 * whether the error row is visible, while Title and ErrorMessage copy their text straight into
 * their labels. CurrentPage must be set before a tap, or the tap does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Jalnerel.Data.Shared.Entities;
using Jalnerel.Mobile.Constants;
using Jalnerel.Mobile.Enums;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls.Account
{
	public class GenterStackLayout : StackLayout
	{
		private readonly Label _titleLabel;
		private readonly Label _selectedLabel;
		private readonly ICommand _command;
		private readonly MyBoxView _boxView;
		private readonly Label _labelError;
		private readonly Grid _grid;
		private readonly Style _labelStyle;
		/// <summary>
		/// Maps each localized display name to the number stored in Selected. Because keys are the
		/// localized strings, identical female and male texts would make the initializer throw on
		/// the duplicate key.
		/// </summary>
		private readonly Dictionary<string, int> _sexDictionary;

		public Page CurrentPage { get; set; }

		public static readonly BindableProperty EntryStateProperty = BindableProperty.Create<GenterStackLayout, int>(
			p => p.EntryState,
			10,
			BindingMode.OneWay,
			null,
			(bindable, value, newValue) =>
			{
				var w = bindable as GenterStackLayout;

				// On iOS every state change makes the underline transparent and hides the error
				// row, so the Error state never shows anything there.
				if (Device.OS == TargetPlatform.iOS)
				{
					w._boxView.BackgroundColor = Color.Transparent;
					w._grid.IsVisible = false;
					return;
				}

				// Values other than Focused, Unfocused and Error hide the error row but leave the
				// underline at its current colour.
				switch ((RegEntryCode)newValue)
				{
					case RegEntryCode.Focused:
						w._boxView.BackgroundColor = Colors.LightGreen;
						w._grid.IsVisible = false;
						break;
					case RegEntryCode.Unfocused:
						w._boxView.BackgroundColor = Colors.GrayLight;
						w._grid.IsVisible = false;
						break;
					case RegEntryCode.Error:
						w._boxView.BackgroundColor = Color.Red;
						w._grid.IsVisible = true;
						break;
					default:
						w._grid.IsVisible = false;
						break;
				}
			});

		public int EntryState
		{
			get { return (int)GetValue(EntryStateProperty); }
			set { SetValue(EntryStateProperty, value); }
		}

		public static readonly BindableProperty ErrorMessageProperty = BindableProperty.Create<GenterStackLayout, string>(
			p => p.ErrorMessage,
			string.Empty,
			BindingMode.OneWay,
			null,
			(bindable, value, newValue) =>
			{
				var w = bindable as GenterStackLayout;

				w._labelError.Text = newValue;
			});

		public string ErrorMessage
		{
			get { return (string)GetValue(ErrorMessageProperty); }
			set { SetValue(ErrorMessageProperty, value); }
		}

		public static readonly BindableProperty TitleProperty = BindableProperty.Create<GenterStackLayout, string>(
			p => p.Title,
			string.Empty,
			BindingMode.OneWay,
			null,
			(bindable, value, newValue) =>
			{
				var w = bindable as GenterStackLayout;

				w._titleLabel.Text = newValue;
			});

		public string Title
		{
			get { return (string)GetValue(TitleProperty); }
			set { SetValue(TitleProperty, value); }
		}

		/// <summary>
		/// Stays at -1 until a choice is made, and only the command below writes it; no change
		/// callback updates the shown label.
		/// </summary>
		public static readonly BindableProperty SelectedProperty = BindableProperty.Create<GenterStackLayout, int>(
			p => p.Selected,
			-1,
			BindingMode.OneWay);

		public int Selected
		{
			get { return (int)GetValue(SelectedProperty); }
			set { SetValue(SelectedProperty, value); }
		}

		public GenterStackLayout()
		{
			_labelStyle = new Style(typeof(Label))
			{
				Setters =
				{
					new Setter{Property = Label.FontSizeProperty, Value = 16},
					new Setter{Property = Label.HorizontalTextAlignmentProperty, Value=LayoutOptions.Start},
					new Setter{Property = Label.TextColorProperty, Value = Color.FromHex("A3A3A3")}
				}
			};

			_sexDictionary = new Dictionary<string, int>
			{
				{Localize.AppResources.EnumGenderFemale, 2},
				{Localize.AppResources.EnumGenderMale, 1}
			};

			// Indents the tappable grid 14 units on other platforms and not at all on iOS.
			var standardMargin = 14;

			if (Device.OS == TargetPlatform.iOS)
			{
				standardMargin = 0;
			}

			Spacing = 10;

			var stackEnterData = new Grid
			{
				Padding = new Thickness(standardMargin, 0, 0, 0),
				RowSpacing = 0,
				ColumnDefinitions = new ColumnDefinitionCollection
				{
					new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
					new ColumnDefinition {Width = GridLength.Auto},
					new ColumnDefinition {Width = GridLength.Auto}
				}
			};

			_titleLabel = new Label { Style = _labelStyle };
			_selectedLabel = new Label { Style = _labelStyle, Text = Localize.AppResources.TextNoneSpecified };

			stackEnterData.Children.Add(_titleLabel, 0, 0);
			stackEnterData.Children.Add(new StackLayout { Padding = new Thickness(0, 0, 10, 0), Children = { _selectedLabel } }, 1, 0);
			stackEnterData.Children.Add(new StackLayout
			{
				Padding = new Thickness(6, 0, 5, 0),
				VerticalOptions = LayoutOptions.CenterAndExpand,
				Children =
				{
					 new Image
					{
						HeightRequest = 10,
						WidthRequest = 10,
						Source = "vector_smart.png"
					}
				}
			}
, 2, 0);

			_boxView = new MyBoxView
			{
				BackgroundColor = Colors.GrayLight,
				HeightRequest = 2
			};

			_labelError = new Label
			{
				TextColor = Color.Red,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				FontSize = 11,
				
			};

			_grid = new Grid
			{
				ColumnDefinitions = new ColumnDefinitionCollection
				{
					new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
					new ColumnDefinition {Width = GridLength.Auto},
				},
				IsVisible = false,
				HeightRequest = 17,
			};

			_grid.Children.Add(_labelError, 0, 0);

			_grid.Children.Add(new Image
			{
				HorizontalOptions = LayoutOptions.EndAndExpand,
				Source = "ic_triangle_red.png"
			}, 1, 0);

			Children.Add(stackEnterData);
			Children.Add(_boxView);
			Children.Add(_grid);

			// The sheet lists the dictionary keys as buttons, with no destroy button.
			_command = new Command(async () =>
			{
				if (CurrentPage == null) return;

				var cancel = Localize.AppResources.TextCancel;

				var select = await CurrentPage.DisplayActionSheet(Localize.AppResources.TextSelectGender, cancel, null,
						_sexDictionary.Keys.ToArray());

				// DisplayActionSheet yields null when dismissed and the cancel text when Cancel is
				// tapped; both leave the label and Selected untouched.
				if (select == null || select.Equals(cancel)) return;
				_selectedLabel.Text = select;
				// select is always one of the offered keys, so the lookup succeeds; for example,
				// picking the male text sets Selected to 1.
				Selected = _sexDictionary[select];

			});

			var tapGestureRecognizer = new TapGestureRecognizer();
			tapGestureRecognizer.Tapped+=(sender, e) =>
			{
				_command.Execute(sender);
			};

			// Only the title, choice and arrow grid reacts to taps; the underline and the error
			// row do not.
			stackEnterData.GestureRecognizers.Insert(0, tapGestureRecognizer);
		}
	}
}
