/*
 * Holds per-instrument state for binding: name, serial number, firmware version and user name
 * copied from a DeviceInfo, plus the network type, a date and time, and the start/stop button
 * flag. The constructor fills these fields once. After that, each setter raises a change under its
 * own property name. StartStop starts true.
 */
using System;
using System.Text;
using System.Windows;
using Selmetra.PQSetup.Helpers;

namespace Selmetra.PQSetup.Models
{
    class InstrumentConfiguration : ExtendedINotifyPropertyChanged
    {
        public InstrumentConfiguration(DeviceInfo devInfo, ENUM_NetworkType networkType)
        {
            // With a null devInfo, the name, serial, firmware and user name fields stay null.
            if (devInfo != null)
            {
                _instrumentName = devInfo.Name;
                _serialNumber = devInfo.Serial;
                _firmwareVersion = devInfo.Fw_Version;
                // Credentials are decoded from Base64 as UTF-8 and cut at the first colon, so an
                // encoded user:secret yields user. Credentials that are not valid Base64 make
                // Convert.FromBase64String throw FormatException.
                _userName = Encoding.UTF8.GetString(Convert.FromBase64String(devInfo.Credentials)).Split(':')[0];
            }
            // Local time of this PC at construction, not the instrument's clock, until DateTime is
            // assigned.
            _instrumentDateTime = DateTime.Now;
            _networkType = networkType;
            _startStopDeviceButtonEnabled = true;
        }

        #region private members
        private string _instrumentName;
        private string _userName;
        private string _serialNumber;
        private DateTime _instrumentDateTime;
        private bool _startStopDeviceButtonEnabled;
        private ENUM_NetworkType _networkType;
        private string _firmwareVersion;
        #endregion private members

        #region properties
        public string InstrumentName
        {
            get { return _instrumentName; }
            set
            {
                SetProperty(() => _instrumentName == value, () => _instrumentName = value, "InstrumentName");
            }
        }
        public string SerialNumber
        {
            get { return _serialNumber; }
            set
            {
                SetProperty(() => _serialNumber == value, () => _serialNumber = value, "SerialNumber");
            }
        }
        public string UserName
        {
            get { return _userName; }
            set { if (_userName != value) { _userName = value; RaisePropertyChanged("UserName"); } }
        }
        public DateTime DateTime
        {
            get { return _instrumentDateTime; }
            set
            {
                SetProperty(() => _instrumentDateTime == value, () => _instrumentDateTime = value, "DateTime");
            }
        }
        public Boolean StartStop
        {
            get { return _startStopDeviceButtonEnabled; }
            set
            {
                SetProperty(() => _startStopDeviceButtonEnabled == value, () => _startStopDeviceButtonEnabled = value, "StartStop");
            }
        }
        public ENUM_NetworkType NetworkType
        {
            get { return _networkType; }
            set
            {
                SetProperty(() => _networkType == value, () => _networkType = value, "NetworkType");
            }
        }
        public string FWVersion
        {
            get { return _firmwareVersion; }
            set
            {
                SetProperty(() => _firmwareVersion == value, () => _firmwareVersion = value, "FWVersion");
            }
        }
        #endregion properties
    }
}
