/*
 * Shows five 20-unit star images in a row, each covered by a transparent button, and keeps a
 * bindable Rating in step with them. A tap on star n, or a change to Rating, runs one shared
 * command that lights the first n stars, dims the rest and writes n back to Rating. In one-rate
 * mode, later input is ignored once Rating holds 1 to 5.
 */
using System;
using Xamarin.Forms;
using System.Linq;
using FormsToolkit;
using Acr.UserDialogs;

namespace Jalnerel.Mobile.Controls
{
	public class RateStarsNew : StackLayout
	{
		private Button Star1;
		private Button Star2;
		private Button Star3;
		private Button Star4;
		private Button Star5;
		private Image Image1;
		private Image Image2;
		private Image Image3;
		private Image Image4;
		private Image Image5;
		/// <summary>
		/// Default -1 lights no star. A new value runs the command, so a bound rating repaints the
		/// stars as well. The command then writes the same value back, which is not a change, so
		/// this does not loop.
		/// </summary>
		public static readonly BindableProperty RatingProperty = BindableProperty.Create<RateStarsNew, int>(p => p.Rating, -1, BindingMode.TwoWay, propertyChanged: (bindable, value, newValue) =>
		{
			var s = bindable as RateStarsNew;
			s.UpdateCommand.Execute(newValue);
		});
		public int Rating 
		{
			get { return (int)GetValue(RatingProperty); }
			set { SetValue(RatingProperty, value); }
		}

		/// <summary>
		/// True until the command first runs. That first run always repaints, even in one-rate
		/// mode, so an initial bound rating is shown.
		/// </summary>
		private bool isFirst = true;

		public static readonly BindableProperty IsOneRateStarProperty = 
			BindableProperty.Create<RateStarsNew, bool>(p => p.IsOneRateStar, false, BindingMode.TwoWay);

		public bool IsOneRateStar
		{
			get { return (bool)GetValue(IsOneRateStarProperty); }
			set { SetValue(IsOneRateStarProperty, value); }
		}

		public RateStarsNew() 
		{

			Orientation = StackOrientation.Horizontal;
			HeightRequest = 20;

			// Handle tap on star
			UpdateCommand = new Command((num) => {

				if (!isFirst) {

					// Ignore further taps once a rating is set in one-rate mode
					if (IsOneRateStar) {
						// Ratings of -1 or 0 do not lock the control. Example: with Rating 3, a
						// tap on star 5 returns here and three stars stay lit.
						if (new int[5]{ 1, 2, 3, 4, 5 }.Contains(Rating)) {
							return;
						}
					}

				} else { 
					isFirst = false;
				}

				{
					// Set stars
					Image1.Source = "NEW_Star_dead.png";
					Image2.Source = "NEW_Star_dead.png";
					Image3.Source = "NEW_Star_dead.png";
					Image4.Source = "NEW_Star_dead.png";
					Image5.Source = "NEW_Star_dead.png";

					// num 3 lights Image1 to Image3 and leaves 4 and 5 dead. num 0 or less lights
					// none, and anything above 5 lights all five.
					if ((int)num > 0) {
						Image1.Source = "NEW_Star_Alive.png";
					}
					if ((int)num > 1) {
						Image2.Source = "NEW_Star_Alive.png";
					}
					if ((int)num > 2) {
						Image3.Source = "NEW_Star_Alive.png";
					}
					if ((int)num > 3) {
						Image4.Source = "NEW_Star_Alive.png";
					}
					if ((int)num > 4) {
						Image5.Source = "NEW_Star_Alive.png";
					}
					Rating = (int)num;
				}
			});

			// The command reads these image fields only when it runs, so it must not execute
			// before the constructor has assigned them.
			Image1 = new Image
			{
				HeightRequest = 20,
				WidthRequest = 20,
				Source = "NEW_Star_dead.png"
			};

			Star1 = new Button { 
				BackgroundColor = Color.Transparent, 
				HeightRequest = 20, 
				WidthRequest = 20, 
				Command = UpdateCommand, 
				CommandParameter = 1 
			};

			// The button is added after the image, so it sits over it in the same cell and takes
			// the tap while the image shows through.
			var grid1 = new Grid() {
				HeightRequest = 20,
				WidthRequest = 20,
				BackgroundColor = Color.Transparent,
				Children = {
					Image1,
					Star1
				}
			};

			Image2 = new Image
			{
				HeightRequest = 20,
				WidthRequest = 20,
				Source = "NEW_Star_dead.png"
			};

			Star2 = new Button { 
				BackgroundColor = Color.Transparent, 
				HeightRequest = 20, 
				WidthRequest = 20, 
				Command = UpdateCommand, 
				CommandParameter = 2 
			};

			var grid2 = new Grid() {
				HeightRequest = 20,
				WidthRequest = 20,
				BackgroundColor = Color.Transparent,
				Children = {
					Image2,
					Star2
				}
			};

			Image3 = new Image
			{
				HeightRequest = 20,
				WidthRequest = 20,
				Source = "NEW_Star_dead.png"
			};

			Star3 = new Button { 
				BackgroundColor = Color.Transparent, 
				HeightRequest = 20, 
				WidthRequest = 20, 
				Command = UpdateCommand, 
				CommandParameter = 3 
			};

			var grid3 = new Grid() {
				HeightRequest = 20,
				WidthRequest = 20,
				BackgroundColor = Color.Transparent,
				Children = {
					Image3,
					Star3
				}
			};

			Image4 = new Image
			{
				HeightRequest = 20,
				WidthRequest = 20,
				Source = "NEW_Star_dead.png"
			};

			Star4 = new Button { 
				BackgroundColor = Color.Transparent, 
				HeightRequest = 20, 
				WidthRequest = 20, 
				Command = UpdateCommand, 
				CommandParameter = 4 
			};

			var grid4 = new Grid() {
				HeightRequest = 20,
				WidthRequest = 20,
				BackgroundColor = Color.Transparent,
				Children = {
					Image4,
					Star4
				}
			};

			Image5 = new Image
			{
				HeightRequest = 20,
				WidthRequest = 20,
				Source = "NEW_Star_dead.png"
			};

			Star5 = new Button { 
				BackgroundColor = Color.Transparent, 
				HeightRequest = 20, 
				WidthRequest = 20, 
				Command = UpdateCommand, 
				CommandParameter = 5 
			};

			var grid5 = new Grid() {
				HeightRequest = 20,
				WidthRequest = 20,
				BackgroundColor = Color.Transparent,
				Children = {
					Image5,
					Star5
				}
			};


			Children.Add(grid1);
			Children.Add(grid2);
			Children.Add(grid3);
			Children.Add(grid4);
			Children.Add(grid5);
		}


		private Command UpdateCommand;
	}
}
