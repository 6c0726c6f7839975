using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Selmetra.PQSetup.Models;

namespace Selmetra.PQSetup.Views.UserControls
{
    /// <summary>
    /// Password box with a press-to-show image. The DataContext is a ViewModelPassword: every change
    /// of the password is handed to it as a SecureString, and its image commands show and hide the
    /// plain text.
    /// </summary>
    public partial class UCPassword : UserControl
    {
        public UCPassword()
        {
            InitializeComponent();
        }

        private ViewModelPassword ViewModel => DataContext as ViewModelPassword;

        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // SecurePassword is a new copy on every read, so the view model may dispose it.
            if (ViewModel != null)
            {
                ViewModel.SecurePassword = PasswordBox.SecurePassword;
            }
        }

        private void ImgShowHide_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The plain text is put in the text box only while it is shown.
            PasswordText.Text = PasswordBox.Password;
            ViewModel?.ImgShowHide_PreviewMouseDown_Command.Execute(null);
        }

        private void ImgShowHide_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            ViewModel?.ImgShowHide_PreviewMouseUp_Command.Execute(null);
            PasswordText.Clear();
        }

        private void ImgShowHide_MouseLeave(object sender, MouseEventArgs e)
        {
            ViewModel?.ImgShowHide_MouseLeave_Command.Execute(null);
            PasswordText.Clear();
        }
    }
}
