/*
 * Backs a feedback form whose subject, region, shop, contact fields and message must all be filled
 * before it can be sent. The constructor numbers the subject choices, builds the shop-picking
 * command and builds the send command. ExecuteLoadCommand fills the region list and the default
 * selections once, then copies the signed-in contact's details on every load. The subject and shop
 * setters switch highlight colors and image flags between the "nothing chosen" and "chosen"
 * states. Sending runs CheckField first; it pops the page on success and shows an error otherwise.
 */
using Jalnerel.Data.Models;
using Jalnerel.Mobile.Constants;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Models.Feedback;
using Jalnerel.Mobile.ViewModels.Base;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.Pages;
using System.Collections.Generic;
using System.Linq;
using Jalnerel.MobileXF.Helpers;

namespace Jalnerel.Mobile.ViewModels.Feedbacks
{
    public class NewFeedbackViewModel : PhotoViewModel
    {
        private Color _colorSubj;
        private Color _colorShop;

        private bool _imageSubj;
        private bool _imageShop;

        /// <summary>
        /// Maps a city name to its region id. It stays empty until the first ExecuteLoadCommand
        /// fills it.
        /// </summary>
        private Dictionary<string, Guid> _regionItemDictionary;
        /// <summary>
        /// Maps a subject's display text to its number, from 1 to 4. Zero is never used, so it can
        /// mean "no subject chosen".
        /// </summary>
        private Dictionary<string, int> _subjectitemDictionary;
        private Guid _selectedShopId;
        private Guid _selectedRegionId;
        private int _selectedSubjectId;
        private string _phone;
        private string _email;
        private string _fIO;
        private string _firstName;
        private string _lastName;
        private string _middleName;
        private string _message;
        /// <summary>
        /// Re-entrancy guard for the SelectedRegionId setter.
        /// </summary>
        private bool _isRegUser;
        private bool isBusyReg;
        private string _addressShop;
        private Command _chooseShopCommand;
        /// <summary>
        /// Makes ExecuteLoadCommand set up regions and defaults only once per view model.
        /// </summary>
        private bool isFirstLoad;

        public NewFeedbackViewModel(INavigation navigation)
            : base(navigation)
        {
            // Sets the placeholder address text and creates ChooseShopCommand before any load
            // runs.
            SettingChooseShop();

            IsRegUser = false;
            ImageSubj = true;
            ImageSubj = true;

            // ToDictionary runs the value lambda in array order, so TextQuestion gets 1,
            // TextComplaint 2, TextProposal 3 and TextRating 4. If two resource strings are equal,
            // ToDictionary throws.
            var i = 1;
            SubjectItemDictionary =
                new[]
                {
                    AppResources.TextQuestion,
                    AppResources.TextComplaint,
                    AppResources.TextProposal,
                    AppResources.TextRating
                }.ToDictionary(k => k, v => i++);


            SendCommand = new Command(async ar =>
            {
                await Task.Delay(1);

                // CheckField runs every check. Any empty text field or unset selection blocks
                // sending.
                if (CheckField())
                {
                    // Single throws unless exactly one entry holds the selected id. CheckField has
                    // already ruled out 0 and Guid.Empty. A region id missing from
                    // RegionItemDictionary gives a null region name here.
                    var subject = SubjectItemDictionary.Single(o => o.Value.Equals(SelectedSubjectId)).Key;
                    var region = RegionItemDictionary.SingleOrDefault(o => o.Value.Equals(SelectedRegionId)).Key;

                    // The form closes only after all fields have passed.
                    await Navigation.PopAsync();
                }
                else
                {
                    DialogService.ShowError(AppResources.ErrorFillAllFields);
                }
            });

            // Gives bindings an empty, non-null region map until the load replaces it.
            RegionItemDictionary = new Dictionary<string, Guid>();
            isFirstLoad = true;
        }

        public Color ColorSubj
        {
            get { return _colorSubj; }
            set { this.SetObservableProperty(ref _colorSubj, value); }
        }

