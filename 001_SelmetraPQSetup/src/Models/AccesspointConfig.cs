/*
 * Holds the settings of a wireless access point as plain get/set properties, with no validation
 * and no link between them. Each setter assigns only when the new value differs from the stored
 * one. For the string fields that is an ordinal content comparison, for the int and bool fields a
 * value comparison, and for the cipher list a reference comparison. A fresh object has null
 * strings and list, channel 0 and brodcast_ssid false.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models
{
    class AccesspointConfig
    {
        private string _ssid;
        private string _radiomode;
        private string _security;
        private string _password;
        /// <summary>
        /// Any int is accepted as the channel; 0 stays until a caller sets one.
        /// </summary>
        private int _channel;
        private List<string> _pairwise_ciphers;
        private bool _brodcast_ssid;

        public string ssid
        {
            get
            {
                return _ssid;
            }

            set
            {
                if (_ssid != value)
                {
                    this._ssid = value;
                }
            }
        }

        public string radiomode
        {
            get
            {
                return _radiomode;
            }

            set
            {
                if (_radiomode != value)
                {
                    this._radiomode = value;
                }
            }
        }

        public string security
        {
            get
            {
                return _security;
            }

            set
            {
                if (_security != value)
                {
                    this._security = value;
                }
            }
        }

        public string password
        {
            get
            {
                return _password;
            }

            set
            {
                if (_password != value)
                {
                    this._password = value;
                }
            }
        }

        public int channel
        {
            get
            {
                return _channel;
            }

            set
            {
                if (_channel != value)
                {
                    this._channel = value;
                }
            }
        }

        /// <summary>
        /// The getter hands out the stored list itself, so adding or removing ciphers through it
        /// changes this object without passing the setter; a new list with the same items still
        /// counts as different and replaces it.
        /// </summary>
        public List<string> pairwise_ciphers
        {
            get
            {
                return _pairwise_ciphers;
            }

            set
            {
                if (this._pairwise_ciphers != value)
                {
                    this._pairwise_ciphers = value;
                }
            }
        }

        public bool brodcast_ssid
        {
            get
            {
                return _brodcast_ssid;
            }

            set
            {
                if (_brodcast_ssid != value)
                {
                    this._brodcast_ssid = value;
                }
            }
        }
    } 
}
