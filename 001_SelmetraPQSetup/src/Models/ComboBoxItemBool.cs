/*
 * Pairs a display string with a bool value; both come from the constructor and can be changed
 * later through read-write properties.
 */
namespace Selmetra.PQSetup.Models
{
    class ComboBoxItemBool
    {
        private string _displayItem;
        private bool _value;

        public ComboBoxItemBool(string displayItem, bool value)
        {
            this._displayItem = displayItem;
            this._value = value;
        }

        public string DisplayItem
        {
            get { return this._displayItem; }
            set { this._displayItem = value; }
        }

        public bool Value
        {
            get { return this._value; }
            set { this._value = value; }
        }

    }
}
