/*
 * Backs a password input control that has a show/hide eye image. SecurePassword receives a
 * SecureString, records its length and passes it to the callback given to the constructor, so this
 * class keeps only the length. The length and the box's enabled state decide whether the eye image
 * is visible. Three mouse commands on the image switch the plain-text box on and off and swap the
 * image: pressing shows the text, and releasing or leaving hides it again. Visibility uses Hidden
 * rather than Collapsed, so the layout space stays reserved.
 */
using Selmetra.PQSetup.Commands;
using Selmetra.PQSetup.Helpers;
using System;
using System.Security;
using System.Windows;

namespace Selmetra.PQSetup.Models
{
    internal class ViewModelPassword : ExtendedINotifyPropertyChanged
    {
        #region Public Properties & Private Variables

        /// <summary>
        /// Points to this instance (set in the constructor), so a binding can reach the view model
        /// through this property.
        /// </summary>
        public ViewModelPassword UCPasswordDataContext { get; set; }

        public RelayCommand ImgShowHide_MouseLeave_Command { get; set; }
        public RelayCommand ImgShowHide_PreviewMouseDown_Command { get; set; }
        public RelayCommand ImgShowHide_PreviewMouseUp_Command { get; set; }

        private Visibility _visibilityPwTextBox;
        private Visibility _visibilityPwImage;
        private int _passwordLength;
        private bool _isEnabledPwBox;
        private bool _moveFocusOnEnterKey;
        /// <summary>
        /// Called with each new SecureString; it is not null-checked, so a null callback throws on
        /// the first assignment.
        /// </summary>
        private Action<SecureString> _securePassword;


        private string _imagePW;

        /// <summary>
        /// Relative pack paths that name the PQSetup assembly; they resolve only from an assembly
        /// with that name.
        /// </summary>
        private string _imagePwVisible = "/PQSetup;component/Images/ShowPW.png";
        private string _imagePwHidden = "/PQSetup;component/Images/HidePW.png";


        public ViewModelPassword(Action<SecureString> securePassword)
        {
            _securePassword = securePassword;

            UCPasswordDataContext = this;

            this.ImgShowHide_MouseLeave_Command = new RelayCommand(ImgShowHide_MouseLeave);
            this.ImgShowHide_PreviewMouseDown_Command = new RelayCommand(ImgShowHide_PreviewMouseDown);
            this.ImgShowHide_PreviewMouseUp_Command = new RelayCommand(ImgShowHide_PreviewMouseUp);


            // This setter also recomputes image visibility (false while the length is 0), and the
            // line after next sets it explicitly as well.
            IsEnabledPwBox = true;
            IsVisiblePwTextBox = false;
            IsVisiblePwImage = false;

            // Assigned to the field directly, so no change notification fires during construction.
            _imagePW = _imagePwHidden;
            MoveFocusOnEnterKey = true;
        }

        public bool MoveFocusOnEnterKey
        {
            get
            {
                return _moveFocusOnEnterKey;
            }
            set
            {
                SetProperty(() => _moveFocusOnEnterKey == value, () => _moveFocusOnEnterKey = value);
            }
        }


        public SecureString SecurePassword
        {
            set
            {
                // The length is stored before the callback runs; a null value throws here, and the
                // callback is not reached.
                PasswordLength = value.Length;
                _securePassword(value);
            }
        }


        #endregion Public Properties & Private Variables

        #region Public Methods

        public int PasswordLength
        {
            get
            {
                return _passwordLength;
            }
            set
            {
                SetProperty(() => _passwordLength == value, () => _passwordLength = value);
                // Runs even when the length is unchanged, and looks only at the length: 3
                // characters show the image, 0 hides it.
                IsVisiblePwImage = _passwordLength > 0;
            }
        }



        public string ImagePW
        {
            get
            {
                return _imagePW;
            }
            set
            {
                SetProperty(() => _imagePW == value, () => _imagePW = value);
            }
        }


        public bool IsEnabledPwBox
        {
            get
            {
                return _isEnabledPwBox;
            }
            set
            {
                SetProperty(() => _isEnabledPwBox == value, () => _isEnabledPwBox = value);
                // The image shows only when the box is enabled and the password is non-empty; for
                // example, disabled with 5 characters keeps it hidden.
                IsVisiblePwImage = _isEnabledPwBox && _passwordLength > 0;
            }
        }

        public Visibility VisibilityPwTextBox
        {
            get
            {
                return _visibilityPwTextBox;
            }
            set
            {
                SetProperty(() => _visibilityPwTextBox == value, () => _visibilityPwTextBox = value);
            }
        }

        public Visibility VisibilityPwImage
        {
            get
            {
                return _visibilityPwImage;
            }
            set
            {
                SetProperty(() => _visibilityPwImage == value, () => _visibilityPwImage = value);
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Bool views over the Visibility properties through BooleanToHidden: false becomes Hidden,
        /// and only Visible reads back as true.
        /// </summary>
        private bool IsVisiblePwTextBox
        {
            get { return BooleanToHidden.ConvertBack(VisibilityPwTextBox); }
            set { VisibilityPwTextBox = BooleanToHidden.Convert(value); }
        }

        private bool IsVisiblePwImage
        {
            get { return BooleanToHidden.ConvertBack(VisibilityPwImage); }
            set { VisibilityPwImage = BooleanToHidden.Convert(value); }
        }

        /// <summary>
        /// Hides the text when the pointer leaves the image, which covers a button release outside
        /// the image that would not reach the mouse-up handler.
        /// </summary>
        private void ImgShowHide_MouseLeave(object parameter)
        {
            IsVisiblePwTextBox = false;
            ImagePW = _imagePwHidden;
        }

        private void ImgShowHide_PreviewMouseDown(object parameter)
        {
            IsVisiblePwTextBox = true;
            ImagePW = _imagePwVisible;
        }

        private void ImgShowHide_PreviewMouseUp(object parameter)
        {
            IsVisiblePwTextBox = false;
            ImagePW = _imagePwHidden;
        }

        #endregion Private Methods
    }
}
