/*
 * Pairs a display string with an ENUM_GroupSeries value and a BaseSiUnit string. All three are
 * given to the constructor and can be changed later through read-write properties, with no checks
 * on any of them.
 */
namespace Selmetra.PQSetup.Models
{
    class ComboBoxItemSeries
    {
        private string _displayItem;
        private ENUM_GroupSeries _series;
        private string _baseSiUnit;

        public ComboBoxItemSeries(string displayItem, ENUM_GroupSeries series, string baseSiUnit)
        {
            this._displayItem = displayItem;
            this._series = series;
            this._baseSiUnit = baseSiUnit;
        }

        public string DisplayItem
        {
            get { return this._displayItem; }
            set { this._displayItem = value; }
        }

        public ENUM_GroupSeries Series
        {
            get { return this._series; }
            set { this._series = value; }
        }

        public string BaseSiUnit
        {
            get { return this._baseSiUnit; }
            set { this._baseSiUnit = value; }
        }
    }
}
