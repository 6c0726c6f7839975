/*
 * Groups the input-side settings in one object: two ValueFloatListRangeFloatDict ratios, a
 * VoltAmpIndiceLists mapping, ConfCorrectionData, ProbeAmpData, AmpPolarityData and a list of
 * AuxProbe entries. Each property is a plain get/set over a private field, with no validation.
 * There is no constructor, so every member keeps its default value until a caller assigns it, and
 * the list starts as null. The getters return the stored object itself, so a caller who edits what
 * it gets back edits this instance.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models
{
    internal class ConfInputs
    {
        private ValueFloatListRangeFloatDict _voltage_ratio;
        /// <summary>
        /// _amps_ratio backs the amp_ratio property, and the two names differ by one letter. Code
        /// that refers to the value by its property name must use amp_ratio.
        /// </summary>
        private ValueFloatListRangeFloatDict _amps_ratio;
        private VoltAmpIndiceLists _mapping;
        private ConfCorrectionData _correction;
        private ProbeAmpData _amp_probes;
        private AmpPolarityData _amp_polarity;
        private List<AuxProbe> _aux_probes;

        public ValueFloatListRangeFloatDict voltage_ratio
        {
            get
            {
                return this._voltage_ratio;
            }
            set
            {
                // The value is stored only when `!=` reports that it differs from the current one.
                // Assignment has no other effect, and every setter in this class follows the same
                // pattern.
                if (this._voltage_ratio != value)
                {
                    this._voltage_ratio = value;
                }
            }
        }

        public ValueFloatListRangeFloatDict amp_ratio
        {
            get
            {
                return this._amps_ratio;
            }
            set
            {
                if (this._amps_ratio != value)
                {
                    this._amps_ratio = value;
                }
            }
        }

        public VoltAmpIndiceLists mapping
        {
            get
            {
                return this._mapping;
            }
            set
            {
                if (this._mapping != value)
                {
                    this._mapping = value;
                }
            }
        }

        public ConfCorrectionData correction
        {
            get
            {
                return this._correction;
            }
            set
            {
                if (this._correction != value)
                {
                    this._correction = value;
                }
            }
        }

        public ProbeAmpData amp_probes
        {
            get
            {
                return this._amp_probes;
            }
            set
            {
                if (this._amp_probes != value)
                {
                    this._amp_probes = value;
                }
            }
        }

        public AmpPolarityData amp_polarity
        {
            get
            {
                return this._amp_polarity;
            }
            set
            {
                if (this._amp_polarity != value)
                {
                    this._amp_polarity = value;
                }
            }
        }

        /// <summary>
        /// Assigning a list stores the caller's reference rather than a copy. Later Add or Remove
        /// calls on that same list show up through this property.
        /// </summary>
        public List<AuxProbe> aux_probes
        {
            get
            {
                return this._aux_probes;
            }
            set
            {
                if (this._aux_probes != value)
                {
                    this._aux_probes = value;
                }
            }
        }
    }
}
