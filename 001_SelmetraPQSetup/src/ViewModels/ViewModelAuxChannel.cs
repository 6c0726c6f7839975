/*
 * Holds the editable settings of one auxiliary probe channel: its name, unit, gain and offset.
 * Edits are compared with the values last read from the device. Two bit-flag fields record which
 * fields differ from the device (_isChanged) and which fail validation (_isInvalid). A parent
 * queries them through IsChanged and IsInvalid, and the "ApplyButton_PropertyChanged" notification
 * prompts it to re-query. ReadNewDeviceData stores the device list and reloads every field from
 * the entry at this channel's index. Until data has been read, the fields hold defaults and no
 * field counts as changed. The live value shown is also given corrected, as live * gain + offset.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Selmetra.PQSetup.Models;
using Selmetra.PQSetup.Localization;
using System.Security;
using System.Security.Cryptography;
using Selmetra.PQSetup.Commands;
using Selmetra.PQSetup.Views;
using System.Windows;
using Selmetra.PQSetup.Helpers;
using System.Globalization;

namespace Selmetra.PQSetup.ViewModels
{
    class ViewModelAuxChannel : ExtendedINotifyPropertyChanged  , IDataErrorInfo
    {
        #region Define
        /// <summary>
        /// One bit per editable field, so several changes combine. For example, a changed name and
        /// offset give 1 | 4 = 5.
        /// </summary>
        [Flags]
        private enum EnumIsChanged
        {
            None = 0,
            ProbeName = 1,
            Gain = 2,
            Offset = 4,
            Unit = 8
        }

        /// <summary>
        /// Same bit layout as EnumIsChanged. A bit is set or cleared each time WPF asks for that
        /// field's validation error.
        /// </summary>
        [Flags]
        private enum EnumIsInvalid
        {
            Not = 0,
            ProbeName = 1,
            Gain = 2,
            Offset = 4,
            Unit = 8
        }
        #endregion Define

        private TabsCommonProperties _commonProperties;
        private CultureInfo _currentCulture;
        /// <summary>
        /// Null until ReadNewDeviceData is called. All comparisons and range checks treat null as
        /// "nothing to compare with".
        /// </summary>
        private AuxProbeList _readAuxProbes;

        public event PropertyChangedEventHandler PropertyChanged;
        private EnumIsChanged _isChanged;
        private EnumIsInvalid _isInvalid;
        private int _channelIndex;
        private int _channelNo;
        private bool _moveFocusOnEnterKey = false;
        private bool _isSelectedTab;
        private bool _isEnabledAuxChannel;

        #region New values
        private float _gain;
        private float _offset;
        private string _auxProbeName;
        #endregion New values

        #region Local variables
        private string _defaultUnit;
        private string _unit;
        /// <summary>
        /// Null means no live value is known. Both live value texts then show dashes.
        /// </summary>
        private double? _defaultLiveValue;
        #endregion Local variables

        #region Construction
        /// <summary>
        ///  Initializes a new instance of the <see cref="ViewModelAuxChannel"/> class.
        /// </summary>
        /// <param name="properties">To keep all those properties needed to sychronize all the ViewModel</param>
        /// <param name="channelIndex">Allow to refer to the index channel probe</param>
        public ViewModelAuxChannel(TabsCommonProperties properties, int channelIndex)
        {
            _currentCulture = CultureInfo.CurrentCulture;
            _commonProperties = properties;
            _channelIndex = channelIndex;
            // One-based number shown in the tab header. For example, index 0 gives "… 1".
            _channelNo = channelIndex + 1;
            _isEnabledAuxChannel = true;
            _defaultUnit = string.Empty;

            // No device data exists yet, so this applies the defaults.
            initializeLocalVariables();
        }
        #endregion Construction

        #region Validation

        /// <summary>
        /// Gets the error message for the property with the given name.
        /// </summary>
        /// <param name="propertyName">Property to get the message </param>
        public string this[string propertyName] => getValidationError(propertyName);

        /// <summary>
        /// Gets an error message indicating what is wrong with this object.
        /// </summary>
        public string Error => "";

        /// <summary>
        /// Gets an error message indicating what is wrong with this object.
        /// </summary>
        /// <param name="propertyName">Property to get the message </param>
        /// <returns>An error message indicating what is wrong with this object</returns>
        private string getValidationError(string propertyName)
        {
            string validationError = string.Empty;

            // While a session is active, nothing is validated and no flag or notification changes.
            // The empty string tells WPF there is no error.
            if (_commonProperties.SessionActivity.Equals(ENUM_SessionActivity.active))
            {
                return string.Empty;
            }

            switch (propertyName)
            {
                case "AuxChannel_ProbeName":
                    // Before device data is read, there are no limits to check against. The result
                    // stays empty, but the notification and log below still run.
                    if (_readAuxProbes == null)
                    {
                        break;
                    }
                    // Uses both a maximum and a minimum length. The unit check below uses only a
                    // maximum.
                    validationError = Validate.TextBoxLength( AuxChannel_ProbeName, GlobalConst.AUX_PROBENAME_MAX_CHARS, GlobalConst.AUX_PROBENAME_MIN_CHARS);
                    if (string.IsNullOrEmpty(validationError))
                    {
                        _isInvalid &= ~EnumIsInvalid.ProbeName;
                    }
                    else
                    {
                        _isInvalid |= EnumIsInvalid.ProbeName;
                    }
                    break;
                case "AuxChannel_Unit":
                    if (_readAuxProbes == null)
                    {
                        break;
                    }
                    validationError = Validate.TextBoxLength( AuxChannel_Unit, GlobalConst.AUX_UNIT_MAX_CHARS);
                    if (string.IsNullOrEmpty(validationError))
                    {
                        _isInvalid &= ~EnumIsInvalid.Unit;
                    }
                    else
                    {
                        _isInvalid |= EnumIsInvalid.Unit;
                    }
                    break;
                case "AuxChannel_Gain":
                    if (_readAuxProbes != null)
                    {
                        // The allowed range comes from the device data for this channel, so the
                        // limits can differ per channel and per read.
                        validationError = Validate.FloatTxtField(AuxChannel_Gain, _readAuxProbes.aux_probes[_channelIndex].gain.range.min, _readAuxProbes.aux_probes[_channelIndex].gain.range.max);
                        if (string.IsNullOrEmpty(validationError))
                        {
                            // Zero is checked only after the range check passes, so an
                            // out-of-range value reports the range error.
                            validationError = Validate.IsNotZero(AuxChannel_Gain);
                        }
                        if (string.IsNullOrEmpty(validationError))
                        {
                            _isInvalid &= ~EnumIsInvalid.Gain;
                        }
                        else
                        {
                            _isInvalid |= EnumIsInvalid.Gain;
                        }
                    }
                    break;
                case "AuxChannel_Offset":
                    if (_readAuxProbes == null)
                    {
                        break;
                    }
                    validationError = Validate.FloatTxtField(AuxChannel_Offset, _readAuxProbes.aux_probes[_channelIndex].offset.range.min, _readAuxProbes.aux_probes[_channelIndex].offset.range.max);
                    if (string.IsNullOrEmpty(validationError))
                    {
                        _isInvalid &= ~EnumIsInvalid.Offset;
                    }
                    else
                    {
                        _isInvalid |= EnumIsInvalid.Offset;
                    }
                    break;
                // Any property name not handled above throws, so a new validated binding needs its
                // own case here.
                default:
                    throw new ApplicationException(LocalizationProvider.GetString("ERR_UnknownPropertyBeingValidated"));
            }


            // Sent after every validation that reaches this point, so the parent can refresh its
            // Apply button state.
            notifyPropertyChanged("ApplyButton_PropertyChanged");
            Messages.Log(ENUM_Log.validation, DateTime.Now.ToString("o") + "\tViewModelAuxChannel.cs\txaml\t*\tViewModelAuxChannel\tgetValidationError\tVAL\t" + DateTime.Now.Ticks.ToString().Substring(7) +
                                              "\tProperty: " + propertyName +
                                              "\tValidationError: " + validationError);
            return validationError;
        }
        #endregion Validation

        #region Properties
        public bool MoveFocusOnEnterKey
        { get { return _moveFocusOnEnterKey; } set { SetProperty(() => _moveFocusOnEnterKey == value, () => _moveFocusOnEnterKey = value); } }
        /// <summary>
        /// Enter-key focus movement follows tab selection. It is on only while this channel's tab
        /// is selected.
        /// </summary>
        public bool IsSelectedTab { get { return _isSelectedTab; } set { MoveFocusOnEnterKey = value; SetProperty(() => _isSelectedTab == value, () => _isSelectedTab = value); } }
        public bool IsEnabled_AuxChannel { get { return _isEnabledAuxChannel; } set { SetProperty(() => _isEnabledAuxChannel == value, () => _isEnabledAuxChannel = value); } }

        public string TabAuxChannel_Header => LocalizationProvider.GetString("TXT_Aux") + " " + _channelNo;

        public int ChannelIndex => _channelIndex;

        public string AuxChannel_ProbeName
        {
            get { return _auxProbeName; }
            set
            {
                SetProperty(() => _auxProbeName == value,
                            () => _auxProbeName = value);

                // Before device data is read there is nothing to compare with, so the field counts
                // as unchanged.
                if (_readAuxProbes == null || string.Equals(_auxProbeName, _readAuxProbes.aux_probes[_channelIndex].name))
                {
                    // The flag is recomputed on every assignment, even when the value did not
                    // change.
                    _isChanged &= ~EnumIsChanged.ProbeName;
                }
                else
                {
                    _isChanged |= EnumIsChanged.ProbeName;
                }
                notifyPropertyChanged("ApplyButton_PropertyChanged");
            }
        }

        public string DefaultUnit
        {
            get
            {
                return _defaultUnit;
            }
            set
            {
                // Null is stored as an empty string, so bindings never see null here.
                if(value == null)
                {
                    value = string.Empty;
                }
                SetProperty(() => _defaultUnit == value,
                            () => _defaultUnit = value);
            }
        }

        public string AuxDefaultLiveValue
        {
            get
            {
                if (_defaultLiveValue.HasValue == true)
                {
                    // Three decimals in the culture captured at construction. For example, 1.23456
                    // shows as "1.235", or "1,235" in a comma-decimal culture.
                    return _defaultLiveValue.Value.ToString("F3", _currentCulture);
                }
                else
                {
                    return GlobalConst.DashesInsteadNaN;
                }
            }
        }
        
        public string AuxCorrectedDefaultValue
        {
            get
            {
                if (_defaultLiveValue.HasValue == true)
                {
                    // The float gain and offset are promoted to double. For example, live 2.0,
                    // gain 1.5 and offset 0.25 give 3.25, shown as "3.250".
                    return (_defaultLiveValue.Value * _gain+ _offset).ToString("F3", _currentCulture);
                }
                else
                {
                    return GlobalConst.DashesInsteadNaN;
                }
            }
        }
        public string AuxChannel_Unit
        {
            get
            {
                return _unit;
            }
            set
            {
                if (_unit != value)
                {
                    _unit = value;
                    RaisePropertyChanged("AuxChannel_Unit");
                    // CorrectedUnit only mirrors _unit, so it is notified together with it.
                    RaisePropertyChanged("CorrectedUnit");

                }

                // The change bit is re-checked on every set, even if the text was the same.
                if (_readAuxProbes == null || string.Equals(_unit, _readAuxProbes.aux_probes[_channelIndex].unit))
                {
                    _isChanged &= ~EnumIsChanged.Unit;
                }
                else
                {
                    _isChanged |= EnumIsChanged.Unit;
                }
                notifyPropertyChanged("ApplyButton_PropertyChanged");
            }
        }

        public string CorrectedUnit => _unit;

        public string AuxChannel_Gain
        {
            get
            {
                return _gain.ToString("F2");

            }
            set
            {
                if (value != null)
                {
                    float newGain;
                    // If parsing fails, newGain is left at 0, so unparsable text sets the gain to
                    // 0 unless it already was 0. In a comma-decimal culture, "2,5" parses as 2.5.
                    float.TryParse(value, NumberStyles.Float, _currentCulture, out newGain);
                    // Any non-zero difference counts as a new value.
                    if (Math.Abs(_gain - newGain) > 0)
                    {
                        _gain = newGain;
                        RaisePropertyChanged("AuxChannel_Gain");
                        RaisePropertyChanged("AuxCorrectedDefaultValue");
                    }
                }
                // Runs even when the value was null or unchanged, so the change flag and the Apply
                // notification are always refreshed.
                checkGainChanges();
            }
        }

        public float Gain => _gain;

        public float Offset => _offset;

        public string AuxChannel_Offset
        {
            get
            {
                return _offset.ToString("F2", _currentCulture);
            }
            set
            {
                if (value != null)
                {
                    float newOffset;
                    // Parses the same way as the gain: a failed parse gives 0.
                    float.TryParse(value, NumberStyles.Float, _currentCulture, out newOffset);
                    if (Math.Abs(_offset - newOffset) > 0)
                    {
                        _offset = newOffset;
                        RaisePropertyChanged("AuxChannel_Offset");
                        RaisePropertyChanged("AuxCorrectedDefaultValue");
                    }
                }
                checkOffsetChanges();
            }
        }

        /// <summary>Indicates if any value is invalid.</summary>
        /// <returns><c>true</c> if any value is invalid; otherwise, <c>false</c>.</returns>
        internal bool IsInvalid()
        {
            // Returns true if any of the four bits is set.
            return (_isInvalid & (EnumIsInvalid.ProbeName | EnumIsInvalid.Gain | EnumIsInvalid.Offset | EnumIsInvalid.Unit)) != EnumIsInvalid.Not;
        }

        /// <summary>Indicates if any value has been modified since it was setup or read from Device.</summary>
        /// <returns><c>true</c> if any value was modified; otherwise, <c>false</c>.</returns>
        internal bool IsChanged()
        {
            // Returns true if any field currently differs from the device values.
            return (_isChanged & (EnumIsChanged.ProbeName | EnumIsChanged.Gain | EnumIsChanged.Offset | EnumIsChanged.Unit)) != EnumIsChanged.None;
        }

        #endregion Properties

        /// <summary>Reads the new device data.</summary>
        /// <param name="readAuxProbes">The auxiliary probes read from the device.</param>
        public void ReadNewDeviceData(AuxProbeList readAuxProbes)
        {
            // The list is expected to hold an entry at this channel's index whenever it is not
            // empty, since every comparison indexes it directly.
            _readAuxProbes = readAuxProbes;
            initializeLocalVariables();
        }

        internal void SetAuxDefaultLiveValue(double? newDefaultLiveValue)
        {
            // Both texts depend on the live value, so both are refreshed.
            _defaultLiveValue = newDefaultLiveValue;
            RaisePropertyChanged("AuxDefaultLiveValue");
            RaisePropertyChanged("AuxCorrectedDefaultValue");
        }


        #region Private methods
        private void checkGainChanges()
        {
            // The float is compared exactly with the device value.
            if (_readAuxProbes == null || _gain.Equals(_readAuxProbes.aux_probes[_channelIndex].gain.value))
            {
                _isChanged &= ~EnumIsChanged.Gain;
            }
            else
            {
                _isChanged |= EnumIsChanged.Gain;
            }
            notifyPropertyChanged("ApplyButton_PropertyChanged");
        }
        private void checkOffsetChanges()
        {
            if (_readAuxProbes == null || _offset.Equals(_readAuxProbes.aux_probes[_channelIndex].offset.value))
            {
                _isChanged &= ~EnumIsChanged.Offset;
            }
            else
            {
                _isChanged |= EnumIsChanged.Offset;
            }
            notifyPropertyChanged("ApplyButton_PropertyChanged");
        }
        private void initializeLocalVariables()
        {
            // A list that was read but is empty falls through to the defaults, and later lookups
            // still index it.
            if (_readAuxProbes != null && _readAuxProbes.aux_probes.Count>0)
            {
                // Name and unit go through their setters, which recompute their change bits. Gain
                // and offset are set directly, so the two check calls below recompute theirs.
                AuxChannel_ProbeName = _readAuxProbes.aux_probes[_channelIndex].name;
                _gain = _readAuxProbes.aux_probes[_channelIndex].gain.value;
                _offset = _readAuxProbes.aux_probes[_channelIndex].offset.value;
                AuxChannel_Unit = _readAuxProbes.aux_probes[_channelIndex].unit;
                // Without an fc_range entry, the previous live value is kept.
                if(_readAuxProbes.aux_probes[_channelIndex].fc_range != null)
                {
                    _defaultLiveValue = _readAuxProbes.aux_probes[_channelIndex].fc_range.Value;
                }
                IsEnabled_AuxChannel = true;
                checkGainChanges();
                checkOffsetChanges();
            }
            else
            {
                // Defaults are written straight to the fields, so the change flags are not
                // recomputed here.
                _gain = 1;
                _offset = 0;
                _unit = "V";
                _defaultLiveValue = null;
                RaisePropertyChanged("AuxChannel_Unit");
            }
            // Raised on both paths, because gain and offset were assigned without their setters.
            RaisePropertyChanged("AuxChannel_Gain");
            RaisePropertyChanged("AuxChannel_Offset");
            RaisePropertyChanged("AuxDefaultLiveValue");
            RaisePropertyChanged("DefaultUnit");
            RaisePropertyChanged("AuxCorrectedDefaultValue");
            RaisePropertyChanged("CorrectedUnit");
        }
        private void notifyPropertyChanged(string propertyName)
        {
            // Raised through this class's own PropertyChanged event, not through the base class's
            // RaisePropertyChanged.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion Private methods

    }
}
