/*
 * Collects the name, phone number and optional e-mail of the responsible person. Each activation
 * reloads the fields from ResponsiblePersonRepos and revalidates them. CheckForErrors reruns every
 * validator, marks faulty fields through their labels and tells the guide to refresh its Next
 * button, while IsNextPageAllowed answers from _hasErrors. SaveValuesToRegistry is called from
 * outside to write the fields back.
 */
namespace Draravo.NET.GUI.PeriodSammanstallningGUI.Pages
{
    using System.Windows;
    using System.Windows.Controls;
    using IndependentUtilsCS.Validation;

    /// <summary>
    /// Interaction logic for PageResponsiblePerson.xaml
    /// </summary>
    public partial class PageResponsiblePerson : UserControl, IPage
    {
        private ResponsiblePersonRepos _repos = new ResponsiblePersonRepos();

        /// <summary>
        /// True when any field failed the last CheckForErrors run; false before the first
        /// activation, so nothing blocks until then.
        /// </summary>
        private bool _hasErrors = false;

        private readonly IGuideCallback _callback;
        private readonly PhoneNumberValidatorCS _phoneNumberValidatorCs;

        public PageResponsiblePerson(IGuideCallback callback, PhoneNumberValidatorCS phoneNumberValidatorCs)
        {
            this._phoneNumberValidatorCs = phoneNumberValidatorCs;
            this._callback = callback;
            this.InitializeComponent();
        }

        private void LoadValuesFromRegistry()
        {
            this.tbFirstName.Text = this._repos.FirstName;
            this.tbLastName.Text = this._repos.LastName;
            this.tbPhoneNumber.Text = this._repos.PhoneNumber;
            this.tbEmail.Text = this._repos.Email;
        }

        /// <summary>
        /// Writes the box contents as typed, phone spaces included, unlike the PhoneNumber
        /// property.
        /// </summary>
        public void SaveValuesToRegistry()
        {
            this._repos.FirstName = this.tbFirstName.Text;
            this._repos.LastName = this.tbLastName.Text;
            this._repos.PhoneNumber = this.tbPhoneNumber.Text;
            this._repos.Email = this.tbEmail.Text;
        }

        public void Activate()
        {
            // Reloading on each activation replaces unsaved edits with the stored values, and the
            // check right after sets the error labels and Next button for them.
            this.LoadValuesFromRegistry();
            this.CheckForErrors(null, null);
        }

        public bool IsNextPageAllowed()
        {
            return !this._hasErrors;
        }

        public string FirstName
        {
            get { return this.tbFirstName.Text; }
        }

        public string Surname
        {
            get { return this.tbLastName.Text; }
        }

        public string PhoneNumber
        {
            // Spaces are removed, matching the form the phone validator checked.
            get { return this.tbPhoneNumber.Text.Replace(" ", ""); }
        }

        public string Email
        {
            get { return this.tbEmail.Text; }
        }

        #region Checks

        /// <summary>
        /// Signature fits a TextChanged handler; Activate passes nulls, which the body never reads.
        /// </summary>
        private void CheckForErrors(object sender, TextChangedEventArgs e)
        {
            // Reset first; each validator can only set the flag, so one failing field keeps it
            // true whatever their order.
            this._hasErrors = false;

            ValidateFirstName();
            ValidateSurname();
            ValidatePhoneNumber();
            ValidateEmail();

            _callback.UpdateNextButton();
        }

        private void ValidateFirstName()
        {
            lblErrorFirstName.Content = "";
            // Whitespace-only counts as empty and is marked with an asterisk.
            if (string.IsNullOrWhiteSpace(this.tbFirstName.Text))
            {
                this._hasErrors = true;
                lblErrorFirstName.Content = "*";
            }
        }

        private void ValidateSurname()
        {
            lblErrorLastName.Content = "";
            if (string.IsNullOrWhiteSpace(this.tbLastName.Text))
            {
                this._hasErrors = true;
                lblErrorLastName.Content = "*";
            }
        }

        private void ValidatePhoneNumber()
        {
            lblErrorPhoneNumber.Content = "";
            if (string.IsNullOrWhiteSpace(this.tbPhoneNumber.Text))
            {
                this._hasErrors = true;
                lblErrorPhoneNumber.Content = "*";
                // Empty number: the format checks are skipped.
                return;
            }

            // validera och tilldela felmeddelande till rutan med felmeddelanden.
            string number = this.tbPhoneNumber.Text.Replace(" ", "");
            
            // Only the listed results count as errors, and any other result leaves the field
            // without a message; IsNotValid shows just an asterisk, the rest a specific text.
            if(_phoneNumberValidatorCs.Validate(number) == PhoneNumberValidatorCS.Result.IsNotValid)
            {
                lblErrorPhoneNumber.Content = "*";
                this._hasErrors = true;
            }
            else if(_phoneNumberValidatorCs.Validate(number) == PhoneNumberValidatorCS.Result.NoDigits) 
            {
                lblErrorPhoneNumber.Content = "Innehåller inga nummer";
                this._hasErrors = true;
            }
            else if(_phoneNumberValidatorCs.Validate(number) == PhoneNumberValidatorCS.Result.TooLong)
            {
                lblErrorPhoneNumber.Content = "För långt (max 15 siffror)";
                this._hasErrors = true;
            }
            else if(_phoneNumberValidatorCs.Validate(number) == PhoneNumberValidatorCS.Result.InvalidCharacters)
            {
                lblErrorPhoneNumber.Content = "Ogiltiga tecken";
                this._hasErrors = true;
            }
            else if(_phoneNumberValidatorCs.Validate(number) == PhoneNumberValidatorCS.Result.MissingHyphenAfterAreaCode)
            {
                lblErrorPhoneNumber.Content = "Saknar bindestreck efter riktnumret";
                this._hasErrors = true;
            }
            else if(_phoneNumberValidatorCs.Validate(number) == PhoneNumberValidatorCS.Result.TooManyHyphens)
            {
                lblErrorPhoneNumber.Content = "För många bindestreck";
                this._hasErrors = true;
            }
        }

        private void ValidateEmail()
        {
            lblErrorEmail.Content = "";
            // E-mail is optional: blank passes, and only non-blank text must satisfy
            // EmailValidatorCS.
            if (!string.IsNullOrWhiteSpace(tbEmail.Text) && !IndependentUtilsCS.EmailValidatorCS.Validate(tbEmail.Text))
            {
                this._hasErrors = true;
                lblErrorEmail.Content = "Ogiltig e-postadress";
            }
        }

        #endregion
    }
}
