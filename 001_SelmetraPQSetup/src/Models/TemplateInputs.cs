/*
 * Collects a template's input settings: voltage and current ratio lists with ranges, amp probe
 * data, and a list of auxiliary probes. All four start null, and the setters compare references
 * only.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models
{
    class TemplateInputs
    {
        private ValueFloatListRangeFloatDict _voltage_ratio;
        public ValueFloatListRangeFloatDict voltage_ratio
        {
            get { return _voltage_ratio; }
            set
            {
                if (_voltage_ratio != value )
                {
                    _voltage_ratio = value;
                }
            }
        }

        /// <summary>
        /// The public name is amp_ratio while the field is _amps_ratio; only amp_ratio is visible
        /// outside.
        /// </summary>
        private ValueFloatListRangeFloatDict _amps_ratio;
        public ValueFloatListRangeFloatDict amp_ratio
        {
            get { return _amps_ratio; }
            set
            {
                if (_amps_ratio != value)
                {
                    _amps_ratio = value;
                }
            }
        }

        private TemplateProbeAmpData _amp_probes;
        public TemplateProbeAmpData amp_probes
        {
            get { return _amp_probes; }
            set
            {
                if (_amp_probes != value)
                {
                    _amp_probes = value;
                }
            }
        }

        /// <summary>
        /// A list of TemplateAuxProbe entries. An empty list and null are different states, and the
        /// setter keeps whichever one it is given.
        /// </summary>
        private List<TemplateAuxProbe> _aux_probes;
        public List<TemplateAuxProbe> aux_probes
        {
            get { return _aux_probes; }
            set
            {
                if (_aux_probes != value)
                {
                    _aux_probes = value;
                }
            }
        }
    }
}
