/*
 * Content view that, when its binding context changes, can rebind itself to one property of its
 * parent's binding context. The property name comes from the IsBusy string. The lookup walks
 * declared properties up the type hierarchy.
 */
using System.Reflection;

using Xamarin.Forms;

namespace Jalnerel.Mobile.ViewTemlates.Base
{
    public class BaseContentView<TParent, TItem> : ContentView
    {
        public static BindableProperty IsBusyProperty = BindableProperty.Create("IsBusy", typeof(string), typeof(MenuHeaderCellTemplate), string.Empty, propertyChanged: (bindable, oldValue, newValue) => { });

        public BaseContentView()
        {
        }

        public string IsBusy
        {
            get { return (string)GetValue(IsBusyProperty); }
            set { SetValue(IsBusyProperty, value); }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (!string.IsNullOrWhiteSpace(IsBusy))
            {
                // Parent must be set and its context must cast to TParent, or this throws. A
                // found, non-null value of type TItem becomes this view's context.
                var parent = (TParent)Parent.BindingContext;
                if (parent != null)
                {
                    var property = GetProperty(parent.GetType().GetTypeInfo(), IsBusy);
                    if (property != null)
                    {
                        var value = (TItem)property.GetValue(parent);
                        if (value != null)
                        {
                            BindingContext = value;
                        }
                    }
                }
            }
        }

        private static PropertyInfo GetProperty(TypeInfo typeInfo, string propertyName)
        {
            // GetDeclaredProperty sees only the type's own members, so a missing name recurses
            // into the base type. Null means no type declared it.
            var prop = typeInfo.GetDeclaredProperty(propertyName);
            if (prop == null && typeInfo.BaseType != null)
            {
                prop = GetProperty(typeInfo.BaseType.GetTypeInfo(), propertyName);
            }
            return prop;
        }
    }
}
