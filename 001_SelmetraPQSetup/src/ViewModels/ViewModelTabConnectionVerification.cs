/*
 * Polls a power-quality meter once per second over its REST connection and turns each reply into
 * display strings, units, live-chart samples, phasor geometry and connection-check results for a
 * WPF tab. It also sends the user's phase-mapping, current-polarity and auto-correct changes back
 * to the device. A DispatcherTimer tick calls getPhasesCorrection, which stores the parsed
 * ConfInputs in _readInputs and hands it to updateProperties. That method fans out to
 * processReadData, the phasor builders, processPhaseMapping and parseCorrectionEnum, which fill
 * the shared ConnectionVerification object and raise change notices by property name. User
 * commands edit that same object and send PUT requests, and the next poll reads the device state
 * back into it. Change notices from TabsCommonProperties about topology or nominal voltage refresh
 * the display properties that depend on them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Selmetra.PQSetup.Commands;
using Selmetra.PQSetup.Helpers;
using Selmetra.PQSetup.Localization;
using Selmetra.PQSetup.Models;
using System.Text.Json;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using RestApi = Selmetra.PQSetup.Models.RestApi;

namespace Selmetra.PQSetup.ViewModels
{
    /// <summary>
    /// ViewModel for the Connection Verification (was named Correction) tab
    /// </summary>
    class ViewModelTabConnectionVerification : ExtendedINotifyPropertyChanged
    {
        /// <summary>
        /// Ticks every second into updateDataReadings. It is left stopped by the constructor;
        /// IsSelectedTab, StopUpdateReadings and AutoCorrectCommand are the only places that start
        /// or stop it.
        /// </summary>
        private readonly DispatcherTimer _updateTimer;

        private TabsCommonProperties _commonProperties = null;
        /// <summary>
        /// Captured once at construction and used for most numeric formatting here, so a culture
        /// change made while the tab exists does not alter how values are printed.
        /// </summary>
        private readonly CultureInfo _cultureInfo;

        ///  Phase per param
        public int ParamCH1 => 0;
        public int ParamCH2 => 1;
        public int ParamCH3 => 2;

        private readonly Connection _connection;
        /// <summary>
        /// Last successful reply to the inputs query, or null until the first poll succeeds.
        /// updateProperties reads everything from it, and sendSuggestedData takes the device's
        /// suggested polarity and mappings from it, so auto-correct depends on at least one earlier
        /// successful poll.
        /// </summary>
        private ConfInputs _readInputs = null;

        private readonly LiveChartData _liveChartData;

        private bool _moveFocusOnEnterKey;
        private bool _isSelectedTab;

        /// <summary>
        /// Shared model for the tab: readings, display strings, units, mappings, polarity flags and
        /// correction results. Its array properties are replaced or edited by the methods below,
        /// and the view binds to them through this property.
        /// </summary>
        private ConnectionVerification _property_ConnectionVerification = null;

        public RelayCommand PhaseMappingVolt_Command { get; set; }
        public RelayCommand PhaseMappingCurr_Command { get; set; }
        public RelayCommand InvertAmpsChanged_Command { get; set; }
        public RelayCommand CurrentFlowChanged_Command { get; set; }
        public RelayCommand AutoCorrect_Command { get; set; }

        /// <summary>
        /// Builds every array and collection the poll handlers index into before the timer exists,
        /// because processReadData and the phasor builders write into them by phase index without
        /// creating them. Subscribing to the shared properties' PropertyChanged lets topology and
        /// nominal-voltage changes reach commonProperties_PropertyChanged. The timer is created
        /// last and stays stopped until the tab is selected.
        /// </summary>
        public ViewModelTabConnectionVerification(TabsCommonProperties properties, Connection connection)
        {
            _cultureInfo = CultureInfo.CurrentCulture;
            _connection = connection;
            CommonProperties = properties;
            CommonProperties.PropertyChanged += commonProperties_PropertyChanged;

            // The expander states are restored from the stored bit field.
            _isExpanderExpanded = (EnumVerificationExpander)AppGlobalSettings.AppRegistryEntries.ExpanderVerificationTab;

            // One sample per second; the live chart shows the last 600 of them.
            _liveChartData = new LiveChartData(600);
            // Created once here; the code below replaces its array properties but never replaces
            // this object.
            Property_ConnectionVerification = new ConnectionVerification(this, _cultureInfo);

            _defaultMappingLabel = GlobalConst.defaultMappingLabel;
            // The labels are copied because UpdatePhaseLabelsVolt and UpdatePhaseLabelsCurr write
            // into these arrays in place; without the copies, every edit would also change the
            // shared GlobalConst.defaultMappingLabel array that later labels are looked up from.
            _labelPhaseMappingVolt = (string[])_defaultMappingLabel.Clone();
            _labelPhaseMappingCurr = (string[])_defaultMappingLabel.Clone();

            // All three channels start with the over-voltage image but hidden;
            // updateOverOrUnderVoltageImages swaps the image per channel and shows it only while a
            // limit is crossed.
            _bitmapImageOverOrUnderVoltage = new BitmapImage[] { _bitmapImageOverVoltage, _bitmapImageOverVoltage, _bitmapImageOverVoltage };
            _visibilityOverUnderVoltageImg = new Visibility[] { Visibility.Hidden, Visibility.Hidden, Visibility.Hidden };

            _ampsAnglePhase = new double[3];
            _voltageAnglePhase = new double[3];
            // One collection per phase, index 0 to 2. The phasor builders replace these
            // collections on each poll rather than editing them, and then raise change notices by
            // name.
            _ampsVectorPhase = new PointCollection[] { new PointCollection(), new PointCollection(), new PointCollection() };
            _voltsVectorPhase = new PointCollection[] { new PointCollection(), new PointCollection(), new PointCollection() };
            _voltsVectorPhaseTriangle = new PointCollection[] { new PointCollection(), new PointCollection(), new PointCollection() };
            // A single empty collection shared by every phasor slot whose data is missing or
            // invalid. processGraphAmpsAmplitudeData compares against this exact reference to tell
            // a missing phasor from a drawn one, so it must never receive points.
            _zeroAmplitude = new PointCollection();

            // Phase-to-phase (delta) voltage phasors are drawn dashed, phase-to-neutral ones solid.
            _dashedPhasor = new DoubleCollection(new double[] { 4, 2 });
            _solidPhasor = new DoubleCollection();
            // Starts solid; processGraphVoltageAmplitudeData switches between the dashed and solid
            // arrays on each poll.
            _voltagePhasorDashArray = _solidPhasor;

            GroupSeries_Collection = new ObservableCollection<ComboBoxItemSeries>
            {
                new ComboBoxItemSeries(LocalizationProvider.GetString("VIEW_Voltage"), ENUM_GroupSeries.voltages, GlobalConst.baseUnits[(int)ENUM_ElectricParams.voltage]),
                new ComboBoxItemSeries(LocalizationProvider.GetString("VIEW_Current"), ENUM_GroupSeries.amps, GlobalConst.baseUnits[(int)ENUM_ElectricParams.current]),
                new ComboBoxItemSeries(LocalizationProvider.GetString("VIEW_ElectricalPower"), ENUM_GroupSeries.powers, GlobalConst.baseUnits[(int)ENUM_ElectricParams.activePower])
            };
            // Voltages are selected first, so NeutralPhase_IsVisible starts out Hidden until the
            // current series is chosen.
            _selectedGroupSeries = GroupSeries_Collection[0];

            // Whole-number text of the nominal voltage, for example 230.4 becomes "230".
            // processGraphVoltageAmplitudeData overwrites it when the nominal voltage is zero.
            ScalingVoltage = CommonProperties.ActualNominalVoltage.ToString("F0", _cultureInfo);

            PhaseMappingVolt_Command = new RelayCommand(PhaseMappingVoltCommand);
            PhaseMappingCurr_Command = new RelayCommand(PhaseMappingCurrCommand);
            InvertAmpsChanged_Command = new RelayCommand(InvertAmpsChangedCommand);
            CurrentFlowChanged_Command = new RelayCommand(CurrentFlowChangedCommand);
            AutoCorrect_Command = new RelayCommand(AutoCorrectCommand);

            // These two are switched off by getPhasesCorrection when the device answers the inputs
            // query with invalid_request or not_implemented.
            IsEnabled_TabConnectionVerification = true;
            Visibility_TabConnectionVerification = Visibility.Visible;
            // The phasor zone shows once a reading holds a phasor chart.
            _isVisibleLiveMeter = true;
            _isVisibleCorrection = true;
            _isVisibleLiveChart = true;

            // Polling runs while the tab is selected (IsSelectedTab).
            _updateTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            // Each tick starts one asynchronous poll; see updateDataReadings.
            _updateTimer.Tick += updateDataReadings;
        }

        public ConnectionVerification Property_ConnectionVerification
        {
            get => _property_ConnectionVerification;
            set => SetProperty(() => _property_ConnectionVerification == value,
                          () => { _property_ConnectionVerification = value; });
        }

        public TabsCommonProperties CommonProperties
        {
            get => _commonProperties;
            set => SetProperty(() => _commonProperties == value,
                          () => { _commonProperties = value; });
        }

        public Visibility Visibility_TabConnectionVerification { get; set; }
        public bool IsEnabled_TabConnectionVerification { get; set; }

        /// <summary>
        /// Each expander zone owns one bit, so the whole set fits in one int stored as
        /// ExpanderVerificationTab. For example, Live Meter and Live Chart expanded gives 1 | 8 =
        /// 9, and restoring 9 opens those two zones only.
        /// </summary>
        [Flags]
        private enum EnumVerificationExpander
        {
            None = 0,
            LiveMeter = 1 << 0,
            LivePhasor = 1 << 1,
            Correction = 1 << 2,
            LiveChart = 1 << 3,
        }

        private EnumVerificationExpander _isExpanderExpanded;

        /// <summary>
        /// Gets or sets a value indicating whether the expander of the Live Meter zone is opened or closed.
        /// </summary>
        public bool IsExpanded_LiveMeter
        {
            // Expanded when the zone's bit is set, whatever the other bits hold.
            get => (_isExpanderExpanded & EnumVerificationExpander.LiveMeter) != 0;
            set
            {
                // Setting or clearing only this zone's bit leaves the other zones alone, and the
                // whole field is written back on every change so the stored int always describes
                // all four zones.
                if (value) _isExpanderExpanded |= EnumVerificationExpander.LiveMeter;
                else _isExpanderExpanded &= ~EnumVerificationExpander.LiveMeter;

                AppGlobalSettings.AppRegistryEntries.ExpanderVerificationTab = (int)_isExpanderExpanded;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the expander of the Live Phasor zone is opened or closed.
        /// </summary>
        public bool IsExpanded_LivePhasor
        {
            // Same pattern as the Live Meter zone, using bit value 2.
            get => (_isExpanderExpanded & EnumVerificationExpander.LivePhasor) != 0;
            set
            {
                if (value) _isExpanderExpanded |= EnumVerificationExpander.LivePhasor;
                else _isExpanderExpanded &= ~EnumVerificationExpander.LivePhasor;

                AppGlobalSettings.AppRegistryEntries.ExpanderVerificationTab = (int)_isExpanderExpanded;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the expander of the Correction zone is opened or closed.
        /// </summary>
        public bool IsExpanded_Correction
        {
            // Same pattern, using bit value 4.
            get => (_isExpanderExpanded & EnumVerificationExpander.Correction) != 0;
            set
            {
                if (value) _isExpanderExpanded |= EnumVerificationExpander.Correction;
                else _isExpanderExpanded &= ~EnumVerificationExpander.Correction;

                AppGlobalSettings.AppRegistryEntries.ExpanderVerificationTab = (int)_isExpanderExpanded;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the expander of the Live Chart zone is opened or closed.
        /// </summary>
        public bool IsExpanded_LiveChart
        {
            // Same pattern, using bit value 8.
            get => (_isExpanderExpanded & EnumVerificationExpander.LiveChart) != 0;
            set
            {
                if (value) _isExpanderExpanded |= EnumVerificationExpander.LiveChart;
                else _isExpanderExpanded &= ~EnumVerificationExpander.LiveChart;
                AppGlobalSettings.AppRegistryEntries.ExpanderVerificationTab = (int)_isExpanderExpanded;
            }
        }

        private bool _isEnabled_ButtonAutoCorrect;
        /// <summary>
        /// Set by updateProperties on every successful poll, true when the device reports a mapping
        /// or polarity status other than ok.
        /// </summary>
        public bool IsEnabled_ButtonAutoCorrect
        {
            get => _isEnabled_ButtonAutoCorrect;
            set => SetProperty(() => _isEnabled_ButtonAutoCorrect == value,
                               () => _isEnabled_ButtonAutoCorrect = value);
        }

        private string[] _defaultMappingLabel;
        /// <summary>
        /// Labels for each card of the phase Mapping according to the DUT (to be compared to phase mapping values)
        /// </summary>
        private string[] _labelPhaseMappingVolt;
        /// <summary>
        /// Labels on the three voltage mapping cards. UpdatePhaseLabelsVolt rewrites the entries of
        /// this same array, so its reference does not change after construction.
        /// </summary>
        public string[] Property_LabelPhaseMappingVolt
        {
            get => _labelPhaseMappingVolt;
            set => SetProperty(() => _labelPhaseMappingVolt == value,
                          () => _labelPhaseMappingVolt = value);
        }

        /// <summary>
        /// Labels for each card of the phase Mapping according to the DUT (to be compared to phase mapping values)
        /// </summary>
        private string[] _labelPhaseMappingCurr;
        public string[] Property_LabelPhaseMappingCurr
        {
            get => _labelPhaseMappingCurr;
            set => SetProperty(() => _labelPhaseMappingCurr == value,
                          () => _labelPhaseMappingCurr = value);
        }


        private bool _IsChecked_MappingVolt1;
        /// <summary>
        /// Checked states of the voltage mapping cards. ClearIsCheckedVolt resets all three after a
        /// swap, and also when the user starts a selection on the current cards instead.
        /// </summary>
        public bool IsChecked_MappingVolt1
        {
            get => _IsChecked_MappingVolt1;
            set => SetProperty(() => _IsChecked_MappingVolt1 == value,
                          () => _IsChecked_MappingVolt1 = value);
        }

        private bool _IsChecked_MappingVolt2;
        public bool IsChecked_MappingVolt2
        {
            get => _IsChecked_MappingVolt2;
            set => SetProperty(() => _IsChecked_MappingVolt2 == value,
                          () => _IsChecked_MappingVolt2 = value);
        }

        private bool _IsChecked_MappingVolt3;
        public bool IsChecked_MappingVolt3
        {
            get => _IsChecked_MappingVolt3;
            set => SetProperty(() => _IsChecked_MappingVolt3 == value,
                          () => _IsChecked_MappingVolt3 = value);
        }

        private bool _IsChecked_MappingCurr1;
        public bool IsChecked_MappingCurr1
        {
            get => _IsChecked_MappingCurr1;
            set => SetProperty(() => _IsChecked_MappingCurr1 == value,
                          () => _IsChecked_MappingCurr1 = value);
        }

        private bool _IsChecked_MappingCurr2;
        public bool IsChecked_MappingCurr2
        {
            get => _IsChecked_MappingCurr2;
            set => SetProperty(() => _IsChecked_MappingCurr2 == value,
                          () => _IsChecked_MappingCurr2 = value);
        }

        private bool _IsChecked_MappingCurr3;
        public bool IsChecked_MappingCurr3
        {
            get => _IsChecked_MappingCurr3;
            set => SetProperty(() => _IsChecked_MappingCurr3 == value,
                          () => _IsChecked_MappingCurr3 = value);
        }

        /// <summary>
        /// Loaded once from application resources and shared by all instances; the per-channel
        /// array only points at one of these two images.
        /// </summary>
        private static readonly BitmapImage _bitmapImageOverVoltage = new BitmapImage(new Uri("pack://application:,,,/PQSetup;component/Images/Connection/OverVoltage.png", UriKind.Absolute));
        private static readonly BitmapImage _bitmapImageUnderVoltage = new BitmapImage(new Uri("pack://application:,,,/PQSetup;component/Images/Connection/UnderVoltage.png", UriKind.Absolute));
        private readonly BitmapImage[] _bitmapImageOverOrUnderVoltage;
        private readonly Visibility[] _visibilityOverUnderVoltageImg;

        /// <summary>
        /// These bindings read the arrays directly, so their change notices come only from
        /// updateOverOrUnderVoltageImages and ResetUnderOverVoltageImgVisibility.
        /// </summary>
        public BitmapImage BitmapImageOverOrUnderVoltageCh1 => _bitmapImageOverOrUnderVoltage[0];
        public BitmapImage BitmapImageOverOrUnderVoltageCh2 => _bitmapImageOverOrUnderVoltage[1];
        public BitmapImage BitmapImageOverOrUnderVoltageCh3 => _bitmapImageOverOrUnderVoltage[2];
        public Visibility VisibilityOverUnderVoltageImgCh1 => _visibilityOverUnderVoltageImg[0];
        public Visibility VisibilityOverUnderVoltageImgCh2 => _visibilityOverUnderVoltageImg[1];
        public Visibility VisibilityOverUnderVoltageImgCh3 => _visibilityOverUnderVoltageImg[2];

        private bool _isVisibleLiveMeter;
        public bool IsVisibleLiveMeter
        {
            get => _isVisibleLiveMeter;
            set => SetProperty(() => _isVisibleLiveMeter == value,
                          () => _isVisibleLiveMeter = value);
        }

        private bool _isVisibleLivePhasor;
        /// <summary>
        /// False until a poll arrives; updateProperties sets it to match whether the reply holds a
        /// phasor chart.
        /// </summary>
        public bool IsVisibleLivePhasor
        {
            get => _isVisibleLivePhasor;
            set => SetProperty(() => _isVisibleLivePhasor == value,
                          () => _isVisibleLivePhasor = value);
        }

        private bool _isVisibleCorrection;
        public bool IsVisibleCorrection
        {
            get => _isVisibleCorrection;
            set => SetProperty(() => _isVisibleCorrection == value,
                          () => _isVisibleCorrection = value);
        }

        private bool _isVisibleLiveChart;
        public bool IsVisibleLiveChart
        {
            get => _isVisibleLiveChart;
            set => SetProperty(() => _isVisibleLiveChart == value,
                          () => _isVisibleLiveChart = value);
        }


        /// <summary>
        /// Hidden for the multi-phase topologies listed below, and visible for the others or when
        /// the topology key is missing or cannot be parsed.
        /// </summary>
        public Visibility Visibility_SinglePhaseResultLegend
        {
            get
            {

                Visibility visible_Legend = Visibility.Visible;

                // Enum.TryParse also accepts numeric strings and undefined numbers, so IsDefined
                // is checked as well before the switch.
                if (Enum.TryParse(CommonProperties.SelectedTopologyKey, out ENUM_TopologyConf topologyParse) && Enum.IsDefined(typeof(ENUM_TopologyConf), topologyParse))
                {
                    switch (topologyParse)
                    {
                        case ENUM_TopologyConf.single_phase_it:
                        case ENUM_TopologyConf.wye:
                        case ENUM_TopologyConf.wye_it:
                        case ENUM_TopologyConf.delta:
                        case ENUM_TopologyConf.two_element:
                        case ENUM_TopologyConf.open_delta:
                        case ENUM_TopologyConf.high_leg_delta:
                            visible_Legend = Visibility.Hidden;
                            break;
                    }
                }
                return visible_Legend;
            }
        }

        /// <summary>
        /// The complement of Visibility_SinglePhaseResultLegend for the single-channel and balanced
        /// topologies, which hide the per-phase legend. An unknown key leaves both legends visible.
        /// </summary>
        public Visibility Visibility_PhasesResultLegend
        {
            get
            {
                Visibility visible_Legend = Visibility.Visible;

                if (Enum.TryParse(CommonProperties.SelectedTopologyKey, out ENUM_TopologyConf topologyParse) && Enum.IsDefined(typeof(ENUM_TopologyConf), topologyParse))
                {
                    switch (topologyParse)
                    {
                        case ENUM_TopologyConf.single:
                        case ENUM_TopologyConf.split_single_phase:
                        case ENUM_TopologyConf.wye_balanced:
                        case ENUM_TopologyConf.delta_balanced:
                            visible_Legend = Visibility.Hidden;
                            break;
                    }
                }
                return visible_Legend;
            }
        }

        #region For Phasor Diagram Chart

        public ObservableCollection<ComboBoxItemSeries> GroupSeries_Collection { get; set; }
        private ComboBoxItemSeries _selectedGroupSeries;
        public ComboBoxItemSeries SelectedGroupSeries
        {
            get => _selectedGroupSeries;
            set
            {
                // NeutralPhase_IsVisible depends on the selected series, so its change notice is
                // raised here too.
                if (_selectedGroupSeries != value)
                {
                    _selectedGroupSeries = value;
                    RaisePropertyChanged("SelectedGroupSeries");
                    RaisePropertyChanged("NeutralPhase_IsVisible");
                }
            }
        }

        public LiveChartData TagChartData { get => _liveChartData; }
        private string _xLabel;
        public string XLabel
        {
            get => _xLabel;
            set => SetProperty(() => _xLabel == value,
                          () => _xLabel = value);
        }

        /// <summary>
        /// Each read returns the current local time. Raising a change notice for this name makes
        /// bound elements read it again, which is how processReadData and IsSelectedTab signal that
        /// chart data was pushed or cleared.
        /// </summary>
        public string ChartData { get => DateTime.Now.ToLongTimeString(); }

        /// <summary>
        /// Only the current series can show the neutral channel, and then it follows the shared
        /// VisibilityChannelN; voltages and powers always hide it.
        /// </summary>
        public Visibility NeutralPhase_IsVisible
        {
            get
            {
                if (SelectedGroupSeries.Series.Equals(ENUM_GroupSeries.amps))
                {
                    return CommonProperties.VisibilityChannelN;
                }
                return Visibility.Hidden;
            }
        }

        // live
        private readonly double[] _ampsAnglePhase; // index 0=A / index 1=B / index 2=C
        private readonly double[] _voltageAnglePhase; // index 0=A / index 1=B / index 2=C

        /// <summary>
        /// processGraphAngleData writes the arrays directly and raises these names afterwards; the
        /// setters serve bindings only. Values are rotation angles, not the raw device angles.
        /// </summary>
        public double AmpsAnglePhase1
        {
            get => _ampsAnglePhase[0];
            set => SetProperty(() => _ampsAnglePhase[0].Equals(value),
                          () => _ampsAnglePhase[0] = value);
        }

        public double AmpsAnglePhase2
        {
            get => _ampsAnglePhase[1];
            set => SetProperty(() => _ampsAnglePhase[1].Equals(value),
                          () => _ampsAnglePhase[1] = value);
        }

        public double AmpsAnglePhase3
        {
            get => _ampsAnglePhase[2];
            set => SetProperty(() => _ampsAnglePhase[2].Equals(value),
                          () => _ampsAnglePhase[2] = value);
        }

        public double VoltageAnglePhase1
        {
            get => _voltageAnglePhase[0];
            set => SetProperty(() => _voltageAnglePhase[0].Equals(value),
                          () => _voltageAnglePhase[0] = value);
        }

        public double VoltageAnglePhase2
        {
            get => _voltageAnglePhase[1];
            set => SetProperty(() => _voltageAnglePhase[1].Equals(value),
                          () => _voltageAnglePhase[1] = value);
        }

        public double VoltageAnglePhase3
        {
            get => _voltageAnglePhase[2];
            set => SetProperty(() => _voltageAnglePhase[2].Equals(value),
                          () => _voltageAnglePhase[2] = value);
        }

        private readonly PointCollection[] _ampsVectorPhase; // index 0=A / index 1=B / index 2=C
        private readonly PointCollection[] _voltsVectorPhase; // index 0=A / index 1=B / index 2=C
        private readonly PointCollection[] _voltsVectorPhaseTriangle; // index 0=A / index 1=B / index 2=C
        private PointCollection _zeroAmplitude;

        /// <summary>
        /// A current phasor is one polyline holding shaft and arrowhead, while a voltage phasor is
        /// split into VoltsVectorPhase for the shaft and VoltsVectorTrianglePhase for the
        /// arrowhead.
        /// </summary>
        public PointCollection AmpsVectorPhase1
        {
            get => _ampsVectorPhase[0];
            set => SetProperty(() => _ampsVectorPhase[0] == value,
                          () => _ampsVectorPhase[0] = value);
        }

        public PointCollection AmpsVectorPhase2
        {
            get => _ampsVectorPhase[1];
            set => SetProperty(() => _ampsVectorPhase[1] == value,
                          () => _ampsVectorPhase[1] = value);
        }

        public PointCollection AmpsVectorPhase3
        {
            get => _ampsVectorPhase[2];
            set => SetProperty(() => _ampsVectorPhase[2] == value,
                          () => _ampsVectorPhase[2] = value);
        }

        public PointCollection VoltsVectorPhase1
        {
            get => _voltsVectorPhase[0];
            set => SetProperty(() => _voltsVectorPhase[0] == value,
                          () => _voltsVectorPhase[0] = value);
        }

        public PointCollection VoltsVectorPhase2
        {
            get => _voltsVectorPhase[1];
            set => SetProperty(() => _voltsVectorPhase[1] == value,
                          () => _voltsVectorPhase[1] = value);
        }

        public PointCollection VoltsVectorPhase3
        {
            get => _voltsVectorPhase[2];
            set => SetProperty(() => _voltsVectorPhase[2] == value,
                          () => _voltsVectorPhase[2] = value);
        }

        public PointCollection VoltsVectorTrianglePhase1
        {
            get => _voltsVectorPhaseTriangle[0];
            set => SetProperty(() => _voltsVectorPhaseTriangle[0] == value,
                          () => _voltsVectorPhaseTriangle[0] = value);
        }

        public PointCollection VoltsVectorTrianglePhase2
        {
            get => _voltsVectorPhaseTriangle[1];
            set => SetProperty(() => _voltsVectorPhaseTriangle[1] == value,
                          () => _voltsVectorPhaseTriangle[1] = value);
        }

        public PointCollection VoltsVectorTrianglePhase3
        {
            get => _voltsVectorPhaseTriangle[2];
            set => SetProperty(() => _voltsVectorPhaseTriangle[2] == value,
                          () => _voltsVectorPhaseTriangle[2] = value);
        }

        private DoubleCollection _voltagePhasorDashArray;

        public DoubleCollection VoltagePhasorDashArray
        {
            get => _voltagePhasorDashArray;
            set => SetProperty(() => _voltagePhasorDashArray == value,
                          () => _voltagePhasorDashArray = value);
        }

        private readonly DoubleCollection _dashedPhasor;
        private readonly DoubleCollection _solidPhasor;

        private string _graphScalingVoltage;

        /// <summary>
        /// Text for the voltage scale of the phasor chart, taken from the nominal voltage or, when
        /// that is zero, from getAutoScalingNominalVoltage.
        /// </summary>
        public string ScalingVoltage
        {
            get => _graphScalingVoltage;
            set => SetProperty(() => _graphScalingVoltage == value,
                          () => _graphScalingVoltage = value);
        }

        private string _graphScalingVoltageUnit;

        public string ScalingVoltageUnit
        {
            get => _graphScalingVoltageUnit;
            set => SetProperty(() => _graphScalingVoltageUnit == value,
                          () => _graphScalingVoltageUnit = value);
        }

        private string _graphScalingAmps;

        /// <summary>
        /// Text for the current scale, written by processGraphAmpsAmplitudeData with one to three
        /// decimals depending on its size.
        /// </summary>
        public string ScalingAmps
        {
            get => _graphScalingAmps;
            set => SetProperty(() => _graphScalingAmps == value,
                          () => _graphScalingAmps = value);
        }

        private string _graphScalingAmpsUnit;

        public string ScalingAmpsUnit
        {
            get => _graphScalingAmpsUnit;
            set => SetProperty(() => _graphScalingAmpsUnit == value,
                          () => _graphScalingAmpsUnit = value);
        }

        private Brush _voltageScalingColor;
        /// <summary>
        /// Red together with BlinkingVoltageScaling while the largest voltage phasor exceeds the
        /// overload length, black otherwise.
        /// </summary>
        public Brush VoltageScalingColor
        {
            get => _voltageScalingColor;
            set => SetProperty(() => _voltageScalingColor == value,
                          () => _voltageScalingColor = value);
        }

        /// <summary>
        /// Gray for the split single-phase, two-element, wye IT and delta topologies, black for all
        /// others and for a key that does not parse to a defined value.
        /// </summary>
        public Brush PowerColor
        {
            get
            {
                Brush powerColor = Brushes.Black;
                if (Enum.TryParse(CommonProperties.SelectedTopologyKey, out ENUM_TopologyConf topologyParse) && Enum.IsDefined(typeof(ENUM_TopologyConf), topologyParse))
                    if (topologyParse == ENUM_TopologyConf.split_single_phase || topologyParse == ENUM_TopologyConf.two_element ||
                        topologyParse == ENUM_TopologyConf.wye_it || topologyParse == ENUM_TopologyConf.delta)
                        powerColor = Brushes.Gray;

                return powerColor;
            }
        }
        #endregion

        private bool _blinkingVoltageScaling;
        public bool BlinkingVoltageScaling
        {
            get => _blinkingVoltageScaling;
            set => SetProperty(() => _blinkingVoltageScaling == value,
                          () => _blinkingVoltageScaling = value);
        }

        /// <summary>
        /// Selecting the tab always starts polling. Leaving it stops polling or clears the chart
        /// only when the matching user settings ask for it, so by default reading can continue in
        /// the background.
        /// </summary>
        public bool IsSelectedTab
        {
            get => _isSelectedTab;
            set
            {
                if (value)
                {
                    _updateTimer.Start();
                }
                else
                {
                    if (AppGlobalSettings.AppRegistryEntries.ConVerifOnLeaveTabStopReading)
                    {
                        _updateTimer.Stop();
                    }
                    if (AppGlobalSettings.AppRegistryEntries.ConVerifOnLeaveTabClearLiveChart)
                    {
                        _liveChartData.Clear();
                        // The chart buffer was emptied, so bound chart elements are told to read
                        // it again.
                        RaisePropertyChanged("ChartData");
                    }
                }
                // Enter-key focus moves only while this tab is the selected one.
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
        /// Stops polling regardless of the leave-tab settings; the next selection of the tab starts
        /// it again.
        /// </summary>
        public void StopUpdateReadings()
        {
            _updateTimer.Stop();
        }

        /// <summary>
        /// Each card shows the default label at the index its channel is mapped to. For example, a
        /// voltage mapping of [1, 0, 2] gives labels [L1, L0, L2], where Ln is entry n of
        /// _defaultMappingLabel.
        /// </summary>
        public void UpdatePhaseLabelsVolt()
        {
            // A channel without a mapping gets no label. These labels assume that every mapped
            // entry has a value within _defaultMappingLabel.
            Property_LabelPhaseMappingVolt[0] = (Property_ConnectionVerification.PhaseMappingVolt[0].HasValue ? _defaultMappingLabel[Property_ConnectionVerification.PhaseMappingVolt[0].Value] : string.Empty);
            Property_LabelPhaseMappingVolt[1] = (Property_ConnectionVerification.PhaseMappingVolt[1].HasValue ? _defaultMappingLabel[Property_ConnectionVerification.PhaseMappingVolt[1].Value] : string.Empty);
            Property_LabelPhaseMappingVolt[2] = (Property_ConnectionVerification.PhaseMappingVolt[2].HasValue ? _defaultMappingLabel[Property_ConnectionVerification.PhaseMappingVolt[2].Value] : string.Empty);
            // The array was edited in place, so its reference is unchanged and SetProperty would
            // see no change; the notice is raised by name instead.
            RaisePropertyChanged("Property_LabelPhaseMappingVolt");
        }
        public void UpdatePhaseLabelsCurr()
        {

            Property_LabelPhaseMappingCurr[0] = (Property_ConnectionVerification.PhaseMappingCurr[0].HasValue ? _defaultMappingLabel[Property_ConnectionVerification.PhaseMappingCurr[0].Value] : string.Empty);
            Property_LabelPhaseMappingCurr[1] = (Property_ConnectionVerification.PhaseMappingCurr[1].HasValue ? _defaultMappingLabel[Property_ConnectionVerification.PhaseMappingCurr[1].Value] : string.Empty);
            Property_LabelPhaseMappingCurr[2] = (Property_ConnectionVerification.PhaseMappingCurr[2].HasValue ? _defaultMappingLabel[Property_ConnectionVerification.PhaseMappingCurr[2].Value] : string.Empty);
            // Same as for voltage: in-place edit, so the notice is raised by name.
            RaisePropertyChanged("Property_LabelPhaseMappingCurr");
        }

        /// <summary>
        /// method to get Phases reading of energy flow : angle, calculation, power, etc .
        /// </summary>
        private async void getPhasesCorrection(string energyFlow)
        {
            // No request is sent while connections are disabled, so the tab keeps showing its last
            // values.
            if (AppGlobalSettings.DisabledConnection)
            {
                return;
            }
            // A flow of none asks for nothing, so the poll is skipped.
            if (energyFlow.Equals(ENUM_EnergyFlow.none.ToString())) return;

            try
            {
                // async void method called from the timer tick: the await resumes on the
                // dispatcher thread, so updateProperties can touch bound properties directly, and
                // every exception must be caught in this method because no caller can observe it.
                ConnectionCommandResult result = await _connection.SendCommand("config/inputs?energy_flow=" + energyFlow,
                                                                               ENUM_HttpMethod.GET, null, ENUM_ContentType.JSON);
                if (result.Success)
                {
                    // Only a successful reply replaces _readInputs; a failed poll keeps the
                    // previous reply for sendSuggestedData.
                    _readInputs = JsonSerializer.Deserialize<ConfInputs>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                    updateProperties();
                }
                else
                {
                    ErrorMessage err = JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                    // These two error codes make the tab disabled and collapsed without showing a
                    // message; any other error code is shown once, with retry disabled. The timer
                    // is not stopped by either path.
                    if (err.error_code.Equals("invalid_request") || err.error_code.Equals("not_implemented"))
                    {
                        IsEnabled_TabConnectionVerification = false;
                        Visibility_TabConnectionVerification = Visibility.Collapsed;
                        RaisePropertyChanged("IsEnabled_TabConnectionVerification");
                        RaisePropertyChanged("Visibility_TabConnectionVerification");
                    }
                    else
                        Messages.Show(err, "WCAP_GetCorrectionConfig", false, result.FormatedJsonReturnedContent);

                }
            }
            catch (Exception ex)
            {
                // Network or JSON failures are reported without retry; the next tick tries again.
                Messages.Show(ex, "WCAP_GetCorrectionConfig", false);
            }
        }

        /// <summary>
        /// method to change amps polarity reverse or normal
        /// </summary>
        private async void sendInvertAmpsCmd(int phaseIndex)
        {
            // Nothing is sent while connections are disabled.
            if (AppGlobalSettings.DisabledConnection)
            {
                return;
            }
            try
            {
                // The body carries the polarity of every channel, not only the one that changed,
                // with null kept for channels that have no value, so the device receives the full
                // list in channel order.
                ConfAmpPolarity ampsPolarity = new ConfAmpPolarity
                {
                    amp_polarity = new AmpPolarityData { inverted = new List<bool?>() }
                };
                for (int i = 0; i < Property_ConnectionVerification.InvertAmps.Length; i++)
                {
                    if (Property_ConnectionVerification.InvertAmps[i].HasValue)
                        ampsPolarity.amp_polarity.inverted.Add(Property_ConnectionVerification.InvertAmps[i].Value);
                    else
                        ampsPolarity.amp_polarity.inverted.Add(null);
                }

                string jsonBody = JsonSerializer.Serialize(ampsPolarity);

                bool trySendCmd = true;
                // Messages.Show is called with retry enabled and its result decides whether to
                // send again, so the loop runs until success or until the user declines.
                while (trySendCmd)
                {
                    ConnectionCommandResult result = await _connection.SendCommand("config/inputs/amp_polarity",
                                                                                   ENUM_HttpMethod.PUT, jsonBody, ENUM_ContentType.JSON);
                    if (result.Success)
                        trySendCmd = false;
                    else
                    {
                        ErrorMessage err = JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                        trySendCmd = Messages.Show(err, "WCAP_AmpsPolarityChange", true, result.FormatedJsonReturnedContent);
                        if (trySendCmd == false)
                        {
                            // When the user gives up, the toggled channel is flipped back so the
                            // screen matches the device again; a null entry stays null.
                            Property_ConnectionVerification.InvertAmps[phaseIndex] = !Property_ConnectionVerification.InvertAmps[phaseIndex];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.Show(ex, "WCAP_AmpsPolarityChange", false);
            }
        }

        /// <summary>
        /// method to change the phase mapping
        /// </summary>
        private async void sendPhaseMappingCmd()
        {
            // Nothing is sent while connections are disabled.
            if (AppGlobalSettings.DisabledConnection)
            {
                return;
            }
            try
            {
                // Both mappings are sent in one request. The current map is always filled, while
                // the voltage map is filled only when voltage channels are visible and is
                // otherwise not set here.
                ConfMapping phaseMapping = new ConfMapping
                {
                    mapping = new VoltAmpIndiceLists()
                };

                phaseMapping.mapping.amp_phase_map = new List<int?>();

                if (CommonProperties.IsVisibleVoltage)
                {
                    phaseMapping.mapping.voltage_phase_map = new List<int?>();
                    for (int i = 0; i < Property_ConnectionVerification.PhaseMappingVolt.Length; i++)
                    {
                        if (Property_ConnectionVerification.PhaseMappingVolt[i].HasValue)
                            phaseMapping.mapping.voltage_phase_map.Add(Property_ConnectionVerification.PhaseMappingVolt[i].Value);
                        else
                            phaseMapping.mapping.voltage_phase_map.Add(null);
                    }
                }
                // Null entries are kept so that each position in the list still matches its
                // channel.
                for (int i = 0; i < Property_ConnectionVerification.PhaseMappingCurr.Length; i++)
                {
                    if (Property_ConnectionVerification.PhaseMappingCurr[i].HasValue)
                        phaseMapping.mapping.amp_phase_map.Add(Property_ConnectionVerification.PhaseMappingCurr[i].Value);
                    else
                        phaseMapping.mapping.amp_phase_map.Add(null);
                }
                string jsonBody = JsonSerializer.Serialize(phaseMapping);

                bool trySendCmd = true;
                // Retries follow the user's answer to each error message. Nothing is reverted
                // locally when the user gives up; the next poll reads the device mapping back
                // through processPhaseMapping.
                while (trySendCmd)
                {
                    ConnectionCommandResult result = await _connection.SendCommand("config/inputs/mapping",
                                                                                   ENUM_HttpMethod.PUT, jsonBody, ENUM_ContentType.JSON);
                    if (result.Success)
                        trySendCmd = false;
                    else
                    {
                        ErrorMessage err = JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                        trySendCmd = Messages.Show(err, "WCAP_PhasesMappingChange", true, result.FormatedJsonReturnedContent);
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.Show(ex, "WCAP_PhasesMappingChange", false);
            }
        }

        /// <summary>
        /// method to send autocorrect
        /// </summary>
        private async void sendSuggestedData()
        {
            // Nothing is sent while connections are disabled.
            if (AppGlobalSettings.DisabledConnection)
            {
                return;
            }
            try
            {
                ConfAmpPolarity ampsPolarity = new ConfAmpPolarity
                {
                    amp_polarity = new AmpPolarityData { inverted = new List<bool?>() }
                };
                // The suggestion lists are sent as the device gave them. Without a prior
                // successful poll, _readInputs is null and the exception ends up in the catch
                // below.
                ampsPolarity.amp_polarity.inverted = _readInputs.correction.amp_polarity_suggestion;

                string jsonBody = JsonSerializer.Serialize(ampsPolarity);

                bool trySendCmd = true;
                while (trySendCmd)
                {

                    // Polarity is applied first and the mapping only after it succeeds. A retry
                    // resends both.
                    ConnectionCommandResult result = await _connection.SendCommand("config/inputs/amp_polarity",
                                                                                   ENUM_HttpMethod.PUT, jsonBody, ENUM_ContentType.JSON);
                    if (result.Success)
                    {
                        // The mapping is built only after the polarity request succeeds, so a
                        // failed polarity change never sends a mapping.
                        ConfMapping phaseMapping = new ConfMapping
                        {
                            mapping = new VoltAmpIndiceLists()
                        };

                        // The voltage suggestion is included only when voltage channels are
                        // visible, in the same way as sendPhaseMappingCmd.
                        if (CommonProperties.IsVisibleVoltage)
                        {
                            phaseMapping.mapping.voltage_phase_map = new List<int?>();
                            phaseMapping.mapping.voltage_phase_map = _readInputs.correction.voltage_phase_map_suggestion;
                        }
                        phaseMapping.mapping.amp_phase_map = new List<int?>();
                        phaseMapping.mapping.amp_phase_map = _readInputs.correction.amp_phase_map_suggestion;
                        string jsonMappingBody = JsonSerializer.Serialize(phaseMapping);
                        ConnectionCommandResult resultChangeMapping = await _connection.SendCommand("config/inputs/mapping",
                                                                                                    ENUM_HttpMethod.PUT, jsonMappingBody, ENUM_ContentType.JSON);
                        // Only success of both requests ends the loop; a failed mapping loops back
                        // and also resends the polarity body.
                        if (resultChangeMapping.Success)
                            trySendCmd = false;
                        else
                        {
                            ErrorMessage err = JsonSerializer.Deserialize<ErrorMessage>(resultChangeMapping.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                            trySendCmd = Messages.Show(err, "WCAP_Autocerrecting", true, resultChangeMapping.FormatedJsonReturnedContent);
                        }
                    }
                    else
                    {
                        ErrorMessage err = JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
                        trySendCmd = Messages.Show(err, "WCAP_Autocerrecting", true, result.FormatedJsonReturnedContent);
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.Show(ex, "WCAP_Autocerrecting", false);
            }
        }


        /// <summary>
        /// set the right values, the right display value/unit, the different limit values on on
        /// </summary>
        /// <param name="readParameters">object that represent a read register</param>
        /// <param name="electricParams">voltage/ampere/power</param>
        private void processReadData(ChannelReadings[] readParameters, ENUM_ElectricParams electricParams)
        {
            // A null or empty reading array changes nothing, and the previous display values stay
            // on screen.
            int nbValues = readParameters?.Length ?? 0;
            if (nbValues > 0)
            {
                string[] unitValue = new string[nbValues];
                float?[] rawValue = new float?[nbValues];
                string[] stringValue = new string[nbValues];
                // One pass per channel fills three parallel arrays: the raw number, the formatted
                // text and the unit text including its prefix.
                for (int i = 0; i < nbValues; i++)
                {
                    //if there is something
                    if (readParameters?[i] != null)
                    {
                        rawValue[i] = readParameters[i].value;

                        // The prefix is cut to whole steps of three by integer division, which
                        // truncates toward zero: 3 and 4 give 1, -3 and -4 give -1, and 2 gives 0.
                        int valuePrefix = readParameters[i].prefix / 3;
                        if (readParameters[i].value.HasValue)
                        {
                            double prefixedValue = 0;
                            if (rawValue[i] != null)
                            {
                                // Scales by 1000 to the power of minus the step count. For
                                // example, value 12340 with prefix 3 gives step 1 and 12340 ×
                                // 0.001 = 12.34, printed as "12.34" with prefixed_precision 2
                                // (using the captured culture's decimal separator).
                                prefixedValue = (float)rawValue[i] * Math.Pow(1000, -valuePrefix);
                            }
                            stringValue[i] = prefixedValue.ToString("F" + readParameters[i].prefixed_precision, _cultureInfo);
                        }
                        else if (readParameters[i].value_null.ToUpper().Equals(GlobalConst.Text_NAN))
                        {
                            // Without a value, a NaN marker is shown as dashes and any other
                            // marker text is shown as it is.
                            stringValue[i] = GlobalConst.DashesInsteadNaN;
                        }
                        else stringValue[i] = readParameters[i].value_null;

                        // Missing values are charted as 0, so the live chart keeps one sample per
                        // channel per poll.
                        float valueGraph = rawValue[i].HasValue ? (float)rawValue[i] : 0;

                        string tmpUnitValue;
                        switch (electricParams)
                        {
                            case ENUM_ElectricParams.voltage:
                                // Channel i is pushed as phase i, so index order must match the
                                // phase enum, and voltages also update that channel's over/under
                                // indicator.
                                _liveChartData.PushVoltages(valueGraph, (ENUM_Phase)i);
                                updateOverOrUnderVoltageImages(valueGraph, i);
                                tmpUnitValue = Localization.LocalizationProvider.GetString("TXT_V");
                                break;
                            case ENUM_ElectricParams.current:
                                _liveChartData.PushAmps(valueGraph, (ENUM_Phase)i);
                                tmpUnitValue = Localization.LocalizationProvider.GetString("TXT_A");
                                break;
                            case ENUM_ElectricParams.activePower:
                                _liveChartData.PushPowers(valueGraph, (ENUM_Phase)i);
                                tmpUnitValue = Localization.LocalizationProvider.GetString("TXT_W");
                                break;
                            case ENUM_ElectricParams.voltHarm:
                                tmpUnitValue = Localization.LocalizationProvider.GetString("TXT_V");
                                break;
                            // The angle readings also fall through to here and take their unit
                            // from GlobalConst.baseUnits at the enum's index.
                            default: //reactivePower, apparentPower and frequency
                                tmpUnitValue = GlobalConst.baseUnits[(int)electricParams];
                                break;
                        }
                        // With step 0 the unit stays bare. Step -1 takes decPrefixes[0] and step 2
                        // takes incPrefixes[1], so each table is read at one less than the step's
                        // magnitude.
                        switch (Math.Sign(valuePrefix))
                        {
                            case 0:
                                unitValue[i] = tmpUnitValue;
                                break;
                            case -1:
                                unitValue[i] = GlobalConst.decPrefixes[-valuePrefix - 1] + tmpUnitValue;
                                break;
                            case 1:
                                unitValue[i] = GlobalConst.incPrefixes[valuePrefix - 1] + tmpUnitValue;
                                break;
                        }
                    }
                    else
                    {
                        // An empty slot in the array leaves raw value, text and unit all null for
                        // that channel.
                        rawValue[i] = null;
                        if (readParameters?[i] != null)
                        {
                            stringValue[i] = readParameters[i].value_null;
                        }
                        else
                        {
                            stringValue[i] = null;
                        }
                    }
                }
                // Whole arrays are assigned rather than edited. The three charted kinds also raise
                // ChartData so the chart picks up the samples just pushed; harmonics and angles
                // are not charted.
                switch (electricParams)
                {
                    case ENUM_ElectricParams.voltage:
                        Property_ConnectionVerification.Volt = rawValue;
                        Property_ConnectionVerification.DisplayVolt = stringValue;
                        Property_ConnectionVerification.UnitVolt = unitValue;
                        RaisePropertyChanged("ChartData");
                        break;
                    case ENUM_ElectricParams.current:
                        Property_ConnectionVerification.Curr = rawValue;
                        Property_ConnectionVerification.DisplayCurr = stringValue;
                        Property_ConnectionVerification.UnitCurr = unitValue;
                        RaisePropertyChanged("ChartData");
                        break;
                    case ENUM_ElectricParams.activePower:
                        Property_ConnectionVerification.Pow = rawValue;
                        Property_ConnectionVerification.DisplayPow = stringValue;
                        Property_ConnectionVerification.UnitPow = unitValue;
                        RaisePropertyChanged("ChartData");
                        break;
                    case ENUM_ElectricParams.voltHarm:
                        Property_ConnectionVerification.DisplayVoltsHarm1 = stringValue;
                        Property_ConnectionVerification.UnitVoltsHarm = unitValue;
                        break;
                    case ENUM_ElectricParams.voltAngle:
                        Property_ConnectionVerification.DisplayVoltsAngle = stringValue;
                        break;
                    case ENUM_ElectricParams.ampsHarm:
                        Property_ConnectionVerification.DisplayAmpsHarm1 = stringValue;
                        Property_ConnectionVerification.UnitAmpsHarm = unitValue;
                        break;
                    case ENUM_ElectricParams.ampsAngle:
                        Property_ConnectionVerification.DisplayAmpsAngle = stringValue;
                        break;
                }
            }
        }


        /// <summary>
        /// Updates current channel over/under voltage indication
        /// </summary>
        /// <param name="voltageValue">voltage value that can generate 'over' or 'under' indications</param>
        /// <param name="channelIndex">channel on which the images are updated</param>
        private void updateOverOrUnderVoltageImages(float voltageValue, int channelIndex)
        {
            // Only channels 0 to 2 have indicators; higher indices are ignored.
            if (channelIndex > 2)
            {
                return;
            }

            // Without both limits, no indicator is shown. A value exactly on a limit counts as in
            // range, so with limits 253 and 207, 260 shows over, 200 shows under and 253 shows
            // nothing.
            if (!(CommonProperties.ActiveOverVoltageLimit.HasValue && CommonProperties.ActiveUnderVoltageLimit.HasValue))
                _visibilityOverUnderVoltageImg[channelIndex] = Visibility.Hidden;

            else if (voltageValue > CommonProperties.ActiveOverVoltageLimit)
            {
                _bitmapImageOverOrUnderVoltage[channelIndex] = _bitmapImageOverVoltage;
                _visibilityOverUnderVoltageImg[channelIndex] = Visibility.Visible;
            }
            else if (voltageValue < CommonProperties.ActiveUnderVoltageLimit)
            {
                _bitmapImageOverOrUnderVoltage[channelIndex] = _bitmapImageUnderVoltage;
                _visibilityOverUnderVoltageImg[channelIndex] = Visibility.Visible;
            }
            else
            {
                _visibilityOverUnderVoltageImg[channelIndex] = Visibility.Hidden;
            }
            // Only the touched channel's two bindings are notified.
            switch (channelIndex)
            {
                case 0:
                    RaisePropertyChanged("BitmapImageOverOrUnderVoltageCh1");
                    RaisePropertyChanged("VisibilityOverUnderVoltageImgCh1");
                    break;
                case 1:
                    RaisePropertyChanged("BitmapImageOverOrUnderVoltageCh2");
                    RaisePropertyChanged("VisibilityOverUnderVoltageImgCh2");
                    break;
                case 2:
                    RaisePropertyChanged("BitmapImageOverOrUnderVoltageCh3");
                    RaisePropertyChanged("VisibilityOverUnderVoltageImgCh3");
                    break;
                default: break;
            }
        }


        /// <summary>
        /// set the right unbalance values
        /// </summary>
        /// <param name="readParameters">object that represent a read register</param>
        /// <param name="electricParams">unbalance type</param>
        private void processUnbalanceData(ChannelReadings readParameters, ENUM_Unbalance electricParams)
        {
            string stringValue;
            // Unlike processReadData, a missing reading here shows dashes rather than null, and
            // the same prefix stepping applies to present values.
            if (readParameters != null)
            {
                int valuePrefix = readParameters.prefix / 3;
                if (readParameters.value.HasValue)
                {
                    double prefixedValue = (float)readParameters.value * Math.Pow(1000, -valuePrefix);
                    stringValue = prefixedValue.ToString("F" + readParameters.prefixed_precision, _cultureInfo);
                }
                else if (readParameters.value_null.ToUpper().Equals(GlobalConst.Text_NAN))
                {
                    stringValue = GlobalConst.DashesInsteadNaN;
                }
                else stringValue = readParameters.value_null;
            }
            else
            {
                stringValue = GlobalConst.DashesInsteadNaN;
            }
            switch (electricParams)
            {
                case ENUM_Unbalance.negSequence:
                    Property_ConnectionVerification.NegSeqUnbalance = stringValue;
                    break;
                case ENUM_Unbalance.zeroSequence:
                    Property_ConnectionVerification.ZeroSeqUnbalance = stringValue;
                    break;
            }
        }

        /// <summary>
        /// set the right values of phase mapping
        /// </summary>
        /// <param name="indicesList">mapping list</param>
        /// <param name="electricParams">voltage or current</param>
        private void processPhaseMapping(List<int?> indicesList, ENUM_ElectricParams electricParams)
        {
            // A null or empty list leaves the previous mapping in place; otherwise a new array is
            // built, with null kept for unmapped channels.
            int nbValues = indicesList?.Count ?? 0;
            if (nbValues > 0)
            {
                int?[] phaseMappingValue = new int?[nbValues];
                for (int i = 0; i < nbValues; i++)
                {
                    if (indicesList != null)
                    {
                        if (indicesList[i].HasValue)
                        {
                            phaseMappingValue[i] = indicesList[i].Value;
                        }
                        else phaseMappingValue[i] = null;
                    }
                    else phaseMappingValue[i] = null;
                }
                // The array is replaced as a whole, so the mapping commands always work on the
                // latest device mapping.
                switch (electricParams)
                {
                    case ENUM_ElectricParams.voltage:
                        Property_ConnectionVerification.PhaseMappingVolt = phaseMappingValue;
                        break;
                    case ENUM_ElectricParams.current:
                        Property_ConnectionVerification.PhaseMappingCurr = phaseMappingValue;
                        break;
                }
            }
        }

        /// <summary>
        /// update all values regarding rest api new values, and display them
        /// </summary>
        private void updateProperties()
        {

            // These three readings are processed on every poll. The phasor chart, harmonics,
            // angles and unbalance below are processed only when the reply holds a phasor chart.
            processReadData(_readInputs.correction.readings.voltage_values, ENUM_ElectricParams.voltage);
            processReadData(_readInputs.correction.readings.amp_values, ENUM_ElectricParams.current);
            processReadData(_readInputs.correction.readings.power_values, ENUM_ElectricParams.activePower);

            // The live phasor zone is shown only while the reply carries a chart.
            if (_readInputs.correction.phasor_chart != null)
            {
                IsVisibleLivePhasor = true;

                if (_readInputs.correction.phasor_chart.voltage_amplitudes != null)
                {
                    // A delta chart viewed phase-to-phase is first converted from the device's
                    // three vectors into differences of neighbouring vectors; every other
                    // combination is drawn from the received angles and amplitudes unchanged.
                    if (_readInputs.correction.phasor_chart.voltage_phasor_chart_type.Equals(ENUM_PhasorVoltageSelection.delta.ToString()) &&
                        Property_ConnectionVerification.SelectedPhasor.Equals(ENUM_PhasorSelection.PhaseToPhase))
                    {
                        List<float?> newAmplitude = new List<float?>(),
                                            newAngle = new List<float?>();

                        processGraphVoltageData(_readInputs.correction.phasor_chart.voltage_amplitudes,
                                                _readInputs.correction.phasor_chart.voltage_angles,
                                                newAmplitude,
                                                newAngle);
                        processGraphAngleData(newAngle, ENUM_PhasorChartParam.voltage);
                        processGraphVoltageAmplitudeData(newAmplitude, newAngle);
                    }
                    else
                    {
                        // Angles are processed before amplitudes in both branches, and both read
                        // the same lists so that each phasor's angle and length come from one
                        // source.
                        processGraphAngleData(_readInputs.correction.phasor_chart.voltage_angles, ENUM_PhasorChartParam.voltage);
                        processGraphVoltageAmplitudeData(_readInputs.correction.phasor_chart.voltage_amplitudes, _readInputs.correction.phasor_chart.voltage_angles);
                    }
                }

                // Currents have no conversion step; their angles and amplitudes are always used as
                // received.
                processGraphAngleData(_readInputs.correction.phasor_chart.amp_angles, ENUM_PhasorChartParam.amps);
                processGraphAmpsAmplitudeData(_readInputs.correction.phasor_chart);


                processReadData(_readInputs.correction.readings.voltage_fundamental_values, ENUM_ElectricParams.voltHarm);
                processReadData(_readInputs.correction.readings.voltage_phase_angle_values, ENUM_ElectricParams.voltAngle);
                processReadData(_readInputs.correction.readings.amp_fundamental_values, ENUM_ElectricParams.ampsHarm);
                processReadData(_readInputs.correction.readings.amp_phase_angle_values, ENUM_ElectricParams.ampsAngle);
                processUnbalanceData(_readInputs.correction.readings.negative_sequence_voltage_unbalance, ENUM_Unbalance.negSequence);
                processUnbalanceData(_readInputs.correction.readings.zero_sequence_voltage_unbalance, ENUM_Unbalance.zeroSequence);
            }
            else
                IsVisibleLivePhasor = false;

            // A null or empty polarity list leaves the previous InvertAmps array in place.
            int nbValuesAmpsPolarity = _readInputs.amp_polarity.inverted?.Count ?? 0;
            if (nbValuesAmpsPolarity > 0)
            {
                bool?[] ampsPolarity = new bool?[nbValuesAmpsPolarity];
                for (int i = 0; i < nbValuesAmpsPolarity; i++)
                {
                    if (_readInputs.amp_polarity.inverted?[i] != null)
                    {
                        ampsPolarity[i] = _readInputs.amp_polarity.inverted[i].Value;
                    }
                    else ampsPolarity[i] = null;
                }
                Property_ConnectionVerification.InvertAmps = ampsPolarity;
            }

            // Rotation status is parsed and can be raised to ok by the mapping status and topology
            // inside parseCorrectionEnum.
            Property_ConnectionVerification.ConnectionResultVolt = parseCorrectionEnum(_readInputs.correction.voltage_rotation_status,
                                                                                       _readInputs.correction.voltage_mapping_status);
            Property_ConnectionVerification.ConnectionResultCurr = parseCorrectionEnum(_readInputs.correction.amp_rotation_status,
                                                                                       _readInputs.correction.amp_mapping_status);

            // Mappings are read back from every reply, so the device state overrides local edits
            // on the next tick.
            processPhaseMapping(_readInputs.mapping.voltage_phase_map, ENUM_ElectricParams.voltage);
            processPhaseMapping(_readInputs.mapping.amp_phase_map, ENUM_ElectricParams.current);


            // A channel counts as correct unless its active power is below zero; missing power
            // counts as correct. For example, powers [120, -35, null] give [true, false, true].
            int nbValuesPow = _readInputs.correction.readings.power_values?.Length ?? 0;
            if (nbValuesPow > 0)
            {
                bool[] powerCorrect = new bool[nbValuesPow];
                for (int i = 0; i < nbValuesPow; i++)
                {
                    if (_readInputs.correction.readings.power_values?[i] != null)
                    {
                        float? power = _readInputs.correction.readings.power_values[i].value;

                        if (power < 0 && power != null)
                        {
                            powerCorrect[i] = false;
                            continue;
                        }
                    }
                    powerCorrect[i] = true;
                }
                Property_ConnectionVerification.CurrentFlow = powerCorrect;
            }
            // Auto-correct is offered when the current mapping or current polarity is not ok, or
            // when a voltage mapping status exists and is not ok. A null voltage status counts as
            // ok.
            IsEnabled_ButtonAutoCorrect = !_readInputs.correction.amp_mapping_status.Equals(ENUM_CorrectionResult.ok.ToString()) ||
                                           !(_readInputs.correction.voltage_mapping_status?.Equals(ENUM_CorrectionResult.ok.ToString()) ?? true) ||
                                            !_readInputs.correction.amp_polarity_status.Equals(ENUM_CorrectionResult.ok.ToString());

        }

        /// <summary>
        /// parse string and return enum value
        /// </summary>
        /// <param name="strToParse">string to parse</param>
        private ENUM_CorrectionResult parseCorrectionEnum(string strToParse, string status)
        {
            // Unparsable or undefined text, including a numeric string that matches no member,
            // becomes unknown.
            if (Enum.TryParse(strToParse, out ENUM_CorrectionResult result))
            {
                if (Enum.IsDefined(typeof(ENUM_CorrectionResult), result))
                {
                    // A known rotation result with an ok mapping status is forced to ok for
                    // single, split single-phase, wye balanced and delta balanced topologies;
                    // every other case keeps the parsed rotation value.
                    if (!result.Equals(ENUM_CorrectionResult.unknown) && status.Equals(ENUM_CorrectionResult.ok.ToString()) &&
                        CommonProperties.SelectedTopologyKey != null)
                    {
                        if (CommonProperties.SelectedTopologyKey.Equals(ENUM_TopologyConf.single.ToString()) ||
                            CommonProperties.SelectedTopologyKey.Equals(ENUM_TopologyConf.split_single_phase.ToString()) ||
                            CommonProperties.SelectedTopologyKey.Equals(ENUM_TopologyConf.wye_balanced.ToString()) ||
                            CommonProperties.SelectedTopologyKey.Equals(ENUM_TopologyConf.delta_balanced.ToString()))
                        {
                            result = ENUM_CorrectionResult.ok;
                        }
                    }
                }
                else result = ENUM_CorrectionResult.unknown;
            }
            else result = ENUM_CorrectionResult.unknown;
            return result;
        }

        /// <summary>
        /// Processes the phasors' amplitudes to get the adequated AxisMax scaling and the phasors relative sizes.
        /// </summary>
        private void processGraphVoltageAmplitudeData(List<float?> readParameters, List<float?> voltageAngles)
        {
            // Both lists must exist to draw anything, and the amplitude count sets how many
            // phasors are drawn.
            int numValuesProcessed = readParameters != null && voltageAngles != null ? readParameters.Count : 0;
            if (numValuesProcessed > 0)
            {
                double maxValue = 0;
                // The largest non-null amplitude decides the overload warning; with no values it
                // stays 0.
                for (int i = 0; i < numValuesProcessed; i++)
                {
                    if (readParameters != null)
                    {
                        if (readParameters[i] != null)
                        {
                            maxValue = Math.Max(readParameters[i].Value, maxValue);
                        }
                    }
                }

                // A zero nominal voltage is replaced by the next step of the scaling table at or
                // above the largest amplitude, and that scale is shown as the label.
                double nominalVoltage = CommonProperties.ActualNominalVoltage;
                if (nominalVoltage.Equals(0))
                {
                    nominalVoltage = getAutoScalingNominalVoltage(maxValue);

                    ScalingVoltage = nominalVoltage.ToString("F0", _cultureInfo);
                }

                // Both sides are lengths in chart points: the nominal voltage maps to
                // NominalPoints, so the largest phasor's length is max × NominalPoints / nominal.
                // When it exceeds VoltageScalingOverload, the scale label blinks red.
                if (maxValue / (nominalVoltage / GlobalConst.NominalPoints) > GlobalConst.VoltageScalingOverload)
                {
                    BlinkingVoltageScaling = true;
                    VoltageScalingColor = Brushes.Red;
                }
                else
                {
                    BlinkingVoltageScaling = false;
                    VoltageScalingColor = Brushes.Black;
                }

                for (int i = 0; i < numValuesProcessed; i++)
                {
                    PointCollection phasor = new PointCollection();
                    PointCollection triangle = new PointCollection();

                    if (readParameters != null)
                    {
                        if (readParameters[i] != null && voltageAngles != null)
                        {
                            if (voltageAngles[i] != null)
                            {
                                // Same mapping to chart points as the overload check: an amplitude
                                // equal to the nominal voltage gets a length of exactly
                                // NominalPoints.
                                double pointAmplitude = readParameters[i].Value / (nominalVoltage / GlobalConst.NominalPoints);
                                createPhasors(ref phasor, ref triangle, ref pointAmplitude);
                            }
                            else
                            {
                                // A missing angle draws nothing for this phase even if the
                                // amplitude is present.
                                phasor = _zeroAmplitude;
                                triangle = _zeroAmplitude;
                            }
                        }
                        else
                        {
                            phasor = _zeroAmplitude;
                            triangle = _zeroAmplitude;
                        }
                    }

                    // Index i is written directly into three-element arrays, so at most three
                    // amplitudes are handled.
                    _voltsVectorPhase[i] = phasor;
                    _voltsVectorPhaseTriangle[i] = triangle;
                    // The line pattern is dashed only when the device sent a delta chart and the
                    // user chose phase-to-neutral, and solid for every other pair.
                    if (_readInputs.correction.phasor_chart.voltage_phasor_chart_type.Equals(ENUM_PhasorVoltageSelection.delta.ToString()) &&
                        Property_ConnectionVerification.SelectedPhasor.Equals(ENUM_PhasorSelection.PhaseToNeutral))
                    {
                        VoltagePhasorDashArray = _dashedPhasor;
                    }
                    else
                    {
                        VoltagePhasorDashArray = _solidPhasor;
                    }
                }

                RaisePropertyChanged("VoltsVectorPhase1");
                RaisePropertyChanged("VoltsVectorPhase2");
                RaisePropertyChanged("VoltsVectorPhase3");

                RaisePropertyChanged("VoltsVectorTrianglePhase1");
                RaisePropertyChanged("VoltsVectorTrianglePhase2");
                RaisePropertyChanged("VoltsVectorTrianglePhase3");
            }
        }

        //obtain the Nominal Voltage for the scaling shown on the view
        private double getAutoScalingNominalVoltage(double maxValue)
        {
            // Walks the table in order and then repeats it at ten times the size: for a table {a,
            // b, c} the candidates are a, b, c, 10a, 10b, 10c, 100a and so on. The first candidate
            // not below maxValue is returned, so a maxValue of 0 returns the first entry.
            double nominalVoltage = GlobalConst.PhasorVoltageBaseScaling[0];
            int index = 1;
            int multiplier = 0;
            while (nominalVoltage < maxValue)
            {
                nominalVoltage = GlobalConst.PhasorVoltageBaseScaling[index++] * Math.Pow(10, multiplier);
                if (index >= GlobalConst.PhasorVoltageBaseScaling.Length)
                {
                    index = 0;
                    multiplier++;
                }
            }

            return nominalVoltage;
        }

        /// <summary>
        /// Processes the phasors' amplitudes to get the adequated AxisMax scaling and the phasors relative sizes.
        /// </summary>
        private void processGraphAmpsAmplitudeData(ConfPhasorChart phasorChart)
        {
            // Both amplitude and angle lists must exist, and the amplitude count sets how many
            // phasors are drawn.
            List<float?> graphDataAmpsAmplitude = phasorChart.amp_amplitudes;
            int numValuesProcessed = graphDataAmpsAmplitude != null && phasorChart.amp_angles != null ?
                                        graphDataAmpsAmplitude.Count :
                                        0;

            if (numValuesProcessed > 0)
            {
                double maxValue = 0;
                for (int i = 0; i < numValuesProcessed; i++)
                {
                    if (graphDataAmpsAmplitude != null)
                    {
                        if (graphDataAmpsAmplitude[i] != null)
                        {
                            maxValue = Math.Max(graphDataAmpsAmplitude[i].Value, maxValue);
                        }
                    }
                }

                // currentScaling is the current drawn at 70 pixels, so a phasor's length is value
                // × 70 / currentScaling. The search keeps the largest phasor between 30 and 70
                // pixels when the table allows it.
                double phasorMaxPixels = 70;
                double phasorScaleMinPixels = 30;
                double currentScaling = GlobalConst.PhasorAmpsBaseScaling[0];

                // Growing: the condition reduces to maxValue > currentScaling, so the same table
                // walk as getAutoScalingNominalVoltage ends at the first scale not below the
                // largest current. For example, with a largest current of 5 A, it stops at the
                // first step of 5 or more.
                if (phasorMaxPixels < (maxValue / (currentScaling / phasorMaxPixels)))
                {
                    int index = 1;
                    int multiplier = 0;
                    while (phasorMaxPixels < (maxValue / (currentScaling / phasorMaxPixels)))
                    {
                        currentScaling = GlobalConst.PhasorAmpsBaseScaling[index++] * Math.Pow(10, multiplier);
                        if (index >= GlobalConst.PhasorAmpsBaseScaling.Length)
                        {
                            index = 0;
                            multiplier++;
                        }
                    }
                }
                else if (phasorScaleMinPixels > (maxValue / (currentScaling / phasorMaxPixels)))
                {
                    // Shrinking starts from the last table entry divided by 10 and walks down the
                    // table, dividing by a further 10 after each full pass. It stops once the
                    // largest phasor reaches 30 pixels, that is once the scale is no more than
                    // maxValue × 70 / 30, or once the scale reaches 0.001 or below, which is what
                    // ends the loop when every current is zero.
                    int index = GlobalConst.PhasorAmpsBaseScaling.Length - 1;
                    int multiplier = 1;
                    while (phasorScaleMinPixels > (maxValue / (currentScaling / phasorMaxPixels)) && currentScaling > 0.001)
                    {
                        currentScaling = GlobalConst.PhasorAmpsBaseScaling[index--] / Math.Pow(10, multiplier);
                        if (index < 0)
                        {
                            index = GlobalConst.PhasorAmpsBaseScaling.Length - 1;
                            multiplier++;
                        }
                    }
                }

                // Scale text gets one decimal above 1, two above 0.01 and three below that: 12.5
                // gives "12.5", exactly 1 gives "1.00", and 0.005 gives "0.005".
                if(currentScaling > 1)
                {
                    ScalingAmps = currentScaling.ToString("F1");
                } else if(currentScaling > .01)
                {
                    ScalingAmps = currentScaling.ToString("F2");
                } else
                {
                    ScalingAmps = currentScaling.ToString("F3");
                }
                // Amps per pixel. For example, a scale of 10 gives 10 / 70, so 5 A is drawn 35
                // pixels long.
                double phasorMaxAmps = currentScaling / phasorMaxPixels;

                for (int i = 0; i < numValuesProcessed; i++)
                {
                    PointCollection phasor = new PointCollection();
                    PointCollection triangle = new PointCollection();

                    if (graphDataAmpsAmplitude != null)
                    {
                        if (graphDataAmpsAmplitude[i] != null && phasorChart.amp_angles[i] != null)
                        {
                            // The angle list is indexed with the same i as the amplitudes, so it
                            // must be at least as long.
                            double pointAmplitude = graphDataAmpsAmplitude[i].Value / ( phasorMaxAmps );

                           createPhasors(ref phasor, ref triangle, ref pointAmplitude);
                        }
                        else
                        {
                            phasor = _zeroAmplitude;
                            triangle = _zeroAmplitude; 
                        }
                    }

                    // The amps polyline is the shaft (two points) followed by the arrowhead
                    // points, drawn as one figure. A missing phasor keeps the shared, empty
                    // _zeroAmplitude, which gets no shaft.
                    if (triangle != _zeroAmplitude)
                    {
                        // Inserting the shaft end and then the shaft start at the front gives the
                        // order start, end, arrowhead points.
                        triangle.Insert(0, phasor[1]);
                        triangle.Insert(0, phasor[0]);
                    }
                    _ampsVectorPhase[i] = triangle;
                }

                RaisePropertyChanged("AmpsVectorPhase1");
                RaisePropertyChanged("AmpsVectorPhase2");
                RaisePropertyChanged("AmpsVectorPhase3");
            }
        }

        /// <summary>
        /// Draws a phasor lying along the positive x axis; the angle properties rotate it later.
        /// For an amplitude of 35, the shaft runs from (0,0) to (25,0) and the arrowhead is a
        /// 10-wide, 6-high triangle with its tip at (35,0). The parameters are passed by ref so
        /// that the reassignment below reaches the caller.
        /// </summary>
        private void createPhasors(ref PointCollection phasor, ref PointCollection triangle, ref double pointAmplitude)
        {
            // A zero divisor upstream yields infinity or NaN; such phasors get the shared empty
            // collection, which the caller then recognises by reference.
            if (!double.IsInfinity(pointAmplitude) && !double.IsNaN(pointAmplitude))
            {
                phasor.Add(new Point(0, 0));
                phasor.Add(new Point(pointAmplitude - 10, 0));

                // The last point returns to the shaft end so that, in the current polyline, the
                // outline closes back onto the shaft.
                triangle.Add(new Point(pointAmplitude - 10, -3));
                triangle.Add(new Point(pointAmplitude, 0));
                triangle.Add(new Point(pointAmplitude - 10, 3));
                triangle.Add(new Point(pointAmplitude - 10, 0));
            }
            else
            {
                phasor = _zeroAmplitude;
                triangle = _zeroAmplitude;
            }
        }


        /// <summary>
        /// Processes the phasors' phases to use on the pointer and arrow rotation transforms later.
        /// </summary>
        private void processGraphAngleData(List<float?> readParameters, ENUM_PhasorChartParam electricParams)
        {
            // Only entries with a value are written; a null angle keeps that phase's previous
            // angle. Indices go into three-element arrays, so at most three angles are handled.
            int nbValues = readParameters?.Count ?? 0;
            if (nbValues > 0)
            {
                for (int i = 0; i < nbValues; i++)
                {
                    if (readParameters != null)
                    {
                        if (readParameters[i] != null)
                        {
                            // Negates the device angle into the range above 0 up to 360: 30 gives
                            // 330, -30 gives 30 and 0 gives 360, which is the same as the negative
                            // of the reading modulo 360.
                            double angle = readParameters[i].Value < 0 ? readParameters[i].Value * -1 : 360 - readParameters[i].Value;
                            switch (electricParams)
                            {
                                case ENUM_PhasorChartParam.voltage:
                                    _voltageAnglePhase[i] = angle;
                                    break;
                                case ENUM_PhasorChartParam.amps:
                                    _ampsAnglePhase[i] = angle;
                                    break;
                            }
                        }
                    }
                }
                switch (electricParams)
                {
                    case ENUM_PhasorChartParam.voltage:
                        RaisePropertyChanged("VoltageAnglePhase1");
                        RaisePropertyChanged("VoltageAnglePhase2");
                        RaisePropertyChanged("VoltageAnglePhase3");
                        break;
                    case ENUM_PhasorChartParam.amps:
                        RaisePropertyChanged("AmpsAnglePhase1");
                        RaisePropertyChanged("AmpsAnglePhase2");
                        RaisePropertyChanged("AmpsAnglePhase3");
                        break;
                }

            }
        }

        /// <summary>
        /// Process the three virtual voltages angles and amplitudes into three actual voltage angles and amplitudes.
        /// </summary>
        private void processGraphVoltageData(List<float?> virtualAmplitude, List<float?> virtualAngle, List<float?> newAmplitude, List<float?> newAngle)
        {
            // The loop below reads indices 0 to 2 of both input lists.
            if (virtualAmplitude.Count != virtualAngle.Count && virtualAngle.Count < 3)
            {
                return;
            }

            double u1x = 0, u2x = 0, u2y = 0, u1y = 0, u3x = 0, u3y = 0;
            bool isU1Valid = false;
            bool isU2Valid = false;
            // Pairs each vector with the next one in the ring 0→1, 1→2, 2→0, and each pair adds
            // one entry to the output lists, so both output lists always end with three entries.
            for (int index = 0; index < 3; index++)
            {
                if (virtualAmplitude[index] != null && virtualAngle[index] != null)
                {
                    // Negative angles are moved into 0 to 360 before the polar-to-Cartesian
                    // conversion.
                    double targetAngle = virtualAngle[index] < 0
                                             ? virtualAngle[index].Value + 360
                                             : virtualAngle[index].Value;
                    u1x = virtualAmplitude[index].Value * Math.Cos(targetAngle * (Math.PI / 180.0));
                    u1y = virtualAmplitude[index].Value * Math.Sin(targetAngle * (Math.PI / 180.0));
                    isU1Valid = true;
                }

                // Index 2 wraps around to 0, so the third entry is formed from the third vector
                // and the first one.
                int nextIndex = index < 2
                                    ? index + 1
                                    : 0;
                if (virtualAmplitude[nextIndex] != null && virtualAngle[nextIndex] != null)
                {
                    double targetAngle = virtualAngle[nextIndex] < 0
                                             ? virtualAngle[nextIndex].Value + 360
                                             : virtualAngle[nextIndex].Value;
                    u2x = virtualAmplitude[nextIndex].Value * Math.Cos(targetAngle * (Math.PI / 180.0));
                    u2y = virtualAmplitude[nextIndex].Value * Math.Sin(targetAngle * (Math.PI / 180.0));
                    isU2Valid = true;
                }

                // The entry is null while either flag is still unset; the flags are set once and
                // never cleared during the loop.
                if (isU1Valid && isU2Valid)
                {
                    // Difference of the two vectors: its length becomes the new amplitude.
                    Vector vector = new Point(u2x, u2y) - new Point(u1x, u1y);
                    Vector horizontalVector = new Vector(100.0, 0.0);
                    // Vector.AngleBetween from this vector to the horizontal is minus the vector's
                    // own angle, so the result is 180 plus that angle, which is the direction of
                    // the first vector minus the second. For example, 100∠0 and 100∠120 give
                    // (-150, 86.6) at 150°, so the result is 330, folded to -30, with length
                    // 173.2.
                    double result = 180 - Vector.AngleBetween(vector, horizontalVector);
                    newAmplitude.Add((float)vector.Length);
                    // Folds the result into the range from -180 to 180 so it matches the device's
                    // signed angles.
                    result = result > 180 ? result - 360 : result;
                    newAngle.Add((float)result);
                }
                else
                {
                    newAmplitude.Add(null);
                    newAngle.Add(null);
                }
            }
        }

        #region ClickOnComboBox
        /// <summary>
        /// Unchecks all voltage cards and forgets the pending first pick.
        /// </summary>
        private void ClearIsCheckedVolt()
        {
            IsChecked_MappingVolt1 = false;
            IsChecked_MappingVolt2 = false;
            IsChecked_MappingVolt3 = false;
            _firstSelectionVolt = -1;
        }
        private void ClearIsCheckedCurr()
        {
            IsChecked_MappingCurr1 = false;
            IsChecked_MappingCurr2 = false;
            IsChecked_MappingCurr3 = false;
            _firstSelectionCurr = -1;
        }

        /// <summary>
        /// Index of the first card picked in a swap, or -1 when no pick is pending; each group has
        /// its own.
        /// </summary>
        private int _firstSelectionVolt = -1;
        private int _firstSelectionCurr = -1;
        /// <summary>
        /// Swaps two voltage channel mappings in two clicks: the first click only remembers the
        /// card, the second exchanges the two entries, refreshes labels, sends the full mapping and
        /// clears the picks. For example, mapping [0, 1, 2] with clicks on 0 then 2 becomes [2, 1,
        /// 0]. The parameter must be a boxed int.
        /// </summary>
        private void PhaseMappingVoltCommand(object parameter)
        {
            int phase = (int)parameter;
            // Starting a voltage pick cancels a pending current pick, so a swap never mixes the
            // two groups.
            if (_firstSelectionCurr >= 0)
            {
                ClearIsCheckedCurr();
            }
            if (_firstSelectionVolt < 0)
            {
                _firstSelectionVolt = phase;
            }
            else
            {
                // Picking the same card twice swaps an entry with itself, leaves the mapping
                // unchanged, and still sends it.
                int? oldIndice = Property_ConnectionVerification.PhaseMappingVolt[_firstSelectionVolt];
                Property_ConnectionVerification.PhaseMappingVolt[_firstSelectionVolt] = Property_ConnectionVerification.PhaseMappingVolt[phase];
                Property_ConnectionVerification.PhaseMappingVolt[phase] = oldIndice;
                UpdatePhaseLabelsVolt();
                sendPhaseMappingCmd();
                ClearIsCheckedVolt();
            }
        }
        /// <summary>
        /// Same two-click swap as the voltage cards, applied to the current mapping; starting here
        /// cancels a pending voltage pick.
        /// </summary>
        private void PhaseMappingCurrCommand(object parameter)
        {
            int phase = (int)parameter;
            if (_firstSelectionVolt >= 0)
            {
                ClearIsCheckedVolt();
            }
            if (_firstSelectionCurr < 0)
            {
                _firstSelectionCurr = phase;
            }
            else
            {
                int? oldIndice = Property_ConnectionVerification.PhaseMappingCurr[_firstSelectionCurr];
                Property_ConnectionVerification.PhaseMappingCurr[_firstSelectionCurr] = Property_ConnectionVerification.PhaseMappingCurr[phase];
                Property_ConnectionVerification.PhaseMappingCurr[phase] = oldIndice;
                UpdatePhaseLabelsCurr();
                sendPhaseMappingCmd();
                ClearIsCheckedCurr();
            }
        }
        #endregion
        /// <summary>
        /// Each tick polls with the energy flow currently selected in the model, converted to its
        /// enum name as used in the query.
        /// </summary>
        private void updateDataReadings(object sender, EventArgs e)
        {
            getPhasesCorrection(Property_ConnectionVerification.EnergyFlow.ToString());
        }

        /// <summary>
        /// The parameter is the channel index, as a boxed int, whose polarity the view has already
        /// toggled in InvertAmps before this runs.
        /// </summary>
        private void InvertAmpsChangedCommand(object parameter)
        {
            sendInvertAmpsCmd((int)parameter);
        }

        private void CurrentFlowChangedCommand(object parameter)
        {

        }

        /// <summary>
        /// sendSuggestedData is async void, so the call returns at its first await and the timer is
        /// started again at that point.
        /// </summary>
        private void AutoCorrectCommand(object parameter)
        {
            _updateTimer.Stop();
            sendSuggestedData();
            _updateTimer.Start();
        }

        /// <summary>
        /// Hides all three over/under indicators, used when the topology changes so indicators from
        /// the previous wiring do not remain on screen.
        /// </summary>
        private void ResetUnderOverVoltageImgVisibility()
        {
            for (int i = 0; i < _visibilityOverUnderVoltageImg.Length; i++)
            {
                _visibilityOverUnderVoltageImg[i] = Visibility.Hidden;
            }
            RaisePropertyChanged("VisibilityOverUnderVoltageImgCh1");
            RaisePropertyChanged("VisibilityOverUnderVoltageImgCh2");
            RaisePropertyChanged("VisibilityOverUnderVoltageImgCh3");
        }

        /// <summary>
        /// Reacts only to three property names from the shared properties; all others are ignored.
        /// </summary>
        private void commonProperties_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // A new nominal voltage changes the voltage scale label at once, before the next
                // poll redraws the phasors.
                case nameof(TabsCommonProperties.NominalVoltage):
                    this.ScalingVoltage = CommonProperties.ActualNominalVoltage.ToString("F0");
                    break;
                // A topology change empties the chart and hides the voltage indicators, then
                // refreshes every property that is computed from the topology key.
                case nameof(TabsCommonProperties.TopologyChanged):
                    _liveChartData.Clear();
                    ResetUnderOverVoltageImgVisibility();
                    RaisePropertyChanged("PowerColor");
                    RaisePropertyChanged("Visibility_PhasesResultLegend");
                    RaisePropertyChanged("Visibility_SinglePhaseResultLegend");
                    break;
                // A full refresh updates the scale and the topology-dependent properties but,
                // unlike a topology change, keeps the chart data.
                case nameof(TabsCommonProperties.UpdateAllData):
                    this.ScalingVoltage = CommonProperties.ActualNominalVoltage.ToString("F0");
                    RaisePropertyChanged("PowerColor");
                    RaisePropertyChanged("Visibility_PhasesResultLegend");
                    RaisePropertyChanged("Visibility_SinglePhaseResultLegend");
                    break;
            }
        }
    }
}
