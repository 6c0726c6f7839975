/*
 * Holds a connected flag and a queue length for each of two channels, mqtt and firehose, plus a
 * connection interface string. Properties are snake_case while the backing fields are camelCase,
 * so each property name differs from its field. Flags default to false and queue lengths to 0, so
 * a fresh object reads as disconnected with empty queues.
 */
namespace Selmetra.PQSetup.Models
{
    class CloudStatus
    {
        private bool _mqttConnected;
        /// <summary>
        /// Queue lengths are plain int; no check rejects negative values, and a length is not tied
        /// to its connected flag.
        /// </summary>
        private int _mqttQueueLength;
        private bool _firehoseConnected;
        private int _firehoseQueueLength;
        /// <summary>
        /// connection_interface is a free string, null until set.
        /// </summary>
        private string _connectionInterface;

        public bool mqtt_connected
        {
            get
            {
                return _mqttConnected;
            }

            set
            {
                if (_mqttConnected != value)
                {
                    this._mqttConnected = value;
                }
            }
        }

        public int mqtt_queue_length
        {
            get
            {
                return _mqttQueueLength;
            }

            set
            {
                if (_mqttQueueLength != value)
                {
                    this._mqttQueueLength = value;
                }
            }
        }

        public bool firehose_connected
        {
            get
            {
                return _firehoseConnected;
            }

            set
            {
                if (_firehoseConnected != value)
                {
                    this._firehoseConnected = value;
                }
            }
        }

        public int firehose_queue_length
        {
            get
            {
                return _firehoseQueueLength;
            }

            set
            {
                if (_firehoseQueueLength != value)
                {
                    this._firehoseQueueLength = value;
                }
            }
        }

        public string connection_interface
        {
            get
            {
                return _connectionInterface;
            }

            set
            {
                if (_connectionInterface != value)
                {
                    this._connectionInterface = value;
                }
            }
        }
    }
}
