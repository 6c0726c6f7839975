/*
 * Describes a Wi-Fi network entry: ssid, security and password strings, lists of pairwise and
 * group ciphers, a scan_ssid flag and an rssi number. Each setter stores a value only when it
 * differs, comparing strings by content and lists by reference.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models
{
    class WifiClient
    {
        private string _ssid;
        public string ssid
        {
            get { return _ssid; }
            set
            {
                if (_ssid != value)
                {
                    _ssid = value;
                }
            }
        }

        private string _security;
        public string security
        {
            get { return _security; }
            set
            {
                if (_security != value)
                {
                    _security = value;
                }
            }
        }

        /// <summary>
        /// An ordinary string property with the same content-comparing setter as ssid and security.
        /// </summary>
        private string _password;
        public string password
        {
            get { return _password; }
            set
            {
                if (_password != value)
                {
                    _password = value;
                }
            }
        }

        /// <summary>
        /// Both cipher lists start null because no constructor creates them, so callers must check
        /// for null before enumerating them.
        /// </summary>
        private List<string> _pairwise_ciphers;
        public List<string> pairwise_ciphers
        {
            get { return _pairwise_ciphers; }
            set
            {
                if (_pairwise_ciphers != value)
                {
                    _pairwise_ciphers = value;
                }
            }
        }

        private List<string> _group_ciphers;
        public List<string> group_ciphers
        {
            get { return _group_ciphers; }
            set
            {
                if (_group_ciphers != value)
                {
                    _group_ciphers = value;
                }
            }
        }

        /// <summary>
        /// A plain bool that starts false, so an entry built without setting it reads false.
        /// </summary>
        private bool _scan_ssid;
        public bool scan_ssid
        {
            get { return _scan_ssid; }
            set
            {
                if (_scan_ssid != value)
                {
                    _scan_ssid = value;
                }
            }
        }

        /// <summary>
        /// An int that reads 0 when never set, with no range check on the values stored.
        /// </summary>
        private int _rssi;
        public int rssi
        {
            get { return _rssi; }
            set
            {
                if (_rssi != value)
                {
                    _rssi = value;
                }
            }
        }
    }
}
