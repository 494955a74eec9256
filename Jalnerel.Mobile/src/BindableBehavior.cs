/*
 * Base for behaviors with bindable properties. It stores the attached element in AssociatedObject
 * and copies that element's BindingContext onto the behavior, both at attach time and on every
 * later change, so bindings resolve against the same view model. Detaching removes the handler but
 * leaves AssociatedObject set.
 */
using System;
using Xamarin.Forms;

namespace Jalnerel.Mobile
{
    public class BindableBehavior<T> : Behavior<T> where T : BindableObject
    {
        public T AssociatedObject { get; private set; }

        protected override void OnAttachedTo(T visualElement)
        {
            base.OnAttachedTo(visualElement);
            AssociatedObject = visualElement;
            // A null context is not copied at attach time.
            if (visualElement.BindingContext != null)
            {
                BindingContext = visualElement.BindingContext;
            }
            visualElement.BindingContextChanged += OnBindingContextChanged;
        }

        void OnBindingContextChanged(object sender, EventArgs e)
        {
            OnBindingContextChanged();
        }

        protected override void OnDetachingFrom(T view)
        {
            view.BindingContextChanged -= OnBindingContextChanged;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            BindingContext = AssociatedObject.BindingContext;

        }
    }
}
