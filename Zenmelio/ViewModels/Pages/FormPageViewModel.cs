/*
 * Backs the interest form. The constructor starts loading the gyms, and the fields bind to plain
 * properties. Submit validates the fields, sends them with the chosen gym's id and shows the
 * outcome. Validation sets one error flag per required field and raises a change for each one, so
 * the bound controls can mark them. The terms checkbox alone enables the submit button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;
using Zenmelio.Helpers;
using Zenmelio.Localization;
using Zenmelio.Models;
using Zenmelio.Web;

namespace Zenmelio.ViewModels.Pages
{
    /// <summary>
    /// The interest form of a prospective member: a gym, personal details and the terms. Every field
    /// but the address is required; a missing or invalid one is flagged and the form is not sent.
    /// </summary>
    public class FormPageViewModel : ZenmelioPageViewModel
    {
        /// <summary>
        /// Keeps each gym's id beside its name. GymList holds only the names, so Submit finds the
        /// company again by the selected name.
        /// </summary>
        private List<WebCompany> companies = new List<WebCompany>();
        private bool termsChecked;

        public string InterestFormString => Strings.INTEREST_FORM._;
        public string GymString => Strings.GYM._;
        public string NameString => Strings.NAME._;
        public string SurnameString => Strings.SURNAME._;
        public string FatherNameString => Strings.FATHERNAME._;
        public string ProfessionString => Strings.PROFESSION._;
        public string RegionString => Strings.REGION._;
        public string AddressString => Strings.ADDRESS._;
        public string GenderString => Strings.GENDER._;
        // ExtendedEntryBehavior keeps the case of the fields with these two placeholders.
        public string MobilePhoneString => Strings.MOBILE_PHONE._;
        public string EmailString => Strings.EMAIL._;
        public string AcceptTermsString => Strings.ACCEPT_TERMS._;
        public string SubmitString => Strings.SUBMIT.Upper;
        public string TermsLink { get; } = "https://fitclub.example/privacy-policy/";

        public List<string> GymList { get; set; }
        public string SelectedGym { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string FatherName { get; set; }
        public string Profession { get; set; }
        public string Region { get; set; }
        public string Address { get; set; }
        public DateTime? BirthDate { get; set; }
        /// <summary>
        /// The order of these entries is the gender code Submit sends: the selected entry's
        /// position plus one.
        /// </summary>
        public List<string> Gender { get; } = new List<string> { Strings.MALE._, Strings.FEMALE._ };
        public string SelectedGender { get; set; }
        public string MobilePhone { get; set; }
        public string Email { get; set; }

        /// <summary>
        /// Validate sets these flags and raises their change notices; they keep their values until
        /// the next Submit.
        /// </summary>
        public bool GymError { get; set; }
        public bool NameError { get; set; }
        public bool SurnameError { get; set; }
        public bool FatherNameError { get; set; }
        public bool ProfessionError { get; set; }
        public bool RegionError { get; set; }
        public bool DateError { get; set; }
        public bool GenderError { get; set; }
        public bool MobileError { get; set; }
        public bool EmailError { get; set; }

        public bool TermsChecked
        {
            get => termsChecked;
            set
            {
                termsChecked = value;
                // IsSubmitButtonEnabled is computed from this value, so raising it makes the
                // button follow the checkbox.
                OnPropertyChanged(nameof(IsSubmitButtonEnabled));
            }
        }

        public bool IsSubmitButtonEnabled => TermsChecked;

        public Command BackButtonCommand { get; set; }
        public Command SubmitCommand { get; set; }
        public Command<string> OpenWebLinkCommand { get; set; }

        public FormPageViewModel()
        {
            // The busy overlay holds the page while it loads or sends.
            BackButtonCommand = new Command(async () => await Navigation.PopAsync());
            SubmitCommand = new Command(async () => await Submit());
            OpenWebLinkCommand = new Command<string>(CommandActionFactory.OpenWeblink);
            // Not awaited: the form shows while the gyms load.
            LoadGyms().ConfigureAwait(false);
        }

        private async Task LoadGyms()
        {
            IsIdle = false;
            var response = await WebCompaniesWebClient.Current.GetWebCompanies();
            // The overlay lifts before any error alert. After a failure, GymList stays null and
            // companies stays empty, so no gym can be picked.
            IsIdle = true;

            if (response.ResultIsError)
            {
                await View.DisplayAlert(Strings.ERROR.Upper, Strings.GENERIC_DATA_FETCH_ERROR._, "OK");
                return;
            }

            companies = response.Data.WebCompanies;
            GymList = companies.Select(company => company.Name).ToList();
            OnPropertyChanged(nameof(GymList));
        }

        /// <summary>
        /// Flags each required field that is empty or invalid; true when none is.
        /// </summary>
        private bool Validate()
        {
            // Gym and gender are picked from lists, so only an empty choice is checked. The typed
            // fields also reject text that is only whitespace.
            GymError = string.IsNullOrEmpty(SelectedGym);
            NameError = string.IsNullOrWhiteSpace(Name);
            SurnameError = string.IsNullOrWhiteSpace(Surname);
            FatherNameError = string.IsNullOrWhiteSpace(FatherName);
            ProfessionError = string.IsNullOrWhiteSpace(Profession);
            RegionError = string.IsNullOrWhiteSpace(Region);
            DateError = BirthDate == null;
            GenderError = string.IsNullOrEmpty(SelectedGender);
            // Example: "+306912345678" passes with 12 digits. "69 1234 5678" fails on its spaces,
            // and fewer than 10 or more than 15 digits fail. A null is matched as an empty string,
            // so it fails too.
            MobileError = !Regex.IsMatch(MobilePhone ?? "", @"^\+?\d{10,15}$");
            EmailError = !Regex.IsMatch(Email ?? "", @"^[^@\s]+@[^@\s]+\.[^@\s]+$");

            // Keying the flags by property name lets one loop raise every change notice and one
            // check decide the result.
            var flags = new Dictionary<string, bool>
            {
                { nameof(GymError), GymError }, { nameof(NameError), NameError }, { nameof(SurnameError), SurnameError },
                { nameof(FatherNameError), FatherNameError }, { nameof(ProfessionError), ProfessionError },
                { nameof(RegionError), RegionError }, { nameof(DateError), DateError }, { nameof(GenderError), GenderError },
                { nameof(MobileError), MobileError }, { nameof(EmailError), EmailError }
            };
            foreach (var flag in flags.Keys)
            {
                OnPropertyChanged(flag);
            }

            return !flags.Values.Any(error => error);
        }

        private async Task Submit()
        {
            // Validate flags every failing field at once, so the member sees all of them with a
            // single alert.
            if (!Validate())
            {
                await View.DisplayAlert(Strings.ATTENTION._, Strings.FILL_ALL_REQUIRED_FIELDS_MESSAGE._, "OK");
                return;
            }

            IsIdle = false;
            // Validate has ensured a gym name was picked; the company with that name supplies the
            // id that is sent.
            var company = companies.First(c => c.Name == SelectedGym);
            // BirthDate has a value here because Validate fails when it is null. Address is sent
            // as typed, possibly null, because it is the one optional field.
            var response = await FormDataWebClient.Current.SetFormData(new FormData
            {
                GymId = company.CompanyId,
                GymName = company.Name,
                Name = Name,
                Surname = Surname,
                FatherName = FatherName,
                Profession = Profession,
                Region = Region,
                Address = Address,
                BirthDate = BirthDate.Value,
                // 1 for male, 2 for female.
                Gender = Gender.IndexOf(SelectedGender) + 1,
                Mobile = MobilePhone,
                Email = Email
            });
            // The overlay lifts before either alert, whatever the response.
            IsIdle = true;

            if (response.ResultIsError)
            {
                await View.DisplayAlert(Strings.ERROR.Upper, Strings.TRY_AGAIN_MESSAGE._, "OK");
                return;
            }

            // The page pops once the success alert's task completes. After an error the form stays
            // open with its entries, so it can be sent again.
            await View.DisplayAlert(Strings.SUCCESS._, Strings.SUCCESS_SUMBITION_MESSAGE._, "OK");
            await Navigation.PopAsync();
        }
    }
}
