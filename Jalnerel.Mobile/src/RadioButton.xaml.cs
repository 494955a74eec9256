/*
 * Check control whose state lives in the bindable IsChecked property. A tap flips it, and the
 * setter swaps the checked and unchecked images. Any real change of value raises Checked through
 * the property-changed callback.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile
{
	public partial class RadioButton : ContentView
	{
		public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create<RadioButton, bool>(
			p => p.IsChecked, 
			false,
			BindingMode.TwoWay,
			propertyChanged: (s, o, n) => { (s as RadioButton).OnChecked(new EventArgs()); });

		public RadioButton()
		{
			InitializeComponent();
			// The default is already false, so this raises no Checked event. Its effect is to show
			// the unchecked image from the start.
			IsChecked = false;
		}

		public bool IsChecked { 
			get { return (bool)GetValue(IsCheckedProperty); } 
			set { 
				img.Source = value ? "checked.png" : "unchecked.png";
				SetValue(IsCheckedProperty, value);
			} 
		}

		public event EventHandler Checked;

		protected virtual void OnChecked(EventArgs e)
		{
			if (Checked != null) {
				Checked(this, e);
			}
		}

		void Handle_Tapped(object sender, System.EventArgs e)
		{
			IsChecked = !IsChecked;
		}
	}
}
