/*
 * Keeps recent samples for ten series, each in its own CircularBuffer of the same size: voltage on
 * L1 to L3, current on L1 to L3 and N, and power on L1 to L3. Push methods route a value to one
 * buffer by phase, and Read methods copy one buffer out oldest first. Clear empties all ten
 * buffers. A phase that has no buffer in a group is ignored on push and returns false on read.
 */
namespace Selmetra.PQSetup.Models
{
    internal class LiveChartData
    {
        private CircularBuffer<float> _voltage_L1;
        private CircularBuffer<float> _voltage_L2;
        private CircularBuffer<float> _voltage_L3;
        private CircularBuffer<float> _amps_L1;
        private CircularBuffer<float> _amps_L2;
        private CircularBuffer<float> _amps_L3;
        private CircularBuffer<float> _amps_N;
        private CircularBuffer<float> _power_L1;
        private CircularBuffer<float> _power_L2;
        private CircularBuffer<float> _power_L3;

        /// <summary>
        /// bufferSize is the capacity of every buffer; each one keeps only that many of its latest
        /// samples.
        /// </summary>
        public LiveChartData( int bufferSize )
        {
            _voltage_L1 = new CircularBuffer<float>(bufferSize);
            _voltage_L2 = new CircularBuffer<float>(bufferSize);
            _voltage_L3 = new CircularBuffer<float>(bufferSize);
            _amps_L1 = new CircularBuffer<float>(bufferSize);
            _amps_L2 = new CircularBuffer<float>(bufferSize);
            _amps_L3 = new CircularBuffer<float>(bufferSize);
            _amps_N = new CircularBuffer<float>(bufferSize);
            _power_L1 = new CircularBuffer<float>(bufferSize);
            _power_L2 = new CircularBuffer<float>(bufferSize);
            _power_L3 = new CircularBuffer<float>(bufferSize);
        }

        /// <summary>
        /// Only the L1 buffer is counted for each group, so L2, L3 and N can hold a different
        /// number of samples if they are pushed unevenly.
        /// </summary>
        public int VoltagesLength
        {
            get { return _voltage_L1.Length; }
        }

        public int AmpsLength
        {
            get { return _amps_L1.Length; }
        }

        public int PowersLength
        {
            get { return _power_L1.Length; }
        }

        /// <summary>
        /// outArray must hold at least bufferSize elements because CircularBuffer.Read copies its
        /// whole array. Returns false when the chosen buffer is empty or the phase has no voltage
        /// buffer, such as N.
        /// </summary>
        public bool ReadVoltages(ref float[] outArray, ENUM_Phase phase)
        {
            switch ( phase )
            {
                case ENUM_Phase.L1:
                    return _voltage_L1.Read(ref outArray);
                case ENUM_Phase.L2:
                    return _voltage_L2.Read(ref outArray);
                case ENUM_Phase.L3:
                    return _voltage_L3.Read(ref outArray);
                default:
                    return false;
            }
        }

        /// <summary>
        /// A phase other than L1, L2 or L3 drops the value without error.
        /// </summary>
        public void PushVoltages(float value, ENUM_Phase phase)
        {
            switch ( phase )
            {                 
                case ENUM_Phase.L1:
                    this._voltage_L1.Push(value);
                    break;
                case ENUM_Phase.L2:
                    this._voltage_L2.Push(value);
                    break;
                case ENUM_Phase.L3:
                    this._voltage_L3.Push(value);
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Same contract as ReadVoltages, except that N is a fourth phase with its own buffer.
        /// </summary>
        public bool ReadAmps(ref float[] outArray, ENUM_Phase phase )
        {
            switch ( phase )
            {
                case ENUM_Phase.L1:
                    return _amps_L1.Read(ref outArray);
                case ENUM_Phase.L2:
                    return _amps_L2.Read(ref outArray);
                case ENUM_Phase.L3:
                    return _amps_L3.Read(ref outArray);
                case ENUM_Phase.N:
                    return _amps_N.Read(ref outArray);
                default:
                    return false;
            }
        }

        /// <summary>
        /// A value for any phase other than L1, L2, L3 or N is dropped without error.
        /// </summary>
        public void PushAmps(float value, ENUM_Phase phase )
        {
            switch ( phase )
            {
                case ENUM_Phase.L1:
                    this._amps_L1.Push(value);
                    break;
                case ENUM_Phase.L2:
                    this._amps_L2.Push(value);
                    break;
                case ENUM_Phase.L3:
                    this._amps_L3.Push(value);
                    break;
                case ENUM_Phase.N:
                    this._amps_N.Push(value);
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Same contract as ReadVoltages; only L1 to L3 have power buffers, so N returns false.
        /// </summary>
        public bool ReadPowers(ref float[] outArray, ENUM_Phase phase)
        {
            switch ( phase )
            {
                case ENUM_Phase.L1:
                    return _power_L1.Read(ref outArray);
                case ENUM_Phase.L2:
                    return _power_L2.Read(ref outArray);
                case ENUM_Phase.L3:
                    return _power_L3.Read(ref outArray);
                default:
                    return false;
            }
        }

        /// <summary>
        /// A value for N or any other phase outside L1 to L3 is dropped.
        /// </summary>
        public void PushPowers( float value, ENUM_Phase phase )
        {
            switch ( phase )
            {
                case ENUM_Phase.L1:
                    this._power_L1.Push(value);
                    break;
                case ENUM_Phase.L2:
                    this._power_L2.Push(value);
                    break;
                case ENUM_Phase.L3:
                    this._power_L3.Push(value);
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Resets all ten buffers one after another; each Clear takes only its own buffer's lock.
        /// </summary>
        public void Clear()
        {
            this._voltage_L1.Clear();
            this._voltage_L2.Clear();
            this._voltage_L3.Clear();
            this._amps_L1.Clear();
            this._amps_L2.Clear();
            this._amps_L3.Clear();
            this._amps_N.Clear();
            this._power_L1.Clear();
            this._power_L2.Clear();
            this._power_L3.Clear();
        }
    }
}
