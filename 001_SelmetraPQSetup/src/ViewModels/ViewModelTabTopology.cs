/*
 * Drives a tab where the user picks the instrument's study type, wiring topology and phase colour
 * code. It turns those three choices into diagram images and many visibility, label, colour and
 * width flags on the shared TabsCommonProperties object. The constructor fills the three combobox
 * collections from enum values with localized names, then reads the current measurement
 * configuration with a GET on config/measurement, which selects the matching items. Each selection
 * setter pushes its key into TopologyConfiguration and the shared properties, then redraws through
 * UpdateConfigurationDiagram. Study and topology changes also go through SaveTabData, which sends
 * a PUT only when the choice differs from the configuration last read from or written to the
 * instrument. Notifications for session activity and full data refresh re-run the read and redraw,
 * and an active session locks the study and topology selectors.
 */
using Selmetra.PQSetup.Helpers;
using Selmetra.PQSetup.Localization;
using Selmetra.PQSetup.Models;
using Selmetra.PQSetup.Models.RestApi;
using System;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Windows;

namespace Selmetra.PQSetup.ViewModels
{
    /// <summary>
    /// The view binds to the public properties; the private fields below hold the current
    /// selections and the baseline used to decide when to write back.
    /// </summary>
    class ViewModelTabTopology : ExtendedINotifyPropertyChanged
    {
        /// <summary>
        /// Every REST call in this class, the GET and both PUTs, goes through this connection's
        /// SendCommand.
        /// </summary>
        private Connection _connection;                             // Connect to instrument
        /// <summary>
        /// This class writes all derived diagram flags into this object and also listens to its
        /// PropertyChanged.
        /// </summary>
        private TabsCommonProperties? _commonProperties;            // Object with global tabs properties
        /// <summary>
        /// Holds the combobox collections and the enum keys of the current selections;
        /// UpdateConfigurationDiagram reads the keys from here, not from the selected item fields.
        /// </summary>
        private TopologyConfiguration? _property_TopologyConfiguration; // Type with topology info
        private bool _moveFocusOnEnterKey;                          // Property to fix focus
        private bool _isSelectedTab = false;                        // variable to store if current tab is selected
        private bool _topologyTypeIsEnabled;                             // To store Online/Offline state
        private bool _studyTypeIsEnabled;                             // To store Online/Offline state

        /// <summary>
        /// Null until the first selection; SaveTabData skips the study check while it is null.
        /// </summary>
        private StudyType _selectedStudyType;                       // Currently selected type of study
        private TopologyType _selectedTopologyType;                 // Currently selected type of topologies
        private PhaseColorCode _selectedPhaseColorCode;             // Currently selected type of PhaseColorCode
        /// <summary>
        /// Null means there is no baseline, so SaveTabData sends nothing. Set only after a
        /// successful GET has applied both selections; its study_type.value and topology.value
        /// strings are updated after each successful PUT, so they track what the instrument last
        /// accepted.
        /// </summary>
        private ConfMeasurement? _readMeasurementConfiguration;     // Last reading of measurement configuration structure
        /// <summary>
        /// Cast to int and used as the index into GlobalConst.phaseLabelWye and phaseLabelDelta by
        /// UpdateConfigurationDiagram; this class only reads it.
        /// </summary>
        private ENUM_PhaseIndentification _phaseIndentification;    // Phase identification used for labels
        /// <summary>
        /// Set to false, with a change notification, when the instrument answers the
        /// measurement-configuration GET with invalid_request or not_implemented.
        /// </summary>
        public bool IsEnabled_TabTopology { get; set; } = true;     // To store if module is supported (WCAP)
        /// <summary>
        /// The order matters: the collections must exist before getTopologyAndStudyType searches
        /// them for the instrument's values, and CommonProperties must be set before any redraw
        /// writes into it.
        /// </summary>
        public ViewModelTabTopology(TabsCommonProperties properties, Connection connection)
        {
            _connection = connection;
            Property_TopologyConfiguration = new TopologyConfiguration();
            CommonProperties = properties;
            // Subscribes so that SessionActivityChanged and UpdateAllData notifications on the
            // shared object reach commonProperties_PropertyChanged.
            CommonProperties.PropertyChanged += commonProperties_PropertyChanged;

            // Create list of study types for combobox
            var conf_StudyTypeCollection = new ObservableCollection<StudyType>();
            // Enumerates every enum value in declaration order. Each display name is looked up
            // under the enum type name, an underscore and the value name; for example, the value
            // energy uses the key ENUM_StudyConf_energy.
            foreach (ENUM_StudyConf _studyType in Enum.GetValues(typeof(ENUM_StudyConf)))
            {
                var _name = LocalizationProvider.GetString(nameof(ENUM_StudyConf) + "_" + _studyType);
                var _study = new StudyType(_name, _studyType);
                conf_StudyTypeCollection.Add(_study);
            }
            Property_TopologyConfiguration.StudyTypeCollection = conf_StudyTypeCollection;

            // Create list of topology type for combobox
            var conf_TopologyCollection = new ObservableCollection<TopologyType>();
            foreach (ENUM_TopologyConf _topologyType in Enum.GetValues(typeof(ENUM_TopologyConf)))
            {
                var _name = LocalizationProvider.GetString(nameof(ENUM_TopologyConf) + "_" + _topologyType);
                var _study = new TopologyType(_name, _topologyType);
                conf_TopologyCollection.Add(_study);
            }
            Property_TopologyConfiguration.TopologyCollection = conf_TopologyCollection;
            // The registry keeps the colour code as an int and it is cast straight back to the
            // enum. If no defined value matches, no item is picked below and
            // _selectedPhaseColorCode stays null.
            Property_TopologyConfiguration.SelectedPhaseColorCode = (ENUM_PhaseColorCodeConf)AppGlobalSettings.AppRegistryEntries.PhaseColorCode;

            // Create list of phase color codes for combobox
            var conf_PhaseColorCodeCollection = new ObservableCollection<PhaseColorCode>();
            foreach (ENUM_PhaseColorCodeConf _phaseColorCode in Enum.GetValues(typeof(ENUM_PhaseColorCodeConf)))
            {
                var _name = LocalizationProvider.GetString(nameof(ENUM_PhaseColorCodeConf) + "_" + _phaseColorCode);
                var __phaseColorCode = new PhaseColorCode(_name, _phaseColorCode);
                conf_PhaseColorCodeCollection.Add(__phaseColorCode);

                // Writes the backing field, not Property_SelectedPhaseColorCode, so construction
                // neither writes the registry back nor redraws; the single redraw happens after
                // the collections are built.
                if (Property_TopologyConfiguration.SelectedPhaseColorCode.Equals(_phaseColorCode))
                {
                    _selectedPhaseColorCode = __phaseColorCode;
                }
            }
            Property_TopologyConfiguration.PhaseColorCodeCollection = conf_PhaseColorCodeCollection;

            // Get measurement configuration: method write SelectedStudyType and SelectedTopologyType
            getTopologyAndStudyType();
            // getTopologyAndStudyType is async void and returns at its first pending await. This
            // redraw therefore uses whatever keys TopologyConfiguration holds now; the redraw for
            // the instrument's values comes later, from the selection setters.
            UpdateConfigurationDiagram();
            // Sets the selectors' enabled state from the session activity current at construction.
            updateSessionActivityDependentObjects();
        }
        public TabsCommonProperties? CommonProperties
        {
            get => _commonProperties;
            set => SetProperty(() => _commonProperties == value, () => _commonProperties = value);
        }
        public Visibility Visibility_TabTopology { get; set; }      // To store if module is supported (WCAP)

