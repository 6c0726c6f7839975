using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Selmetra.PQSetup.ViewModels;

namespace Selmetra.PQSetup
{
    public partial class MainWindow : Window
    {
        private readonly ViewModelMain _viewModel;

        public MainWindow()
        {
            InitializeComponent();

            // The view model starts the instrument discovery.
            _viewModel = new ViewModelMain();
            DataContext = _viewModel;
        }

        /// <summary>
        /// The buttons' commands do the work; these handlers have nothing to add.
        /// </summary>
        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {

        }

        private void buttonSetup_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Starts with the button the view model marks as focused.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (_viewModel.Property_IsFocused_ButtonAddLogger)
            {
                buttonAddLogger.Focus();
            }
            else
            {
                buttonCancel.Focus();
            }
        }

        /// <summary>
        /// Every edit of the host name is handed to the view model, which enables Add.
        /// </summary>
        private void TextBox_1_TextChanged(object sender, TextChangedEventArgs e)
        {
            _viewModel.HostNameChanged_Command.Execute(TextBox_1.Text);
        }

        /// <summary>
        /// Window-wide key letters (language, log level, secure connection). Only letter keys are
        /// passed on, and none typed into a text box, which belong to the text.
        /// </summary>
        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.OriginalSource is TextBoxBase || e.Key < Key.A || e.Key > Key.Z)
            {
                return;
            }
            _viewModel.Window_KeyUp.Execute(e.Key.ToString());
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            _viewModel.CloseWindow_Command.Execute(null);
        }
    }
}
