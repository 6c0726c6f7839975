/*
 * Holds one set of readings as ChannelReadings values. There are arrays for amps, voltage and
 * power, for fundamental values and for phase angles, plus single entries for negative and zero
 * sequence voltage unbalance. Nothing is created in a constructor, so every array is null until
 * assigned. The getters return the stored arrays themselves, so callers can change their elements
 * in place. Array lengths are neither fixed nor checked here.
 */
namespace Selmetra.PQSetup.Models
{
    internal class ConfReadings
    {
        /// <summary>
        /// The array fields are not tied to each other, so amp_values and voltage_values may differ
        /// in length.
        /// </summary>
        private ChannelReadings[] _amp_values;
        private ChannelReadings[] _voltage_values;
        private ChannelReadings[] _power_values;

        private ChannelReadings[] _amp_fundamental_values;
        private ChannelReadings[] _voltage_fundamental_values;

        private ChannelReadings[] _amp_phase_angle_values;
        private ChannelReadings[] _voltage_phase_angle_values;
        /// <summary>
        /// These two hold a single ChannelReadings rather than an array, so code that reads them
        /// must not index them like the other members.
        /// </summary>
        private ChannelReadings _negative_sequence_voltage_unbalance;
        private ChannelReadings _zero_sequence_voltage_unbalance;

        public ChannelReadings[] amp_values{
            get{
                return this._amp_values;
            }
            set{
                // Arrays compare by reference, so assigning a new array with the same elements
                // still replaces the stored one.
                if (this._amp_values != value){
                    this._amp_values = value;
                }
            }
        }

        public ChannelReadings[] voltage_values{
            get{
                return this._voltage_values;
            }
            set{
                if (this._voltage_values != value){
                    this._voltage_values = value;
                }
            }
        }

        public ChannelReadings[] power_values{
            get{
                return this._power_values;
            }
            set{
                if (this._power_values!= value){
                    this._power_values = value;
                }
            }
        }
        
        /// <summary>
        /// The `?` on the array type is a nullable annotation with no runtime effect. The
        /// unannotated arrays in this class can be null in the same way, since none of them is
        /// initialized.
        /// </summary>
        public ChannelReadings[]? amp_fundamental_values{
            get{
                return this._amp_fundamental_values;
            }
            set{
                if (this._amp_fundamental_values != value){
                    this._amp_fundamental_values = value;
                }
            }
        }

        public ChannelReadings[] voltage_fundamental_values{
            get{
                return this._voltage_fundamental_values;
            }
            set{
                if (this._voltage_fundamental_values != value){
                    this._voltage_fundamental_values = value;
                }
            }
        }

        public ChannelReadings[]? amp_phase_angle_values{
            get{
                return this._amp_phase_angle_values;
            }
            set{
                if (this._amp_phase_angle_values!= value){
                    this._amp_phase_angle_values = value;
                }
            }
        }

        public ChannelReadings[] voltage_phase_angle_values{
            get{
                return this._voltage_phase_angle_values;
            }
            set{
                if (this._voltage_phase_angle_values != value){
                    this._voltage_phase_angle_values = value;
                }
            }
        }

        public ChannelReadings negative_sequence_voltage_unbalance{
            get{
                return this._negative_sequence_voltage_unbalance;
            }
            set{
                if (this._negative_sequence_voltage_unbalance != value){
                    this._negative_sequence_voltage_unbalance = value;
                }
            }
        }

        public ChannelReadings zero_sequence_voltage_unbalance{
            get{
                return this._zero_sequence_voltage_unbalance;
            }
            set{
                if (this._zero_sequence_voltage_unbalance != value){
                    this._zero_sequence_voltage_unbalance = value;
                }
            }
        }
    }
}
