/*
 * Pairs a display string with an IPAddress; the constructor stores the given reference as it is,
 * and both properties can be reassigned later.
 */
using System.Net;

namespace Selmetra.PQSetup.Models
{
    class ComboBoxItemIPAddress
    {
        private string _displayItem;
        private IPAddress _value;

        public ComboBoxItemIPAddress(string displayItem, IPAddress iPAddress)
        {
            this._displayItem = displayItem;
            this._value = iPAddress;
        }

        public string DisplayItem
        {
            get { return this._displayItem; }
            set { this._displayItem = value; }
        }

        public IPAddress Value
        {
            get { return this._value; }
            set { this._value = value; }
        }

    }
}
