/*
 * Wraps a single list of AuxFcProbe objects, null until set; the getter returns the stored list
 * itself, and the setter compares references.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models
{
    class AuxFcProbeList
    {
        private List<AuxFcProbe> _aux_fc_probes;

        public List<AuxFcProbe> aux_fc_probes
        {
            get
            {
                return _aux_fc_probes;
            }

            set
            {
                if (_aux_fc_probes != value)
                {
                    this._aux_fc_probes = value;
                }
            }
        }
    }
}
