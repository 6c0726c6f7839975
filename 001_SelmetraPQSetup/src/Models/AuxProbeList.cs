/*
 * Wraps a single list of AuxProbe objects, null until a setter assigns one; edits to the returned
 * list act on the stored list itself.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models
{
    class AuxProbeList
    {
        private List<AuxProbe> _aux_probes;

        public List<AuxProbe> aux_probes
        {
            get
            {
                return _aux_probes;
            }

            set
            {
                if (_aux_probes != value)
                {
                    this._aux_probes = value;
                }
            }
        }
    }
}
