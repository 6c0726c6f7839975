/*
 * Defines four device status holders: date and time with a SyncMethod, a set of indicator flags
 * and levels, storage figures, and power figures. Each is a plain set of get/set properties over
 * private fields, with no validation or cross-checks. battery_charge_state, mains_connected and
 * storage_used_percentage each appear in two classes, and those copies are separate fields that
 * nothing keeps in step. Only DeviceDateTime has a constructor. In the other classes, strings and
 * arrays start null and numbers and flags start at zero or false.
 */
namespace Selmetra.PQSetup.Models
{
    internal class DeviceDateTime{
        private string _time;
        private SyncMethod _sync_method;

        /// <summary>
        /// Creating the SyncMethod here means sync_method is set on a new instance, while time
        /// stays null until assigned.
        /// </summary>
        public DeviceDateTime(){
            this._sync_method = new SyncMethod();
        }

        public string time
        {
            get
            {
                return this._time;
            }
            set
            {
                if (this._time != value)
                {
                    this._time = value;
                }
            }
        }

        public SyncMethod sync_method
        {
            get
            {
                return this._sync_method;
            }
            set
            {
                if (this._sync_method != value)
                {
                    this._sync_method = value;
                }
            }
        }
    }

    /// <summary>
    /// cloud and wifi_client are bool?, while ethernet and mains_connected are plain bool. Only the
    /// first two can hold null as a state distinct from false, and their starting values differ:
    /// null for the first two, false for the others.
    /// </summary>
    internal class DeviceIndicators
    {
        private bool? _cloud;
        private bool _ethernet;
        private bool? _wifi_client;
        private bool _mains_connected;
        /// <summary>
        /// This is an int?, so it reads null until set, where a plain int would read 0.
        /// </summary>
        private int? _wifi_client_rssi;
        /// <summary>
        /// Starts at 0, and the setter accepts any int value because no range is checked here.
        /// </summary>
        private int _battery_charge_state;
        private float _storage_used_percentage;
        private string _session_state;
        /// <summary>
        /// The notifications array is null until assigned and is returned by reference. Callers
        /// that change its elements change what this instance holds.
        /// </summary>
        private string[] _notifications;

        public bool? cloud
        {
            get
            {
                return this._cloud;
            }
            set
            {
                // With bool? the lifted `!=` treats null and false as different. For example, if
                // _cloud is null and false is assigned, null != false is true, so false is stored.
                if (this._cloud != value)
                {
                    this._cloud = value;
                }
            }
        }

        public bool ethernet
        {
            get
            {
                return this._ethernet;
            }
            set
            {
                if (this._ethernet != value)
                {
                    this._ethernet = value;
                }
            }
        }

        public bool? wifi_client
        {
            get
            {
                return this._wifi_client;
            }
            set
            {
                if (this._wifi_client != value)
                {
                    this._wifi_client = value;
                }
            }
        }

        public bool mains_connected
        {
            get
            {
                return this._mains_connected;
            }
            set
            {
                if (this._mains_connected != value)
                {
                    this._mains_connected = value;
                }
            }
        }

        public int? wifi_client_rssi
        {
            get
            {
                return this._wifi_client_rssi;
            }
            set
            {
                if (this._wifi_client_rssi != value)
                {
                    this._wifi_client_rssi = value;
                }
            }
        }

        public int battery_charge_state
        {
            get
            {
                return this._battery_charge_state;
            }
            set
            {
                if (this._battery_charge_state != value)
                {
                    this._battery_charge_state = value;
                }
            }
        }

        public float storage_used_percentage
        {
            get
            {
                return this._storage_used_percentage;
            }
            set
            {
                // Float comparison is exact: 49.5f and 49.50001f count as different, so the new
                // value is stored.
                if (this._storage_used_percentage != value)
                {
                    this._storage_used_percentage = value;
                }
            }
        }

        public string session_state
        {
            get
            {
                return this._session_state;
            }
            set
            {
                if (this._session_state != value)
                {
                    this._session_state = value;
                }
            }
        }

        public string[] notifications
        {
            get
            {
                return this._notifications;
            }
            set
            {
                if (this._notifications != value)
                {
                    this._notifications = value;
                }
            }
        }
    }

    /// <summary>
    /// storage_available and storage_capacity are long, and storage_used_percentage is float.
    /// Nothing derives the percentage from the other two, so all three must be set together for
    /// them to agree.
    /// </summary>
    internal class DeviceMemoryInfo
    {
        private long _storage_available;
        private float _storage_used_percentage;
        private long _storage_capacity;

        public long storage_available
        {
            get
            {
                return this._storage_available;
            }
            set
            {
                if (this._storage_available != value)
                {
                    this._storage_available = value;
                }
            }
        }

        public float storage_used_percentage
        {
            get
            {
                return this._storage_used_percentage;
            }
            set
            {
                if (this._storage_used_percentage != value)
                {
                    this._storage_used_percentage = value;
                }
            }
        }

        public long storage_capacity{
            get
            {
                return this._storage_capacity;
            }
            set
            {
                if (this._storage_capacity != value)
                {
                    this._storage_capacity = value;
                }
            }
        }

    }

    /// <summary>
    /// charging_state is a free string with no set of allowed values enforced here.
    /// battery_charge_state and mains_connected repeat members of DeviceIndicators without being
    /// linked to them.
    /// </summary>
    internal class DevicePowerInfo
    {
        private int _battery_charge_state;
        private string _charging_state;
        private bool _mains_connected;

        public int battery_charge_state
        {
            get
            {
                return this._battery_charge_state;
            }
            set
            {
                if (this._battery_charge_state != value)
                {
                    this._battery_charge_state = value;
                }
            }
        }

        public string charging_state
        {
            get
            {
                return this._charging_state;
            }
            set
            {
                if (this._charging_state != value)
                {
                    this._charging_state = value;
                }
            }
        }

        public bool mains_connected
        {
            get
            {
                return this._mains_connected;
            }
            set
            {
                if (this._mains_connected != value)
                {
                    this._mains_connected = value;
                }
            }
        }
    }

}
