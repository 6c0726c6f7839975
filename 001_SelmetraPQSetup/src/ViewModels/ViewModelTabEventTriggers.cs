/*
 * Backs the event-trigger settings tab by reading the instrument's event configuration with a GET
 * to config/events. The read happens at construction and again when the shared properties announce
 * a study-type change or a full data update. Each event block the reply contains is kept as the
 * last-read baseline and pushed through the string and bool properties the view binds to. The
 * value setters compare each edit with that baseline and set or clear a bit in the changed flags,
 * while IDataErrorInfo validation keeps a parallel set of invalid flags against the min/max ranges
 * carried in the same blocks. Apply sends a PUT only for the groups whose changed bits are set,
 * and each successful reply becomes the new baseline and is pushed back through the setters, which
 * clears those bits.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using Selmetra.PQSetup.Commands;
using Selmetra.PQSetup.Helpers;
using Selmetra.PQSetup.Localization;
using Selmetra.PQSetup.Models;
using System.Text.Json;
using RestApi = Selmetra.PQSetup.Models.RestApi;

namespace Selmetra.PQSetup.ViewModels
{
  internal class ViewModelTabEventTriggers : ExtendedINotifyPropertyChanged, IDataErrorInfo
  {
    #region [Declarations]

    /// <summary>
    /// Margin strings bound through the LabelOffset properties: the first is used while a field
    /// validates, the second while its validation message is shown.
    /// </summary>
    static private string _margin0K = "0,0,0,0";
    static private string _marginErr = "19,0,0,0";
    /// <summary>
    /// Used for every GET and PUT this class sends; it is supplied by the caller and never
    /// replaced.
    /// </summary>
    private Connection _connection;

    /// <summary>
    /// Captured once in the constructor and used to parse and format the limit text fields, so the
    /// decimal separator typed must match the culture at construction time.
    /// </summary>
    private CultureInfo _currentCulture;
    private TabsCommonProperties _commonProperties;
    private bool _moveFocusOnEnterKey;
    private bool _isSelectedTab;
    /// <summary>
    /// True only for the span of setDefaultsCommand; each send method reads it while building its
    /// request body to choose between a defaults request and explicit values.
    /// </summary>
    private bool _setEventsDefaults;
    private bool _isVisibleVoltValueLimit;
    private bool _isVisibleDsi;
    private bool _isVisibleRvc;
    private bool _isVisibleWaveDev;
    private bool _isVisibleInrushCur;
    private bool _isVisibleMSV;
    private bool _isSlidingReferenceUsed;
    private bool _isRvcTriggerEnabled;
    private bool _isWaveformDevTriggerEnabled;
    private bool _isInrushCurrentTriggerEnabled;


    /// <summary>
    /// Current edited limits, which may differ from the last-read blocks until Apply succeeds; the
    /// inrush value is compared and sent as limit_amps, so it holds amps, not a percentage.
    /// </summary>
    private float _dipLimitPercent;
    private float _swellLimitPercent;
    private float _interruptionLimitPercent;
    private float _rvcLimitPercent;
    private float _waveformDevLimitPercent;
    private float _inrushCurrentLimitPercent;
    private float _mainsSignallingLimitPercent;
    /// <summary>
    /// One bit per expander, indexed by the B0 to B6 constants; loaded from application settings in
    /// the constructor and written back by SetBit.
    /// </summary>
    private int _isExpandedBits;
    /// <summary>
    /// Formats with up to five significant digits, so 90.123456 shows as 90.123 and 230 shows as
    /// 230.
    /// </summary>
    private const string _formatToString = "G5";


    /// <summary>
    /// One bit per edited value that differs from its last-read counterpart; None means there is
    /// nothing to apply. Limits and trigger checkboxes have separate bits so a change to either one
    /// sends its event group.
    /// </summary>
    [Flags]
    enum EnumIsChanged
    {
      None = 0X0,
      DIP = 0X1,
      SWELL = 0X2,
      INTERRUPT = 0X4,
      RVC = 0X8,
      RVC_Trigger = 0X10,
      WaveformDev = 0X20,
      WaveformDev_Trigger = 0X40,
      InrushCurrent = 0X80,
      InrushCurrent_Trigger = 0X100,
      MSV = 0X200,
      MSV_Trigger = 0X400,
      SlidingRef = 0X800
    }
    /// <summary>
    /// Any non-zero value makes ApplyButton_IsEnabled report true (subject to validity and session
    /// state) and selects which groups ApplyCommand sends.
    /// </summary>
    private EnumIsChanged _isChanged;

    /// <summary>
    /// One bit per field currently failing validation; MSV_Trigger is set by the mains-signalling
    /// checkbox rule rather than by a range check.
    /// </summary>
    [Flags]
    enum EnumIsInvalid
    {
      NOT = 0X0,
      DIP = 0X1,
      SWELL = 0X2,
      INTERRUPT = 0X4,
      RVC = 0X8,
      WaveformDev = 0X10,
      InrushCurrent = 0X20,
      MSV = 0X40,
      MSV_Trigger = 0X80
    }
    /// <summary>
    /// While any bit is set, the Apply button is disabled and ApplyCommand sends nothing.
    /// </summary>
    private EnumIsInvalid _isInvalid;

    /// <summary>
    /// Whole GET result; replaced with an empty EventsConfig when the reply deserialises to null or
    /// the instrument answers invalid_request or not_implemented, so every group is then hidden.
    /// </summary>
    private EventsConfig? _readEventsConfig;
    /// <summary>
    /// Last-read per-event blocks: the baseline for change detection, the source of validation
    /// ranges and of the hysteresis resent on PUT. They stay null until a GET or PUT reply fills
    /// them.
    /// </summary>
    private EventBaseDSI? _readEventDsiConfig;
    private EventBaseSlidingReference? _readEventSlidingReferenceConfig;
    private EventBaseRVC? _readEventRvcConfig;
    private EventBaseWaveformDev? _readEventWaveformDevConfig;
    private EventBaseInrushCurrent? _readEventInrushCurrentConfig;
    private EventBaseMainsSignaling? _readEventMainsSignallingConfig;

    /// <summary>
    /// Bit indexes into _isExpandedBits; each IsExpanded property uses one of them.
    /// </summary>
    private const int B0 = 0; //DIP
    private const int B1 = 1; //SWELL
    private const int B2 = 2; //INTERRUPT
    private const int B3 = 3; //RVC
    private const int B4 = 4; //WAVE_DEV
    private const int B5 = 5; //INRUSH_CURRENT
    private const int B6 = 6; //MSV

    // Apply Button
    public RelayCommand Apply_Command { get; set; }
    // Reset To Defaults Button
    public RelayCommand SetDefaults_Command { get; set; }

    /// <summary>
    /// Bound to the view's unload; its handler does nothing.
    /// </summary>
    public RelayCommand Unloaded_Command { get; set; }

    #endregion

    #region Constructor/destructor

    /// <summary>
    /// Subscribes to the shared properties before the first read so later study changes trigger a
    /// re-read; the read is async void, so the constructor returns before any reply and the limit
    /// fields stay zero until then.
    /// </summary>
    public ViewModelTabEventTriggers(TabsCommonProperties properties, Connection connection)
    {
      CommonProperties = properties;
      CommonProperties.PropertyChanged += commonProperties_PropertyChanged;
      _connection = connection;
      _currentCulture = CultureInfo.CurrentCulture;

      Apply_Command = new RelayCommand(ApplyCommand);
      SetDefaults_Command = new RelayCommand(setDefaultsCommand);
      Unloaded_Command = new RelayCommand(UnloadedCommand);

      // Loaded before any binding reads the IsExpanded properties, so the expanders open in their
      // stored state.
      _isExpandedBits = AppGlobalSettings.AppRegistryEntries.ExpanderPQEventsTab;

      // Fire-and-forget: exceptions are caught and shown inside getEventsConfig, not thrown here.
      getEventsConfig(); // Automatically when the view is opened
    }

    #endregion

    #region Getters

    /// <summary>
    /// Values that are available to all View Models.
    /// </summary>
    public TabsCommonProperties CommonProperties
    {
      get => _commonProperties;
      // SetProperty receives an equality test and an assignment as lambdas; the same pattern is
      // used by every simple property in this class.
      set => SetProperty(() => _commonProperties == value,
                   () => _commonProperties = value);
    }

    /// <summary>
    /// Visible/Collapsed the whole View page.
    /// </summary>
    public Visibility Visibility_TabEventTriggers { get; set; }

    public bool IsSelectedTab
    {
      // Setting the tab selection also sets MoveFocusOnEnterKey to the same value, so Enter-key
      // focus moving follows whether the tab is selected.
      get => _isSelectedTab;
      set
      {
        MoveFocusOnEnterKey = value;
        SetProperty(() => _isSelectedTab == value,
                    () => _isSelectedTab = value);
      }
    }

    public bool MoveFocusOnEnterKey
    {
      get => _moveFocusOnEnterKey;
      set => SetProperty(() => _moveFocusOnEnterKey == value,
                         () => _moveFocusOnEnterKey = value);
    }

    /// <summary>
    /// Set as a side effect of reading ApplyButton_IsEnabled: red while any changed bit is set,
    /// black otherwise.
    /// </summary>
    private Brush _tabHeaderColor = Brushes.Black;
    public Brush TabHeaderColor
    {
      get => _tabHeaderColor;
      set => SetProperty(() => _tabHeaderColor == value,
                         () => _tabHeaderColor = value);
    }

    #region [Expanders]
    /// <summary>
    /// Localised once at construction; the surrounding spaces make labels read as prefix, value,
    /// unit.
    /// </summary>
    private string _eventTriggerAt = LocalizationProvider.GetString("TXT_EventTriggerAt") + " ";
    private string _eventTriggerUnit = " " + LocalizationProvider.GetString("TXT_V");

    public bool IsExpandedDip
    {
      // Each expander property maps to one bit: opening Swell when the bits are 0 sets bit 1,
      // giving 2; opening Dip then gives 3. SetBit also writes the new bits to application
      // settings.
      get => CheckBit(B0);
      set => SetProperty(() => CheckBit(B0) == value,
                        () => SetBit(B0, value));
    }

    public bool IsExpandedSwell
    {
      get => CheckBit(B1);
      set => SetProperty(() => CheckBit(B1) == value,
                        () => SetBit(B1, value));
    }

    public bool IsExpandedInterruption
    {
      get => CheckBit(B2);
      set => SetProperty(() => CheckBit(B2) == value,
                        () => SetBit(B2, value));
    }

    public bool IsExpandedRVC
    {
      get => CheckBit(B3);
      set => SetProperty(() => CheckBit(B3) == value,
                        () => SetBit(B3, value));
    }

    public bool IsExpandedWaveDev
    {
      get => CheckBit(B4);
      set => SetProperty(() => CheckBit(B4) == value,
                        () => SetBit(B4, value));
    }

    public bool IsExpandedInrushCur
    {
      get => CheckBit(B5);
      set => SetProperty(() => CheckBit(B5) == value,
                        () => SetBit(B5, value));
    }

    public bool IsExpandedMSV
    {
      get => CheckBit(B6);
      set => SetProperty(() => CheckBit(B6) == value,
                        () => SetBit(B6, value));
    }
    #endregion [Expanders]

    #region [Edit field vertical label offset]
    // All other fields in EventTrigger are aligned with the textbox.
    // For example: if <Trigger at value> is to high, align the textbox
    // (meaning move the controls below that have align = the validation
    // text box to the sam hight as the textbox.

    private string _labelOffsetDip = _margin0K;
    /// <summary>
    /// The LabelOffset properties are written only by GetValidationError, each time its field is
    /// validated.
    /// </summary>
    public string LabelOffsetDip
    {
      get => _labelOffsetDip;
      set => SetProperty(() => _labelOffsetDip == value,
                   () => _labelOffsetDip = value);
    }

    private string _labelOffsetSwell = _margin0K;
    public string LabelOffsetSwell
    {
      get => _labelOffsetSwell;
      set => SetProperty(() => _labelOffsetSwell == value,
                   () => _labelOffsetSwell = value);
    }

    private string _labelOffsetInterruption = _margin0K;
    public string LabelOffsetInterruption
    {
      get => _labelOffsetInterruption;
      set => SetProperty(() => _labelOffsetInterruption == value,
                   () => _labelOffsetInterruption = value);
    }

    private string _labelOffsetRVC = _margin0K;
    public string LabelOffsetRVC
    {
      get => _labelOffsetRVC;
      set => SetProperty(() => _labelOffsetRVC == value,
                         () => _labelOffsetRVC = value);
    }

    private string _labelOffsetWaveDev = _margin0K;
    public string LabelOffsetWaveDev
    {
      get => _labelOffsetWaveDev;
      set => SetProperty(() => _labelOffsetWaveDev == value,
                   () => _labelOffsetWaveDev = value);
    }

    private string _labelOffsetInrushCur = _margin0K;
    public string LabelOffsetInrushCur
    {
      get => _labelOffsetInrushCur;
      set => SetProperty(() => _labelOffsetInrushCur == value,
                   () => _labelOffsetInrushCur = value);
    }

    private string _labelOffsetMSV = _margin0K;
    public string LabelOffsetMSV
    {
      get => _labelOffsetMSV;
      set => SetProperty(() => _labelOffsetMSV == value,
                   () => _labelOffsetMSV = value);
    }
    #endregion Edit field vertical label offset

    #region Validation errors
    public string this[string propertyName]
    {
      // WPF calls this with the bound property name; an empty string means valid. Validation here
      // also updates the invalid flags and label offsets as side effects.
      get => GetValidationError(propertyName);
    }
    /// <summary>
    /// No object-level error is reported; all errors are per property.
    /// </summary>
    public string Error { get => ""; }

    private string GetValidationError(string propertyName)
    {
      // Stays empty when the relevant last-read block is null, so a field is treated as valid
      // until the instrument's ranges are known.
      string error = string.Empty;

      // Each case checks the stored float, not the typed text: a setter ignores text that does not
      // parse, so validation sees the last value that did parse.
      switch (propertyName)
      {
        case "DipLimitPercentStr":
          // With no DSI block read yet, the DIP bit is left as it was and the offset is not
          // touched.
          if (_readEventDsiConfig != null)
          {
            // Validate.FloatTxtField returns an empty string when the value lies in the
            // device-supplied min/max range, otherwise a message.
            error = Validate.FloatTxtField(_dipLimitPercent,
                                           _readEventDsiConfig.range.limit_percentage_dip.min,
                                           _readEventDsiConfig.range.limit_percentage_dip.max);
            if (string.IsNullOrEmpty(error))
            {
              // Clearing with AND-NOT keeps the other bits: DIP|SWELL (3) becomes SWELL (2).
              _isInvalid = _isInvalid & ~EnumIsInvalid.DIP;
            }
            else
            {
              _isInvalid = _isInvalid | EnumIsInvalid.DIP;
            }
            // Moves the aligned controls only while the message is shown.
            LabelOffsetDip = error == "" ? _margin0K : _marginErr;
          }
          break;

        case "SwellLimitPercentStr":
          if (_readEventDsiConfig != null)
          {
            error = Validate.FloatTxtField(_swellLimitPercent,
                                           _readEventDsiConfig.range.limit_percentage_swell.min,
                                           _readEventDsiConfig.range.limit_percentage_swell.max);
            if (string.IsNullOrEmpty(error))
            {
              _isInvalid = _isInvalid & ~EnumIsInvalid.SWELL;
            }
            else
            {
              _isInvalid = _isInvalid | EnumIsInvalid.SWELL;
            }
            LabelOffsetSwell = error == "" ? _margin0K : _marginErr;
          }
          break;

        case "InterruptionLimitPercentStr":
          if (_readEventDsiConfig != null)
          {
            error = Validate.FloatTxtField(_interruptionLimitPercent,
                                           _readEventDsiConfig.range.limit_percentage_interruption.min,
                                           _readEventDsiConfig.range.limit_percentage_interruption.max);
            if (string.IsNullOrEmpty(error))
            {
              _isInvalid = _isInvalid & ~EnumIsInvalid.INTERRUPT;
            }
            else
            {
              _isInvalid = _isInvalid | EnumIsInvalid.INTERRUPT;
            }
            LabelOffsetInterruption = error == "" ? _margin0K : _marginErr;
          }
          break;

        // RVC (Rapid Voltage Change)
        case "RvcLimitPercentStr":
          if (_readEventRvcConfig != null)
          {
            error = Validate.FloatTxtField(_rvcLimitPercent,
                                           _readEventRvcConfig.range.limit_percentage.min,
                                           _readEventRvcConfig.range.limit_percentage.max);
            if (string.IsNullOrEmpty(error))
            {
              _isInvalid = _isInvalid & ~EnumIsInvalid.RVC;
            }
            else
            {
              _isInvalid = _isInvalid | EnumIsInvalid.RVC;
            }
            LabelOffsetRVC = error == "" ? _margin0K : _marginErr;
          }
          break;

        #region [Wave Deviation]
        case "WaveformDevLimitPercentStr":
          if (_readEventWaveformDevConfig != null)
          {
            error = Validate.FloatTxtField(_waveformDevLimitPercent,
                                           _readEventWaveformDevConfig.range.limit_percentage.min,
                                           _readEventWaveformDevConfig.range.limit_percentage.max);
            if (string.IsNullOrEmpty(error))
            {
              _isInvalid = _isInvalid & ~EnumIsInvalid.WaveformDev;
            }
            else
            {
              _isInvalid = _isInvalid | EnumIsInvalid.WaveformDev;
            }
            LabelOffsetWaveDev = error == "" ? _margin0K : _marginErr;
          }
          break;
        #endregion [Wave Deviation]

        // InrushCurrent
        case "InrushCurrentLimitPercentStr":
          if (_readEventInrushCurrentConfig != null)
          {
            // Inrush is validated against the limit_amps range, matching the amps value it holds.
            error = Validate.FloatTxtField(_inrushCurrentLimitPercent,
                                           _readEventInrushCurrentConfig.range.limit_amps.min,
                                           _readEventInrushCurrentConfig.range.limit_amps.max);
            if (string.IsNullOrEmpty(error))
            {
              _isInvalid = _isInvalid & ~EnumIsInvalid.InrushCurrent;
            }
            else
            {
              _isInvalid = _isInvalid | EnumIsInvalid.InrushCurrent;
            }
            LabelOffsetInrushCur = error == "" ? _margin0K : _marginErr;
          }
          break;

        // MainsSignalling (MFS is a check box)
        case "MainsSignallingLimitPercentStr":
          if (_readEventMainsSignallingConfig != null)
          {
            error = Validate.FloatTxtField(_mainsSignallingLimitPercent,
                                           _readEventMainsSignallingConfig.range.limit_percentage.min,
                                           _readEventMainsSignallingConfig.range.limit_percentage.max);
            if (string.IsNullOrEmpty(error))
            {
              _isInvalid = _isInvalid & ~EnumIsInvalid.MSV;
            }
            else
            {
              _isInvalid = _isInvalid | EnumIsInvalid.MSV;
            }
            LabelOffsetMSV = error == "" ? _margin0K : _marginErr;
          }
          break;

        // This has its own invalid bit, separate from the mains-signalling limit field.
        case "IsMainsSignallingTriggerEnabled":
          // Invalid when the mains-signalling trigger is on but the shared properties say its
          // frequency is not configured; this case uses no last-read block, so it works before any
          // GET reply.
          if (CommonProperties.IsMsvEventEnabled && !CommonProperties.IsMsvFreqConfigured)
          {
            error = LocalizationProvider.GetString("ERR_MsvFreqNotConfigured");
            _isInvalid = _isInvalid | EnumIsInvalid.MSV_Trigger;
          }
          else
          {
            _isInvalid = _isInvalid & ~EnumIsInvalid.MSV_Trigger;
          }
          break;

        // Every property name bound with validation must have a case here, or reading its error
        // throws.
        default:
          throw new ApplicationException(LocalizationProvider.GetString("ERR_UnknownPropertyBeingValidated"));
      }
      // Raised after every validation, even for an unchanged result, so the Apply button re-reads
      // validity and change state.
      RaisePropertyChanged(nameof(ApplyButton_IsEnabled));
      return error;
    }
    #endregion Validation errors

    /// <summary>
    /// Based on changes being made.
    /// Flag the [Apply] button, if validation is error free.
    /// </summary>
    public bool ApplyButton_IsEnabled
    {
      get
      {
        // Any changed bit counts as a pending change, even one whose value later returns to the
        // baseline through another path.
        bool isChanged = !_isChanged.Equals(EnumIsChanged.None);
        // Reports this tab's pending-change state to the shared properties under the class name on
        // every read, so each re-evaluation of the button also refreshes that shared entry.
        CommonProperties.UpdateTabsChangesState(GetType().Name, isChanged);
        if (isChanged)
        {
          TabHeaderColor = Brushes.Red;
        }
        else
        {
          TabHeaderColor = Brushes.Black;
        }
        // True only with no invalid bits, at least one changed bit and a session activity of no;
        // for example _isChanged = RVC with a session running gives false.
        return _isInvalid.Equals(EnumIsInvalid.NOT) && isChanged
          ? CommonProperties.SessionActivity.Equals(ENUM_SessionActivity.no)
          : false;
      }
    }

    public bool SetDefaults_IsEnabled
    {
      // Enabled while any event group is present; the button only re-reads this when
      // updateEventsProperties raises it.
      get => IsVisibleDSI || IsVisibleInrushCur || IsVisibleMSV || IsVisibleRVC || IsVisibleWaveDev;
    }

    #region [The fields]

    public bool IsVisibleDSI
    {
      get => _isVisibleDsi;
      set => SetProperty(() => _isVisibleDsi == value,
                   () => _isVisibleDsi = value);
    }

    public string DipLimitPercentStr
    {
      // Formatted with G5 in the captured culture, so a value with more than five significant
      // digits is shown rounded.
      get => _dipLimitPercent.ToString(_formatToString, _currentCulture);
      set
      {
        // Text that does not parse is ignored: the stored float, the changed bit and the label are
        // left as they were, and no notification is raised.
        if (float.TryParse(value, NumberStyles.Float, _currentCulture, out var tempValue))
        {
          _dipLimitPercent = tempValue;
          // Exact float comparison with the last-read value: if 90 was read, typing 90.0 clears
          // DIP and typing 89.5 sets it.
          if (_readEventDsiConfig.limit_percentage_dip.Equals(_dipLimitPercent))
          {
            _isChanged = _isChanged & ~EnumIsChanged.DIP;
          }
          else
          {
            _isChanged = _isChanged | EnumIsChanged.DIP;
          }
          // ApplyButton_IsEnabled is not raised here; it is raised from GetValidationError when
          // this field is validated.
          RaisePropertyChanged(nameof(DipLimitPercentStr));
          // The voltage label depends on the same float, so it is refreshed together with the
          // text.
          RaisePropertyChanged(nameof(DipLimitVoltageStr));
        }
      }
    }

    public string DipLimitVoltageStr
    {
      // Built from the edited percentage, so the label follows typing before Apply.
      get => formatDipSwelTriggerLabel(_dipLimitPercent);
    }

    public bool IsSlidingReferenceUsed
    {
      get => _isSlidingReferenceUsed;
      set
      {
        // Hides the absolute-voltage limit display while the sliding reference is on, and shows it
        // again when it is off.
        IsVisibleVoltValueLimit = !value;
        if (_isSlidingReferenceUsed != value)
        {
          _isSlidingReferenceUsed = value;
          RaisePropertyChanged(nameof(IsSlidingReferenceUsed));
        }
        // Runs even when the value did not change, so assigning the read value after a PUT clears
        // SlidingRef against the new baseline.
        if (_readEventSlidingReferenceConfig.enabled.Equals(_isSlidingReferenceUsed))
        {
          _isChanged = _isChanged & ~EnumIsChanged.SlidingRef;
        }
        else
        {
          _isChanged = _isChanged | EnumIsChanged.SlidingRef;
        }
        // Both are raised on every set, so the reference text switches together with the checkbox.
        RaisePropertyChanged(nameof(ApplyButton_IsEnabled));
        RaisePropertyChanged(nameof(MsvFromWhichReference));
      }
    }

    public bool IsVisibleVoltValueLimit
    {
      get => _isVisibleVoltValueLimit;
      set => SetProperty(() => _isVisibleVoltValueLimit == value,
                         () => _isVisibleVoltValueLimit = value);
    }

    public string SwellLimitPercentStr
    {
      get => _swellLimitPercent.ToString(_formatToString, _currentCulture);
      set
      {
        if (float.TryParse(value, NumberStyles.Float, _currentCulture, out var tempValue))
        {
          _swellLimitPercent = tempValue;
          if (_readEventDsiConfig.limit_percentage_swell.Equals(_swellLimitPercent))
          {
            _isChanged = _isChanged & ~EnumIsChanged.SWELL;
          }
          else
          {
            _isChanged = _isChanged | EnumIsChanged.SWELL;
          }
          RaisePropertyChanged(nameof(SwellLimitPercentStr));
          RaisePropertyChanged(nameof(SwellLimitVoltageStr));
        }
      }
    }
    public string SwellLimitVoltageStr
    {
      get => formatDipSwelTriggerLabel(_swellLimitPercent);
    }

    public string InterruptionLimitPercentStr
    {
      get => _interruptionLimitPercent.ToString(_formatToString, _currentCulture);
      set
      {
        if (float.TryParse(value, NumberStyles.Float, _currentCulture, out var tempValue))
        {
          _interruptionLimitPercent = tempValue;
          if (_readEventDsiConfig.limit_percentage_interruption.Equals(_interruptionLimitPercent))
          {
            _isChanged = _isChanged & ~EnumIsChanged.INTERRUPT;
          }
          else
          {
            _isChanged = _isChanged | EnumIsChanged.INTERRUPT;
          }
          RaisePropertyChanged(nameof(InterruptionLimitPercentStr));
          RaisePropertyChanged(nameof(InterruptionLimitVoltageStr));
        }
      }
    }
    public string InterruptionLimitVoltageStr
    {
      // Nominal voltage times percent over 100: 230 V at 10 percent gives 23, shown between the
      // localised prefix and unit.
      get => _eventTriggerAt + (CommonProperties.ActualNominalVoltage / (float)100.0 * _interruptionLimitPercent).ToString(_formatToString, CultureInfo.CurrentCulture) + _eventTriggerUnit;
    }

    // Rapid Voltage Change
    public bool IsVisibleRVC
    {
      get => _isVisibleRvc;
      set => SetProperty(() => _isVisibleRvc == value,
                         () => _isVisibleRvc = value);
    }

    public string RvcLimitPercentStr
    {
      get => _rvcLimitPercent.ToString(_formatToString, _currentCulture);
      set
      {
        if (float.TryParse(value, NumberStyles.Float, _currentCulture, out var tempValue))
        {
          _rvcLimitPercent = tempValue;
          // Same exact comparison as the DIP field, against the RVC block's limit_percentage.
          if (_readEventRvcConfig.limit_percentage.Equals(_rvcLimitPercent))
          {
            _isChanged = _isChanged & ~EnumIsChanged.RVC;
          }
          else
          {
            _isChanged = _isChanged | EnumIsChanged.RVC;
            // A differing RVC limit also switches the trigger on, which sets RVC_Trigger when the
            // last-read trigger was off; returning the limit to its read value later does not
            // switch the trigger back off.
            IsRvcTriggerEnabled = true;
          }
          RaisePropertyChanged(nameof(RvcLimitPercentStr));
          RaisePropertyChanged(nameof(RvcLimitVoltageStr));
        }
      }
    }
    public string RvcLimitVoltageStr
    {
      // Uses the current culture at call time, not the culture captured at construction.
      get => _eventTriggerAt + (CommonProperties.ActualNominalVoltage / (float)100.0 * _rvcLimitPercent).ToString(_formatToString, CultureInfo.CurrentCulture) + _eventTriggerUnit;
    }

    public bool IsRvcTriggerEnabled
    {
      get => _isRvcTriggerEnabled;
      set
      {
        // Notifies only on a real change, but the comparison below always runs so a set from
        // updateRvcEventUI refreshes the bit.
        if (_isRvcTriggerEnabled != value)
        {
          _isRvcTriggerEnabled = value;
          RaisePropertyChanged(nameof(IsRvcTriggerEnabled));
        }
        // Compared with the last-read enabled flag; when both are true or both false the bit is
        // cleared.
        if (_readEventRvcConfig.enabled.Equals(_isRvcTriggerEnabled))
        {
          _isChanged = _isChanged & ~EnumIsChanged.RVC_Trigger;
        }
        else
        {
          _isChanged = _isChanged | EnumIsChanged.RVC_Trigger;
        }
        RaisePropertyChanged(nameof(ApplyButton_IsEnabled));
      }
    }

    #region [Waveform Deviation]
    public bool IsVisibleWaveDev
    {
      get => _isVisibleWaveDev;
      set => SetProperty(() => _isVisibleWaveDev == value,
                   () => _isVisibleWaveDev = value);
    }

    public string WaveformDevLimitPercentStr
    {
      get => _waveformDevLimitPercent.ToString(_formatToString, _currentCulture);
      set
      {
        if (float.TryParse(value, NumberStyles.Float, _currentCulture, out var tempValue))
        {
          _waveformDevLimitPercent = tempValue;
          // Exact comparison against the waveform-deviation block's limit_percentage.
          if (_readEventWaveformDevConfig.limit_percentage.Equals(_waveformDevLimitPercent))
          {
            _isChanged = _isChanged & ~EnumIsChanged.WaveformDev;
          }
          else
          {
            _isChanged = _isChanged | EnumIsChanged.WaveformDev;
            // As with RVC, a differing limit turns the trigger on, but going back to the read
            // value leaves it on.
            IsWaveformDevTriggerEnabled = true;
          }
          RaisePropertyChanged(nameof(WaveformDevLimitPercentStr));
          RaisePropertyChanged(nameof(WaveformDevLimitVoltageStr));
        }
      }
    }
    public string WaveformDevLimitVoltageStr
    {
      get => _eventTriggerAt + (CommonProperties.ActualNominalVoltage / (float)100.0 * _waveformDevLimitPercent).ToString(_formatToString, CultureInfo.CurrentCulture) + _eventTriggerUnit;
    }

    public bool IsWaveformDevTriggerEnabled
    {
      get => _isWaveformDevTriggerEnabled;
      set
      {
        if (_isWaveformDevTriggerEnabled != value)
        {
          _isWaveformDevTriggerEnabled = value;
          RaisePropertyChanged(nameof(IsWaveformDevTriggerEnabled));
        }
        // RVC, waveform and inrush triggers each keep their own changed bit; any one of them lets
        // ApplyCommand send its group.
        if (_readEventWaveformDevConfig.enabled.Equals(_isWaveformDevTriggerEnabled))
        {
          _isChanged = _isChanged & ~EnumIsChanged.WaveformDev_Trigger;
        }
        else
        {
          _isChanged = _isChanged | EnumIsChanged.WaveformDev_Trigger;
        }
        RaisePropertyChanged(nameof(ApplyButton_IsEnabled));
      }
    }
    #endregion [Waveform Deviation]

    #region [Inrush Current]
    public bool IsVisibleInrushCur
    {
      get => _isVisibleInrushCur;
      set => SetProperty(() => _isVisibleInrushCur == value,
                   () => _isVisibleInrushCur = value);
    }

    public string InrushCurrentLimitPercentStr
    {
      get => _inrushCurrentLimitPercent.ToString(_formatToString, _currentCulture);
      set
      {
        if (float.TryParse(value, NumberStyles.Float, _currentCulture, out var tempValue))
        {
          _inrushCurrentLimitPercent = tempValue;
          // Compared with limit_amps; unlike the other limits this one has no voltage label to
          // refresh.
          if (_readEventInrushCurrentConfig.limit_amps.Equals(_inrushCurrentLimitPercent))
          {
            _isChanged = _isChanged & ~EnumIsChanged.InrushCurrent;
          }
          else
          {
            _isChanged = _isChanged | EnumIsChanged.InrushCurrent;
            // A differing inrush limit switches its trigger on, as RVC and waveform deviation do.
            IsInrushCurrentTriggerEnabled = true;
          }
          RaisePropertyChanged(nameof(InrushCurrentLimitPercentStr));
        }
      }
    }

    public bool IsInrushCurrentTriggerEnabled
    {
      get => _isInrushCurrentTriggerEnabled;
      set
      {
        if (_isInrushCurrentTriggerEnabled != value)
        {
          _isInrushCurrentTriggerEnabled = value;
          RaisePropertyChanged(nameof(IsInrushCurrentTriggerEnabled));
        }
        // Compared with the last-read enabled flag, so a set from updateInrushCurrentEventUI
        // clears InrushCurrent_Trigger.
        if (_readEventInrushCurrentConfig.enabled.Equals(_isInrushCurrentTriggerEnabled))
        {
          _isChanged = _isChanged & ~EnumIsChanged.InrushCurrent_Trigger;
        }
        else
        {
          _isChanged = _isChanged | EnumIsChanged.InrushCurrent_Trigger;
        }
        RaisePropertyChanged(nameof(ApplyButton_IsEnabled));
      }
    }
    #endregion [Inrush Current]

    #region [Mains Signalling]
    public bool IsVisibleMSV
    {
      get => _isVisibleMSV;
      set => SetProperty(() => _isVisibleMSV == value,
                   () => _isVisibleMSV = value);
    }

    public string MainsSignallingLimitPercentStr
    {
      get => _mainsSignallingLimitPercent.ToString(_formatToString, _currentCulture);
      set
      {
        if (float.TryParse(value, NumberStyles.Float, _currentCulture, out var tempValue))
        {
          _mainsSignallingLimitPercent = tempValue;
          // Unlike RVC, a differing mains-signalling limit does not switch its trigger on.
          if (_readEventMainsSignallingConfig.limit_percentage.Equals(_mainsSignallingLimitPercent))
          {
            _isChanged = _isChanged & ~EnumIsChanged.MSV;
          }
          else
          {
            _isChanged = _isChanged | EnumIsChanged.MSV;
          }
          RaisePropertyChanged(nameof(MainsSignallingLimitPercentStr));
          RaisePropertyChanged(nameof(MainsSignallingLimitVoltageStr));
        }
      }
    }
    public string MsvFromWhichReference
    {
      // Chooses between two localised texts naming the voltage the percentage is taken from;
      // IsSlidingReferenceUsed raises this on every set.
      get => IsSlidingReferenceUsed
        ? LocalizationProvider.GetString("VIEW_MsvReferenceOfUsr")
        : LocalizationProvider.GetString("VIEW_MsvReferenceOfUnom");
    }
    public string MainsSignallingLimitVoltageStr
    {
      // Always scaled from the nominal voltage, whichever reference text is shown.
      get => _eventTriggerAt + (CommonProperties.ActualNominalVoltage / (float)100.0 * _mainsSignallingLimitPercent).ToString(_formatToString, CultureInfo.CurrentCulture) + _eventTriggerUnit; 
    }

    public bool IsMainsSignallingTriggerEnabled
    {
      // Backed by the shared IsMsvEventEnabled flag rather than a field, so this value is shared
      // with every other user of the common properties.
      get => CommonProperties.IsMsvEventEnabled;
      set
      {
        if (CommonProperties.IsMsvEventEnabled != value)
        {
          // Writing here changes the shared flag that the MSV_Trigger validation case also reads.
          CommonProperties.IsMsvEventEnabled = value;
          RaisePropertyChanged(nameof(IsMainsSignallingTriggerEnabled));
        }
        // Compared with the last-read block after the write, so assigning the read value clears
        // MSV_Trigger.
        if (_readEventMainsSignallingConfig.enabled.Equals(CommonProperties.IsMsvEventEnabled))
        {
          _isChanged = _isChanged & ~EnumIsChanged.MSV_Trigger;
        }
        else
        {
          _isChanged = _isChanged | EnumIsChanged.MSV_Trigger;
        }
        RaisePropertyChanged(nameof(ApplyButton_IsEnabled));
      }
    }
    #endregion [Mains Signalling]

    #endregion [The fields]
    #endregion Getters

    #region Connected methods

    private void commonProperties_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Relays shared-property notifications to this view model's own bindings.
      switch (e.PropertyName)
      {
        case nameof(CommonProperties.DipLimitVoltageStr):
        case nameof(CommonProperties.RvcLimitVoltageStr):
        case nameof(CommonProperties.SwellLimitVoltageStr):
        case nameof(CommonProperties.InterruptionLimitVoltageStr):
        case nameof(CommonProperties.WaveformDevLimitVoltageStr):
        case nameof(CommonProperties.MainsSignallingLimitVoltageStr):
          // These names match properties of this class, so raising the same name refreshes this
          // tab's own labels.
          RaisePropertyChanged(e.PropertyName);
          break;
        case nameof(CommonProperties.NominalVoltage):
          // A nominal-voltage change recomputes the shared over and under voltage limits from the
          // last-read DSI values.
          updateOverAndUnderVoltageLimits();
          break;
        case nameof(CommonProperties.ChangedStudyType):
        case nameof(CommonProperties.UpdateAllData):
          // Re-reads the whole configuration; the async read replaces every present block and
          // resets the edited values.
          getEventsConfig();
          break;
        case nameof(CommonProperties.SessionActivityChanged):
          // Session activity is part of the Apply rule, so the button is re-evaluated.
          RaisePropertyChanged(nameof(ApplyButton_IsEnabled));
          break;
        case nameof(CommonProperties.MsvFreqConfigChanged):
          // Raising the checkbox name makes WPF re-query its validation, which sets or clears
          // MSV_Trigger.
          RaisePropertyChanged(nameof(IsMainsSignallingTriggerEnabled));
          break;
      }
    }

    public void SaveTabData()
    {
    }

    #endregion Connected methods

    #region REST API routines

    private async void getEventsConfig()
    {
      // With the connection disabled the blocks stay null, validation reports no errors and every
      // group keeps its initial hidden state.
      if (AppGlobalSettings.DisabledConnection)
      {
        return;
      }

      try
      {
        var taskGetEvents = _connection.SendCommand("config/events", ENUM_HttpMethod.GET);
        await taskGetEvents;
        // Result is read after the await, when the task has completed, so this does not block.
        ConnectionCommandResult cmdResult = taskGetEvents.Result;
        if (cmdResult.Success)
        {
          //Save the device values
          _readEventsConfig = JsonSerializer.Deserialize<EventsConfig>(cmdResult.ReturnedContent,
                                                                       RestApi.JsonDeserializeOptions.Options);
          // A null deserialisation becomes an empty config, so updateEventsProperties hides every
          // group instead of failing.
          if (_readEventsConfig == null)
          {
            _readEventsConfig = new EventsConfig();
          }
          updateEventsProperties();
          // Cleared after a read so no later send takes the defaults path by accident.
          _setEventsDefaults = false;
        }
        else
        {
          var err = JsonSerializer.Deserialize<ErrorMessage>(cmdResult.ReturnedContent,
                                                             RestApi.JsonDeserializeOptions.Options);
          // These two error codes are treated as an instrument without event support: all groups
          // are hidden and no message is shown.
          if (err.error_code.Equals("invalid_request") || err.error_code.Equals("not_implemented")) // Instrument not Rhapsody.
          {
            _readEventsConfig = new EventsConfig();
            updateEventsProperties();
            _setEventsDefaults = false;

            // For the instrument type this flag marks, the whole tab is also collapsed; the
            // property has no notifying setter, so the change is raised here.
            if (CommonProperties.IsRhapsody) // Rhapsody is really Energy mode.
            {
              Visibility_TabEventTriggers = Visibility.Collapsed;
              RaisePropertyChanged(nameof(Visibility_TabEventTriggers));
            }
          }
          else
          {
            // Although only changing min/max values, do not ignore unknown commands.
            Messages.Show(err, "WCAP_GetEventsConfig", false, cmdResult.FormatedJsonReturnedContent);
          }
        }
      }
      catch (Exception exception)
      {
        // Covers transport and JSON failures; the blocks keep whatever they held before.
        Messages.Show(exception, "WCAP_GetEventsConfig");
      }
    }

    /// <summary>
    /// Sends the dip, swell and interruption limits as one DSI block. The ApplyCommand route checks
    /// no visibility flag here, while setDefaultsCommand always calls it.
    /// </summary>
    private async void sendDsiEventsConfig()
    {
      if (AppGlobalSettings.DisabledConnection)
      {
        return;
      }

      try
      {
        EventsDsiConfig newEvents = new EventsDsiConfig();
        newEvents.dsi = new EventBaseDSI();
        // The flag is read before the first await, so it is captured even though
        // setDefaultsCommand resets it right after the call returns.
        newEvents.dsi.defaults = _setEventsDefaults;
        // In defaults mode only defaults=true is sent and the limit fields keep the model's
        // initial values.
        if (!newEvents.dsi.defaults)
        {
          newEvents.dsi.limit_percentage_dip = _dipLimitPercent;
          newEvents.dsi.limit_percentage_interruption = _interruptionLimitPercent;
          newEvents.dsi.limit_percentage_swell = _swellLimitPercent;
          // Hysteresis has no edit field; the last-read value is sent back unchanged.
          newEvents.dsi.hysteresis = _readEventDsiConfig.hysteresis;
        }
        // Serialised once, so every retry sends the same body even if the user edits meanwhile.
        string jsonBody = JsonSerializer.Serialize(newEvents);

        bool isOk = true;
        // Loops until a PUT succeeds or Messages.Show returns false for the error; each failure
        // shows a message before deciding.
        while (isOk)
        {
          var taskEventDsiSetup = _connection.SendCommand("config/events/dsi", ENUM_HttpMethod.PUT, jsonBody);
          await taskEventDsiSetup;
          ConnectionCommandResult cmdResult = taskEventDsiSetup.Result;
          if (cmdResult.Success)
          {
            isOk = false;
            newEvents = JsonSerializer.Deserialize<EventsDsiConfig>(cmdResult.ReturnedContent,
                                                                      RestApi.JsonDeserializeOptions.Options);
            // The instrument's reply becomes the new baseline, and updateDsiEventUI pushes it
            // through the setters, which clears DIP, SWELL and INTERRUPT when the reply matches
            // what was sent.
            _readEventDsiConfig = newEvents.dsi;
            updateDsiEventUI();
          }
          else
          {
            isOk = Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(cmdResult.ReturnedContent,
                                                                          RestApi.JsonDeserializeOptions.Options),
                                 "WCAP_SetEventDsiConfig", true, cmdResult.FormatedJsonReturnedContent);
          }
        }
      }
      catch (Exception exception)
      {
        Messages.Show(exception, "WCAP_SetEventDsiConfig");
      }
    }

    /// <summary>
    /// Sends only the enabled flag; there is no defaults branch and setDefaultsCommand does not
    /// call this method.
    /// </summary>
    private async void sendSlidingReferenceConfig()
    {
      if (AppGlobalSettings.DisabledConnection)
      {
        return;
      }

      try
      {
        EventsSlidingReferenceConfig newEvents = new EventsSlidingReferenceConfig();
        newEvents.sliding_reference = new EventBaseSlidingReference();
        newEvents.sliding_reference.enabled = IsSlidingReferenceUsed;
        string jsonBody = JsonSerializer.Serialize(newEvents);

        bool isOk = true;
        while (isOk)
        {
          var taskEventSlidingReference = _connection.SendCommand("config/events/sliding_reference",
                                                                  ENUM_HttpMethod.PUT, jsonBody);
          await taskEventSlidingReference;
          ConnectionCommandResult cmdResult = taskEventSlidingReference.Result;
          if (cmdResult.Success)
          {
            isOk = false;
            newEvents = JsonSerializer.Deserialize<EventsSlidingReferenceConfig>(cmdResult.ReturnedContent,
                                                                                   RestApi.JsonDeserializeOptions.Options);
            // The reply becomes the baseline, so IsSlidingReferenceUsed compares against it and
            // clears SlidingRef.
            _readEventSlidingReferenceConfig = newEvents.sliding_reference;
            updateSlidingReferenceEventUI();
          }
          else
          {
            isOk = Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(cmdResult.ReturnedContent,
                                                                          RestApi.JsonDeserializeOptions.Options),
                                 "WCAP_SetEventsSlidingReferenceConfig", true, cmdResult.FormatedJsonReturnedContent);
          }
        }
      }
      catch (Exception exception)
      {
        Messages.Show(exception, "WCAP_SetEventsSlidingReferenceConfig");
      }
    }

    /// <summary>
    /// Sends the inrush limit in amps and the trigger flag, or only defaults=true during a reset to
    /// defaults.
    /// </summary>
    private async void sendInrushCurrentEventConfig()
    {
      if (AppGlobalSettings.DisabledConnection)
      {
        return;
      }

      try
      {
        EventsInrushCurrentConfig newEvents = new EventsInrushCurrentConfig();
        newEvents.inrush_current = new EventBaseInrushCurrent();
        newEvents.inrush_current.defaults = _setEventsDefaults;
        if (!newEvents.inrush_current.defaults)
        {
          newEvents.inrush_current.limit_amps = _inrushCurrentLimitPercent;
          // The trigger flag is sent only outside defaults mode, so a reset leaves it to the
          // instrument.
          newEvents.inrush_current.enabled = IsInrushCurrentTriggerEnabled;
        }
        string jsonBody = JsonSerializer.Serialize(newEvents);

        bool isOk = true;
        while (isOk)
        {
          var taskEventInterruptSetup = _connection.SendCommand("config/events/inrush_current",
                                                                ENUM_HttpMethod.PUT, jsonBody);
          await taskEventInterruptSetup;
          ConnectionCommandResult cmdResult = taskEventInterruptSetup.Result;
          if (cmdResult.Success)
          {
            isOk = false;
            newEvents = JsonSerializer.Deserialize<EventsInrushCurrentConfig>(cmdResult.ReturnedContent,
                                                                                RestApi.JsonDeserializeOptions.Options);
            // The reply replaces the baseline; updateInrushCurrentEventUI then clears both inrush
            // changed bits when the values match.
            _readEventInrushCurrentConfig = newEvents.inrush_current;
            updateInrushCurrentEventUI();
          }
          else
          {
            isOk = Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(cmdResult.ReturnedContent,
                                                                          RestApi.JsonDeserializeOptions.Options),
                                 "WCAP_SetEventInrushConfig", true, cmdResult.FormatedJsonReturnedContent);
          }
        }
      }
      catch (Exception exception)
      {
        Messages.Show(exception, "WCAP_SetEventInrushConfig");
      }
    }

    /// <summary>
    /// Sends the RVC limit, trigger flag and last-read hysteresis, or only defaults=true during a
    /// reset.
    /// </summary>
    private async void sendRvcEventConfig()
    {
      if (AppGlobalSettings.DisabledConnection)
      {
        return;
      }

      try
      {
        EventsRvcConfig newEvents = new EventsRvcConfig();
        newEvents.rapid_voltage_change = new EventBaseRVC();
        newEvents.rapid_voltage_change.defaults = _setEventsDefaults;
        if (!newEvents.rapid_voltage_change.defaults)
        {
          newEvents.rapid_voltage_change.limit_percentage = _rvcLimitPercent;
          newEvents.rapid_voltage_change.enabled = IsRvcTriggerEnabled;
          newEvents.rapid_voltage_change.hysteresis = _readEventRvcConfig.hysteresis; ;
        }
        string jsonBody = JsonSerializer.Serialize(newEvents);

        bool isOk = true;
        while (isOk)
        {
          var taskRvcEventSetup = _connection.SendCommand("config/events/rapid_voltage_change",
                                                                 ENUM_HttpMethod.PUT, jsonBody);
          await taskRvcEventSetup;
          ConnectionCommandResult cmdResult = taskRvcEventSetup.Result;
          if (cmdResult.Success)
          {
            isOk = false;
            newEvents = JsonSerializer.Deserialize<EventsRvcConfig>(cmdResult.ReturnedContent,
                                                                      RestApi.JsonDeserializeOptions.Options);
            // The reply becomes the RVC baseline, and the UI refresh clears RVC and RVC_Trigger
            // when the reply matches.
            _readEventRvcConfig = newEvents.rapid_voltage_change;
            updateRvcEventUI();
          }
          else
          {
            isOk = Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(cmdResult.ReturnedContent,
                                                                          RestApi.JsonDeserializeOptions.Options),
                                 "WCAP_SetEventRvc", true, cmdResult.FormatedJsonReturnedContent);
          }
        }
      }
      catch (Exception exception)
      {
        Messages.Show(exception, "WCAP_SetEventRvc");
      }
    }

    /// <summary>
    /// Same pattern as the RVC send, without hysteresis.
    /// </summary>
    private async void sendWaveformDevEventConfig()
    {
      if (AppGlobalSettings.DisabledConnection)
      {
        return;
      }

      try
      {
        EventsWaveformDevConfig newEvents = new EventsWaveformDevConfig();
        newEvents.waveform_deviation = new EventBaseWaveformDev();
        newEvents.waveform_deviation.defaults = _setEventsDefaults;
        if (!newEvents.waveform_deviation.defaults)
        {
          newEvents.waveform_deviation.limit_percentage = _waveformDevLimitPercent;
          newEvents.waveform_deviation.enabled = IsWaveformDevTriggerEnabled;
        }
        string jsonBody = JsonSerializer.Serialize(newEvents);

        bool isOk = true;
        while (isOk)
        {
          var taskWaveformDevEventSetup = _connection.SendCommand("config/events/waveform_deviation",
                                                                  ENUM_HttpMethod.PUT, jsonBody);
          await taskWaveformDevEventSetup;
          ConnectionCommandResult cmdResult = taskWaveformDevEventSetup.Result;
          if (cmdResult.Success)
          {
            isOk = false;
            newEvents = JsonSerializer.Deserialize<EventsWaveformDevConfig>(cmdResult.ReturnedContent,
                                                                             RestApi.JsonDeserializeOptions.Options);
            // The reply becomes the baseline and the refresh clears both waveform-deviation
            // changed bits when it matches.
            _readEventWaveformDevConfig = newEvents.waveform_deviation;
            updateWaveformDevEventUI();
          }
          else
          {
            isOk = Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(cmdResult.ReturnedContent,
                                                                          RestApi.JsonDeserializeOptions.Options),
                                 "WCAP_SetEventWaveformDev", true, cmdResult.FormatedJsonReturnedContent);
          }
        }
      }
      catch (Exception exception)
      {
        Messages.Show(exception, "WCAP_SetEventWaveformDev");
      }
    }

    /// <summary>
    /// Sends the mains-signalling limit and the shared trigger flag, or only defaults=true.
    /// </summary>
    private async void sendMainsSignallingEventConfig()
    {
      if (AppGlobalSettings.DisabledConnection)
      {
        return;
      }

      try
      {
        EventsMainsSignallingConfig newEvents = new EventsMainsSignallingConfig();
        newEvents.mains_signalling = new EventBaseMainsSignaling();
        newEvents.mains_signalling.defaults = _setEventsDefaults;
        if (!newEvents.mains_signalling.defaults)
        {
          newEvents.mains_signalling.limit_percentage = _mainsSignallingLimitPercent;
          newEvents.mains_signalling.enabled = IsMainsSignallingTriggerEnabled;
        }
        string jsonBody = JsonSerializer.Serialize(newEvents);

        bool isOk = true;
        while (isOk)
        {
          var taskMainsSignallingEventSetup = _connection.SendCommand("config/events/mains_signalling",
                                                                      ENUM_HttpMethod.PUT, jsonBody);
          await taskMainsSignallingEventSetup;
          ConnectionCommandResult cmdResult = taskMainsSignallingEventSetup.Result;
          if (cmdResult.Success)
          {
            isOk = false;
            newEvents = JsonSerializer.Deserialize<EventsMainsSignallingConfig>(cmdResult.ReturnedContent,
                                                                                 RestApi.JsonDeserializeOptions.Options);
            // The refresh writes the reply's enabled flag into the shared IsMsvEventEnabled, so
            // other users of the common properties see the instrument's value.
            _readEventMainsSignallingConfig = newEvents.mains_signalling;
            updateMainsSignallingEventUI();
          }
          else
          {
            isOk = Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(cmdResult.ReturnedContent,
                                                                          RestApi.JsonDeserializeOptions.Options),
                                 "WCAP_SetEventMainsSignalling", true, cmdResult.FormatedJsonReturnedContent);
          }
        }
      }
      catch (Exception exception)
      {
        Messages.Show(exception, "WCAP_SetEventMainsSignalling");
      }
    }
    #endregion REST API routines

    #region Support routines

    private void updateEventsProperties()
    {
      // A missing block only hides its group; the previous last-read block, if any, is left in its
      // field.
      if (_readEventsConfig.dsi != null)
      {
        _readEventDsiConfig = _readEventsConfig.dsi;
        // Made visible before updateDsiEventUI runs, because updateOverAndUnderVoltageLimits
        // checks IsVisibleDSI to decide between real limits and null.
        IsVisibleDSI = true;
        updateDsiEventUI();
      }
      else
      {
        IsVisibleDSI = false;
      }

      // The checkbox relies on the "Limit at x V" labels. Do not change order.
      if (_readEventsConfig.sliding_reference != null)
      {
        // Has no visibility flag of its own; when the block is missing, the previous
        // sliding-reference state stays.
        _readEventSlidingReferenceConfig = _readEventsConfig.sliding_reference;
        updateSlidingReferenceEventUI();
      }

      if (_readEventsConfig.rapid_voltage_change != null)
      {
        _readEventRvcConfig = _readEventsConfig.rapid_voltage_change;
        updateRvcEventUI();
        IsVisibleRVC = true;
      }
      else
      {
        IsVisibleRVC = false;
      }

      if (_readEventsConfig.waveform_deviation != null)
      {
        _readEventWaveformDevConfig = _readEventsConfig.waveform_deviation;
        updateWaveformDevEventUI();
        IsVisibleWaveDev = true;
      }
      else
      {
        IsVisibleWaveDev = false;
      }

      if (_readEventsConfig.inrush_current != null)
      {
        _readEventInrushCurrentConfig = _readEventsConfig.inrush_current;
        updateInrushCurrentEventUI();
        IsVisibleInrushCur = true;
      }
      else
      {
        IsVisibleInrushCur = false;
      }

      if (_readEventsConfig.mains_signalling != null)
      {
        _readEventMainsSignallingConfig = _readEventsConfig.mains_signalling;
        updateMainsSignallingEventUI();
        IsVisibleMSV = true;
      }
      else
      {
        IsVisibleMSV = false;
      }

      RaisePropertyChanged(nameof(SetDefaults_IsEnabled));
      // The shared flag enabling the tab is on while any event group is present.
      CommonProperties.TabEventTriggers_IsEnabled = 
        IsVisibleDSI || IsVisibleInrushCur || IsVisibleMSV || IsVisibleRVC || IsVisibleWaveDev;
    }

    private void updateDsiEventUI()
    {
      try
      {
        // Last-read floats are formatted and assigned through the string setters, so each one
        // passes through the same parse and change check as typed input.
        DipLimitPercentStr = _readEventDsiConfig.limit_percentage_dip.ToString(_formatToString, _currentCulture);
        SwellLimitPercentStr = _readEventDsiConfig.limit_percentage_swell.ToString(_formatToString, _currentCulture);
        InterruptionLimitPercentStr = _readEventDsiConfig.limit_percentage_interruption.ToString(_formatToString, _currentCulture);
        updateOverAndUnderVoltageLimits();
      }
      catch
      {
        // Any exception while refreshing the DSI fields is shown as a wrong-value message instead
        // of being thrown.
        Messages.Show("ERR_DsiEventWrongValue", "WCAP_DsiEventWrongValue");
      }
    }
    private void updateOverAndUnderVoltageLimits()
    {
      if (IsVisibleDSI)
      {
        // Uses the last-read percentages, not the edits: dip 90 and swell 110 with 230 V nominal
        // give 207 V under and 253 V over.
        CommonProperties.ActiveUnderVoltageLimit = 
          _readEventDsiConfig.limit_percentage_dip / (float)100.0 * CommonProperties.ActualNominalVoltage;
        CommonProperties.ActiveOverVoltageLimit =
          _readEventDsiConfig.limit_percentage_swell / (float)100.0 * CommonProperties.ActualNominalVoltage;
      }
      else
      {
        // Without a DSI block the shared limits are cleared to null rather than left at old
        // values.
        CommonProperties.ActiveOverVoltageLimit = null;
        CommonProperties.ActiveUnderVoltageLimit = null;
      }
    }

    private void updateSlidingReferenceEventUI()
    {
      // Goes through the property setter so the volt-limit visibility and SlidingRef bit follow
      // the read value.
      IsSlidingReferenceUsed = _readEventSlidingReferenceConfig.enabled;
    }

    private void updateRvcEventUI()
    {
      // Limit is assigned before the trigger flag, so the trigger comparison runs last and leaves
      // RVC_Trigger matching the read flag.
      RvcLimitPercentStr = _readEventRvcConfig.limit_percentage.ToString(_formatToString, _currentCulture);
      IsRvcTriggerEnabled = _readEventRvcConfig.enabled;
    }

    private void updateWaveformDevEventUI()
    {
      WaveformDevLimitPercentStr = _readEventWaveformDevConfig.limit_percentage.ToString(_formatToString, _currentCulture);
      IsWaveformDevTriggerEnabled = _readEventWaveformDevConfig.enabled;
    }

    private void updateInrushCurrentEventUI()
    {
      // The amps value goes into the field named for percentages, the same field the inrush setter
      // compares with limit_amps.
      InrushCurrentLimitPercentStr = _readEventInrushCurrentConfig.limit_amps.ToString(_formatToString, _currentCulture);
      IsInrushCurrentTriggerEnabled = _readEventInrushCurrentConfig.enabled;
    }

    private void updateMainsSignallingEventUI()
    {
      MainsSignallingLimitPercentStr = _readEventMainsSignallingConfig.limit_percentage.ToString(_formatToString, _currentCulture);
      // Writes the read flag into the shared property through the trigger setter.
      IsMainsSignallingTriggerEnabled = _readEventMainsSignallingConfig.enabled;
    }

    #endregion Support routines

    #region Command routines

    private void ApplyCommand(object parameter)
    {
      // Does nothing while any field is invalid, matching the button's enabled rule.
      if (_isInvalid.Equals(EnumIsInvalid.NOT))
      {
        if ((_isChanged & (EnumIsChanged.DIP | EnumIsChanged.SWELL | EnumIsChanged.INTERRUPT)) != 0)
        {
          // Each send is async void and not awaited, so several PUTs can be in flight together and
          // finish in any order.
          sendDsiEventsConfig();
        }
        if ((_isChanged & EnumIsChanged.SlidingRef) != 0)
        {
          sendSlidingReferenceConfig();
        }
        // RVC, waveform, inrush and mains-signalling groups are sent only when visible and one of
        // their two changed bits is set.
        if (IsVisibleRVC
          && (_isChanged & (EnumIsChanged.RVC | EnumIsChanged.RVC_Trigger)) != 0)
        {
          sendRvcEventConfig();
        }
        if (IsVisibleWaveDev
          && (_isChanged & (EnumIsChanged.WaveformDev | EnumIsChanged.WaveformDev_Trigger)) != 0)
        {
          sendWaveformDevEventConfig();
        }
        if (IsVisibleInrushCur
          && (_isChanged & (EnumIsChanged.InrushCurrent | EnumIsChanged.InrushCurrent_Trigger)) != 0)
        {
          sendInrushCurrentEventConfig();
        }
        if (IsVisibleMSV
          && (_isChanged & (EnumIsChanged.MSV | EnumIsChanged.MSV_Trigger)) != 0)
        {
          sendMainsSignallingEventConfig();
        }
      }
    }

    private void setDefaultsCommand(object parameterNotUsedHere)
    {
      // Each send method reads this flag before its first await, so all of them build defaults
      // requests before it is reset below.
      _setEventsDefaults = true;
      // The DSI send is not gated on IsVisibleDSI here, while the other groups are; the sliding
      // reference is not reset.
      sendDsiEventsConfig();
      if (IsVisibleRVC)
      {
        sendRvcEventConfig();
      }
      if (IsVisibleWaveDev)
      {
        sendWaveformDevEventConfig();
      }
      if (IsVisibleInrushCur)
      {
        sendInrushCurrentEventConfig();
      }
      if (IsVisibleMSV)
      {
        sendMainsSignallingEventConfig();
      }
      // Reset synchronously as soon as the sends are started, not after their replies arrive.
      _setEventsDefaults = false;
    }

    private void UnloadedCommand(object parameter)
    {
    }

    // Both Dip and Swell Labels are calculated the same way.
    private string formatDipSwelTriggerLabel(float limitPercent)
    {
      // Trigger voltage is nominal times percent over 100: 230 V at 90 percent gives 207, at 110
      // percent gives 253.
      float triggerVoltage = CommonProperties.ActualNominalVoltage / (float)100.0 * limitPercent;
      float diffVolt = 0.0f;
      // At exactly 100 percent the difference stays 0 instead of being computed from the float
      // product.
      if (Math.Abs(limitPercent - 100f) > 0f) // Not every Unom value is int
      {
        // Negative below nominal: 207 minus 230 gives -23, shown as -23; 253 gives 23, shown with
        // a leading plus.
        diffVolt = triggerVoltage - CommonProperties.ActualNominalVoltage;
      }
      string returnedValue = "";
      // Limit at 230.3 V
      returnedValue = _eventTriggerAt + triggerVoltage.ToString(_formatToString, CultureInfo.CurrentCulture) + _eventTriggerUnit;
      // Unom 230 V, Limit -4 (+or-)
      returnedValue = returnedValue + "\t( " + LocalizationProvider.GetString("TXT_Unom") + " "
        + CommonProperties.ActualNominalVoltage.ToString(_formatToString, CultureInfo.CurrentCulture) + " "
        + _eventTriggerUnit + ",  " + LocalizationProvider.GetString("TXT_Limit")
        + (diffVolt > 0.0f ? " +" : " ") + diffVolt.ToString(_formatToString, CultureInfo.CurrentCulture) + _eventTriggerUnit + " )";
      // Result reads as the trigger voltage, then a tab and a bracket holding the nominal voltage
      // and the signed difference, each with the unit.
      return returnedValue;
    }

    /// <summary>
    /// Whether the expander of the given event is open.
    /// </summary>
    /// <param name="bit">Corresponding to the event being expanded (bit on) or not</param>
	  private bool CheckBit(int bit)
    {
      // Reads the stored expander bit for the given index, for example bit 1 for the swell
      // expander.
      return BitProcessing.IsSetBit(_isExpandedBits, bit);
    }

    /// <summary>
    /// Stores the expander state of the given event.
    /// </summary>
    /// <param name="bit">Corresponding to the event being expanded (bit on) or not</param>
    /// <param name="val">The new state of IsExpanded</param>
    private void SetBit(int bit, bool val)
    {
      // Updates the bit in place through the ref parameter before saving it.
      BitProcessing.SetBit(ref _isExpandedBits, bit, val);
      // The whole bit field is written to application settings on every expander change, so the
      // layout survives a restart.
      AppGlobalSettings.AppRegistryEntries.ExpanderPQEventsTab = _isExpandedBits;
    }

    #endregion Command routines
  }
}
