namespace Selmetra.PQSetup.ViewModels
{
    using Selmetra.PQSetup.Commands;
    using Selmetra.PQSetup.Helpers;
    using System.Drawing;

    /// <summary>
    /// A view model for the message box.
    /// Contains the insides of the message box dialog.
    /// </summary>
    internal class ViewModelMsgBox : ExtendedINotifyPropertyChanged
    {
        /// <summary>
        /// Holds the result of the message box when the dialog is closed.
        /// True, it the user clicked yes.
        /// False, when the user clicked no.
        /// Null when the user did not click.
        /// </summary>
        private bool? _msgBoxResult;

        /// <summary>
        /// Holds the title of the message box.
        /// </summary>
        private string _msgBoxTitle;

        /// <summary>
        /// Holds the message text of the text box.
        /// </summary>
        private string _messageText;

        /// <summary>
        /// Represents the left button content.
        /// </summary>
        private string _leftButtonContent;

        /// <summary>
        /// Represents the middle button content.
        /// </summary>
        private string _middleButtonContent;

        /// <summary>
        /// Represents the right button content.
        /// </summary>
        private string _rightButtonContent;

        /// <summary>
        /// Represents the icon on the message box, to be displayed.
        /// </summary>
        private Icon _msgBoxIcon;

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModelMsgBox"/> class.
        /// </summary>
        /// <param name="caption">caption of the msg box audits message.</param>
        /// <param name="messageText">message text to display.</param>
        /// <param name="leftButtonContent">title content for the left (yes) button.</param>
        /// <param name="middleButtonContent">title content for the middle (no) button.</param>
        /// <param name="rightButtonContent">title content for the right (cancel) button.</param>
        internal ViewModelMsgBox(string caption, string messageText, string leftButtonContent, string middleButtonContent, string rightButtonContent)
        {
            // Fields are set once here and the getters below raise no change notification, so the
            // content is fixed for the lifetime of the box.
            _msgBoxTitle = caption;
            _messageText = messageText;
            _leftButtonContent = leftButtonContent;
            _middleButtonContent = middleButtonContent;
            _rightButtonContent = rightButtonContent;
            LeftBtn_Command = new RelayCommand(leftButtonCommand);
            MiddleBtn_Command = new RelayCommand(middleButtonCommand);
            RightBtn_Command = new RelayCommand(rightButtonComand);
            // The icon is always the question icon, whatever message is shown.
            _msgBoxIcon = SystemIcons.Question;
        }

        /// <summary>
        /// Trigered when user presses left button. (Left control button).
        /// </summary>
        public RelayCommand LeftBtn_Command { get; set; }

        /// <summary>
        /// Trigered when user presses middle button. (Middle control button).
        /// </summary>
        public RelayCommand MiddleBtn_Command { get; set; }

        /// <summary>
        /// Trigered when user presses right button. (Right control button).
        /// </summary>
        public RelayCommand RightBtn_Command { get; set; }

        /// <summary>
        /// Gets the title of the message box.
        /// </summary>
        public string MsgBoxTitle
        {
            get { return _msgBoxTitle; }
        }

        /// <summary>
        /// Gets the text of the message box.
        /// </summary>
        public string MsgBoxText
        {
            get { return _messageText; }
        }

        /// <summary>
        /// Gets the title of the left button
        /// </summary>
        public string LeftBtn_Content
        {
            get { return _leftButtonContent; }
        }

        /// <summary>
        /// Gets the title of the middle button
        /// </summary>
        public string MiddleBtn_Content
        {
            get { return _middleButtonContent; }
        }

        /// <summary>
        /// Gets the title of the right button
        /// </summary>
        public string RightBtn_Content
        {
            get { return _rightButtonContent; }
        }

        /// <summary>
        /// Gets the icon on the message box.
        /// </summary>
        public Icon IconImg
        {
            get { return _msgBoxIcon; }
        }

        /// <summary>
        /// Gets the result of the message box.
        /// Return value is the same as that of MessageBox.
        /// </summary>
        /// <returns>a true value if the user pressed left button, a false value if the user presed middle button, a null value if the user pressed right button.</returns>
        internal bool? MsgBoxResult()
        {
            // Stays null until a button command runs, so closing the dialog any other way gives
            // the same result as the right button.
            return _msgBoxResult;
        }

        /// <summary>
        /// Indicates that the action is taken under the right button. (Close button)
        /// </summary>
        /// <param name="obj">not used.</param>
        private void rightButtonComand(object obj)
        {
            // Null matches the result when no button is clicked, so callers cannot tell the right
            // button from closing the window.
            _msgBoxResult = null;
        }

        /// <summary>
        /// Indicates that the action is taken under the middle button.
        /// </summary>
        /// <param name="obj">not used.</param>
        private void middleButtonCommand(object obj)
        {
            // The middle button gives false, the negative answer.
            _msgBoxResult = false;
        }

        /// <summary>
        /// Indicates that the action was taken under the left button.
        /// </summary>
        /// <param name="obj">not used.</param>
        private void leftButtonCommand(object obj)
        {
            // The left button gives true, the positive answer.
            _msgBoxResult = true;
        }
    }
}
