/*
 * Page whose BindingContext is its view model. The parameterless constructor asks ViewModelLocator
 * for a TViewModel, and the other constructor takes one directly.
 */
using Xamarin.Forms.Maps;
using Xamarin.Forms;
using CommonServiceLocator;
using Jalnerel.Extensions.Xamarin.Forms;
using FormsToolkit;
using Jalnerel.Mobile.ViewModels;
using Jalnerel.Mobile.Services;

namespace Jalnerel.Mobile.Pages.Base
{
    public abstract class ModelBoundContentPage<TViewModel> : BaseContentPage, IViewFor<TViewModel>
    {
        protected ModelBoundContentPage() : this(ViewModelLocator.Instance.LocateViewModel<TViewModel>())
        {
        }

        protected ModelBoundContentPage(TViewModel viewModel)
        {
            this.ViewModel = viewModel;
        }

        public TViewModel ViewModel
        {
            get
            {
                // The cast throws if something else later sets BindingContext to an incompatible
                // type.
                return (TViewModel)this.BindingContext;
            }

            private set
            {
                this.BindingContext = value;
            }
        }
    }
}
