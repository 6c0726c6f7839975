/*
 * Pairs a display string with an int value; both come from the constructor and can be changed
 * later through read-write properties.
 */
namespace Selmetra.PQSetup.Models
{
    class ComboBoxItemInt
    {
        private string _displayItem;
        private int _value;

        public ComboBoxItemInt(string displayItem, int value)
        {
            this._displayItem = displayItem;
            this._value = value;
        }

        public string DisplayItem
        {
            get { return this._displayItem; }
            set { this._displayItem = value; }
        }

        public int Value
        {
            get { return this._value; }
            set { this._value = value; }
        }

    }
}
