/*
 * Loads partner content for the FAQ tabs. The view model starts with empty HTML sources, and
 * ExecuteLoadCommand fetches the partner on a worker task and replaces the three sources with its
 * spend, accumulate and FAQ HTML. IsBusy guards the load, so a second call made while one is
 * running returns at once.
 */
using System;
using Xamarin.Forms;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using System.Reactive.Linq;
using FormsToolkit;
using Jalnerel.Mobile.SharedServices.Models;
using Contracts.Customer;
using Jalnerel.Mobile.ViewModels.Base;
namespace Jalnerel.Mobile.ViewModels
{
    public class FAQViewModel : BaseViewModel
    {
        private HtmlWebViewSource _spendSource;
        private HtmlWebViewSource _accumulateSource;
        private HtmlWebViewSource _faqSource;
        private PartnerModel _partner;
        public FAQViewModel(INavigation navigation)
            : base(navigation)
        {
            // Empty placeholders give the bindings non-null sources before the first load
            // finishes.
            Partner = new PartnerModel();
            SpendSource = new HtmlWebViewSource();
            AccumulateSource = new HtmlWebViewSource();
            FaqSource = new HtmlWebViewSource();
        }

        public HtmlWebViewSource SpendSource
        {
            get { return _spendSource; }
            set
            {
                SetObservableProperty(ref _spendSource, value, nameof(SpendSource));
            }
        }

        public HtmlWebViewSource AccumulateSource
        {
            get { return _accumulateSource; }
            set
            {
                SetObservableProperty(ref _accumulateSource, value, nameof(AccumulateSource));
            }
        }

        public HtmlWebViewSource FaqSource
        {
            get { return _faqSource; }
            set
            {
                SetObservableProperty(ref _faqSource, value, nameof(FaqSource));
            }
        }

        public PartnerModel Partner
        {
            get { return _partner; }
            set
            {
                SetObservableProperty(ref _partner, value, nameof(Partner));
            }
        }
        public async override Task ExecuteLoadCommand(bool refresh)
        {
            if (!IsBusy)
            {
                IsBusy = true;
                // The service call and the property setters run on the worker task, not on the
                // caller's thread.
                await Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // A null partner replaces the stored one but leaves the three sources as
                        // they were, so the earlier content stays shown.
                        Partner = App.AccountService.GetPartner();
                        if (Partner != null) { 
                            // Each source is a new object, so every load hands the setter a
                            // different reference.
                            SpendSource = new HtmlWebViewSource { Html = Partner.SpendHtml };
                            AccumulateSource = new HtmlWebViewSource { Html = Partner.AccumulateHtml };
                            FaqSource = new HtmlWebViewSource { Html = Partner.FaqHtml };
                        }
                    }
                    finally
                    {
                        // The finally resets IsBusy even when GetPartner throws; the exception
                        // then surfaces through the awaited task.
                        IsBusy = false;
                    }
                });
            }
        }
    }
}
