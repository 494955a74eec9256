using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls.Account
{
    /// <summary>
    /// The entry of the account forms; the platform renderers style it. EntryState carries the
    /// field's error state both ways: typing clears it to 0 (no error).
    /// </summary>
    public class MyEntry : Entry
    {
        public static readonly BindableProperty EntryStateProperty =
            BindableProperty.Create(nameof(EntryState), typeof(int), typeof(MyEntry), 0, BindingMode.TwoWay);

        public MyEntry()
        {
            TextChanged += (sender, e) => EntryState = 0;
        }

        public int EntryState
        {
            get { return (int)GetValue(EntryStateProperty); }
            set { SetValue(EntryStateProperty, value); }
        }
    }
}
