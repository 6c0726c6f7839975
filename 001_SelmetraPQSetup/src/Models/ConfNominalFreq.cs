/*
 * Wraps one ValueAndOptionsIntListNull as nominal_frequency. The constructor creates it, so it is
 * set on a new instance, but the setter can still replace it with any value, null included.
 */
namespace Selmetra.PQSetup.Models
{
    internal class ConfNominalFreq
    {
        private ValueAndOptionsIntListNull _nominal_frequency;

        public ConfNominalFreq()
        {
            this._nominal_frequency = new ValueAndOptionsIntListNull();
        }

        public ValueAndOptionsIntListNull nominal_frequency
        {
            get
            {
                return this._nominal_frequency;
            }
            set
            {
                if (this._nominal_frequency != value)
                {
                    this._nominal_frequency = value;
                }
            }
        }
    }
}
