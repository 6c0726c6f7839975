/*
 * Pairs a display string with a long value; both come from the constructor and can be changed
 * later through read-write properties.
 */
namespace Selmetra.PQSetup.Models
{
    internal class ComboBoxItemLong
    {
        private string _displayItem;
        private long _value;

        public ComboBoxItemLong( string displayItem, long value )
        {
            this._displayItem = displayItem;
            this._value = value;
        }

        public string DisplayItem
        {
            get { return this._displayItem; }
            set { this._displayItem = value; }
        }

        public long Value
        {
            get { return this._value; }
            set { this._value = value; }
        }
    }
}
