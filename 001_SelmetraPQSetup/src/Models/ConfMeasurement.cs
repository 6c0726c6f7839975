/*
 * Holds the measurement settings: topology, nominal frequency and voltage, study type, flicker
 * lamp model, harmonics grouping and a list of MainsSignallingFreq entries. The constructor
 * creates five of the seven members, so topology, nominal_frequency, nominal_voltage, study_type
 * and mains_signalling can be read on a fresh instance without first assigning them.
 * flicker_lamp_model and harmonics_grouping are not created and keep their default until assigned.
 * Setters replace the stored value when `!=` reports a change and do nothing else.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models
{
    internal class ConfMeasurement
    {
        private ValueAndOptionsStrList _topology;
        private ValueAndOptionsIntListNull _nominal_frequency;
        private ValueAndRangeFloatDict _nominal_volatage;
        private ValueAndOptionsStrList _study_type;
        private ValueAndOptionsIntListNull _flicker_lamp_model;
        private ValueAndOptionsStrList _harmonics_grouping;
        private List<MainsSignallingFreq> _mains_signalling;

        public ConfMeasurement()
        {
            this._topology = new ValueAndOptionsStrList();
            this._nominal_frequency = new ValueAndOptionsIntListNull();
            // _nominal_volatage is the backing field of nominal_voltage. The spelling differs only
            // in the field, and callers see the property name.
            this._nominal_volatage= new ValueAndRangeFloatDict();
            this._study_type = new ValueAndOptionsStrList();
            // mains_signalling starts as an empty list, not null, so callers can Add to it
            // straight away. Assigning null through the setter later would replace it with null.
            this._mains_signalling = new List<MainsSignallingFreq>();
        }

        public ValueAndOptionsStrList topology
        {
            get
            {
                return this._topology;
            }
            set
            {
                if (this._topology != value)
                {
                    this._topology = value;
                }
            }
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

        public ValueAndRangeFloatDict nominal_voltage
        {
            get
            {
                return this._nominal_volatage;
            }
            set
            {
                if (this._nominal_volatage != value)
                {
                    this._nominal_volatage = value;
                }
            }
        }
        public ValueAndOptionsStrList study_type
        {
            get
            {
                return this._study_type;
            }
            set
            {
                if (this._study_type != value)
                {
                    this._study_type = value;
                }
            }
        }

        /// <summary>
        /// The constructor does not create this member, unlike the five above, so a new instance
        /// returns its type's default here. Callers must assign a ValueAndOptionsIntListNull before
        /// reading its members.
        /// </summary>
        public ValueAndOptionsIntListNull flicker_lamp_model
        {
            get
            {
                return this._flicker_lamp_model;
            }
            set
            {
                if (this._flicker_lamp_model != value)
                {
                    this._flicker_lamp_model = value;
                }
            }
        }

        public ValueAndOptionsStrList harmonics_grouping
        {
            get
            {
                return this._harmonics_grouping;
            }
            set
            {
                if (this._harmonics_grouping != value)
                {
                    this._harmonics_grouping = value;
                }
            }
        }

        public List<MainsSignallingFreq> mains_signalling
        {
            get
            {
                return this._mains_signalling;
            }
            set
            {
                if (this._mains_signalling != value)
                {
                    this._mains_signalling = value;
                }
            }
        }
    }
}