        public Color ColorShop
        {
            get { return _colorShop; }
            set { this.SetObservableProperty(ref _colorShop, value); }
        }

        public bool ImageSubj
        {
            get { return _imageSubj; }
            set { this.SetObservableProperty(ref _imageSubj, value); }
        }

        public bool ImageShop
        {
            get { return _imageShop; }
            set { this.SetObservableProperty(ref _imageShop, value); }
        }

        public bool IsRegUser
        {
            get { return _isRegUser; }
            set { this.SetObservableProperty(ref _isRegUser, value); }
        }


        /// <summary>
        /// Unlike most properties here, it raises PropertyChanged on every assignment, even when
        /// the value does not change.
        /// </summary>
        public string Phone
        {
            get { return _phone; }
            set
            {
                _phone = value;
                OnPropertyChanged(nameof(Phone));
            }
        }

        public string Email
        {
            get { return _email; }
            set
            {
                _email = value;
                OnPropertyChanged(nameof(Email));
            }
        }

        public string FIO
        {
            get { return _fIO; }
            set { this.SetObservableProperty(ref _fIO, value); }
        }

        public string FirstName
        {
            get { return _firstName; }
            set { this.SetObservableProperty(ref _firstName, value); }
        }

        public string LastName
        {
            get { return _lastName; }
            set { this.SetObservableProperty(ref _lastName, value); }
        }

        public string MiddleName
        {
            get { return _middleName; }
            set { this.SetObservableProperty(ref _middleName, value); }
        }

        public string Message
        {
            get { return _message; }
            set { this.SetObservableProperty(ref _message, value); }
        }

        public Dictionary<string, Guid> RegionItemDictionary
        {
            get { return _regionItemDictionary; }
            set { this.SetObservableProperty(ref _regionItemDictionary, value); }
        }

        public Dictionary<string, int> SubjectItemDictionary
        {
            get { return _subjectitemDictionary; }
            set { this.SetObservableProperty(ref _subjectitemDictionary, value); }
        }


        /// <summary>
        /// Guid.Empty means no shop: the color becomes LightGreen and ImageShop becomes true. Any
        /// other id switches to black and false. The flags change before the id itself is stored.
        /// </summary>
        public Guid SelectedShopId
        {
            get { return _selectedShopId; }
            set
            {
                if (value == Guid.Empty)
                {
                    ColorShop = Colors.LightGreen;
                    ImageShop = true;
                }
                else
                {
                    ColorShop = Color.Black;
                    ImageShop = false;
                }

                this.SetObservableProperty(ref _selectedShopId, value);
            }
        }

        /// <summary>
        /// If a change handler assigns SelectedRegionId again while this set is still running, the
        /// nested assignment is ignored. Unlike subject and shop, choosing a region changes no
        /// highlight.
        /// </summary>
        public Guid SelectedRegionId
        {
            get { return _selectedRegionId; }
            set
            {
                if (!isBusyReg)
                {
                    isBusyReg = true;
                    this.SetObservableProperty(ref _selectedRegionId, value);
                    isBusyReg = false;
                }
            }
        }

        /// <summary>
        /// Zero means no subject: the color becomes LightGreen and ImageSubj becomes true. Values 1
        /// to 4 switch to black and false.
        /// </summary>
        public int SelectedSubjectId
        {
            get { return _selectedSubjectId; }
            set
            {
                if (value == 0)
                {
                    ColorSubj = Colors.LightGreen;
                    ImageSubj = true;
                }
                else
                {
                    ColorSubj = Color.Black;
                    ImageSubj = false;
                }

                this.SetObservableProperty(ref _selectedSubjectId, value);
            }
        }

        public string AddressShop
        {
            get { return _addressShop; }
            set { this.SetObservableProperty(ref _addressShop, value); }
        }

        public Command ChooseShopCommand
        {
            get { return _chooseShopCommand; }
            set { this.SetObservableProperty(ref _chooseShopCommand, value); }
        }

