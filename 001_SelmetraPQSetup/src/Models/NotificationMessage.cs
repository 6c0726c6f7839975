/*
 * Plain holder for one notification message: its text, a code and a checked flag that defaults to
 * false, all writable and none raising change notifications.
 */
namespace Selmetra.PQSetup.Models
{
    class NotificationMessage
    {
        private string _message;
        private string _messageCode;
        private bool _isChecked;

        internal NotificationMessage(string message, string messageCode, bool isChecked = false)
        {
            _message = message;
            _messageCode = messageCode;
            _isChecked = isChecked;
        }

        public string NotifyMessage
        {
            get { return _message; }
            set { _message = value; }
        }
        public string MessageCode
        {
            get { return _messageCode; }
            set { _messageCode = value; }
        }
        /// <summary>
        /// Setting this flag raises nothing, so changes made in code are not announced to bindings.
        /// </summary>
        public bool NotifyMessage_IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; }
        }

    }
}
