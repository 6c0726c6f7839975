using System.Windows;

namespace Selmetra.PQSetup.Views
{
    /// <summary>
    /// Login dialog of the selected instrument; DataContext is ViewModelLogIn, which closes it
    /// through DialogResult.
    /// </summary>
    public partial class LogIn : Window
    {
        public LogIn()
        {
            InitializeComponent();
        }
    }
}
