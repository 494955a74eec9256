/*
 * A horizontal stepper control that shows a minus image, a counter label and a plus image. Tapping
 * an image adds that image's step to Counter, but only when the result stays at zero or above, and
 * then runs the CounterChange command with ObjectId as its parameter. Each bindable property's
 * change callback copies the new value onto the private child view it controls, so the label text,
 * strike-through and image visibility follow the bound values.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls.Purchases
{
	public class PurchareDetailStepper : StackLayout
	{
		private readonly ExtendedLabel _label;
		private readonly Image _mImage;
		private readonly Image _pImage;

		/// <summary>
		/// Only changes reach the label; its starting text comes from the constructor reading
		/// Counter's default of 0.
		/// </summary>
		public static readonly BindableProperty CounterProperty = BindableProperty.Create<PurchareDetailStepper, int>(
			p => p.Counter,
			propertyChanged: (bindable, value, newValue) =>
			{
				var navbar = (PurchareDetailStepper)bindable;
				navbar._label.Text = newValue.ToString();
			},
			defaultValue: 0,
			defaultBindingMode: BindingMode.OneWay);

		/// <summary>
		/// ObjectId is used only as the parameter passed to CounterChange, so the command can tell
		/// which item changed.
		/// </summary>
		public static readonly BindableProperty ObjectIdProperty = BindableProperty.Create<PurchareDetailStepper, System.Guid>(
			p => p.ObjectId,
			defaultValue: System.Guid.Empty,
			defaultBindingMode: BindingMode.OneWay);

		public static readonly BindableProperty IsMinusImageVisibleProperty = BindableProperty.Create<PurchareDetailStepper, bool>(
			p => p.IsMinusImageVisible,
			propertyChanged: (bindable, value, newValue) =>
			{
				var navbar = (PurchareDetailStepper)bindable;
				navbar._mImage.IsVisible = newValue;
			},
			defaultValue: true,
			defaultBindingMode: BindingMode.OneWay);

		public static readonly BindableProperty IsPlusImageVisibleProperty = BindableProperty.Create<PurchareDetailStepper, bool>(
			p => p.IsPlusImageVisible,
			propertyChanged: (bindable, value, newValue) =>
			{
				var navbar = (PurchareDetailStepper)bindable;
				navbar._pImage.IsVisible = newValue;
			},
			defaultValue: true,
			defaultBindingMode: BindingMode.OneWay);

		/// <summary>
		/// The default is one no-op Command created with the static field, so every instance shares
		/// it until it is bound.
		/// </summary>
		public static readonly BindableProperty CounterChangeProperty = BindableProperty.Create<PurchareDetailStepper, ICommand>(
			p => p.CounterChange,
			defaultValue: new Command(() => { }),
			propertyChanged: (bindable, value, newValue) =>
			{
				var navbar = (PurchareDetailStepper)bindable;
				navbar.CounterChange = newValue;
			},
			defaultBindingMode: BindingMode.OneWay);

		public static readonly BindableProperty IsStrikeThroughProperty = BindableProperty.Create<PurchareDetailStepper, bool>(
			p => p.IsStrikeThrough,
			propertyChanged: (bindable, value, newValue) =>
			{
				var navbar = (PurchareDetailStepper)bindable;
				navbar._label.IsStrikeThrough = newValue;
			},
			defaultValue: false,
			defaultBindingMode: BindingMode.OneWay);


		public bool IsStrikeThrough
		{
			get { return (bool) GetValue(IsStrikeThroughProperty); }
			set { SetValue(IsStrikeThroughProperty, value); }
		}


		public PurchareDetailStepper()
		{
			_label = new ExtendedLabel()
			{
				Text = Counter.ToString(),
				FontSize = 14,
				TextColor = Color.Black,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				HorizontalTextAlignment = TextAlignment.Center

			};

			// The label sits in a grid with a fixed 26-unit width request, placed between the two
			// images.
			var mpGrid = new Grid() { WidthRequest = 26, MinimumWidthRequest = 26 };
			mpGrid.Children.Add( _label);

			// Both images share this one recognizer, and the sender's BindingContext supplies the
			// step.
			var gestureRecognizer = new TapGestureRecognizer();
			gestureRecognizer.Tapped += (sender, e) => {
				var image = (Image)sender;
				// For example, with Counter at 0 a minus tap gives 0 + -1 = -1, so nothing changes
				// and the command does not run. A plus tap sets Counter to 1 and then runs the
				// command.
				if ((Counter + (int)image.BindingContext)>=0)
				{
					Counter=Counter + (int) image.BindingContext;
					CounterChange?.Execute(ObjectId);
				}
			};
			// BindingContext holds the step (-1 here, +1 for the plus image) rather than data for
			// bindings.
			_mImage = new Image
			{
				GestureRecognizers = { gestureRecognizer },
				BindingContext = -1,
				Source = "ic_minus_green.png",
				HeightRequest = 15,
				WidthRequest = 15
			};

			_pImage = new Image
			{
				GestureRecognizers = { gestureRecognizer },
				BindingContext = 1,
				Source = "ic_plus_green.png",
				HeightRequest = 15,
				WidthRequest = 15
			};


			// Children are added left to right: minus, counter, plus.
			Orientation = StackOrientation.Horizontal;
		
			Children.Add(_mImage);
			Children.Add(new StackLayout { Children = { mpGrid }, VerticalOptions = LayoutOptions.CenterAndExpand });
			Children.Add(_pImage);

		}

		public int Counter
		{
			get { return (int)GetValue(CounterProperty); }
			set { SetValue(CounterProperty, value); }
		}

		public System.Guid ObjectId
		{
			get { return (System.Guid)GetValue(ObjectIdProperty); }
			set { SetValue(ObjectIdProperty, value); }
		}

		/// <summary>
		/// Both visibility flags default to true, so both images show until a binding hides them.
		/// </summary>
		public bool IsMinusImageVisible
		{
			get { return (bool) GetValue(IsMinusImageVisibleProperty); }
			set { SetValue(IsMinusImageVisibleProperty, value); }
		}

		public bool IsPlusImageVisible
		{
			get { return (bool)GetValue(IsPlusImageVisibleProperty); }
			set { SetValue(IsPlusImageVisibleProperty, value); }
		}

		public ICommand CounterChange
		{
			get { return (ICommand)GetValue(CounterChangeProperty); }
			set { SetValue(CounterChangeProperty, value); }
		}

	}
}
