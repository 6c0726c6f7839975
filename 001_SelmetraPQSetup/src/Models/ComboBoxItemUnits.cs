/*
 * Pairs a display string with a float Multiplier and an IsSI_Unit flag, which is false unless the
 * constructor is given true; all three can be changed later through read-write properties.
 */
namespace Selmetra.PQSetup.Models
{
    class ComboBoxItemUnits
    {
        private string _displayItem;
        private float _multiplier;
        private bool _isSiUnit;

        public ComboBoxItemUnits(string displayItem, float multiplier, bool isSiUnit = false)
        {
            this._displayItem = displayItem;
            this._multiplier = multiplier;
            this._isSiUnit = isSiUnit;
        }

        public string DisplayItem
        {
            get { return this._displayItem; }
            set { this._displayItem = value; }
        }

        public float Multiplier
        {
            get { return this._multiplier; }
            set { this._multiplier = value; }
        }

        public bool IsSI_Unit
        {
            get { return this._isSiUnit; }
            set { this._isSiUnit = value; }
        }
    }
}
