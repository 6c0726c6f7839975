/*
 * Pairs a display string with a string value and an integer SortHelper, all set by the constructor
 * and changeable through read-write properties; nothing in this class orders items by SortHelper.
 */
namespace Selmetra.PQSetup.Models
{
    class ComboBoxItemString
    {
        private string _displayItem;
        private string _value;
        private int _sortHelper;

        public ComboBoxItemString(string displayItem, string value, int sortHelper)
        {
            this._displayItem = displayItem;
            this._value = value;
            this._sortHelper = sortHelper;
        }

        public string DisplayItem
        {
            get { return this._displayItem; }
            set { this._displayItem = value; }
        }

        public string Value
        {
            get { return this._value; }
            set { this._value = value; }
        }

        public int SortHelper
        {
            get { return this._sortHelper; }
            set { this._sortHelper = value; }
        }
    }
}
