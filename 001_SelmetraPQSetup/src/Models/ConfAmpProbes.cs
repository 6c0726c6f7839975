/*
 * Wraps one ProbeAmpData object under amp_probes, null until a setter assigns it; nothing else is
 * held here.
 */
namespace Selmetra.PQSetup.Models
{
    class ConfAmpProbes
    {
        private ProbeAmpData _amp_probes;

        public ProbeAmpData amp_probes
        {
            get
            {
                return _amp_probes;
            }

            set
            {
                if (_amp_probes != value)
                {
                    this._amp_probes = value;
                }
            }
        }
    }
}
