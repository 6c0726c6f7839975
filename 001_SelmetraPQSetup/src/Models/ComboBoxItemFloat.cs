/*
 * Pairs a display string with a float value and an IsUserInput flag, which is false unless the
 * constructor is given true; all three can be changed later through read-write properties.
 */
namespace Selmetra.PQSetup.Models
{
    class ComboBoxItemFloat
    {
        private string _displayItem;
        private float _value;
        private bool _isUserInput;
        public ComboBoxItemFloat(string displayItem, float value, bool isUserInput = false )
        {
            this._displayItem = displayItem;
            this._value = value;
            this._isUserInput = isUserInput;
        }

        public string DisplayItem
        {
            get { return this._displayItem; }
            set { this._displayItem = value; }
        }

        public float Value
        {
            get { return this._value; }
            set { this._value = value; }
        }

        public bool IsUserInput
        {
            get { return this._isUserInput; }
            set { this._isUserInput = value; }
        }
    }
}
