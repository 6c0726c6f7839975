/*
 * FwUpdateBaseStatusLog is one log entry with a timestamp, an fw_version string and a status
 * string, and FwUpdateStatusLogList wraps a list of such entries. No constructor creates the list,
 * so it is null until assigned. Entries keep whatever order the caller adds them in.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models
{
    internal class FwUpdateBaseStatusLog
    {
        /// <summary>
        /// timestamp is a long with no unit fixed here, and it starts at 0 until set.
        /// </summary>
        private long _timestamp;
        private string _fw_version;
        private string _status;

        public long timestamp
        {
            get
            {
                return this._timestamp;
            }
            set
            {
                if (this._timestamp != value)
                {
                    this._timestamp = value;
                }
            }
        }

        public string fw_version
        {
            get
            {
                return this._fw_version;
            }
            set
            {
                if (this._fw_version != value)
                {
                    this._fw_version = value;
                }
            }
        }

        public string status
        {
            get
            {
                return this._status;
            }
            set
            {
                if (this._status != value)
                {
                    this._status = value;
                }
            }
        }
    }

    internal class FwUpdateStatusLogList
    {
        private List<FwUpdateBaseStatusLog> _fwUpdateStatusLogList;

        /// <summary>
        /// The property name is camelCase, unlike the snake_case names of the entry's members. The
        /// getter returns the stored list itself, so Add calls on it change this object.
        /// </summary>
        public List<FwUpdateBaseStatusLog> fwUpdateStatusLogList
        {
            get
            {
                return this._fwUpdateStatusLogList;
            }
            set
            {
                if (this._fwUpdateStatusLogList != value)
                {
                    this._fwUpdateStatusLogList = value;
                }
            }
        }
    }
}
