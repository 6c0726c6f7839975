/*
 * Wraps one list of three-state flags, where each entry may be true, false or null; the setter
 * compares list references, not contents.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models
{
    class AmpPolarityData
    {
        private List<bool?> _inverted;

        public List<bool?> inverted
        {
            get
            {
                return _inverted;
            }

            set
            {
                if (_inverted != value)
                {
                    this._inverted = value;
                }
            }
        }
    }

}