        /// <summary>
        /// Ignores all other property names. UpdateAllData repeats the constructor's read, redraw
        /// and lock sequence, so the tab picks up a configuration changed on the instrument.
        /// </summary>
        private void commonProperties_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(CommonProperties.SessionActivityChanged):
                    updateSessionActivityDependentObjects();
                    break;

                case nameof(CommonProperties.UpdateAllData):
                    getTopologyAndStudyType();
                    UpdateConfigurationDiagram();
                    updateSessionActivityDependentObjects();
                    break;
            }
        }

        /// <summary>
        /// Both selectors are locked while the session activity is active and unlocked in every
        /// other state, so the wiring and study cannot change during an active session.
        /// </summary>
        private void updateSessionActivityDependentObjects()
        {
            if (CommonProperties.SessionActivity.Equals(ENUM_SessionActivity.active))
            {
                StudyType_IsEnabled = false;
                TopologyType_IsEnabled = false;
            }
            else
            {
                StudyType_IsEnabled = true;
                TopologyType_IsEnabled = true;
            }
        }

        /// <summary>
        /// Assigned once in the constructor; UpdateConfigurationDiagram returns early while it is
        /// null.
        /// </summary>
        public TopologyConfiguration? Property_TopologyConfiguration
        {
            get => _property_TopologyConfiguration;
            set => SetProperty(() => _property_TopologyConfiguration == value, () => _property_TopologyConfiguration = value);
        }

        // Schematics
        private string _property_Image_Device;
        /// <summary>
        /// Image strings for the device, voltage, current and neutral-current drawings; only
        /// UpdateConfigurationDiagram sets them, copying them from ConfigurationDiagram.
        /// </summary>
        public string Property_Image_Device
        {
            get => _property_Image_Device;
            set => SetProperty(() => _property_Image_Device == value, () => _property_Image_Device = value);
        }
        private string _property_Image_Voltage;
        public string Property_Image_Voltage
        {
            get => _property_Image_Voltage;
            set => SetProperty(() => _property_Image_Voltage == value, () => _property_Image_Voltage = value);
        }

        private string _property_Image_Current;
        public string Property_Image_Current
        {
            get => _property_Image_Current;
            set => SetProperty(() => _property_Image_Current == value, () => _property_Image_Current = value);
        }
        private string _property_Image_CurrentN;
        public string Property_Image_CurrentN
        {
            get => _property_Image_CurrentN;
            set => SetProperty(() => _property_Image_CurrentN == value, () => _property_Image_CurrentN = value);
        }

         #region Study type

        /// <summary>
        /// The key and study are pushed to the shared objects on every assignment, even when the
        /// same item is assigned again, and the diagram is redrawn every time. Only an actual
        /// change runs SaveTabData and raises the notification.
        /// </summary>
        public StudyType Property_SelectedStudyType  // 1º tipo de estudio seleccionado
        {
            get => _selectedStudyType;
            set
            {
#pragma warning disable
                Property_TopologyConfiguration.SelectedStudyType = value.Key;           // selecciona el tipo de estudio en la lista global
                CommonProperties.SelectedStudy = value.Study;                           // selecciona el tipo de estudio en la lista compartida
#pragma warning restore
                // The field must be updated before SaveTabData runs, because SaveTabData compares
                // _selectedStudyType, not the value argument, with the baseline.
                if (_selectedStudyType != value)           // pregunta si el valor seleccionado es diferente al valor anterior
                {
                    _selectedStudyType = value;           // asigna el valor actual                           
                    SaveTabData();
                    RaisePropertyChanged();                 // Informs the GUI to repaint        
                }
                UpdateConfigurationDiagram();               // actualiza la pestaña
            }
        }
        /// <summary>
        /// Bound to the study selector's enabled state; only updateSessionActivityDependentObjects
        /// writes it.
        /// </summary>
        public bool StudyType_IsEnabled  // If enabled (offline) or no (online)
        {
            get => _studyTypeIsEnabled;
            set => SetProperty(() => _studyTypeIsEnabled == value, () => _studyTypeIsEnabled = value);
        }
        public bool TopologyType_IsEnabled  // If enabled (offline) or no (online)
        {
            get => _topologyTypeIsEnabled;
            set => SetProperty(() => _topologyTypeIsEnabled == value, () => _topologyTypeIsEnabled = value);
        }
        #endregion

        #region Topology type

        /// <summary>
        /// Same pattern as the study setter. The key goes out twice, as the enum into
        /// TopologyConfiguration and as its name string into SelectedTopologyKey, together with the
        /// item's Topology object.
        /// </summary>
        public TopologyType Property_SelectedTopologyType  // 1º tipo de topología seleccionada
        {
            get => _selectedTopologyType;
            set
            {
#pragma warning disable
                Property_TopologyConfiguration.SelectedTopology = value.Key;            // selecciona el tipo de topologia en la lista global
                CommonProperties.SelectedTopologyKey = value.Key.ToString();            // selecciona el tipo de topologia en la lista compartida
                CommonProperties.SelectedTopology = value.Topology;                     // selecciona el tipo de topologia en la lista compartida
#pragma warning restore

                // As in the study setter, the field is assigned before SaveTabData, which reads
                // _selectedTopologyType.
                if (_selectedTopologyType != value)           // pregunta si el valor seleccionado es diferente al valor anterior
                {
                    _selectedTopologyType = value;           // asigna el valor actual                           
                    SaveTabData();
                    RaisePropertyChanged();                 // Informs the GUI to repaint        
                }
                // Runs even for an unchanged item, so reassigning the current topology recomputes
                // every derived flag.
                UpdateConfigurationDiagram();
            }
        }

        #endregion

        #region Phase colors

        /// <summary>
        /// Unlike the other two selectors, this one never contacts the instrument. The choice is
        /// persisted to the registry as the enum's int value, which the constructor reads back when
        /// the tab is built again.
        /// </summary>
        public PhaseColorCode Property_SelectedPhaseColorCode  // 1º tipo de color fases seleccionado
        {
            get => _selectedPhaseColorCode;
            set
            {
                // Written first because UpdateConfigurationDiagram reads SelectedPhaseColorCode
                // from TopologyConfiguration, not from this property.
                Property_TopologyConfiguration.SelectedPhaseColorCode = value.Key;  // selecciona el tipo de tipo de estudio en la lista global

                SetProperty(() => _selectedPhaseColorCode == value, () => _selectedPhaseColorCode = value);
                UpdateConfigurationDiagram();                                     // actualiza la pestaña

                // The registry is written on every assignment, whether or not the value changed.
                AppGlobalSettings.AppRegistryEntries.PhaseColorCode = (int)value.Key;  // guarda el color en el registro
            }
        }

        #endregion

        #region IsSelectedTab
        /// <summary>
        /// Selecting the tab switches Enter-key focus movement on, and deselecting switches it off,
        /// before the selection itself is stored and announced.
        /// </summary>
        public bool IsSelectedTab
        {
            get { return _isSelectedTab; }
            set
            {
                MoveFocusOnEnterKey = value;
                SetProperty(() => _isSelectedTab == value, () => _isSelectedTab = value);
            }
        }
        #endregion

        #region MoveFocusOnEnterKey
        public bool MoveFocusOnEnterKey
        {
            get { return _moveFocusOnEnterKey; }
            set
            {
                SetProperty(() => _moveFocusOnEnterKey == value, () => _moveFocusOnEnterKey = value);
            }
        }
        #endregion

        #region Guarda datos y ticks
        /// <summary>
        /// Sends at most two PUTs, each only when a baseline exists and the selection's enum name
        /// differs from the string last read or written. For example, if the baseline topology is
        /// wye and the user picks delta, updateTopology sends delta; after it succeeds, the
        /// baseline becomes delta, so picking delta again sends nothing.
        /// </summary>
        public void SaveTabData()
        {
            if (_readMeasurementConfiguration != null)
            {
                #region StudyType                                
                if (_selectedStudyType != null)
                {
                    string prueba = _selectedStudyType.Key.ToString();
                    // The comparison is an ordinal string match, so the instrument's value must
                    // spell the enum name exactly.
                    if (!prueba.Equals(_readMeasurementConfiguration.study_type.value))
                    {
                        updateStudyType();
                    }
                }
                #endregion

                #region TopologyType                                
                if (_selectedTopologyType != null)
                {
                    if (!_selectedTopologyType.Key.ToString().Equals(_readMeasurementConfiguration.topology.value))
                    {
                        updateTopology();
                    }
                }
                #endregion

            }
        }
        #endregion

        /// <summary>
        /// Being async void, callers cannot await it: the code after the first await runs later,
        /// and exceptions are caught here instead of reaching the caller.
        /// </summary>
        private async void getTopologyAndStudyType()
        {
            // With the connection disabled nothing is read, so the selections and the baseline
            // stay as they are.
            if (AppGlobalSettings.DisabledConnection)
            {
                return;
            }

            try
            {
                var taskTopologyAndStudyType = _connection.SendCommand("config/measurement", ENUM_HttpMethod.GET);
                await taskTopologyAndStudyType;
                // The task has already completed after the await, so Result returns without
                // blocking.
                var content = taskTopologyAndStudyType.Result;

                if (content.Success)
                {
                    var _readConfiguration = System.Text.Json.JsonSerializer.Deserialize<ConfMeasurement>(content.ReturnedContent, JsonDeserializeOptions.Options);
                    _readMeasurementConfiguration = null;

                    #region Select Study Type
                    // selecciona el tipo de estudio recibido
                    foreach (var _studyType in Property_TopologyConfiguration.StudyTypeCollection)
                    {
                        // Items are matched by enum name against the received string; a value with
                        // no enum counterpart leaves the current selection unchanged.
                        if (_studyType.Key.ToString().Equals(_readConfiguration.study_type.value))
                        {
                            // Assigning through the property setter, not the field, runs
                            // SaveTabData; _readMeasurementConfiguration stays null until both
                            // selections are made from this reading, so no PUT goes back to the
                            // instrument.
                            Property_SelectedStudyType = _studyType;
                        }
                    }
                    #endregion

                    #region Select Topology Type
                    // selecciona el tipo de topología recibido
                    foreach (var _topologyType in Property_TopologyConfiguration.TopologyCollection)
                    {
                        if (_topologyType.Key.ToString().Equals(_readConfiguration.topology.value))
                        {
                            Property_SelectedTopologyType = _topologyType;
                        }
                    }
                    #endregion
                    // Stored only after both selections are applied, so later user changes are
                    // compared against what the instrument reported.
                    _readMeasurementConfiguration = _readConfiguration;
                }
                else
                {
                    // A failed reply is parsed as ErrorMessage. The two codes tested next mean the
                    // instrument does not support this configuration, so the whole tab is disabled
                    // and collapsed; any other code is reported to the user.
                    var _errorMessage = System.Text.Json.JsonSerializer.Deserialize<ErrorMessage>(content.ReturnedContent, JsonDeserializeOptions.Options);
                    if (_errorMessage.error_code.Equals("invalid_request") || _errorMessage.error_code.Equals("not_implemented"))
                    {
                        IsEnabled_TabTopology = false;
                        Visibility_TabTopology = Visibility.Collapsed;
                        // Both are auto-properties without their own notification, so the change
                        // is announced explicitly.
                        RaisePropertyChanged(nameof(IsEnabled_TabTopology));
                        RaisePropertyChanged(nameof(Visibility_TabTopology));
                    }
                    else Messages.Show(_errorMessage, "WCAP_GetTopologyConfig", false, content.FormatedJsonReturnedContent);
                }
            }
            catch (Exception ex)
            {
                // Covers failures of the request and of either deserialization, reported under the
                // same message key as the error reply.
                Messages.Show(ex, "WCAP_GetTopologyConfig");
            }
        }

        /// <summary>
        /// The PUT body is built once from the selection current at call time, so a retry resends
        /// the same study type even if the selection changes meanwhile. The loop repeats while
        /// Messages.Show, called with true as its third argument, returns true, and ends on success
        /// or a false return.
        /// </summary>
        private async void updateStudyType()
        {
            if (AppGlobalSettings.DisabledConnection)
            {
                return;
            }

            try
            {
                ConfStudyType _confStudyType = new ConfStudyType();
                _confStudyType.study_type.value = _selectedStudyType.Key.ToString();
                var jsonBody = System.Text.Json.JsonSerializer.Serialize(_confStudyType);

                while (true)
                {
                    var taskChangeStudyType = _connection.SendCommand("config/measurement/study_type", ENUM_HttpMethod.PUT, jsonBody);
                    await taskChangeStudyType;
                    var content = taskChangeStudyType.Result;

                    if (content.Success)
                    {
                        // Moves the baseline to the value just accepted, so SaveTabData will not
                        // resend it, and sets ChangedStudyType on the shared object.
                        _readMeasurementConfiguration.study_type.value = _confStudyType.study_type.value;
                        CommonProperties.ChangedStudyType = true;
                        break;
                    }
                    else if (!Messages.Show(System.Text.Json.JsonSerializer.Deserialize<ErrorMessage>(content.ReturnedContent, JsonDeserializeOptions.Options), "WCAP_SetStudyType", true, content.FormatedJsonReturnedContent))
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.Show(ex, "WCAP_SetStudyType");
            }
        }

		/// <summary>
		/// Mirrors updateStudyType for the topology endpoint: the body is built once, and the retry
		/// loop is driven by the Messages.Show result.
		/// </summary>
		private async void updateTopology()
		{
			if (AppGlobalSettings.DisabledConnection)
			{
				return;
			}

			try
			{
                ConfTopology _confTopology = new ConfTopology();
                _confTopology.topology.value = _selectedTopologyType.Key.ToString();
                var jsonBody = System.Text.Json.JsonSerializer.Serialize(_confTopology);

				while (true)
				{
					var taskChangeTopology = _connection.SendCommand("config/measurement/topology", ENUM_HttpMethod.PUT, jsonBody);
					await taskChangeTopology;
					var content = taskChangeTopology.Result;

					if (content.Success)
					{
						// On success only the baseline is updated; unlike the study update, no
						// flag is set on the shared object.
						_readMeasurementConfiguration.topology.value = _confTopology.topology.value;
						break;
					}
					else if (!Messages.Show(System.Text.Json.JsonSerializer.Deserialize<ErrorMessage>(content.ReturnedContent, JsonDeserializeOptions.Options), "WCAP_SetTopology", true, content.FormatedJsonReturnedContent))
					{
						break;
					}
				}
			}
			catch (Exception ex)
			{
				Messages.Show(ex, "WCAP_SetTopology");
			}
		}

        /// <summary>
        /// Recomputes every derived display value from the three keys in TopologyConfiguration.
        /// Each switch sets only the properties in the cases it lists, so a topology or study
        /// missing from a switch leaves that group unchanged.
        /// </summary>
        private void UpdateConfigurationDiagram()
        {
            #region obtener esquemáticos
            if (Property_TopologyConfiguration == null)     // pregunta si la lista está creada
            {
                return;                                     // si no lo está ejit, espera a que esté creado
            }
            // ConfigurationDiagram turns the three keys into the image strings, the phase colours
            // and the background colours copied below.
            var _diagram = new ConfigurationDiagram(
                        Property_TopologyConfiguration.SelectedStudyType,
                        Property_TopologyConfiguration.SelectedTopology,
                        Property_TopologyConfiguration.SelectedPhaseColorCode);
            #endregion

            #region Asignacion de imágenes
            Property_Image_Device = _diagram.Property_Image_Device;                                 // coloca la imagen segun la selección
            Property_Image_Voltage = _diagram.Property_Image_Volt;                                 // coloca la imagen segun la selección
            Property_Image_Current = _diagram.Property_Image_Curr;
            Property_Image_CurrentN = _diagram.Property_Image_CurrN;

            CommonProperties.ColorPhase1 = _diagram.Property_ColorPhase1;
            CommonProperties.ColorPhase2 = _diagram.Property_ColorPhase2;
            CommonProperties.ColorPhase3 = _diagram.Property_ColorPhase3;
            CommonProperties.ColorPhaseN = _diagram.Property_ColorPhaseN;
            #endregion

            #region Asignación de Visibilidad de Volts and Amps
            // Channel rows follow the conductor count. Single, single_phase_it and both balanced
            // topologies show row 1 only, split_single_phase shows rows 1 and 2, and the rest show
            // rows 1 to 3. Current maps are always on in a visible row; voltage maps are on only
            // for the energy study.
            switch (Property_TopologyConfiguration.SelectedTopology)
            {
                case ENUM_TopologyConf.single:
                case ENUM_TopologyConf.single_phase_it:
                case ENUM_TopologyConf.wye_balanced:
                case ENUM_TopologyConf.delta_balanced:
                    // Fila 1                             
                    CommonProperties.IsVisibleMapVoltsChannel1 = (Property_TopologyConfiguration.SelectedStudyType.Equals(ENUM_StudyConf.energy));
                    CommonProperties.IsVisibleMapAmpsChannel1 = true;
                    CommonProperties.IsVisibleMapVoltsChannel2 = false;
                    CommonProperties.IsVisibleMapAmpsChannel2 = false;
                    CommonProperties.IsVisibleMapVoltsChannel3 = false;
                    CommonProperties.IsVisibleMapAmpsChannel3 = false;
                    CommonProperties.VisibilityChannel1 = Visibility.Visible;
                    CommonProperties.VisibilityChannel2 = Visibility.Hidden;
                    CommonProperties.VisibilityChannel3 = Visibility.Hidden;
                    break;
                case ENUM_TopologyConf.split_single_phase:
                    // Fila 1
                    CommonProperties.IsVisibleMapVoltsChannel1 = (Property_TopologyConfiguration.SelectedStudyType.Equals(ENUM_StudyConf.energy));
                    CommonProperties.IsVisibleMapAmpsChannel1 = true;
                    // Fila 2
                    CommonProperties.IsVisibleMapVoltsChannel2 = (Property_TopologyConfiguration.SelectedStudyType.Equals(ENUM_StudyConf.energy));
                    CommonProperties.IsVisibleMapAmpsChannel2 = true;
                    // Fila 3
                    CommonProperties.IsVisibleMapVoltsChannel3 = false;
                    CommonProperties.IsVisibleMapAmpsChannel3 = false;
                    CommonProperties.VisibilityChannel1 = Visibility.Visible;
                    CommonProperties.VisibilityChannel2 = Visibility.Visible;
                    CommonProperties.VisibilityChannel3 = Visibility.Hidden;
                    break;
                case ENUM_TopologyConf.wye:
                case ENUM_TopologyConf.wye_it:
                case ENUM_TopologyConf.delta:
                case ENUM_TopologyConf.two_element:
                case ENUM_TopologyConf.open_delta:
                case ENUM_TopologyConf.high_leg_delta:
                    // Fila 1
                    CommonProperties.IsVisibleMapVoltsChannel1 = (Property_TopologyConfiguration.SelectedStudyType.Equals(ENUM_StudyConf.energy));
                    CommonProperties.IsVisibleMapAmpsChannel1 = true;
                    // Fila 2
                    CommonProperties.IsVisibleMapVoltsChannel2 = (Property_TopologyConfiguration.SelectedStudyType.Equals(ENUM_StudyConf.energy));
                    CommonProperties.IsVisibleMapAmpsChannel2 = true;
                    // Fila 3
                    CommonProperties.IsVisibleMapVoltsChannel3 = (Property_TopologyConfiguration.SelectedStudyType.Equals(ENUM_StudyConf.energy));
                    CommonProperties.IsVisibleMapAmpsChannel3 = true;
                    CommonProperties.VisibilityChannel1 = Visibility.Visible;
                    CommonProperties.VisibilityChannel2 = Visibility.Visible;
                    CommonProperties.VisibilityChannel3 = Visibility.Visible;
                    break;
            }
            #endregion

            #region Asignación de Visibilidad Fila 4
            // Only split_single_phase, wye and wye_balanced have a neutral conductor column.
            switch (Property_TopologyConfiguration.SelectedTopology)
            {
                case ENUM_TopologyConf.single:
                case ENUM_TopologyConf.single_phase_it:
                case ENUM_TopologyConf.wye_it:
                case ENUM_TopologyConf.delta:
                case ENUM_TopologyConf.delta_balanced:
                case ENUM_TopologyConf.two_element:
                case ENUM_TopologyConf.open_delta:
                case ENUM_TopologyConf.high_leg_delta:
                    CommonProperties.IsVisibleChannelN = false;
                    break;
                case ENUM_TopologyConf.split_single_phase:
                case ENUM_TopologyConf.wye:
                case ENUM_TopologyConf.wye_balanced:
                    CommonProperties.IsVisibleChannelN = true;
                    break;
            }
            // A hidden neutral column gets zero widths so it takes no space; when shown, the
            // column uses 65 for the value, 32 for the unit and a gap of 10.
            CommonProperties.MinWidthValueN = CommonProperties.IsVisibleChannelN ? 65 : 0;
            CommonProperties.MinWidthUnitN = CommonProperties.IsVisibleChannelN ? 32 : 0;
            CommonProperties.WidthValueGapN = CommonProperties.IsVisibleChannelN ? 10 : 0;
            #endregion

            #region Asignación de Visibilidad Power + Voltage + Amps
            // Relies on the map flags set above. For example, wye_balanced with energy gives
            // Voltage1 true and Voltage2 and Voltage3 false, so IsVisibleVoltage and
            // IsVisiblePower are true; the load study hides all voltage and power values.
            switch (Property_TopologyConfiguration.SelectedStudyType)
            {
                case ENUM_StudyConf.energy:
                    CommonProperties.IsVisibleVoltage1 = CommonProperties.IsVisibleMapVoltsChannel1;
                    CommonProperties.IsVisibleVoltage2 = CommonProperties.IsVisibleMapVoltsChannel2;
                    CommonProperties.IsVisibleVoltage3 = CommonProperties.IsVisibleMapVoltsChannel3;
                    CommonProperties.IsVisibleVoltage = CommonProperties.IsVisibleVoltage1 || CommonProperties.IsVisibleVoltage2 || CommonProperties.IsVisibleVoltage3;
                    CommonProperties.IsVisiblePower = CommonProperties.IsVisibleVoltage;
                    break;
                case ENUM_StudyConf.load:
                    CommonProperties.IsVisibleVoltage1 = false;
                    CommonProperties.IsVisibleVoltage2 = false;
                    CommonProperties.IsVisibleVoltage3 = false;
                    CommonProperties.IsVisibleVoltage = false;
                    CommonProperties.IsVisiblePower = false;
                    break;
            }
            #endregion

            // The input label always uses the wye label table, whatever the topology.
            CommonProperties.Property_InputLabel = GlobalConst.phaseLabelWye[(int)_phaseIndentification]; ;  // etiqueta del input de voltage segun topologia

            #region Asignación de etiqueta PhaseLabel 
            // Delta-style topologies, including wye_it, get the delta label table and show voltage
            // phasors only for the energy study; the others get the wye table and never show them.
            switch (Property_TopologyConfiguration.SelectedTopology)
            {
                case ENUM_TopologyConf.wye_it:
                case ENUM_TopologyConf.delta:
                case ENUM_TopologyConf.delta_balanced:
                case ENUM_TopologyConf.two_element:
                case ENUM_TopologyConf.open_delta:
                case ENUM_TopologyConf.high_leg_delta:
                    CommonProperties.Property_PhaseLabel = GlobalConst.phaseLabelDelta[(int)_phaseIndentification];
                    // Fasores de voltaje segun el tipo de estudio
                    if (Property_TopologyConfiguration.SelectedStudyType.Equals(ENUM_StudyConf.energy))
                        CommonProperties.VisivilityShowVoltagePhasors = Visibility.Visible;
                    else CommonProperties.VisivilityShowVoltagePhasors = Visibility.Hidden;
                    break;
                case ENUM_TopologyConf.single:
                case ENUM_TopologyConf.single_phase_it:
                case ENUM_TopologyConf.split_single_phase:
                case ENUM_TopologyConf.wye:
                case ENUM_TopologyConf.wye_balanced:
                    CommonProperties.Property_PhaseLabel = GlobalConst.phaseLabelWye[(int)_phaseIndentification];
                    CommonProperties.VisivilityShowVoltagePhasors = Visibility.Hidden;
                    break;
            }
            #endregion

            // dependiendo de la topología asigna el PhaseLabel disponible para Amps
            CommonProperties.AmpsPhaseLabel = GlobalConst.phaseLabelWye[(int)_phaseIndentification]; ;

            // These background colours come straight from ConfigurationDiagram and are set for
            // every topology.
            CommonProperties.BackgroundColorPhase1 = _diagram.BackgroundColorPhase1;
            CommonProperties.BackgroundColorPhase2 = _diagram.BackgroundColorPhase2;
            CommonProperties.BackgroundColorPhase3 = _diagram.BackgroundColorPhase3;

            #region Establecer visibilidad de los iconos background y angulos
            // Single-conductor topologies do not set BackgroundAnglePhase2, and split_single_phase
            // does not set BackgroundAnglePhase3, so those angles keep their previous values.
            switch (Property_TopologyConfiguration.SelectedTopology)
            {
                case ENUM_TopologyConf.single:
                case ENUM_TopologyConf.single_phase_it:
                case ENUM_TopologyConf.wye_balanced:
                case ENUM_TopologyConf.delta_balanced:
                    CommonProperties.Visibility_BackgroundPhase2 = Visibility.Hidden;
                    CommonProperties.Visibility_BackgroundPhase3 = Visibility.Hidden;
                    CommonProperties.BackgroundAnglePhase3 = 180;
                    break;
                case ENUM_TopologyConf.split_single_phase:
                    CommonProperties.Visibility_BackgroundPhase2 = Visibility.Visible;
                    CommonProperties.Visibility_BackgroundPhase3 = Visibility.Hidden;
                    CommonProperties.BackgroundAnglePhase2 = 120;
                    break;
                case ENUM_TopologyConf.wye:
                case ENUM_TopologyConf.wye_it:
                case ENUM_TopologyConf.delta:
                case ENUM_TopologyConf.two_element:
                case ENUM_TopologyConf.open_delta:
                case ENUM_TopologyConf.high_leg_delta:
                    CommonProperties.Visibility_BackgroundPhase2 = Visibility.Visible;
                    CommonProperties.Visibility_BackgroundPhase3 = Visibility.Visible;
                    CommonProperties.BackgroundAnglePhase2 = 60;
                    CommonProperties.BackgroundAnglePhase3 = 180;
                    break;
            }
            #endregion

            #region Visibilidad de labels para los separadores de amperaje
            // Split single phase shows its own phase 2 split label instead of the normal phase 2
            // and 3 labels.
            switch (Property_TopologyConfiguration.SelectedTopology)
            {
                case ENUM_TopologyConf.single:
                case ENUM_TopologyConf.single_phase_it:
                    CommonProperties.Visibility_Phase2SplitLabel = Visibility.Hidden;
                    CommonProperties.Visibility_Phase2Label = Visibility.Hidden;
                    CommonProperties.Visibility_Phase3Label = Visibility.Hidden;
                    break;
                case ENUM_TopologyConf.split_single_phase:
                    CommonProperties.Visibility_Phase2SplitLabel = Visibility.Visible;
                    CommonProperties.Visibility_Phase2Label = Visibility.Hidden;
                    CommonProperties.Visibility_Phase3Label = Visibility.Hidden;
                    break;
                case ENUM_TopologyConf.wye:
                case ENUM_TopologyConf.wye_it:
                case ENUM_TopologyConf.wye_balanced:
                case ENUM_TopologyConf.delta:
                case ENUM_TopologyConf.delta_balanced:
                case ENUM_TopologyConf.two_element:
                case ENUM_TopologyConf.open_delta:
                case ENUM_TopologyConf.high_leg_delta:
                    CommonProperties.Visibility_Phase2SplitLabel = Visibility.Hidden;
                    CommonProperties.Visibility_Phase2Label = Visibility.Visible;
                    CommonProperties.Visibility_Phase3Label = Visibility.Visible;
                    break;
            }
            #endregion

            #region Visibilidad de vectores de voltaje Amps
            // Here the balanced topologies fall in the three-phase group, unlike the channel-row
            // switch. Current vectors follow the phase count, and voltage vectors appear only for
            // the energy study.
            switch (Property_TopologyConfiguration.SelectedTopology)
            {
                case ENUM_TopologyConf.single:
                case ENUM_TopologyConf.single_phase_it:
                    CommonProperties.Visibility_AmpsVectorsPhase1 = Visibility.Visible;
                    CommonProperties.Visibility_AmpsVectorsPhase2 = Visibility.Hidden;
                    CommonProperties.Visibility_AmpsVectorsPhase3 = Visibility.Hidden;
                    CommonProperties.Visibility_VoltsVectorsPhase2 = Visibility.Hidden;
                    CommonProperties.Visibility_VoltsVectorsPhase3 = Visibility.Hidden;
                    if (Property_TopologyConfiguration.SelectedStudyType.Equals(ENUM_StudyConf.energy))
                        CommonProperties.Visibility_VoltsVectorsPhase1 = Visibility.Visible;
                    else CommonProperties.Visibility_VoltsVectorsPhase1 = Visibility.Hidden;
                    break;
                case ENUM_TopologyConf.split_single_phase:
                    CommonProperties.Visibility_AmpsVectorsPhase1 = Visibility.Visible;
                    CommonProperties.Visibility_AmpsVectorsPhase2 = Visibility.Visible;
                    CommonProperties.Visibility_AmpsVectorsPhase3 = Visibility.Hidden;
                    CommonProperties.Visibility_VoltsVectorsPhase3 = Visibility.Hidden;
                    if (Property_TopologyConfiguration.SelectedStudyType.Equals(ENUM_StudyConf.energy))
                    {
                        CommonProperties.Visibility_VoltsVectorsPhase1 = Visibility.Visible;
                        CommonProperties.Visibility_VoltsVectorsPhase2 = Visibility.Visible;
                    }
                    else
                    {
                        CommonProperties.Visibility_VoltsVectorsPhase1 = Visibility.Hidden;
                        CommonProperties.Visibility_VoltsVectorsPhase2 = Visibility.Hidden;
                    }
                    break;
                case ENUM_TopologyConf.wye:
                case ENUM_TopologyConf.wye_it:
                case ENUM_TopologyConf.wye_balanced:
                case ENUM_TopologyConf.delta:
                case ENUM_TopologyConf.delta_balanced:
                case ENUM_TopologyConf.two_element:
                case ENUM_TopologyConf.open_delta:
                case ENUM_TopologyConf.high_leg_delta:
                    CommonProperties.Visibility_AmpsVectorsPhase1 = Visibility.Visible;
                    CommonProperties.Visibility_AmpsVectorsPhase2 = Visibility.Visible;
                    CommonProperties.Visibility_AmpsVectorsPhase3 = Visibility.Visible;
                    if (Property_TopologyConfiguration.SelectedStudyType.Equals(ENUM_StudyConf.energy))
                    {
                        CommonProperties.Visibility_VoltsVectorsPhase1 = Visibility.Visible;
                        CommonProperties.Visibility_VoltsVectorsPhase2 = Visibility.Visible;
                        CommonProperties.Visibility_VoltsVectorsPhase3 = Visibility.Visible;
                    }
                    else
                    {
                        CommonProperties.Visibility_VoltsVectorsPhase1 = Visibility.Hidden;
                        CommonProperties.Visibility_VoltsVectorsPhase2 = Visibility.Hidden;
                        CommonProperties.Visibility_VoltsVectorsPhase3 = Visibility.Hidden;
                    }
                    break;
            }
            #endregion
        }
    }
}
