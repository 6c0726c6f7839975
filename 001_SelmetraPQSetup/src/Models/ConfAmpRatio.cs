/*
 * Wraps one ValueFloatListRangeFloatDict; the property is amp_ratio but its backing field is
 * _amps_ratio, so search both spellings.
 */
namespace Selmetra.PQSetup.Models
{
    class ConfAmpRatio
    {
        private ValueFloatListRangeFloatDict _amps_ratio;

        public ValueFloatListRangeFloatDict amp_ratio
        {
            get
            {
                return _amps_ratio;
            }

            set
            {
                if (_amps_ratio != value)
                {
                    this._amps_ratio = value;
                }
            }
        }
    }
}
