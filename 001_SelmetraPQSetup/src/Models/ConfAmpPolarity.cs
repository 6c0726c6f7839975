/*
 * Wraps one AmpPolarityData under the amp_polarity property; it stays null until set, and the
 * setter compares object references.
 */
namespace Selmetra.PQSetup.Models
{
    class ConfAmpPolarity
    {
        private AmpPolarityData _amp_polarity;

        public AmpPolarityData amp_polarity
        {
            get
            {
                return _amp_polarity;
            }

            set
            {
                if (_amp_polarity != value)
                {
                    this._amp_polarity = value;
                }
            }
        }
    }
}
