/*
 * Backs the profile screen. It loads the current contact from App.AccountService on a background
 * thread, copies its fields into bindable properties, and builds the MyProfileModel rows the page
 * shows. ExecuteLoadCommand sets IsBusy before UpdateData runs, and most switch setters check it:
 * while it is set they only store the value, and otherwise they send the change to the account
 * service first. The Fb and Vk switches open a login page to bind a social account, or unbind it
 * on a background task. A successful bind fetches the social photo and sends a "PHOTO_UPDATE"
 * message, which the constructor's subscription answers by reloading UserImage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Jalnerel.Mobile.Extensions;
using Jalnerel.Mobile.Helpers;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Models;
using Jalnerel.Mobile.Pages;
using Jalnerel.Mobile.Pages.Account;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.SharedServices.Enums;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.Mobile.ViewModels.Models;
using Jalnerel.Mobile.Views.ContactsView;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;

namespace Jalnerel.Mobile.ViewModels
{
    public class MyProfileViewModel : BaseViewModel
    {
        /// <summary>
        /// Row models the page binds to. Each row is replaced whole rather than edited in place, so
        /// assigning a new one through its property raises the change notice for that row.
        /// </summary>
        private MyProfileModel _dataHeader;
        private MyProfileModel _dataPassword;
        private MyProfileModel _dataKeyword;
        private MyProfileModel _dataPhone;
        private MyProfileModel _dataEmail;
        private MyProfileModel _dataFB;
        private MyProfileModel _dataVK;
        private MyProfileModel _dataGender;
        private MyProfileModel _dataAddress;
        private MyProfileModel _dataChildren;
        private MyProfileModel _dataSMSNotification;
        private MyProfileModel _dataEmailNotification;
        private MyProfileModel _dataPushNotification;
        private MyProfileModel _dataSMSMailing;
        private MyProfileModel _dataEmailMailing;
        private MyProfileModel _dataPushMailing;

        /// <summary>
        /// Holds the raw gender code from the contact. The Gender setter turns it into the text
        /// kept in _genderText.
        /// </summary>
        private int _gender;
        private int _communicationMethod;
        private string _genderText;
        private string _childrenString;
        private string _birthday;
        private string _phone;
        private string _email;
        private string _password;
        private string _address;
        /// <summary>
        /// The initializer gives the "bind account" text, but the constructor sets this to an empty
        /// string. A real title only arrives when UpdateData calls GetVkNameTitle.
        /// </summary>
        private string _vkTitle = TextAttachSocial;
        private int _firstFlag;
        private bool _allowSms;
        private bool _allowEmail;
        private bool _fb;
        private bool _vk;
        private bool _smsConect;
        private bool _emailConect;
        private bool _pushNotification;
        private string _fullName;
        private string _preferredAddress;
        private string _fbTitle;
        private string _userImage;
        private string _firstName;
        private string _middleName;
        private string _lastName;
        private string _codeWord;
        private bool _isEditable;
        private ICommand _passwordCommand;
        private ICommand _tapPhoto;
        /// <summary>
        /// Static, so it already holds the resource text when the instance initializer of _vkTitle
        /// reads it, even though it is declared further down.
        /// </summary>
        private static readonly string TextAttachSocial = AppResources.TextBindAccount;

        /// <summary>
        /// Every text field starts as an empty string, so SettingDataContextForControl can build
        /// rows before any contact is loaded. The header then shows blank names and a birthday
        /// label with nothing after it until a load rebuilds the rows.
        /// </summary>
        public MyProfileViewModel(INavigation navigation) : base(navigation)
        {
            _firstName = string.Empty;
            _lastName = string.Empty;
            _birthday = string.Empty;
            _userImage = string.Empty;
            _codeWord = string.Empty;
            _phone = string.Empty;
            _email = string.Empty;
            _fbTitle = string.Empty;
            _fb = false;
            _vkTitle = string.Empty;
            _genderText = string.Empty;
            _address = string.Empty;
            _childrenString = string.Empty;
            _smsConect = false;
            _emailConect = false;
            _allowSms = false;
            _allowEmail = false;
            // Builds placeholder rows from the empty values set above. UpdateData calls it again
            // once the contact has been read.
            SettingDataContextForControl();



            // Not awaited by Command itself. The async lambda runs the navigation and returns to
            // the caller at its first await.
            InfoCommand = new Command(async () => { await PushAsync(new InfoPage()); });

            // Unlike the password row's SettingCommand, this pushes the change-password page
            // without setting a title.
            PasswordCommand = new Command( async () => { await PushAsync(new Pages.ChangePassword()); });

            // Subscribes this instance to "PHOTO_UPDATE" messages whose sender is a string.
            // UpdateUserImage sends exactly that after fetching a social image, so a successful
            // bind ends up refreshing the photo here.
            MessagingCenter.Subscribe<string>(
                this,
                "PHOTO_UPDATE",
                async(obj) =>
                {
                    // Reads the photo on a thread-pool thread, so the UserImage setter and its
                    // change notice run off the main thread.
                    await Task.Run(() => { UserImage = MenuViewModel.GetPhoto(); });
                }
            );
        }

        public MyProfileModel DataHeader
        {
            get
            {
                return this._dataHeader;
            }
            set
            {
                this._dataHeader = value;
                OnPropertyChanged("DataHeader");
            }
        }
        public MyProfileModel DataPassword
        {
            get
            {
                return this._dataPassword;
            }
            set
            {
                this._dataPassword = value;
                OnPropertyChanged("DataPassword");
            }
        }
        public MyProfileModel DataKeyword
        {
            get
            {
                return this._dataKeyword;
            }
            set
            {
                this._dataKeyword = value;
                OnPropertyChanged("DataKeyword");
            }
        }
        public MyProfileModel DataPhone
        {
            get
            {
                return this._dataPhone;
            }
            set
            {
                this._dataPhone = value;
                OnPropertyChanged("DataPhone");
            }
        }
        public MyProfileModel DataEmail
        {
            get
            {
                return this._dataEmail;
            }
            set
            {
                this._dataEmail = value;
                OnPropertyChanged("DataEmail");
            }
        }
        public MyProfileModel DataFB
        {
            get
            {
                return this._dataFB;
            }
            set
            {
                this._dataFB = value;
                OnPropertyChanged("DataFB");
            }
        }
        public MyProfileModel DataVK
        {
            get
            {
                return this._dataVK;
            }
            set
            {
                this._dataVK = value;
                OnPropertyChanged("DataVK");
            }
        }
        public MyProfileModel DataGender
        {
            get
            {
                return this._dataGender;
            }
            set
            {
                this._dataGender = value;
                OnPropertyChanged("DataGender");
            }
        }
        public MyProfileModel DataAddress
        {
            get
            {
                return this._dataAddress;
            }
            set
            {
                this._dataAddress = value;
                OnPropertyChanged("DataAddress");
            }
        }
        public MyProfileModel DataChildren
        {
            get
            {
                return this._dataChildren;
            }
            set
            {
                this._dataChildren = value;
                OnPropertyChanged("DataChildren");
            }
        }
        public MyProfileModel DataSMSNotification
        {
            get
            {
                return this._dataSMSNotification;
            }
            set
            {
                this._dataSMSNotification = value;
                OnPropertyChanged("DataSMSNotification");
            }
        }
        public MyProfileModel DataEmailNotification
        {
            get
            {
                return this._dataEmailNotification;
            }
            set
            {
                this._dataEmailNotification = value;
                OnPropertyChanged("DataEmailNotification");
            }
        }
        public MyProfileModel DataPushNotification
        {
            get
            {
                return this._dataPushNotification;
            }
            set
            {
                this._dataPushNotification = value;
                OnPropertyChanged("DataPushNotification");
            }
        }
        public MyProfileModel DataSMSMailing
        {
            get
            {
                return this._dataSMSMailing;
            }
            set
            {
                this._dataSMSMailing = value;
                OnPropertyChanged("DataSMSMailing");
            }
        }
        public MyProfileModel DataEmailMailing
        {
            get
            {
                return this._dataEmailMailing;
            }
            set
            {
                this._dataEmailMailing = value;
                OnPropertyChanged("DataEmailMailing");
            }
        }
        public MyProfileModel DataPushMailing
        {
            get
            {
                return this._dataPushMailing;
            }
            set
            {
                this._dataPushMailing = value;
                OnPropertyChanged("DataPushMailing");
            }
        }



        /// <summary>
        /// Reads the current property values once. Later changes to FirstName, Phone and the rest
        /// do not reach the rows until this runs again, which UpdateData does at the end of each
        /// load.
        /// </summary>
        private void SettingDataContextForControl()
        {
            // Title puts the first name and last name on two lines. Description is the localized
            // date-of-birth label, ": ", then Birthday. This is either a dd.MM.yyyy date or the
            // not-specified text once a load has run.
            DataHeader = new MyProfileModel()
            {
                Title = FirstName + "\n" + LastName,
                Description = AppResources.TextDoB + ": " + Birthday,
                ImgUrl = UserImage,
                SettingImgUrl = "edit_profile_white.png",
                SettingIsVisible = true,
                SettingCommand = new Command(() =>
                {

                    // While a load is running, the tap is dropped, not queued, so the edit page
                    // never opens with half-filled data.
                    if (IsBusy)
                        return;

                    var navigation = new MyProfileRedactPage()
                    {
                        Title = AppResources.TextProfileEdit
                    };
                    // PushAsync is not awaited. The command returns at once and navigation
                    // finishes on its own.
                    Navigation.PushAsync(navigation);
                })
            };

            // The description is a fixed row of asterisks, so the row never depends on the
            // Password property.
            DataPassword = new MyProfileModel()
            {
                Title = AppResources.TextPassword,
                Description = "********",
                ImgUrl = "password_gray.png",
                IsEditable = true,
                SettingCommand = new Command(() =>
                {
                    var pass = new Pages.ChangePassword()
                    {
                        Title = AppResources.TextPasswordChange
                    };
                    Navigation.PushAsync(pass);
                })
            };

            // It has no SettingCommand and IsEditable is not set, so the control word is
            // display-only here.
            DataKeyword = new MyProfileModel()
            {
                Title = AppResources.TextCheckWord,
                Description = CodeWord,
                ImgUrl = "control_word_gray.png"
            };

            DataPhone = new MyProfileModel()
            {
                Title = AppResources.PlaceholderPhone,
                Description = Phone,
                ImgUrl = "phone_gray.png",
                IsEditable = true,
                SettingCommand = new Command(() =>
                {
                    var phone = new Pages.ChangePhone()
                    {
                        Title = AppResources.TextPhoneChange
                    };
                    Navigation.PushAsync(phone);
                })
            };

            DataEmail = new MyProfileModel()
            {
                Title = AppResources.Email,
                Description = Email,
                ImgUrl = "email_gray.png",
                IsEditable = true,
                SettingCommand = new Command(() =>
                {
                    var email = new Pages.ChangeEmail()
                    {
                        Title = AppResources.EmailTitle
                    };
                    Navigation.PushAsync(email);
                })
            };

            DataGender = new MyProfileModel()
            {
                Title = AppResources.TextGender,
                Description = GenderText,
                ImgUrl = "gender_gray.png"
            };

            // An address that is null or empty shows the not-specified text. Phone and Email above
            // pass their values through as they are, null included.
            DataAddress = new MyProfileModel()
            {
                Title = AppResources.TextCity,
                Description = string.IsNullOrEmpty(Address) ? AppResources.TextNotSpecified : Address,
                ImgUrl = "home_address_gray.png"
            };

            // ChildrenString is "-" when the contact has no children, or one "name - age" line per
            // child.
            DataChildren = new MyProfileModel()
            {
                Title = AppResources.TextChildren,
                Description = ChildrenString,
                ImgUrl = "children_gray.png"
            };
        }

        public ICommand TapPhoto
        {
            get
            {
                return this._tapPhoto;
            }
            set
            {
                SetObservableProperty(ref this._tapPhoto, value);
            }
        }
        /// <summary>
        /// Set in the constructor to push the change-password page. SetObservableProperty in the
        /// base class handles the store and the notice.
        /// </summary>
        public ICommand PasswordCommand
        {
            get
            {
                return this._passwordCommand;
            }
            set
            {
                SetObservableProperty(ref this._passwordCommand, value);
            }
        }


        public string FullName
        {
            get
            {
                return _fullName;
            }
            set
            {
                _fullName = value;
                OnPropertyChanged("FullName");
            }
        }

        public string FirstName
        {
            get
            {
                return _firstName;
            }
            set
            {
                _firstName = value;
                OnPropertyChanged("FirstName");
            }
        }

        public string CodeWord
        {
            get
            {
                return _codeWord;
            }
            set
            {
                _codeWord = value;
                OnPropertyChanged("CodeWord");
            }
        }


        public string MiddleName
        {
            get
            {
                return _middleName;
            }
            set
            {
                _middleName = value;
                OnPropertyChanged("MiddleName");
            }
        }

        public string LastName
        {
            get
            {
                return _lastName;
            }
            set
            {
                _lastName = value;
                OnPropertyChanged("LastName");
            }
        }

        /// <summary>
        /// Codes map as 1 to male and 2 to female. Any other value, 0 included, gives the
        /// not-specified text, so a code of 3 reads the same as no code. GenderText raises its own
        /// notice before Gender does.
        /// </summary>
        public int Gender
        {
            get
            {
                return _gender;
            }
            set
            {
                _gender = value;
                if (value == 1)
                {
                    GenderText = AppResources.EnumGenderMale;
                }
                else if (value == 2)
                {
                    GenderText = AppResources.EnumGenderFemale;
                }
                else
                {
                    GenderText = AppResources.TextNotSpecified;
                }
                OnPropertyChanged("Gender");
            }
        }
        /// <summary>
        /// A plain store. The SMS and email switches are derived from this value inside UpdateData,
        /// not in this setter.
        /// </summary>
        public int CommunicationMethod
        {
            get
            {
                return this._communicationMethod;
            }
            set
            {
                this._communicationMethod = value;
                OnPropertyChanged("CommunicationMethod");
            }
        }
        public string GenderText
        {
            get
            {
                return _genderText;
            }
            set
            {
                _genderText = value;
                OnPropertyChanged("GenderText");
            }
        }

        public string ChildrenString
        {
            get
            {
                return _childrenString;
            }
            set
            {
                _childrenString = value;
                OnPropertyChanged("ChildrenString");
            }
        }

        public string Birthday
        {
            get
            {
                return _birthday;
            }
            set
            {
                _birthday = value;
                OnPropertyChanged("Birthday");
            }
        }

        public string Phone
        {
            get
            {
                return _phone;
            }
            set
            {
                _phone = value;
                OnPropertyChanged("Phone");
            }
        }

        public string Email
        {
            get
            {
                return _email;
            }
            set
            {
                _email = value;
                OnPropertyChanged("Email");
            }
        }
        /// <summary>
        /// UpdateData fills this with a fixed run of asterisks, never with a real password.
        /// </summary>
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
                OnPropertyChanged("Password");
            }
        }
        public bool IsEditable
        {
            get
            {
                return _isEditable;
            }
            set
            {
                _isEditable = value;
                OnPropertyChanged("IsEditable");
            }
        }
        public string Address
        {
            get
            {
                return _address;
            }
            set
            {
                _address = value;
                OnPropertyChanged("Address");
            }
        }

        public string VkTitle
        {
            get
            {
                return _vkTitle;
            }
            set
            {
                SetObservableProperty(ref this._vkTitle, value);
            }
        }
        public string FbTitle
        {
            get
            {
                return _fbTitle;
            }
            set
            {
                SetObservableProperty(ref this._fbTitle, value);
            }
        }
        public string UserImage
        {
            get
            {
                return _userImage;
            }
            set
            {
                SetObservableProperty(ref this._userImage, value);
            }
        }
        /// <summary>
        /// Bound to the Facebook switch. Only a change made while IsBusy is false goes to the
        /// server. During a load, or when the value is unchanged, the setter just stores it.
        /// </summary>
        public bool Fb
        {
            get
            {
                return _fb;
            }
            set
            {
                if (IsBusy || _fb == value)
                {
                    SetObservableProperty(ref this._fb, value);
                }
                else if (value)
                {
                    // Stores the requested value and then its opposite, so _fb stays off until the
                    // bind call below succeeds. A cancelled or failed login therefore leaves the
                    // switch off.
                    SetObservableProperty(ref this._fb, value);
                    SetObservableProperty(ref this._fb, !value);
                    // The login page calls back with the login data and its own navigation. The
                    // rest runs on a background task so the bind call does not block the page.
                    Navigation.PushModalAsync(new FbLoginPage(Navigation, (data, navigation) =>
                    {
                        Task.Run(() =>
                        {
                            try
                            {
                                // Closes the login page on the main thread. The bind then goes
                                // ahead without waiting for the close to finish.
                                Device.BeginInvokeOnMainThread(() => { navigation.PopModalAsync(); });
                                DialogService.ShowLoading(AppResources.TextBinding);
                                // Sends the Facebook user id and access token to the account
                                // service. Only a true result turns the switch on.
                                if (App.AccountService.BindSocialAccount(data.UserData.id.ToString(), SocialType.Facebook, data.AccessToken))
                                {
                                    FbTitle = GetFbNameTitle();
                                    // Here value is true, the value originally requested, captured
                                    // by the lambda.
                                    SetObservableProperty(ref this._fb, value);
                                    DialogService.HideLoading();
                                    // Starts fetching the social image in the background, which
                                    // ends with the "PHOTO_UPDATE" message handled in the
                                    // constructor.
                                    UpdateUserImage();
                                }
                                else
                                {
                                    // A false result only hides the loading dialog. _fb stays
                                    // false from the earlier reset, and no error text is shown.
                                    Device.BeginInvokeOnMainThread(() => { DialogService.HideLoading(); });
                                }
                            }
                            catch (Exception e)
                            {
                                Device.BeginInvokeOnMainThread(() => { DialogService.HideLoading(); });
                            }
                        });
                    }));
                }
                else
                {
                    // Turning the switch off unbinds on a background task. The stored value
                    // changes only after the unbind and refresh both return.
                    Task.Run(() =>
                    {
                        try
                        {
                            DialogService.ShowLoading(AppResources.TextUnbinding);
                            // Looks up the bound Facebook account in the service's list and passes
                            // its Id and Type to the unbind call.
                            App.AccountService.UnbindSocialAccount(GetFbSocialAccount().Id,
                                GetFbSocialAccount().Type);
                            // Refreshes the account first, so GetFbNameTitle reads the updated
                            // bound list and returns the "bind account" text.
                            App.AccountService.Refresh();
                            FbTitle = GetFbNameTitle();
                            SetObservableProperty(ref this._fb, value);
                            DialogService.HideLoading();
                        }
                        catch (Exception e)
                        {
                            // On any exception the switch keeps its old value, and a
                            // "DISPLAY_ALERT" message carries the error text to whoever handles
                            // alerts.
                            DialogService.HideLoading();
                            MessagingCenter.Send(AppResources.ErrorCouldNotUnbindAccount, "DISPLAY_ALERT");
                        }
                    });
                }
            }
        }
        /// <summary>
        /// Works like Fb, with SocialType.Vkonakte, VkLoginPage, VkTitle and GetVkSocialAccount in
        /// place of the Facebook ones.
        /// </summary>
        public bool Vk
        {
            get
            {
                return _vk;
            }
            set
            {
                if (IsBusy || _vk == value)
                {
                    SetObservableProperty(ref this._vk, value);
                }
                else if (value)
                {
                    bool seccess = false;
                    // As in Fb, this leaves _vk off until the bind succeeds.
                    SetObservableProperty(ref this._vk, value);
                    SetObservableProperty(ref this._vk, !value);
                    Navigation.PushModalAsync(new VkLoginPage(Navigation, (data, navigation) =>
                    {
                        Task.Run(() =>
                        {
                            try
                            {
                                Device.BeginInvokeOnMainThread(() => { navigation.PopModalAsync(); });
                                DialogService.ShowLoading(AppResources.TextBinding);
                                if (App.AccountService.BindSocialAccount(data.UserData.id.ToString(), SocialType.Vkonakte, data.AccessToken))
                                {
                                    VkTitle = GetVkNameTitle();
                                    SetObservableProperty(ref this._vk, value);
                                    DialogService.HideLoading();
                                    UpdateUserImage();
                                    seccess = true;
                                }
                                else
                                {
                                    seccess = false;
                                    Device.BeginInvokeOnMainThread(() => { DialogService.HideLoading(); });
                                }
                            }
                            catch (Exception e)
                            {
                                seccess = false;
                                Device.BeginInvokeOnMainThread(() => { DialogService.HideLoading(); });
                            }
                        });
                    }));
                }
                else
                {
                    Task.Run(() =>
                    {
                        try
                        {
                            DialogService.ShowLoading(AppResources.TextUnbinding);
                            App.AccountService.UnbindSocialAccount(GetVkSocialAccount().Id,
                                GetVkSocialAccount().Type);
                            App.AccountService.Refresh();
                            VkTitle = GetVkNameTitle();
                            SetObservableProperty(ref this._vk, value);
                            DialogService.HideLoading();
                        }
                        catch (Exception e)
                        {
                            DialogService.HideLoading();
                            MessagingCenter.Send(AppResources.ErrorCouldNotUnbindAccount, "DISPLAY_ALERT");
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Asks the account service to fetch the image for the bound social accounts on a new task.
        /// It then sends "PHOTO_UPDATE" with an empty string as sender, which makes the
        /// constructor's handler reload UserImage.
        /// </summary>
        private void UpdateUserImage()
        {
            Task.Factory.StartNew(() =>
            {
                App.AccountService.GetSocialUserImage(App.AccountService.BindedSocialAccountList);
                MessagingCenter.Send(string.Empty, "PHOTO_UPDATE");
            });
        }
        public bool AllowSms
        {
            get
            {
                return _allowSms;
            }
            set
            {
                // _firstFlag is one counter shared with AllowEmail. It increments on every
                // store-only assignment. This setter saves only when IsBusy is false and the
                // counter has reached 3, as does AllowEmail. One load assigns AllowSms twice and
                // AllowEmail once, so the counter is 3 afterwards.
                if (IsBusy || _firstFlag < 3)
                {
                    _firstFlag++;
                    SetObservableProperty(ref this._allowSms, value);
                }
                else
                {
                    try
                    {
                        // Sends both flags together, the current AllowEmail first and the new SMS
                        // value second. The field is stored only after the call returns.
                        App.AccountService.UpdateAllowedNotifications(this.AllowEmail, value);
                        SetObservableProperty(ref this._allowSms, value);
                        // Refresh runs after the store. If it throws, the catch still shows the
                        // alert, but _allowSms already holds the new value.
                        App.AccountService.Refresh();
                    }
                    catch
                    {
                        // Failures are reported through a "DISPLAY_ALERT" message. AllowEmail
                        // shows its errors through DialogService instead.
                        MessagingCenter.Send(AppResources.ErrorCouldNotGetValue, "DISPLAY_ALERT");
                    }
                }
            }
        }

        public bool AllowEmail
        {
            get
            {
                return _allowEmail;
            }
            set
            {
                // See AllowSms: this switch shares _firstFlag and saves once the counter reaches 3.
                if (IsBusy || _firstFlag < 3)
                {
                    _firstFlag++;
                    SetObservableProperty(ref this._allowEmail, value);
                }
                else
                {
                    try
                    {
                        // A contact with no email address cannot enable email notices. The setter
                        // shows an error and leaves _allowEmail unchanged.
                        if (CurrentContact.EmailAddress != null)
                        {
                            // The argument order is the new email value, then the current
                            // AllowSms, the same order AllowSms uses.
                            App.AccountService.UpdateAllowedNotifications(value, this.AllowSms);
                            SetObservableProperty(ref this._allowEmail, value);
                            App.AccountService.Refresh();
                        }
                        else
                        {
                            DialogService.ShowError(AppResources.ErrorInputEmail);
                        }
                    }
                    catch
                    {
                        DialogService.ShowError(AppResources.ErrorCouldNotGetValue);
                    }
                }
            }
        }
        /// <summary>
        /// Outside a load, every assignment goes to the server, even one equal to the current
        /// value, because there is no equality check and no counter here.
        /// </summary>
        public bool SmsConect
        {
            get
            {
                return _smsConect;
            }
            set
            {
                if (IsBusy)
                {
                    SetObservableProperty(ref this._smsConect, value);
                }
                else
                {
                    try
                    {
                        // Sends the current EmailConect first and the new SMS value second. The
                        // value is stored only after both the update and the refresh return, so a
                        // failure keeps the old value.
                        App.AccountService.UpdateCommunicationMethod(this.EmailConect, value);
                        App.AccountService.Refresh();
                        SetObservableProperty(ref this._smsConect, value);
                    }
                    catch
                    {
                        DialogService.ShowError(AppResources.ErrorCouldNotGetValue);
                    }
                }
            }
        }

        public bool EmailConect
        {
            get
            {
                return _emailConect;
            }
            set
            {
                if (IsBusy)
                {
                    SetObservableProperty(ref this._emailConect, value);
                }
                else
                {
                    try
                    {
                        // Same rule as AllowEmail: without an email address the switch stays as it
                        // was and an error is shown.
                        if (CurrentContact.EmailAddress != null)
                        {
                            // The argument order is the new email value, then the current
                            // SmsConect, matching the order used in SmsConect.
                            App.AccountService.UpdateCommunicationMethod(value, this.SmsConect);
                            App.AccountService.Refresh();
                            SetObservableProperty(ref this._emailConect, value);
                        }
                        else
                        {
                            DialogService.ShowError(AppResources.ErrorInputEmail);
                        }
                    }
                    catch
                    {
                        DialogService.ShowError(AppResources.ErrorCouldNotGetValue);
                    }
                }
            }
        }

        public bool PushNotification
        {
            get
            {
                return _pushNotification;
            }
            set
            {
                _pushNotification = value;
                OnPropertyChanged("PushNotification");
            }
        }

        public string PreferredAddress
        {
            get
            {
                return _preferredAddress;
            }
            set
            {
                SetObservableProperty(ref this._preferredAddress, value);
            }
        }

        public ICommand InfoCommand { get; set; }


        /// <summary>
        /// Builds one "name - age unit" line per child, choosing the unit by the last digit of the
        /// age.
        /// </summary>
        private string GetChildrenString(IEnumerable<ChildModel> childList)
        {
            // Returns "-" for both a null list and an empty one. Count() enumerates the sequence
            // once before the loop enumerates it again.
            if (childList != null && childList.Count() != 0)
            {
                string tmp = string.Empty;
                var year = string.Empty;
                foreach (var child in childList)
                {
                    // An Age with no value gives no last digit and takes TextYears below.
                    var j = child.Age % 10;
                    // Age 0 gives "name - " plus the baby text, and the unit logic is skipped.
                    if (child.Age == 0)
                    {
                        tmp += child.Name + " - " + AppResources.TextBaby + "\n";
                        continue;
                    }

                    // A last digit of 1 gives TextYear, 2 to 4 gives TextOfYear, and anything else
                    // gives TextYears. So 21 gives TextYear, 3 and 12 give TextOfYear, and 5 and
                    // 10 give TextYears.
                    if (j == 1)
                    {
                        year = AppResources.TextYear;
                    }
                    else if (j > 1 && j < 5)
                    {
                        year = AppResources.TextOfYear;
                    }
                    else
                    {
                        year = AppResources.TextYears;
                    }

                    // Each line ends with "\n", so a non-empty result always ends with a newline.
                    tmp += child.Name + " - " + child.Age + " " + year + "\n";
                }

                return tmp;
            }

            return "-";
        }
        public ContactModel CurrentContact { get; set; }

        /// <summary>
        /// Ignores the refresh flag. A second call while a load is running returns at once.
        /// </summary>
        public override async Task ExecuteLoadCommand(bool refresh)
        {

            if (IsBusy) return;
            IsBusy = true;
            // Awaiting a short delay gives control back to the caller before the background load
            // is queued.
            await Task.Delay(1);
            // The task is not awaited, so this method finishes before the data arrives. IsBusy is
            // cleared by UpdateData, either on a null contact or at its end.
            Task.Factory.StartNew(UpdateData);
        }

        private void UpdateData()
        {
            // Reloads the contact from the service before reading CurrentContact, so the
            // properties below reflect the latest server state.
            App.AccountService.RefreshContact();

            CurrentContact = App.AccountService.CurrentContact;
            // With no contact, the properties keep whatever they held and the rows are not
            // rebuilt. The only change is that the busy flag is cleared.
            if (CurrentContact == null)
            {
                IsBusy = false;
                return;
            }

            // IsBusy is still set here, so the Fb, Vk, SmsConect, EmailConect and notification
            // setters below only store values and make no server calls.
            FirstName = CurrentContact.FirstName;
            MiddleName = CurrentContact.MiddleName;
            LastName = CurrentContact.LastName;
            // A null middle name concatenates as an empty string, leaving two spaces between the
            // first and last names.
            FullName = FirstName + " " + MiddleName + " " + LastName;
            Gender = CurrentContact.GenderCode;
            ChildrenString = GetChildrenString(App.AccountService.ChildrenGetAllByContact());
            // A contact without a communication method reads as 0, which turns both switches off.
            CommunicationMethod = CurrentContact.CommunicationMethod ?? 0;
            CodeWord = CurrentContact.CodeWord;
            AllowSms = CurrentContact.AllowSms;

            if (CurrentContact.BirthDate.HasValue)
            {
                // Formats the date with two-digit day and month and a four-digit year, separated
                // by dots.
                Birthday = CurrentContact.BirthDate.Value.ToString("dd.MM.yyyy");
            }
            else
            {
                Birthday = AppResources.TextNotSpecifiedF;
            }

            Phone = CurrentContact.MobilePhone;
            Email = CurrentContact.EmailAddress;
            Password = "*****************";
            Address = CurrentContact.CityName;
            // Sets each switch from whether the service's bound list holds an account of that
            // type. Because IsBusy is set, no login page opens.
            Fb = App.AccountService.BindedSocialAccountList.Any(p => p.Type == SocialType.Facebook);
            Vk = App.AccountService.BindedSocialAccountList.Any(p => p.Type == SocialType.Vkonakte);
            // Titles are read after the flags and use the same bound list, so a switch and its
            // title agree.
            VkTitle = GetVkNameTitle();
            FbTitle = GetFbNameTitle();
            AllowSms = CurrentContact.AllowSms;
            // With SMS, SmsConect becomes false and EmailConect true. With SmsEmail, SmsConect
            // becomes true and EmailConect false.
            if (CommunicationMethod == (int)CommunicationMethodType.SMS || CommunicationMethod == (int)CommunicationMethodType.SmsEmail)
            {
                SmsConect = CommunicationMethod == (int)CommunicationMethodType.SmsEmail;
                EmailConect = CommunicationMethod == (int)CommunicationMethodType.SMS;
            }
            else
            {
                // Any other method sets both switches to the same value: true for Email or
                // Mailing, false otherwise, including 0.
                SmsConect = EmailConect = CommunicationMethod == (int)CommunicationMethodType.Email || CommunicationMethod == (int)CommunicationMethodType.Mailing;
            }

            // Without an email address, both email switches are forced off regardless of the
            // contact's stored values.
            if (CurrentContact.EmailAddress != null)
            {
                AllowEmail = CurrentContact.AllowEmail;
            }
            else
            {
                AllowEmail = false;
                EmailConect = false;
            }

            // Reads the photo through MenuViewModel, the same call the "PHOTO_UPDATE" handler
            // uses.
            UserImage = MenuViewModel.GetPhoto();
            // Rebuilds every row from the values just loaded. This is what replaces the
            // placeholder rows made in the constructor.
            SettingDataContextForControl();
            // Cleared last. From here on, user changes to the switches reach the account service.
            IsBusy = false;
        }

        /// <summary>
        /// Returns the bound text when a VK account is in the list, and the "bind account" text
        /// otherwise.
        /// </summary>
        private string GetVkNameTitle()
        {
            return GetVkSocialAccount() != null ? AppResources.TextAccountBound : TextAttachSocial;
        }

        private string GetFbNameTitle()
        {
            return GetFbSocialAccount() != null ? AppResources.TextAccountBound : TextAttachSocial;
        }

        /// <summary>
        /// Returns null when no VK account is bound. The title methods use that null to pick the
        /// "bind account" text.
        /// </summary>
        private SocialAccount GetVkSocialAccount()
        {
            return App.AccountService.BindedSocialAccountList.FirstOrDefault(p => p.Type == SocialType.Vkonakte);
        }

        private SocialAccount GetFbSocialAccount()
        {
            return App.AccountService.BindedSocialAccountList.FirstOrDefault(p => p.Type == SocialType.Facebook);
        }
    }
}
