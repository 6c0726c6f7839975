/*
 * Represents one selectable license entry with its text, code, and checked and enabled flags, both
 * flags defaulting to true. Only the two flags announce changes. Both report the same name,
 * LicenseSelectionChanged, through the PropertyChanged event declared in this class, so a single
 * handler hears about either flag.
 */
using System.ComponentModel;
using Selmetra.PQSetup.Helpers;

namespace Selmetra.PQSetup.Models
{
    class LicenseDetails : ExtendedINotifyPropertyChanged
    {
        /// <summary>
        /// This class's own event, raised by NotifyPropertyChanged; with no subscribers, raising it
        /// does nothing.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private string _license;
        private string _licenseCode;
        private bool _isChecked;
        private bool _isEnabled;

        internal LicenseDetails(string license, string licenseCode, bool isChecked = true, bool isEnabled = true)
        {
            _license = license;
            _licenseCode = licenseCode;
            _isChecked = isChecked;
            _isEnabled = isEnabled;
        }

        public string License
        {
            get { return _license; }
            set { _license = value; }
        }
        public string LicenseCode
        {
            get { return _licenseCode; }
            set { _licenseCode = value; }
        }
        public bool License_IsChecked
        {
            get { return _isChecked; }
            set
            {
                // Raises only on an actual change, so assigning the current value is silent. The
                // License and LicenseCode setters raise nothing at all.
                if (_isChecked != value)
                {
                    _isChecked = value;
                    NotifyPropertyChanged("LicenseSelectionChanged");
                }
            }
        }
        public bool License_IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    NotifyPropertyChanged("LicenseSelectionChanged");
                }
            }
        }
        private void NotifyPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
