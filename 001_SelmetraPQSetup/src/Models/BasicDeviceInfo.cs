/*
 * Holds a device's identity, firmware, protocol version strings, features, licenses and pending
 * setup stages, and derives flags from the device type and the global protocol version. Each
 * writable property routes its set through the base class's SetProperty, passing an equality test
 * and an assignment. The derived flags read _type and AppGlobalSettings on every call and store
 * nothing.
 */
using Selmetra.PQSetup.Helpers;
using System;
using System.Linq;
using System.Security.Cryptography;


namespace Selmetra.PQSetup.Models
{
    class BasicDeviceInfo : ExtendedINotifyPropertyChanged
    {
        private string _fw_Version;
       private string _instrument_Uuid;
       private string _name;
       private string[] _protocol_Versions;
        private string _serial;
       private string _type;
        private string[] _feature_List;
        private string[] _license_List;
        private string[] _pending_setup_stages;

        public string Fw_Version
        {
            get { return _fw_Version; }
            set { SetProperty(() => _fw_Version == value, () => _fw_Version = value); }
        }

        public string Instrument_Uuid
        {
            get { return _instrument_Uuid; }
            set { SetProperty(() => _instrument_Uuid == value, () => _instrument_Uuid = value); }
        }
        
        public string Name 
        {
            get { return _name; }
            set { SetProperty(() => _name == value, () => _name = value); } 
        }
        /// <summary>
        /// For the string[] properties the equality test uses ==, which compares array references,
        /// so a new array with identical contents counts as a change.
        /// </summary>
        public string[] Protocol_Versions
        {
            get { return _protocol_Versions; }
            set { SetProperty(() => _protocol_Versions == value, () => _protocol_Versions = value); }
        }

        public string Serial
        {
            get { return _serial; }
            set { SetProperty(() => _serial == value, () => _serial = value); }
        }

        public string Type
        {
            get { return _type; }
            set { SetProperty(() => _type == value, () => _type = value); }
        }

        public string[] Feature_List
        {
            get { return _feature_List; }
            set { SetProperty(() => _feature_List == value, () => _feature_List = value); }
        }

        public string[] License_List
        {
            get { return _license_List; }
            set { SetProperty(() => _license_List == value, () => _license_List = value); }
        }

        public string[] Pending_setup_stages
        {
            get { return _pending_setup_stages; }
            set { SetProperty(() => _pending_setup_stages == value, () => _pending_setup_stages = value); }
        }

        /// <summary>
        /// Returns false for a null or empty type; otherwise true only when the type string
        /// contains a fixed marker substring, matched case-sensitively.
        /// </summary>
        public Boolean IsRhapsody
        {
            get 
            {
                if (string.IsNullOrEmpty(_type)) return false;
                return _type.Contains("Selmetra177");
            }
        }

        public Boolean IsCredentialsChangeDisabled
        {
            get
            {
                if (string.IsNullOrEmpty(_type)) return false;
                // Because && short-circuits, AppGlobalSettings.ProtocolVersions is read only when
                // IsRhapsody holds; it then asks IsMinimal(5, 0, 0) of its first entry.
                return IsRhapsody && AppGlobalSettings.ProtocolVersions[0].IsMinimal(5,0,0);
            }
        }

        public Boolean IsPiselDownloadEnabled
        {
            get
            {
                if (string.IsNullOrEmpty(_type)) return false;
                // This flag checks only that a type is present, then asks IsMinimal(4, 3, 0) of
                // the first global protocol version entry; the device's own Protocol_Versions
                // array is not consulted.
                return AppGlobalSettings.ProtocolVersions[0].IsMinimal(4, 3, 0);
            }
        }

        public string DefaultCredentials { get { return "YWSbbI86RPWrdO9="; } }
 
    }
}
