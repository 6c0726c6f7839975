/*
 * Backs a WPF tab that configures two auxiliary probe channels on a device reached through
 * Connection REST commands, and shows their live readings. Reading the configuration runs as a
 * chain: getAuxProbes reads config/inputs/aux_probes, then getAuxFcProbes reads the list of found
 * FC probes, then updateAuxProbesGUI rebuilds each channel's combo box, picks its selected entry
 * and passes the data to the two ViewModelAuxChannel children. A changed combo box selection sends
 * that one channel at once, and Apply sends every channel; a successful send refreshes the combo
 * boxes from the reply. A one-second DispatcherTimer polls the same endpoint for live values, and
 * the _isChanged and _isInvalid flags decide ApplyButton_IsEnabled and the tab header color.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Selmetra.PQSetup.Commands;
using Selmetra.PQSetup.Models;
using WPFLocalizeExtension.Engine;

namespace Selmetra.PQSetup.ViewModels
{
	class ViewModelTabAuxProbes : Helpers.ExtendedINotifyPropertyChanged
	{
		/// <summary>
		/// Bit flags for which expanders are open; the combined value is stored as an int in the
		/// app registry entries and read back in the constructor.
		/// </summary>
		[Flags]
		enum EnumAuxProbesTabExpander
		{
			None = 0,
			AuxLiveMeter = 0x01,
			AuxProbeSelection = 0x02,
			AuxSettings = 0x04
		}
		[Flags]
		enum EnumIsInvalid
		{
			NOT = 0,
			DataInChildTab = 0x01
		}
		/// <summary>
		/// ComboBoxAux_1 tracks channel index 0 and ComboBoxAux_2 tracks index 1; any set bit marks
		/// the tab as changed.
		/// </summary>
		[Flags]
		enum EnumIsChanged
		{
			None = 0,
			ComboBoxAux_1 = 0x01,
			ComboBoxAux_2 = 0x02,
			DataInChildTab = 0x04
		}

		/// <summary>
		/// Polls live measurements once a second; it is started and stopped by IsSelectedTab and
		/// IsExpanded_AuxLiveMeter.
		/// </summary>
		private DispatcherTimer _updateTimer;
		private TabsCommonProperties _commonProperties;
		private CultureInfo _cultureInfo;
		private Connection _connection;
		private ObservableCollection<ViewModelAuxChannel> _tabChannels;

		/// <summary>
		/// Live readings from the timer poll; used by updateAuxLiveData and
		/// updateAuxChildrenTabsDefaults.
		/// </summary>
		private AuxProbeList _readAuxProbesLiveData;
		/// <summary>
		/// Configuration last read or returned by a PUT; updateAuxProbesGUI builds the combo boxes
		/// from it, and it is set to null when a send is refused during an active session.
		/// </summary>
		private AuxProbeList _readAuxProbes;
		/// <summary>
		/// FC probes found by the device, offered as extra entries wherever a channel lists the
		/// fc_ble option.
		/// </summary>
		private AuxFcProbeList _readAuxFcProbeList;

		private bool _moveFocusOnEnterKey = false;
		private bool _isSelectedTab = false;

		private int _auxSettingsSelectedIndex = 0;

		private Visibility _visibilityAuxProbesTAB;

		public bool _isVisibleAuxProbeSelection;
		public bool _isVisibleAuxSettings;
		public bool _isVisibleAuxLiveMeter;


		private EnumAuxProbesTabExpander _isExpanderExpanded;

		public RelayCommand AuxRefresh_Command { get; set; }
		public RelayCommand Apply_Command { get; set; }

		private EnumIsChanged _isChanged = EnumIsChanged.None;
		private EnumIsInvalid _isInvalid = EnumIsInvalid.NOT;

		// Arrays of variables for 2 FC-BLE channels
		#region Array variables
		private ObservableCollection<ComboBoxAuxItem>[] _auxComboBoxCollections = new ObservableCollection<ComboBoxAuxItem>[2];
		/// <summary>
		/// _selectedAuxProbe is the current combo box choice per channel, and _readSelectedAuxProbe
		/// is the entry that matched the device state at the last rebuild; comparing the two sets
		/// the ComboBoxAux bits.
		/// </summary>
		private ComboBoxAuxItem[] _selectedAuxProbe = new ComboBoxAuxItem[2];
		private ComboBoxAuxItem[] _readSelectedAuxProbe = new ComboBoxAuxItem[2];
		/// <summary>
		/// While true for a channel, the next selection that differs from the current one is stored
		/// without being sent to the device, and the flag is then cleared; getAuxFcProbes sets it
		/// before each rebuild.
		/// </summary>
		private bool[] _isDisabledChildUpdating = new bool[2];
		private string[] _auxComboBoxLabel = new string[2];
		private string[] _auxLiveMeterLabel = new string[2];
		private string[] _auxLiveMeterValue = new string[2];
		private string[] _auxLiveMeterUnit = new string[2];
		private string[] _auxLiveMeterStatus = new string[2];
		private Brush[] _auxRectangleColor = new Brush[] { Brushes.Black, Brushes.Red };
		private ViewModelAuxChannel[] _tabAuxChannel = new ViewModelAuxChannel[2];
		#endregion

		private Brush _tabHeaderColor = Brushes.Black;

		public ViewModelTabAuxProbes(TabsCommonProperties properties, Connection connection)
		{
			AuxRefresh_Command = new RelayCommand(AuxRefreshCommand);
			_cultureInfo = CultureInfo.CurrentCulture;

			// The setter must run before the loop below, because each child channel is created
			// with _commonProperties.
			CommonProperties = properties;
			CommonProperties.PropertyChanged += CommonProperties_PropertyChanged;
			_connection = connection;

			_isExpanderExpanded = (EnumAuxProbesTabExpander)(Helpers.AppGlobalSettings.AppRegistryEntries.ExpanderAuxProbesTab);
			_tabChannels = new ObservableCollection<ViewModelAuxChannel>();

			for (int i = 0; i < 2; i++)
			{
				_isDisabledChildUpdating[i] = true;
				_auxComboBoxLabel[i] = Localization.LocalizationProvider.GetString(nameof(Localization.UITX.TXT_Aux)) + " " + (i + 1);
				_auxLiveMeterLabel[i] = Localization.LocalizationProvider.GetString(nameof(Localization.UITX.TXT_Aux)) + " " + (i + 1);
				_auxComboBoxCollections[i] = new ObservableCollection<ComboBoxAuxItem>();
				// Each combo box starts with one placeholder entry, which is also the initial
				// selection, until a device read replaces the list.
				ComboBoxAuxItem newItem = new ComboBoxAuxItem("Not selected", "none", "unknown", null);
				_auxComboBoxCollections[i].Add(newItem);
				_selectedAuxProbe[i] = newItem;
				// Each child is kept in both TabChannels and TabAuxChannel, so both hold the same
				// two instances.
				_tabChannels.Add(new ViewModelAuxChannel(_commonProperties, i));
				_tabAuxChannel[i] = _tabChannels[i];
				_tabAuxChannel[i].PropertyChanged += AuxChannel_PropertyChanged;
			}

			Apply_Command = new RelayCommand(applyCommand);

			IsVisibleAuxProbeSelection = true;
			IsVisibleAuxSettings = true;
			IsVisibleAuxLiveMeter = true;

			// Async void: the constructor continues at the first await, so the combo boxes fill in
			// later on the dispatcher.
			getAuxProbes();

			// Created after getAuxProbes is started but before any IsSelectedTab or expander
			// setter can use it.
			_updateTimer = new System.Windows.Threading.DispatcherTimer();
			_updateTimer.Interval = TimeSpan.FromSeconds(1);
			_updateTimer.Tick += UpdateMeasurementReadings;
		}

		#region Properties
		public TabsCommonProperties CommonProperties
		{
			get { return _commonProperties; }
			set { SetProperty(() => _commonProperties == value, () => _commonProperties = value); }
		}
		public bool IsSelectedTab
		{
			get { return _isSelectedTab; }
			set
			{
				// Selecting the tab starts polling even if the live meter expander is collapsed;
				// leaving the tab stops it.
				if (value)
					_updateTimer.Start();
				else
					_updateTimer.Stop();
				MoveFocusOnEnterKey = value;
				SetProperty(() => _isSelectedTab == value, () => _isSelectedTab = value);
			}
		}
		public bool MoveFocusOnEnterKey
		{
			get { return _moveFocusOnEnterKey; }
			set { SetProperty(() => _moveFocusOnEnterKey == value, () => _moveFocusOnEnterKey = value); }
		}
		public Brush TabHeaderColor
		{
			get { return _tabHeaderColor; }
			set { SetProperty(() => _tabHeaderColor == value, () => _tabHeaderColor = value); }
		}
		#endregion
		#region Expander properties
		public bool IsExpanded_AuxProbeSelection
		{
			get { return _isExpanderExpanded.HasFlag(EnumAuxProbesTabExpander.AuxProbeSelection); }
			set
			{
				if (value)
				{
					_isExpanderExpanded |= EnumAuxProbesTabExpander.AuxProbeSelection;
				}
				else
				{
					_isExpanderExpanded &= ~EnumAuxProbesTabExpander.AuxProbeSelection;
				}
				// Each toggle writes the whole flag set back, so the stored int always holds all
				// three expander states.
				Helpers.AppGlobalSettings.AppRegistryEntries.ExpanderAuxProbesTab = (int)_isExpanderExpanded;
			}
		}
		public bool IsExpanded_AuxLiveMeter
		{
			get { return _isExpanderExpanded.HasFlag(EnumAuxProbesTabExpander.AuxLiveMeter); }
			set
			{
				if (value)
					_isExpanderExpanded |= EnumAuxProbesTabExpander.AuxLiveMeter;
				else
					_isExpanderExpanded &= ~EnumAuxProbesTabExpander.AuxLiveMeter;
				Helpers.AppGlobalSettings.AppRegistryEntries.ExpanderAuxProbesTab = (int)_isExpanderExpanded;

				// Polling runs only when the live meter is open and the tab is selected;
				// collapsing it stops the timer.
				if (value && IsSelectedTab)
					_updateTimer.Start();
				else
					_updateTimer.Stop();
			}
		}
		public bool IsExpanded_AuxSettings
		{
			get { return _isExpanderExpanded.HasFlag(EnumAuxProbesTabExpander.AuxSettings); }
			set
			{
				if (value)
					_isExpanderExpanded |= EnumAuxProbesTabExpander.AuxSettings;
				else
					_isExpanderExpanded &= ~EnumAuxProbesTabExpander.AuxSettings;
				Helpers.AppGlobalSettings.AppRegistryEntries.ExpanderAuxProbesTab = (int)_isExpanderExpanded;
			}
		}
		public Brush AuxRectangleColor_0 { get { return _auxRectangleColor[0]; } }
		public Brush AuxRectangleColor_1 { get { return _auxRectangleColor[1]; } }
		#endregion
		#region Advanced page Elements Visibility
		public bool IsVisibleAuxProbeSelection
		{
			get { return _isVisibleAuxProbeSelection; }
			set { SetProperty(() => _isVisibleAuxProbeSelection == value, () => _isVisibleAuxProbeSelection = value); }
		}
		public bool IsVisibleAuxSettings
		{
			get { return _isVisibleAuxSettings; }
			set { SetProperty(() => _isVisibleAuxSettings == value, () => _isVisibleAuxSettings = value); }
		}
		public bool IsVisibleAuxLiveMeter
		{
			get { return _isVisibleAuxLiveMeter; }
			set { SetProperty(() => _isVisibleAuxLiveMeter == value, () => _isVisibleAuxLiveMeter = value); }
		}
		public Visibility Visibility_AuxProbesTAB
		{
			get { return _visibilityAuxProbesTAB; }
			set { SetProperty(() => _visibilityAuxProbesTAB == value, () => _visibilityAuxProbesTAB = value); }
		}
		#endregion
		#region Tab children properties
		public ObservableCollection<ViewModelAuxChannel> TabChannels { get { return _tabChannels; } }

		public ViewModelAuxChannel[] TabAuxChannel
		{
			get { return _tabAuxChannel; }
		}

		public int AuxSettingsSelectedIndex
		{
			get { return _auxSettingsSelectedIndex; }
			set
			{
				SetProperty(() => _auxSettingsSelectedIndex == value, () => _auxSettingsSelectedIndex = value);
			}
		}
		#endregion
		#region Aux ComboBoxes properties
		public string[] AuxComboBoxLabel { get { return _auxComboBoxLabel; } }
		public string[] AuxLiveMeterLabel { get { return _auxLiveMeterLabel; } }
		#endregion
		#region Aux Live Meter properties
		public string AuxLiveMeterValue_0 { get { return _auxLiveMeterValue[0]; } }

		public string AuxLiveMeterUnit_0
		{
			get
			{
				if (_auxLiveMeterUnit != null && !string.IsNullOrEmpty(_auxLiveMeterUnit[0]))
					return _auxLiveMeterUnit[0];
				else
					return string.Empty;
			}
		}

		public string AuxLiveMeterValue_1 { get { return _auxLiveMeterValue[1]; } }

		public string AuxLiveMeterUnit_1
		{
			get
			{
				if (_auxLiveMeterUnit != null && !string.IsNullOrEmpty(_auxLiveMeterUnit[1]))
					return _auxLiveMeterUnit[1];
				else
					return string.Empty;
			}
		}

		public Visibility AuxStatusVisibility_0
		{
			get
			{
				// Reading this getter also raises a change for the matching tooltip, so the
				// tooltip text refreshes whenever WPF reads the visibility after
				// updateAuxLiveData.
				if (string.IsNullOrEmpty(_auxLiveMeterStatus[0]))
					return Visibility.Hidden;
				else
				{
					RaisePropertyChanged(nameof(AuxStatusTooltip_0));
					return Visibility.Visible;
				}
			}
		}
		public string AuxStatusTooltip_0 { get { return _auxLiveMeterStatus[0]; } }
		public Visibility AuxStatusVisibility_1
		{
			get
			{
				if (string.IsNullOrEmpty(_auxLiveMeterStatus[1]))
					return Visibility.Hidden;
				else
				{
					RaisePropertyChanged(nameof(AuxStatusTooltip_1));
					return Visibility.Visible;
				}
			}
		}
		public string AuxStatusTooltip_1 { get { return _auxLiveMeterStatus[1]; } }
		#endregion

		#region Aux ComboBox
		/// <summary>
		/// One collection per channel, indexed 0 and 1; updateAuxProbesGUI clears and refills them
		/// in place.
		/// </summary>
		public ObservableCollection<ComboBoxAuxItem>[] AuxComboBoxCollection
		{
			get { return _auxComboBoxCollections; }
			set { _auxComboBoxCollections = value; }
		}

		public ComboBoxAuxItem SelectedAuxProbe_0
		{
			get { return _selectedAuxProbe[0]; }
			set
			{
				int index = 0;
				setSelectedAuxProbe(value, index);
				// If no device state has been read yet, the changed bit is left as it is;
				// otherwise it is set or cleared with ComboBoxAux_1.Equals against the read entry.
				if (_readSelectedAuxProbe[index] != null)
					if (_readSelectedAuxProbe[index].Equals(_selectedAuxProbe[index]))
						_isChanged &= ~EnumIsChanged.ComboBoxAux_1;
					else
						_isChanged |= EnumIsChanged.ComboBoxAux_1;

				RaisePropertyChanged(nameof(ApplyButton_IsEnabled));
			}
		}
		public ComboBoxAuxItem SelectedAuxProbe_1
		{
			get { return _selectedAuxProbe[1]; }
			set
			{
				int index = 1;
				setSelectedAuxProbe(value, index);
				if (_readSelectedAuxProbe[index] != null)
					if (_readSelectedAuxProbe[1].Equals(_selectedAuxProbe[1]))
						_isChanged &= ~EnumIsChanged.ComboBoxAux_2;
					else
						_isChanged |= EnumIsChanged.ComboBoxAux_2;

				RaisePropertyChanged(nameof(ApplyButton_IsEnabled));
			}
		}
		#endregion

		#region applyButton behavior
		public bool ApplyButton_IsEnabled
		{
			get
			{
				// This getter has side effects: it reports the tab's change state to
				// CommonProperties and recolors the header red when changed, black when not.
				bool isChangedThisTab = !(_isChanged == EnumIsChanged.None);
				CommonProperties.UpdateTabsChangesState(GetType().Name, isChangedThisTab);
				if (isChangedThisTab)
					TabHeaderColor = Brushes.Red;
				else
					TabHeaderColor = Brushes.Black;
				// Enabled only when no enabled child reports invalid data, something changed, and
				// no measurement session is active.
				return (_isInvalid & EnumIsInvalid.DataInChildTab) == EnumIsInvalid.NOT
					&& isChangedThisTab
					&& !CommonProperties.SessionActivity.Equals(ENUM_SessionActivity.active);
			}
		}
		#endregion

		public void StopUpdateAuxMeasurement()
		{
			if (_updateTimer != null)
				_updateTimer.Stop();
		}

		#region REST API
		/// <summary>
		/// Called on every timer tick; it reuses the configuration endpoint and takes only its
		/// measurement part for the live meter and child defaults.
		/// </summary>
		private async void getAuxMeasuredData()
		{
			if (Helpers.AppGlobalSettings.DisabledConnection)
				return;

			try
			{
				Task<ConnectionCommandResult> taskGetAuxProbes = _connection.SendCommand("config/inputs/aux_probes", ENUM_HttpMethod.GET, null,
					ENUM_ContentType.JSON, false, nameof(getAuxMeasuredData));
				await taskGetAuxProbes;
				ConnectionCommandResult result = taskGetAuxProbes.Result;
				if (result.Success)
				{
					// Both updates below rely on this result; the live meter ones run only when
					// exactly two probes come back.
					_readAuxProbesLiveData = System.Text.Json.JsonSerializer.Deserialize<AuxProbeList>(result.ReturnedContent, Models.RestApi.JsonDeserializeOptions.Options);
					updateAuxLiveData();
					updateAuxChildrenTabsDefaults();
				}
				else
				{
					Helpers.Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, Models.RestApi.JsonDeserializeOptions.Options),
						nameof(Localization.UITX.WCAP_GetAuxProbes), false, result.FormatedJsonReturnedContent, nameof(getAuxMeasuredData));
				}
			}
			catch (Exception e)
			{
				Helpers.Messages.Show(e, nameof(Localization.UITX.WCAP_GetAuxProbes), false, null, nameof(getAuxMeasuredData));
			}
		}

		private async void getAuxProbes()
		{
			if (Helpers.AppGlobalSettings.DisabledConnection)
				return;

			try
			{
				Task<ConnectionCommandResult> taskGetAuxProbes = _connection.SendCommand("config/inputs/aux_probes", ENUM_HttpMethod.GET, null,
					ENUM_ContentType.JSON, false, nameof(getAuxProbes));
				await taskGetAuxProbes;
				ConnectionCommandResult result = taskGetAuxProbes.Result;
				if (result.Success)
				{
					// A successful read enables the tab, but it is shown and the chain continues
					// only if the body deserializes to a list.
					CommonProperties.TabAuxProbes_IsEnabled = true;
					_readAuxProbes = System.Text.Json.JsonSerializer.Deserialize<AuxProbeList>(result.ReturnedContent, Models.RestApi.JsonDeserializeOptions.Options);
					if (_readAuxProbes != null)
					{
						Visibility_AuxProbesTAB = Visibility.Visible;
						getAuxFcProbes();
					}
				}
				else
				{
					var errorResult = JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, Models.RestApi.JsonDeserializeOptions.Options);
					// These two error codes mean the device has no aux probe support, so the tab
					// is hidden without a message; other codes are shown to the user.
					if (errorResult.error_code.Equals("invalid_request") || errorResult.error_code.Equals("not_implemented"))
					{
						//invalid_request | not_implemented
						CommonProperties.TabAuxProbes_IsEnabled = false;
						Visibility_AuxProbesTAB = Visibility.Collapsed;
					}
					else
					{
						Helpers.Messages.Show(errorResult, nameof(Localization.UITX.WCAP_GetAuxProbes), false,
							result.FormatedJsonReturnedContent, nameof(getAuxProbes));
					}
				}
			}
			catch (Exception e)
			{
				Helpers.Messages.Show(e, nameof(Localization.UITX.WCAP_GetAuxProbes), false, null, nameof(getAuxProbes));
			}
		}

		/// <summary>
		/// This lists the wireless FC probes the device has found. The GUI is rebuilt whenever a
		/// list is read, including an empty one.
		/// </summary>
		private async void getAuxFcProbes()
		{
			if (Helpers.AppGlobalSettings.DisabledConnection)
				return;

			try
			{
				Task<ConnectionCommandResult> taskGetAuxProbes = _connection.SendCommand("config/inputs/aux_probes/fc_list", ENUM_HttpMethod.GET, null,
					ENUM_ContentType.JSON, false, nameof(getAuxFcProbes));
				await taskGetAuxProbes;
				ConnectionCommandResult result = taskGetAuxProbes.Result;
				if (result.Success)
				{
					_readAuxFcProbeList = System.Text.Json.JsonSerializer.Deserialize<AuxFcProbeList>(result.ReturnedContent, Models.RestApi.JsonDeserializeOptions.Options);
					if (_readAuxFcProbeList != null)
					{
						// Suppression is set for both channels before the rebuild, so that the
						// selection changes caused by refilling the combo boxes are not sent back
						// to the device.
						for (int channelIndex = 0; channelIndex < _isDisabledChildUpdating.Length; channelIndex++)
							_isDisabledChildUpdating[channelIndex] = true;
						updateAuxProbesGUI();
					}
				}
				else
				{
					Helpers.Messages.Show(JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, Models.RestApi.JsonDeserializeOptions.Options),
						nameof(Localization.UITX.WCAP_GetAuxProbes), false, result.FormatedJsonReturnedContent, nameof(getAuxFcProbes));
				}
			}
			catch (Exception e)
			{
				Helpers.Messages.Show(e, nameof(Localization.UITX.WCAP_GetAuxProbes), false, null, nameof(getAuxFcProbes));
			}
		}

		/// <summary>
		/// With no argument, builds a full list from both child channels; changeAuxProbe passes a
		/// one-probe list instead.
		/// </summary>
		private async void sendAuxProbes(AuxProbeList auxProbeList = null)
		{
			if (Helpers.AppGlobalSettings.DisabledConnection)
				return;

			try
			{
				if (auxProbeList == null)
				{
					auxProbeList = new AuxProbeList();
					auxProbeList.aux_probes = new List<AuxProbe>();
					for (int i = 0; i < TabChannels.Count; i++)
					{
						AuxProbe probe = new AuxProbe();
						probe.aux_channel = new ValueAndRangeInt();
						probe.gain = new ValueAndRangeFloat();
						probe.offset = new ValueAndRangeFloat();
						probe.type = new ValueAndOptionsStrList();

						probe.aux_channel.value = i;
						probe.gain.value = TabChannels[i].Gain;
						probe.offset.value = TabChannels[i].Offset;
						probe.name = TabChannels[i].AuxChannel_ProbeName;
						probe.type.value = _selectedAuxProbe[i].type;
						probe.unit = TabChannels[i].AuxChannel_Unit;
						// The BLE address is sent only for entries that carry one; the placeholder
						// entry has a null address.
						if (!string.IsNullOrEmpty(_selectedAuxProbe[i].address))
							probe.ble_address = _selectedAuxProbe[i].address;
						auxProbeList.aux_probes.Add(probe);
					}
				}

				string jsonBody = System.Text.Json.JsonSerializer.Serialize(auxProbeList);
				bool isOK = true;
				// Repeats the PUT while Helpers.Messages.Show, called with its retry option,
				// returns true for the error; success or a false return ends the loop.
				while (isOK)
				{
					Task<ConnectionCommandResult> taskAuxProbes = _connection.SendCommand("config/inputs/aux_probes", ENUM_HttpMethod.PUT, jsonBody,
						ENUM_ContentType.JSON, false, nameof(sendAuxProbes));
					await taskAuxProbes;
					ConnectionCommandResult result = taskAuxProbes.Result;
					if (result.Success)
					{
						isOK = false;
						// The device's reply becomes the new read state and, if it parses, starts
						// the FC list read and combo box rebuild.
						_readAuxProbes = System.Text.Json.JsonSerializer.Deserialize<AuxProbeList>(result.ReturnedContent, Models.RestApi.JsonDeserializeOptions.Options);
						if (_readAuxProbes != null)
							getAuxFcProbes();
					}
					else
					{
						var error = JsonSerializer.Deserialize<ErrorMessage>(result.ReturnedContent, Models.RestApi.JsonDeserializeOptions.Options);
						// A refused change during an active session clears the read state and
						// returns without a message.
						if (error.error_code.Equals("action_not_allowed_during_active_session"))
						{
							_readAuxProbes = null;
							return;
						}
						else
							isOK = Helpers.Messages.Show(error, nameof(Localization.UITX.WCAP_SendAuxProbes), true,
								result.FormatedJsonReturnedContent, nameof(sendAuxProbes));
					}
				}
			}
			catch (Exception e)
			{
				Helpers.Messages.Show(e, nameof(Localization.UITX.WCAP_SendAuxProbes), false, null, nameof(sendAuxProbes));
			}

		}
		#endregion

		/// <summary>
		/// Sends only the given channel with its newly selected type and reset calibration, gain 1
		/// and offset 0. For a BLE entry the address is sent and no unit; otherwise the unit is
		/// "V", for example when channel 1 switches to a non-BLE option.
		/// </summary>
		private void changeAuxProbe(int channelIndex)
		{
			AuxProbeList auxProbeList = new AuxProbeList();
			auxProbeList.aux_probes = new List<AuxProbe>();
			AuxProbe probe = new AuxProbe();
			probe.aux_channel = new ValueAndRangeInt();
			probe.gain = new ValueAndRangeFloat();
			probe.offset = new ValueAndRangeFloat();
			probe.type = new ValueAndOptionsStrList();

			probe.aux_channel.value = channelIndex;
			probe.type.value = _selectedAuxProbe[channelIndex].type;
			probe.name = TabChannels[channelIndex].AuxChannel_ProbeName;
			probe.gain.value = 1;
			probe.offset.value = 0;
			if (!string.IsNullOrEmpty(_selectedAuxProbe[channelIndex].address))
				probe.ble_address = _selectedAuxProbe[channelIndex].address;
			else
				probe.unit = "V";
			auxProbeList.aux_probes.Add(probe);

			sendAuxProbes(auxProbeList);
		}

		#region Tab updates
		/// <summary>
		/// Rebuilds both combo boxes from _readAuxProbes and _readAuxFcProbeList, then refreshes
		/// the children, the Apply state and the selected settings page.
		/// </summary>
		private void updateAuxProbesGUI()
		{
			clearComboBoxCollection();
			if (_readAuxProbes != null)
			{
				// Channels beyond the two local children are ignored, and a reply with one probe
				// fills only combo box 0.
				int numberOfChannels = Math.Min(_readAuxProbes.aux_probes.Count, TabChannels.Count);
				for (int channelIndex = 0; channelIndex < numberOfChannels; channelIndex++)
				{
					foreach (string value in _readAuxProbes.aux_probes[channelIndex].type.options)
					{
						// The fc_ble option expands to the configured BLE probe, if any, plus one
						// entry per found FC probe.
						if (value.Equals("fc_ble"))
						{
							// Only a channel already set to fc_ble with an address gets an entry
							// for its current probe, and that entry becomes both the selection and
							// the read state.
							if (_readAuxProbes.aux_probes[channelIndex].type.value != null
								&& _readAuxProbes.aux_probes[channelIndex].type.value.Equals(value)
								&& !string.IsNullOrEmpty(_readAuxProbes.aux_probes[channelIndex].ble_address))
							{
								string fcModel = (string.IsNullOrEmpty(_readAuxProbes.aux_probes[channelIndex].name)) ?
								_readAuxProbes.aux_probes[channelIndex].fc_model : _readAuxProbes.aux_probes[channelIndex].name;
								ComboBoxAuxItem newItem = new ComboBoxAuxItem(readDisplayString(channelIndex), value, fcModel, _readAuxProbes.aux_probes[channelIndex].ble_address);
								_auxComboBoxCollections[channelIndex].Add(newItem);
								_selectedAuxProbe[channelIndex] = newItem;
								_readSelectedAuxProbe[channelIndex] = newItem;
							}
							// Found probes whose address equals the configured one are skipped.
							// For example, configured address A and found probes A and B give the
							// configured entry plus one entry for B.
							if (_readAuxFcProbeList != null && _readAuxFcProbeList.aux_fc_probes.Count > 0)
							{
								for (int i = 0; i < _readAuxFcProbeList.aux_fc_probes.Count; i++)
								{
									if (string.IsNullOrEmpty(_readAuxProbes.aux_probes[channelIndex].ble_address)
										|| !_readAuxProbes.aux_probes[channelIndex].ble_address.Equals(_readAuxFcProbeList.aux_fc_probes[i].ble_address))
									{
										string fcModel = _readAuxFcProbeList.aux_fc_probes[i].fc_model;
										if (string.IsNullOrEmpty(fcModel))
											fcModel = Localization.LocalizationProvider.GetString(nameof(Localization.UITX.TXT_Unknown));
										// The label becomes the model, or the localized unknown
										// text, plus " (FC id: ...)" when an id is present; the
										// stored model type stays empty when the model is missing.
										if (_readAuxFcProbeList.aux_fc_probes[i].fc_id != null)
											fcModel += $" (FC id: {_readAuxFcProbeList.aux_fc_probes[i].fc_id})";
										string fcModelType = string.IsNullOrEmpty(_readAuxFcProbeList.aux_fc_probes[i].fc_model) ?
										string.Empty : _readAuxFcProbeList.aux_fc_probes[i].fc_model;
										ComboBoxAuxItem newItem = new ComboBoxAuxItem(fcModel, value, fcModelType, _readAuxFcProbeList.aux_fc_probes[i].ble_address);
										_auxComboBoxCollections[channelIndex].Add(newItem);
									}
								}
							}
						}
						else
						{
							// The device-given name labels only the option that matches the
							// current type; otherwise the localized "TXT_" plus option text is
							// used, falling back to the raw option value.
							string displayString = (_readAuxProbes.aux_probes[channelIndex].type.value != null
								&& _readAuxProbes.aux_probes[channelIndex].type.value.Equals(value))
								? _readAuxProbes.aux_probes[channelIndex].name : null;
							if (string.IsNullOrEmpty(displayString))
								displayString = Localization.LocalizationProvider.GetString($"TXT_{value}");
							displayString = (string.IsNullOrEmpty(displayString)) ? value : displayString;
							ComboBoxAuxItem newItem = new ComboBoxAuxItem(displayString, value, value);
							_auxComboBoxCollections[channelIndex].Add(newItem);
							if (_readAuxProbes.aux_probes[channelIndex].type.value != null &&
								_readAuxProbes.aux_probes[channelIndex].type.value.Equals(value))
							{
								// A matching type is selected only when the probe's aux_channel
								// value equals its position in the list.
								if (_readAuxProbes.aux_probes[channelIndex].aux_channel.value.Equals(channelIndex))
								{
									_selectedAuxProbe[channelIndex] = newItem;
									_readSelectedAuxProbe[channelIndex] = newItem;
								}
							}
						}
					}
				}
			}
			RaisePropertyChanged(nameof(AuxComboBoxCollection));
			RaisePropertyChanged(nameof(SelectedAuxProbe_0));
			RaisePropertyChanged(nameof(SelectedAuxProbe_1));
			// Children read the new state after the combo boxes are set, and checkChildrenProperty
			// then recomputes the child flags from them.
			for (int i = 0; i < TabChannels.Count; i++)
				TabChannels[i].ReadNewDeviceData(_readAuxProbes);
			checkChildrenProperty();
			// Keeps the current settings page if its channel is enabled; otherwise switches to the
			// first enabled channel, and leaves the index as it is when none is enabled.
			if (_auxSettingsSelectedIndex >= 0 && TabAuxChannel[_auxSettingsSelectedIndex].IsEnabled_AuxChannel)
				RaisePropertyChanged(nameof(AuxSettingsSelectedIndex));
			else
				for (int i = 0; i < TabChannels.Count; i++)
					if (TabChannels[i].IsEnabled_AuxChannel)
					{
						AuxSettingsSelectedIndex = i;
						break;
					}
		}

		/// <summary>
		/// Gives each child its default unit and a live value with calibration removed.
		/// </summary>
		private void updateAuxChildrenTabsDefaults()
		{
			for (int i = 0; i < TabChannels.Count; i++)
			{
				TabChannels[i].DefaultUnit = _readAuxProbesLiveData.aux_probes[i].unit;
				if (_readAuxProbesLiveData.aux_probes[i].measurement != null &&
					_readAuxProbesLiveData.aux_probes[i].measurement.value != null)
				{
					// The default is (measurement minus offset) divided by gain; for example
					// measurement 5.0, offset 1.0 and gain 2.0 give 2.0. Because this is float
					// arithmetic, a gain of 0 yields infinity or NaN rather than an exception.
					float? rms = (_readAuxProbesLiveData.aux_probes[i].measurement.value
						- _readAuxProbesLiveData.aux_probes[i].offset.value);
					float gain = _readAuxProbesLiveData.aux_probes[i].gain.value;
					double? defaultValue = (rms / gain);
					TabChannels[i].SetAuxDefaultLiveValue(defaultValue);
				}
				else
					TabChannels[i].SetAuxDefaultLiveValue(null);
			}
		}
		#endregion

		#region tools
		private void AuxRefreshCommand(object obj)
		{
			getAuxFcProbes();
		}

		private void clearComboBoxCollection()
		{
			for (int channelIndex = 0; channelIndex < _auxComboBoxCollections.Length; channelIndex++)
			{
				_auxComboBoxCollections[channelIndex].Clear();
				// Clearing the lists also resets every changed bit, so a rebuild starts from an
				// unchanged state until checkChildrenProperty runs.
				_isChanged = EnumIsChanged.None;
			}
		}

		/// <summary>
		/// Labels the configured BLE probe by its name, else its model, else the localized unknown
		/// text, with " (FC id: ...)" appended when an id exists.
		/// </summary>
		private string readDisplayString(int index)
		{
			string displayString = _readAuxProbes.aux_probes[index].name;
			if (string.IsNullOrEmpty(displayString))
				if (string.IsNullOrEmpty(_readAuxProbes.aux_probes[index].fc_model))
					displayString = Localization.LocalizationProvider.GetString(nameof(Localization.UITX.TXT_Unknown));
				else
					displayString = _readAuxProbes.aux_probes[index].fc_model;
			if (_readAuxProbes.aux_probes[index].fc_id != null)
				displayString += $" (FC id: {_readAuxProbes.aux_probes[index].fc_id})";
			return displayString;
		}

		private void updateAuxLiveData()
		{
			ChannelReadings[] readingsArray = null;
			int numberOfChannels;

			if (_readAuxProbesLiveData != null)
			{
				readingsArray = new ChannelReadings[_readAuxProbesLiveData.aux_probes.Count];
				for (int i = 0; i < _readAuxProbesLiveData.aux_probes.Count; i++)
					readingsArray[i] = _readAuxProbesLiveData.aux_probes[i].measurement;
			}
			if (readingsArray != null)
			{
				numberOfChannels = readingsArray.Length;
				// Meter fields are updated only for exactly two readings; otherwise they keep
				// their previous values, and the change notifications below still fire.
				if (numberOfChannels.Equals(2))
				{
					float?[] valueReading = new float?[numberOfChannels];
					for (int i = 0; i < numberOfChannels; i++)
					{
						_auxLiveMeterStatus[i] = null;
						if (readingsArray[i] != null)
						{
							valueReading[i] = readingsArray[i].value;
							// The SI prefix exponent is divided by 3 and truncated toward zero to
							// give a power of 1000 that indexes the prefix tables.
							int prefixExp = (int)(readingsArray[i].prefix / 3);
							switch (Math.Sign(prefixExp))
							{
								case 1:
									// For example, prefix 3 gives prefixExp 1, so incPrefixes[0]
									// is placed before the unit; prefix -3 uses decPrefixes[0].
									_auxLiveMeterUnit[i] = GlobalConst.incPrefixes[prefixExp - 1] + _readAuxProbesLiveData.aux_probes[i].unit;
									break;

								case -1:
									_auxLiveMeterUnit[i] = GlobalConst.decPrefixes[-prefixExp - 1] + _readAuxProbesLiveData.aux_probes[i].unit;
									break;

								default:
									_auxLiveMeterUnit[i] = _readAuxProbesLiveData.aux_probes[i].unit;
									break;
							}

							// The value is scaled by 1000 to the power -prefixExp and formatted
							// with prefixed_precision decimals in the culture captured at
							// construction. For example, 1234.5 with prefix 3 and precision 2
							// gives 1.23, with the culture's decimal separator.
							if (readingsArray[i].value != null && valueReading[i] != null)
								_auxLiveMeterValue[i] = (((double)valueReading[i]) * Math.Pow(1000, -prefixExp))
									.ToString("F" + readingsArray[i].prefixed_precision, _cultureInfo);
							else
								_auxLiveMeterValue[i] = readingsArray[i].value_null;
						}
						else
						{
							valueReading[i] = null;
							if (readingsArray[i] != null)
								_auxLiveMeterValue[i] = readingsArray[i].value_null;
							else
							{
								// With no reading on an fc_ble channel, the status shows unknown
								// when the BLE status is missing, or the localized "TXT_" plus
								// status text when it is not "connected"; a connected probe keeps
								// the status empty, so the icon stays hidden.
								if (_readAuxProbesLiveData.aux_probes[i].type.value != null &&
									_readAuxProbesLiveData.aux_probes[i].type.value.Equals("fc_ble"))
								{
									if (_readAuxProbesLiveData.aux_probes[i].ble_status == null)
										_auxLiveMeterStatus[i] = Localization.LocalizationProvider.GetString(nameof(Localization.UITX.ERR_unknown));
									else if (!_readAuxProbesLiveData.aux_probes[i].ble_status.Equals("connected"))
										_auxLiveMeterStatus[i] = Localization.LocalizationProvider.GetString("TXT_" + _readAuxProbesLiveData.aux_probes[i].ble_status);
								}
								_auxLiveMeterValue[i] = null;
							}
						}
					}
				}
			}
			RaisePropertyChanged(nameof(AuxLiveMeterValue_0));
			RaisePropertyChanged(nameof(AuxLiveMeterValue_1));
			RaisePropertyChanged(nameof(AuxLiveMeterUnit_0));
			RaisePropertyChanged(nameof(AuxLiveMeterUnit_1));
			RaisePropertyChanged(nameof(AuxStatusVisibility_0));
			RaisePropertyChanged(nameof(AuxStatusVisibility_1));
		}

		/// <summary>
		/// An assignment equal to the current entry does nothing; a differing one is stored and,
		/// unless that channel's suppression flag is set, is pushed to the device with a wait
		/// cursor.
		/// </summary>
		private void setSelectedAuxProbe(ComboBoxAuxItem value, int index)
		{
			if (_selectedAuxProbe[index] != value)
			{
				_selectedAuxProbe[index] = value;
				if (!_isDisabledChildUpdating[index])
				{
					Mouse.OverrideCursor = Cursors.Wait;
					TabAuxChannel[index].AuxChannel_ProbeName = value.name;
					changeAuxProbe(index);
					AuxSettingsSelectedIndex = index;
					Mouse.OverrideCursor = null;
				}
				else
					_isDisabledChildUpdating[index] = false;
			}
		}
		#endregion

		#region Apply command
		private void applyCommand(object parameter)
		{
			sendAuxProbes();
		}
		#endregion

		#region Channel event handling
		/// <summary>
		/// Children signal edits that affect Apply through a change event named
		/// "ApplyButton_PropertyChanged".
		/// </summary>
		private void AuxChannel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "ApplyButton_PropertyChanged")
				checkChildrenProperty();
		}
		#endregion

		#region DispatcherTimer update routines
		private void UpdateMeasurementReadings(object sender, System.EventArgs e)
		{
			getAuxMeasuredData();
		}
		#endregion

		#region Check children
		/// <summary>
		/// ORs the invalid and changed states of enabled children into the DataInChildTab bits;
		/// disabled channels are ignored, so they cannot block or enable Apply.
		/// </summary>
		private void checkChildrenProperty()
		{
			bool isInvalid = false;
			bool isChanged = false;
			for (int i = 0; i < TabChannels.Count; i++)
				if (TabChannels[i].IsEnabled_AuxChannel)
				{
					isInvalid |= TabChannels[i].IsInvalid();
					isChanged |= TabChannels[i].IsChanged();
				}
			if (isChanged)
				_isChanged |= EnumIsChanged.DataInChildTab;
			else
				_isChanged &= ~EnumIsChanged.DataInChildTab;
			if (isInvalid)
				_isInvalid |= EnumIsInvalid.DataInChildTab;
			else
				_isInvalid &= ~EnumIsInvalid.DataInChildTab;
			RaisePropertyChanged(nameof(ApplyButton_IsEnabled));
		}
		#endregion

		#region Common properties change
		/// <summary>
		/// An "UpdateAllData" notification restarts the whole read chain from getAuxProbes.
		/// </summary>
		private void CommonProperties_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "UpdateAllData")
				getAuxProbes();
		}
		#endregion
	}
}
