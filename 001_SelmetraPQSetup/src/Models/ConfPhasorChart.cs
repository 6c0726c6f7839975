/*
 * Carries the data for a phasor chart: a voltage_phasor_chart_type string plus separate lists of
 * amp and voltage amplitudes and angles. There is no constructor, so the string and all four lists
 * are null until assigned. The lists are independent of one another, and nothing here checks that
 * the amplitude and angle lists have matching lengths.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models
{
    internal class ConfPhasorChart
    {
        private string _voltage_phasor_chart_type;
        /// <summary>
        /// Elements are float?, so a list can hold null entries next to numbers. Code that reads
        /// them must handle a missing value at any position.
        /// </summary>
        private List<float?> _amp_amplitudes;
        private List<float?> _voltage_amplitudes;
        private List<float?> _amp_angles;
        private List<float?> _voltage_angles;

        /// <summary>
        /// The setter compares strings by value, so reassigning an equal string keeps the existing
        /// instance.
        /// </summary>
        public string voltage_phasor_chart_type
        {
            get
            {
                return this._voltage_phasor_chart_type;
            }
            set
            {
                if (this._voltage_phasor_chart_type != value)
                {
                    this._voltage_phasor_chart_type = value;
                }
            }
        }

        public List<float?> amp_amplitudes
        {
            get
            {
                return this._amp_amplitudes;
            }
            set
            {
                if (this._amp_amplitudes != value)
                {
                    this._amp_amplitudes = value;
                }
            }
        }

        public List<float?> voltage_amplitudes
        {
            get
            {
                return this._voltage_amplitudes;
            }
            set
            {
                if (this._voltage_amplitudes != value)
                {
                    this._voltage_amplitudes = value;
                }
            }
        }

        public List<float?> amp_angles
        {
            get
            {
                return this._amp_angles;
            }
            set
            {
                if (this._amp_angles != value)
                {
                    this._amp_angles = value;
                }
            }
        }

        public List<float?> voltage_angles
        {
            get
            {
                return this._voltage_angles;
            }
            set
            {
                if (this._voltage_angles != value)
                {
                    this._voltage_angles = value;
                }
            }
        }
    }
}
