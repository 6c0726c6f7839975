/*
 * Wraps one ValueAndRangeFloatDict as nominal_voltage. The constructor creates it, so it is set on
 * a fresh instance, and the setter stores whatever value it receives, null included.
 */
namespace Selmetra.PQSetup.Models
{
    internal class ConfNominalVoltage
    {
        private ValueAndRangeFloatDict _nominal_voltage;

        public ConfNominalVoltage()
        {
            this._nominal_voltage = new ValueAndRangeFloatDict();
        }

        public ValueAndRangeFloatDict nominal_voltage
        {
            get
            {
                return this._nominal_voltage;
            }
            set
            {
                if (this._nominal_voltage != value)
                {
                    this._nominal_voltage = value;
                }
            }
        }
    }
}