        private void SettingChooseShop()
        {
            AddressShop = AppResources.TextChooseShop;

            // Picking a shop takes three steps: make a fresh completion source, push the shops
            // page filtered by the current region, then wait until that source gets a Guid.
            ChooseShopCommand = new Command(async () =>
            {
                // A new source is made on each run, so a result from an earlier pick cannot
                // complete this one.
                ShopsViewModel.TaskAwait = new TaskCompletionSource<Guid>();

                await Navigation.PushAsync(PlatfromPageFactory.GetShopsPage(AppResources.TextShopChoice, false, true, SelectedRegionId));

                SelectedShopId = await ShopsViewModel.TaskAwait.Task;
                // If GetOne finds no shop, AddressShop becomes null instead of going back to the
                // placeholder text.
                AddressShop = App.ShopsService.GetOne(SelectedShopId)?.AddressString;
            });
        }

        public ICommand SendCommand { get; set; }

        public override async Task ExecuteLoadCommand(bool refresh)
        {
            // Recomputed on every load, so signing in between loads changes it.
            IsRegUser = !App.AccountService.NeedToSignIn;

            if (isFirstLoad)
            {
                // Setting zero here makes the subject setter show the "not chosen" highlight from
                // the start.
                SelectedSubjectId = 0;
                var regions = App.RegionService.GetAreas().ToObservableCollection();
                // Regions with a null City are left out. If two regions share a city name,
                // ToDictionary throws.
                RegionItemDictionary =
                    regions.Where(o => o.City != null).ToDictionary(key => key.City, val => val.Id);

                // The current account's region is the default region.
                SelectedRegionId = App.AccountService.CurrentRegion.Id;
                // A favorite shop, if there is one, becomes the preselected shop and fills in its
                // address.
                if (App.AccountService.FavoriteShop != null)
                {
                    SelectedShopId = App.AccountService.FavoriteShop.Id;
                    AddressShop = App.ShopsService.GetOne(SelectedShopId)?.AddressString;
                }

                isFirstLoad = false;
            }

            // Runs on every load, not just the first one, so edits to these fields are overwritten
            // by the contact's stored values.
            if (!App.AccountService.NeedToSignIn)
            {
                FIO = App.AccountService.CurrentContact.FullName;
                FirstName = App.AccountService.CurrentContact.FirstName;
                LastName = App.AccountService.CurrentContact.LastName;
                MiddleName = App.AccountService.CurrentContact.MiddleName;
                // Substring(2) drops the first two characters of the stored mobile number; a null
                // or shorter number is kept as it is.
                Phone = App.AccountService.CurrentContact.MobilePhone?.Length >= 2 ? App.AccountService.CurrentContact.MobilePhone.Substring(2) : App.AccountService.CurrentContact.MobilePhone;
                Email = App.AccountService.CurrentContact.EmailAddress;
            }

            IsInitialized = false;
        }

        /// <summary>
        /// Returns false if any required text is null or empty, or if any selection is still unset.
        /// For example, every text filled and subject 2 chosen, but SelectedShopId still
        /// Guid.Empty, gives false, and SendCommand then shows ErrorFillAllFields.
        /// </summary>
        private bool CheckField()
        {
            var ok = true;

            if (string.IsNullOrEmpty(Phone))
            {
                ok = false;
            }
            if (string.IsNullOrEmpty(Email))
            {
                ok = false;
            }
            if (string.IsNullOrEmpty(Message))
            {
                ok = false;
            }
            if (string.IsNullOrEmpty(LastName))
            {
                ok = false;
            }
            if (string.IsNullOrEmpty(FirstName))
            {
                ok = false;
            }
            if (string.IsNullOrEmpty(MiddleName))
            {
                ok = false;
            }
            if (SelectedSubjectId == 0)
            {
                ok = false;
            }
            if (SelectedRegionId == Guid.Empty)
            {
                ok = false;
            }
            if (SelectedShopId == Guid.Empty)
            {
                ok = false;
            }

            return ok;
        }
    }
}
