/*
 * Backs the profile-editing page. It loads the current contact's code word, email, gender, city,
 * building and children into bindable properties, and on save it sends only what the user changed.
 * ExecuteLoadCommand fills the header, the city-name-to-id dictionary and the pickers, then the
 * child list. SaveCommand compares each property with App.AccountService.CurrentContact and calls
 * the matching update. Gender and GenderText keep each other in step, and the ChildList setter
 * derives ChildListEmpty and NumberOfChildren from the list and CellHeight. A failed check shows
 * an error and keeps the page open, but the other changed fields are still sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.Mobile.Pages;
using System.Collections.ObjectModel;
using Jalnerel.MobileXF.Extensions;
using Jalnerel.SocialLib.Facebook;
using Jalnerel.SocialLib.VKontakte;
using Jalnerel.Mobile.Services;
using System.Threading.Tasks;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.Localize;
using Jalnerel.MobileXF.Helpers;

namespace Jalnerel.Mobile.ViewModels
{
	public class MyProfileRedactViewModel : BaseViewModel
	{
		private string _controlWord;
		private string _email;
		private int _gender;
		private int _numberOfChildren;
		private int _cellHeight;
		private string _genderText;
		private string _region;
		private string _city;
		private string _street;
		private string _home;
		private string _childrenName;
		private string _childrenGender;
		private string _childrenBirthDate;
		private bool _childListEmpty;
		private bool _lessThanThreeChildren;
		private ObservableCollection<ChildModel> _childList;
		private string[] _pickerItems;
		private string[] _pickerCityItems;

		private MyProfileModel _dataHeader;
		private ICommand _updateCodeWordCommand;
		private ICommand _saveCommand;
		private ICommand _addChild;

		/// <summary>
		/// Maps each city name shown in the city picker to its id. ExecuteLoadCommand fills it, and
		/// SaveCommand reads it to turn the chosen name back into an id.
		/// </summary>
		Dictionary<string, Guid> _cityItemDictionary;

		public MyProfileModel DataHeader
		{
			get{ return _dataHeader; }
			set
			{
				_dataHeader = value;
				OnPropertyChanged ("DataHeader");
			}
		}


		public string ControlWord
		{
			get{ return _controlWord; }
			set
			{
				_controlWord = value;
				OnPropertyChanged ("ControlWord");
			}
		}


		/// <summary>
		/// A null or empty name is replaced by the TextRegion placeholder, which SaveCommand treats
		/// as no city chosen.
		/// </summary>
		public string City
		{
			get{ return _city; }
			set
			{
				if (!string.IsNullOrEmpty (value)) {
					_city = value;
				} else {
					_city = AppResources.TextRegion;
				}
				OnPropertyChanged ("City");
			}
		}


		public string Street
		{
			get{ return _street; }
			set
			{
				_street = value;
				OnPropertyChanged ("Street");
			}
		}


		public string Home
		{
			get{ return _home; }
			set
			{
				_home = value;
				OnPropertyChanged ("Home");
			}
		}

		/// <summary>
		/// Like City, these three child fields fall back to placeholder text when given null or
		/// empty.
		/// </summary>
		public string ChildrenName
		{
			get{ return _childrenName; }
			set
			{
				if (!string.IsNullOrEmpty (value)) {
					_childrenName = value;
				} else {
					_childrenName = AppResources.PlaceholderName;
				}
				OnPropertyChanged ("ChildrenName");
			}
		}


		public string ChildrenGender
		{
			get{ return _childrenGender; }
			set
			{
				if (!string.IsNullOrEmpty (value)) {
					_childrenGender = value;
				} else {
					_childrenGender = AppResources.TextGender;
				}
				OnPropertyChanged ("ChildrenGender");
			}
		}


		public string ChildrenBirthDate
		{
			get{ return _childrenBirthDate; }
			set
			{
				if (!string.IsNullOrEmpty (value)) {
					_childrenBirthDate = value;
				} else {
					_childrenBirthDate = AppResources.TextDoB;
				}
				OnPropertyChanged ("ChildrenBirthDate");
			}
		}

		public bool ChildListEmpty
		{ 
			get { return _childListEmpty; }
			set
			{ 
				_childListEmpty = value;
				OnPropertyChanged ("ChildListEmpty"); 
			}
		}

		public bool LessThanThreeChildren
		{ 
			get { return _lessThanThreeChildren; }
			set
			{ 
				_lessThanThreeChildren = value;
				OnPropertyChanged ("LessThanThreeChildren"); 
			}
		}


		/// <summary>
		/// The codes are 1 for male, 2 for female, and anything else for not specified. Setting the
		/// code also sets GenderText, so the picker shows the matching label.
		/// </summary>
		public int Gender
		{
			get{ return _gender; }
			set
			{
				_gender = value;
				if (value == 1) {
					GenderText = AppResources.EnumGenderMale;
				} else if (value == 2) {
					GenderText = AppResources.EnumGenderFemale;
				} else {
					GenderText = AppResources.TextNotSpecified;
				}
				OnPropertyChanged ("Gender");
			}
		}

		public int NumberOfChildren
		{
			get{ return _numberOfChildren; }
			set
			{
				_numberOfChildren = value;
				OnPropertyChanged ("NumberOfChildren");
			}
		}

		public int CellHeight
		{
			get{ return _cellHeight; }
			set
			{
				_cellHeight = value;
				OnPropertyChanged ("CellHeight");
			}
		}


		/// <summary>
		/// This is the reverse of Gender: the picked label becomes a code. It writes _gender rather
		/// than Gender, because Gender's setter sets GenderText and the two setters would call each
		/// other without end.
		/// </summary>
		public string GenderText
		{
			get{ return _genderText; }
			set
			{
				_genderText = value;
				if (value == AppResources.EnumGenderFemale) {
					_gender = 2;
				} else if (value == AppResources.EnumGenderMale) {
					_gender = 1;
				} else {
					_gender = 0;
				}
				OnPropertyChanged ("GenderText");
			}
		}

		public string Email
		{
			get{ return _email; }
			set
			{
				_email = value;
				OnPropertyChanged ("Email");
			}
		}

		public string[] PickerItems
		{
			get{ return _pickerItems; }
			set{ _pickerItems = value; OnPropertyChanged ("PickerItems"); }
		}

		public string[] PickerCityItems
		{
			get{ return _pickerCityItems; }
			set{ _pickerCityItems = value; OnPropertyChanged ("PickerCityItems"); }
		}

		/// <summary>
		/// Only replacing the list runs this setter and recomputes ChildListEmpty and
		/// NumberOfChildren; adding to the existing collection does not. NumberOfChildren is the
		/// count times CellHeight, so two children with CellHeight 150 give 300.
		/// </summary>
		public ObservableCollection<ChildModel> ChildList { 
			get { return _childList; }
			set {
				if (value == null || value.Count == 0) {
					ChildListEmpty = true;
				} else {
					ChildListEmpty = false;
				}
				_childList = value;
				NumberOfChildren = value == null ? 0 : value.Count () * CellHeight;
				OnPropertyChanged ("ChildList");
			}
		}

		public ICommand UpdateCodeWordCommand
		{
			get{ return _updateCodeWordCommand; }
			set	{ SetObservableProperty(ref _updateCodeWordCommand, value, "UpdateCodeWordCommand"); }
		}

		public ICommand SaveCommand
		{
			get{ return _saveCommand; }
			set { SetObservableProperty (ref _saveCommand, value, "SaveCommand"); }
		}

		public ICommand AddChild
		{
			get{ return _addChild; }
			set { SetObservableProperty (ref _addChild, value, "AddChild"); }
		}

		public Dictionary<string, Guid> CityItemDictionary
		{
			get{ return _cityItemDictionary; }
			set{ SetObservableProperty(ref _cityItemDictionary, value, "CityItemDictionary"); }
		}

		public MyProfileRedactViewModel (INavigation navigation) : base(navigation)
		{
			// CellHeight is set before ChildList because the ChildList setter multiplies by it. If
			// it were set later, NumberOfChildren would start out computed with 0.
			CellHeight = 150;

			City = AppResources.TextRegion;

			ChildList = Enumerable.Empty<ChildModel>().ToObservableCollection();

			DataHeader = new MyProfileModel ();

			LessThanThreeChildren = ChildList.Count < 3;
			// Adds a blank child (today's date, empty id, gender code 0) only while fewer than
			// three exist. The items are copied into a new collection so that assigning ChildList
			// runs its setter. With two children, one add makes three, LessThanThreeChildren turns
			// false, and later taps do nothing.
			AddChild = new Command (() => {
				if (LessThanThreeChildren) {
					ObservableCollection<ChildModel> temp = new ObservableCollection<ChildModel> ();
					foreach (ChildModel childModel in _childList) {
						temp.Add (childModel);
					}
					ChildModel model = new ChildModel ();
					model.BirthDate = DateTime.Today;
					model.Id = Guid.Empty;
					model.GenderCode = 0;
					model.PickerItems = new string[] {AppResources.EnumGenderMale, AppResources.EnumGenderFemale};
					temp.Add (model);

					ChildList = temp;
					LessThanThreeChildren = ChildList.Count < 3;
				}
			});

			// IsBusy blocks a second save while one is running, and the same flag also blocks a
			// load. The work runs off the UI thread.
			SaveCommand = new Command(async () =>
				{
					if (IsBusy)
					{
						return;
					}
					IsBusy = true;
					bool errorFlag = false;
					DialogService.ShowLoading();

					await Task.Factory.StartNew (() => {
						// UpdateCodeWordCommand is assigned after this command in the constructor.
						// It is read only when a save runs, so it is set by then.
						if (ControlWord != App.AccountService.CurrentContact.CodeWord) {
							UpdateCodeWordCommand.Execute (string.Empty);
						}

						if (Gender != App.AccountService.CurrentContact.GenderCode) {
							App.AccountService.UpdateGender (Gender);
						}

						if (Email != App.AccountService.CurrentContact.EmailAddress) {
							bool emailValidator = new Validators.EmailValidator ().IsValid (Email);
							// An empty or malformed address shows an error and is not sent. A
							// non-empty result from UpdateEmailAddress shows the mail-sent
							// message.
							if (string.IsNullOrEmpty (Email) || !new Validators.EmailValidator ().IsValid (Email)) {
								DialogService.ShowError ("Email не коректний!");
								errorFlag = true;
							}
							else {
								string temp = App.AccountService.UpdateEmailAddress (Email);
								if (!string.IsNullOrEmpty (temp)) {
									DialogService.ShowSuccess (AppResources.TextMailChangeSent);
								}
							}
						}

						var newCityName = string.Empty;
						if (!String.IsNullOrEmpty (City)) {
							newCityName = City;
						}
						// Names are compared trimmed and lower-cased, so the placeholder counts as
						// no city, and " Abc" against "abc" counts as unchanged.
						if (newCityName.Trim ().ToLower () == AppResources.TextRegion.Trim ().ToLower ()) {
							newCityName = string.Empty;
						}

						var oldCityName = string.Empty;
						if (!string.IsNullOrEmpty (App.AccountService.CurrentContact.CityName)) {
							oldCityName = App.AccountService.CurrentContact.CityName;
						}

						if (newCityName.Trim ().ToLower () != oldCityName.Trim ().ToLower ()) {
							// The lookup uses City exactly as stored, not the trimmed newCityName.
							// A name missing from the dictionary shows ErrorWrongAddress. Only the
							// city id is sent; state, street and home are passed as null.
							if(CityItemDictionary.ContainsKey(City))
							{
								Guid cityId = CityItemDictionary [City];
								App.AccountService.UpdateAddress (stateId: null, cityId: cityId, street: null, home: null);
							}
							else{
								DialogService.ShowError (AppResources.ErrorWrongAddress);
								errorFlag = true;
							}
						}

						// Every child needs a non-empty name and a gender code other than 0. A
						// single bad entry keeps the whole list from being sent, and an empty list
						// sends nothing.
						bool correctChildList = true;
						if (ChildList.Count != 0) {
							foreach (ChildModel childModel in ChildList) {
								if (!String.IsNullOrEmpty (childModel.Name) && childModel.GenderCode != 0) {
									continue;
									}
								correctChildList = false;
							}

							if (!correctChildList) {
								DialogService.ShowError (AppResources.ErrorChildInfo);
								errorFlag = true;
							}
							else {
								App.AccountService.UpdateChildren (ChildList);
							}
						}


						IsBusy = false;
						DialogService.HideLoading ();

						// The page is popped on the UI thread, and only when none of the checks
						// above failed.
						if (!errorFlag) {
							Device.BeginInvokeOnMainThread (async () => {
								await navigation.PopAsync ();
							});
						}
					});

				});
			// Sends the current ControlWord. The command parameter is ignored.
			UpdateCodeWordCommand = new Command(() =>
				{ 
					App.AccountService.UpdateCodeWord (ControlWord); 
				});
		}

		void UpdateUserImage()
		{
			Task.Factory.StartNew (()=>
				{					return;
				});
		}

		private string GetChildrenNames(IEnumerable<ChildModel> childList)
		{
			if (childList != null && childList.Count() != 0){
				var temp = String.Empty;
				foreach (var child in childList) {
					temp = child.Name;
				}
				return temp;
			}

			return String.Empty;
		}

		/// <summary>
		/// Returns at once while a load or save is running. Otherwise it reads the contact and
		/// region data on a background thread and publishes them through the bindable properties.
		/// </summary>
		public override async Task ExecuteLoadCommand(bool refresh)
		{
			if (IsBusy)
				return;
			IsLoading = IsBusy = true; 

			await Task.Factory.StartNew(() =>
				{
					var profileImg = MenuViewModel.GetPhoto();

					string birthDate;
					// A birth date is shown as two-digit day, two-digit month and four-digit year,
					// separated by dots. Without a birth date, the not-specified text appears in
					// its place.
					if (App.AccountService.CurrentContact.BirthDate.HasValue) {
						birthDate = App.AccountService.CurrentContact.BirthDate.Value.ToString ("dd.MM.yyyy");
					} else {
						birthDate = AppResources.TextNotSpecifiedF;
					}

					DataHeader = new MyProfileModel{
						Title = string.Format("{0}\n{1}", App.AccountService.CurrentContact.FirstName, App.AccountService.CurrentContact.LastName),
						Description = AppResources.TextDoB + ": " + birthDate,
						ImgUrl = profileImg
					};

				var areaList = App.RegionService.GetAreas ().ToObservableCollection ();
				var cityList = App.RegionService.GetCities().ToObservableCollection();

					// Cities with a null name are dropped because they cannot be dictionary keys.
					// When two cities share a name, only the first one is kept.
					CityItemDictionary = cityList.Where(o => o.Name!=null)
					.GroupBy(o => o.Name)
					.ToDictionary(key => key.Key, val => val.First().Id);

					// On the UI thread, so that each picker has its items before its value: items that
					// come later make the picker write an empty value back.
					Device.InvokeOnMainThreadAsync(() => {
						PickerItems = new string[] {AppResources.EnumGenderMale, AppResources.EnumGenderFemale};
						PickerCityItems = CityItemDictionary.Keys.ToArray();

						// Each value is copied from CurrentContact. Setting Gender also sets
						// GenderText, and an empty city name becomes the placeholder.
						ControlWord = App.AccountService.CurrentContact.CodeWord;
						Email = App.AccountService.CurrentContact.EmailAddress;
						Gender = App.AccountService.CurrentContact.GenderCode;

						City = App.AccountService.CurrentContact.CityName;
						Home = App.AccountService.CurrentContact.Building;
					}).Wait();

					// The Wait above holds this thread until the pickers and fields are set. The
					// child list is then replaced through its setter, and LessThanThreeChildren is
					// reset so AddChild allows additions until there are three children.
					ChildList = App.AccountService.ChildrenGetAllByContact().ToObservableCollection();
				NumberOfChildren = ChildList.Count () * CellHeight;
					LessThanThreeChildren = ChildList.Count () < 3;

					IsBusy = IsLoading = false;
				});
		}

		public override void Clear()
		{
			base.Clear();
		}
	}
}
