/*
 * Wraps one ValueFloatListRangeFloatDict as voltage_ratio. There is no constructor, so it keeps
 * its default until a caller assigns one, and the setter stores what it receives.
 */
namespace Selmetra.PQSetup.Models
{
    internal class ConfVoltageRatio
    {
        private ValueFloatListRangeFloatDict _voltage_ratio;


        public ValueFloatListRangeFloatDict voltage_ratio
        {
            get
            {
                return this._voltage_ratio;
            }
            set
            {
                if (this._voltage_ratio != value)
                {
                    this._voltage_ratio = value;
                }
            }
        }
    }
}
