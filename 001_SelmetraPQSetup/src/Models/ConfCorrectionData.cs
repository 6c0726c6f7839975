/*
 * Holds status strings, suggestion lists and nested readings and phasor chart objects for the
 * voltage and amp channels, plus energy flow, topology and study type. Each setter assigns only on
 * a difference, comparing strings by content and lists and objects by reference. Nothing here
 * applies a suggestion or checks it against its status string.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models
{
    class ConfCorrectionData
    {
        private string _voltage_rotation_status;
        private string _voltage_mapping_status;
        /// <summary>
        /// Elements are int?, so a suggestion list can hold null at any position; no length or
        /// value range is enforced.
        /// </summary>
        private List<int?> _voltage_phase_map_suggestion;
        private string _amp_rotation_status;
        private string _amp_mapping_status;
        /// <summary>
        /// The amp map suggestion is a separate list from the voltage one, with its own length; the
        /// class never compares them.
        /// </summary>
        private List<int?> _amp_phase_map_suggestion;
        private string _amp_polarity_status;
        /// <summary>
        /// Entries are bool?, the same element type as AmpPolarityData.inverted, so a suggestion
        /// has the same shape as a polarity list; nothing here copies one into the other.
        /// </summary>
        private List<bool?> _amp_polarity_suggestion;
        private string _energy_flow;
        /// <summary>
        /// readings and phasor_chart hold objects of other model types and start null.
        /// </summary>
        private ConfReadings _readings;
        private ConfPhasorChart _phasor_chart;
        /// <summary>
        /// topology and study_type here are independent of the same-named fields in
        /// ActiveSessionInfo; no code in this class keeps them in sync.
        /// </summary>
        private string _topology;
        private string _study_type;

        public string voltage_rotation_status
        {
            get
            {
                return _voltage_rotation_status;
            }

            set
            {
                if (_voltage_rotation_status != value)
                {
                    this._voltage_rotation_status = value;
                }
            }
        }

        public string voltage_mapping_status
        {
            get
            {
                return _voltage_mapping_status;
            }

            set
            {
                if (_voltage_mapping_status != value)
                {
                    this._voltage_mapping_status = value;
                }
            }
        }

        /// <summary>
        /// The getter returns the stored list itself; modifying its items changes this object
        /// without calling the setter.
        /// </summary>
        public List<int?> voltage_phase_map_suggestion
        {
            get
            {
                return _voltage_phase_map_suggestion;
            }

            set
            {
                if (_voltage_phase_map_suggestion != value)
                {
                    this._voltage_phase_map_suggestion = value;
                }
            }
        }

        public string amp_rotation_status
        {
            get
            {
                return _amp_rotation_status;
            }

            set
            {
                if (_amp_rotation_status != value)
                {
                    this._amp_rotation_status = value;
                }
            }
        }

        public string amp_mapping_status
        {
            get
            {
                return _amp_mapping_status;
            }

            set
            {
                if (_amp_mapping_status != value)
                {
                    this._amp_mapping_status = value;
                }
            }
        }

        public List<int?> amp_phase_map_suggestion
        {
            get
            {
                return _amp_phase_map_suggestion;
            }

            set
            {
                if (_amp_phase_map_suggestion != value)
                {
                    this._amp_phase_map_suggestion = value;
                }
            }
        }

        public string amp_polarity_status
        {
            get
            {
                return _amp_polarity_status;
            }

            set
            {
                if (_amp_polarity_status != value)
                {
                    this._amp_polarity_status = value;
                }
            }
        }

        /// <summary>
        /// Setting a new list with identical values still replaces the stored one, since
        /// List&lt;T&gt; != compares references.
        /// </summary>
        public List<bool?> amp_polarity_suggestion
        {
            get
            {
                return _amp_polarity_suggestion;
            }

            set
            {
                if (_amp_polarity_suggestion != value)
                {
                    this._amp_polarity_suggestion = value;
                }
            }
        }

        /// <summary>
        /// energy_flow is a free string, and any value is accepted.
        /// </summary>
        public string energy_flow
        {
            get
            {
                return _energy_flow;
            }

            set
            {
                if (_energy_flow != value)
                {
                    this._energy_flow = value;
                }
            }
        }

        public ConfReadings readings
        {
            get
            {
                return _readings;
            }

            set
            {
                if (_readings != value)
                {
                    this._readings = value;
                }
            }
        }

        public ConfPhasorChart phasor_chart
        {
            get
            {
                return _phasor_chart;
            }

            set
            {
                if (_phasor_chart != value)
                {
                    this._phasor_chart = value;
                }
            }
        }

        public string topology
        {
            get
            {
                return _topology;
            }

            set
            {
                if (_topology != value)
                {
                    this._topology = value;
                }
            }
        }

        public string study_type
        {
            get
            {
                return _study_type;
            }

            set
            {
                if (_study_type != value)
                {
                    this._study_type = value;
                }
            }
        }
    }
}
