/*
 * Mutable holder pairing a display string with type, name and address strings, all set by the
 * constructor and exposed through read-write properties; address is null when the constructor
 * omits it.
 */
namespace Selmetra.PQSetup.Models
{
    class ComboBoxAuxItem
    {
        private string _displayItem;
        private string _type;
        private string _name;
        private string _address;

        public ComboBoxAuxItem(string displayItem, string type, string name, string address = null)
        {
            this._displayItem = displayItem;
            this._type = type;
            this._name = name;
            this._address = address;
        }

        public string DisplayItem
        {
            get { return this._displayItem; }
            set { this._displayItem = value; }
        }

        public string type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        public string name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        public string address
        {
            get { return this._address; }
            set { this._address = value; }
        }
    }
}
