/*
 * Provides a tappable row with a label and an optional small image that lets the user pick one
 * entry from a name-to-Guid dictionary through an action sheet shown on CurrentPage. A tap sets
 * IsBusy to block further taps, then runs the command, which awaits the sheet, writes the chosen
 * name to the label and its Guid to SelectedItem, and clears IsBusy. Setting SelectedItem from a
 * binding looks up the matching name to display. If CurrentPage is null, a tap only sets and
 * clears IsBusy.
 */
namespace Jalnerel.Mobile.Controls
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows.Input;
	using Jalnerel.Mobile.Localize;
	using Xamarin.Forms;
	using Interfaces.Customer.CommandParameters;
	using Interfaces.Customer.Commands;

	public class ProfilePicker : Grid
	{
		private readonly Label _label;
		private readonly Image _image;
		/// <summary>
		/// Shared by every tap. It always resets IsBusy when it finishes, so the picker can be
		/// tapped again.
		/// </summary>
		private readonly ICommand _command;

		/// <summary>
		/// True from a tap until the action sheet closes. While it is true, taps are ignored.
		/// </summary>
		public static readonly BindableProperty IsBusyProperty =
			BindableProperty.Create<ProfilePicker, bool>(p => p.IsBusy, false, BindingMode.OneWay);

		public static readonly BindableProperty IsImageVisibleProperty =
			BindableProperty.Create<ProfilePicker, bool>(p => p.IsImageVisible, false, BindingMode.OneWay, propertyChanged: (bindable, value, newValue) =>
			{
				var view = bindable as ProfilePicker;
				view._image.IsVisible = newValue;
			});

		public static readonly BindableProperty TitleProperty =
			BindableProperty.Create<ProfilePicker, string>(p => p.Title, string.Empty, BindingMode.OneWay, propertyChanged: (bindable, value, newValue) =>
			{
				var view = (ProfilePicker)bindable;
				view._label.Text = newValue;
			});

		/// <summary>
		/// Its keys become the action sheet buttons, and each key maps the shown name to the Guid
		/// stored in SelectedItem.
		/// </summary>
		public static readonly BindableProperty ItemsSourceProperty =
			BindableProperty.Create<ProfilePicker, Dictionary<string, Guid>>(p => p.ItemsSource, new Dictionary<string, Guid>(), BindingMode.OneWay);

		/// <summary>
		/// Guid.Empty shows Title. A Guid found among the values shows its key, so {"A": g1} with
		/// g1 shows "A". A Guid that is not found leaves the label unchanged. Found Guids must
		/// occur once, because Single throws on duplicates.
		/// </summary>
		public static readonly BindableProperty SelectedItemProperty =
			BindableProperty.Create<ProfilePicker, Guid>(p => p.SelectedItem, Guid.Empty, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
			{
				var picker = (ProfilePicker)bindable;
				if (newValue == Guid.Empty)
				{
					picker._label.Text = picker.Title;
				}
				if (picker.ItemsSource != null)
				{
					var pairList = picker.ItemsSource.Where(o => o.Value.Equals(newValue));
					if (pairList.Count() != 0)
					{
						picker._label.Text = pairList.Single().Key;
					}
				}
			});

		public static readonly BindableProperty HorizontalTextAlignmentProperty =
			BindableProperty.Create<ProfilePicker, TextAlignment>(p => p.HorizontalTextAlignment, TextAlignment.Start, BindingMode.OneWay, null, (bindable, value, newValue) =>
			{				
				var picker = (ProfilePicker)bindable;
				picker._label.HorizontalTextAlignment = newValue;
			});

		public static readonly BindableProperty TextColorProperty =
			BindableProperty.Create<ProfilePicker, Color>(p => p.TextColor, Color.Black, BindingMode.OneWay, null, (bindable, value, newValue) =>
			{				
				var picker = (ProfilePicker)bindable;
				picker._label.TextColor = newValue;
			});

		public ProfilePicker()
		{
			// The star column gives the label all remaining width, and the auto column fits the
			// image.
			this.ColumnDefinitions = new ColumnDefinitionCollection
			{
				new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
				new ColumnDefinition { Width = GridLength.Auto }
			};
			this.ColumnSpacing = 10;

			this._command = new Command(async () =>
			{
				if (CurrentPage != null)
				{
					// The localized cancel text becomes the sheet's cancel button. A key with the
					// same text is treated as cancel.
					var oldShopText = AppResources.TextCancel;
					var newShopText = await CurrentPage.DisplayActionSheet(Title, oldShopText, null, ItemsSource.Keys.ToArray());

					// A null result or the cancel text leaves both the label and the selection
					// unchanged.
					if (newShopText != null && !newShopText.Equals(oldShopText))
					{
						_label.Text = newShopText;
						SelectedItem = ItemsSource[newShopText];					
					}
				}

				IsBusy = false;
			});

			var tapGestureRecognizer = new TapGestureRecognizer();
			tapGestureRecognizer.Tapped += (sender, e) =>
			{
				if (IsBusy)
				{
					return;
				}
				IsBusy = true;

				if (this._command.CanExecute(sender))
				{
					_command.Execute(sender);
				}
			};

			_label = new Label
			{
				FontSize = 14,
				TextColor = Color.Black,
				HorizontalOptions = LayoutOptions.FillAndExpand,
			};
			// Inserted at index 0, this recognizer comes before any already added.
			GestureRecognizers.Insert(0, tapGestureRecognizer);
			Children.Add(this._label, 0, 0);

			_image = new Image
			{
				HeightRequest = 10,
				WidthRequest = 10,
				Source = "vector_smart.png",
				IsVisible = false,
			};
			Children.Add(this._image, 1, 0);
		}

		/// <summary>
		/// The page that hosts the action sheet. It is a plain property, so it must be set in code
		/// rather than bound.
		/// </summary>
		public ContentPage CurrentPage { get; set; }

		public TextAlignment HorizontalTextAlignment
		{
			get { return (TextAlignment)GetValue(HorizontalTextAlignmentProperty); }
			set { SetValue(HorizontalTextAlignmentProperty, value); }
		}

		public Color TextColor
		{
			get { return (Color)GetValue(TextColorProperty); }
			set { SetValue(TextColorProperty, value); }
		}

		public bool IsBusy
		{
			get { return (bool)GetValue(IsBusyProperty); }
			set { SetValue(IsBusyProperty, value); }
		}

		public bool IsImageVisible
		{
			get { return (bool)GetValue(IsImageVisibleProperty); }
			set { SetValue(IsImageVisibleProperty, value); }
		}

		public string Title
		{
			get { return (string)GetValue(TitleProperty); }
			set { SetValue(TitleProperty, value); }
		}

		public Dictionary<string, Guid> ItemsSource
		{
			get { return (Dictionary<string, Guid>)GetValue(ItemsSourceProperty); }
			set { SetValue(ItemsSourceProperty, value); }
		}

		public Guid SelectedItem
		{
			get { return (Guid)GetValue(SelectedItemProperty); }
			set
			{
				SetValue(SelectedItemProperty, value);
			}
		}
	}
}
