/*
 * Holds two lists of nullable ints, one for voltage and one for amps. Both are null until
 * assigned, and their entries may be null.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models
{
    class VoltAmpIndiceLists
    {
        private List<int?> _voltage_phase_map;
        public List<int?> voltage_phase_map
        {
            get { return _voltage_phase_map; }
            set
            {
                if (_voltage_phase_map != value)
                {
                    _voltage_phase_map = value;
                }
            }
        }

        /// <summary>
        /// The public name is amp_phase_map while the field is _amps_phase_map; outside code sees
        /// only amp_phase_map.
        /// </summary>
        private List<int?> _amps_phase_map;
        public List<int?> amp_phase_map
        {
            get { return _amps_phase_map; }
            set
            {
                if (_amps_phase_map != value)
                {
                    _amps_phase_map = value;
                }
            }
        }
    }
}
