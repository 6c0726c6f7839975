/*
 * Backs the instrument tab of the setup window. It reads device facts over the connection's REST
 * commands (active network interfaces, the clock and its sync method, and licenses) and exposes
 * them as bindable properties. It also runs the user's commands: rename, firmware update, license
 * install, template download and upload, service data download and factory reset. Most device
 * calls are async void methods started from the constructor, a command or an event; each
 * deserializes the JSON reply on success or shows the device error, and several loop while the
 * user chooses retry. State shared with other tabs lives in TabsCommonProperties; this class
 * listens to its SessionActivityChanged and UpdateAllData notifications and writes names, change
 * state and close requests back into it. A DispatcherTimer rereads the device clock every 60
 * seconds, but only after IsSelectedTab has been set to true.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Selmetra.PQSetup.Commands;
using Selmetra.PQSetup.Helpers;
using Selmetra.PQSetup.Localization;
using Selmetra.PQSetup.Models;
using Selmetra.PQSetup.Views.InstrumentViews;
using Selmetra.PQSetup.Views;
using System.Text;
using System.Text.Json;
using Microsoft.Win32;

using Controls = System.Windows.Controls;
using WinForms = System.Windows.Forms;
using RestApi = Selmetra.PQSetup.Models.RestApi;


namespace Selmetra.PQSetup.ViewModels
{
	/// <summary>
	/// Implements IDataErrorInfo only for the device date/time field, and IDisposable only to
	/// release the background worker used for firmware uploads.
	/// </summary>
	class ViewModelTabInstrument : ExtendedINotifyPropertyChanged, IDataErrorInfo, IDisposable
	{
		#region Properties

		#region Commands

		/// <summary>
		/// Each command is created in the constructor with only an execute handler; buttons are
		/// enabled or disabled through the separate *_IsEnabled properties below.
		/// </summary>
		public RelayCommand ResetToFactoryDefaults_Command { get; set; }
		public RelayCommand OpenNetworkSetupDialog_Command { get; set; }
		public RelayCommand SynchronizeDateTime_Command { get; set; }
		public RelayCommand RefreshDateTime_Command { get; set; }
		public RelayCommand UpdateFirmware_Command { get; set; }
		public RelayCommand ChangeAuthentication_Command { get; set; }
		public RelayCommand InstallLicense_Command { get; set; }
		public RelayCommand InstalledLicenses_Command { get; set; }
		public RelayCommand DownloadServiceData_Command { get; set; }
		public RelayCommand DownloadPiselLog_Command { get; set; }
		public RelayCommand ChangeInstrumentName_Command { get; set; }
		public RelayCommand ShowOpenSourceLicenses_Command { get; set; }
		public RelayCommand DownloadTemplate_Command { get; set; }
		public RelayCommand UploadTemplate_Command { get; set; }
		public RelayCommand ShowLogFile_Command { get; set; }

		#endregion

		/// <summary>
		/// Device description passed in by the owner and replaced wholesale by updateLicenseList;
		/// its Name is the baseline against which the edited instrument name is compared.
		/// </summary>
		private DeviceInfo _deviceInfo;
		/// <summary>
		/// Passed by ref to ViewModelAuthentication, so that view model can reassign this field.
		/// </summary>
		private Connection _connection;
		private TabsCommonProperties _commonProperties;
		/// <summary>
		/// Also passed by ref to ViewModelAuthentication; Property_UserName reads the user name
		/// from it after that dialog closes.
		/// </summary>
		private InstrumentConfiguration _property_InstrumentConfiguration;
		private ViewModelAuthentication _viewModelAuthentication;
		/// <summary>
		/// Current combo selection; it is compared with collection items through Equals in
		/// updateTimeSyncMethodCollection.
		/// </summary>
		private TimeSyncMethod _selectedTimeSyncMethod;
		/// <summary>
		/// Time sync method read from device
		/// </summary>
		private TimeSyncMethod _readTimeSyncMethod;
		/// <summary>
		/// Created once in the constructor and started or stopped by IsSelectedTab; it is also
		/// stopped after a successful firmware update.
		/// </summary>
		private readonly DispatcherTimer _updateDateTimeTimer;
		/// <summary>
		/// Created anew for each firmware upload from this PC; its handlers are detached and it is
		/// disposed on completion or on error.
		/// </summary>
		private BackgroundWorker _bgWorker;
		/// <summary>
		/// Raw value behind SyncDateTimeCommand_IsEnabled; the getter additionally hides it while a
		/// session is active.
		/// </summary>
		private bool _isEnabledDateTimeSyncButton;
		/// <summary>
		/// Filled by three network queries that run concurrently, so names appear in the order the
		/// replies arrive, not in call order.
		/// </summary>
		private readonly List<string> _activeNetworkInterfaceList;
		/// <summary>
		/// Fixed in the constructor from the license list; also handed to the network setup dialog.
		/// </summary>
		private readonly bool _hasWifiClientLicense;
		/// <summary>
		/// One-shot suppression flag. While it is true, the next change of SelectedTimeSyncMethod
		/// only clears it instead of sending the method to the device, so selections made by code
		/// are not echoed back.
		/// </summary>
		private bool _isDisabledUpdateTimeSyncMethod;
		private bool _moveFocusOnEnterKey;
		private bool _isSelectedTab;
		private Visibility _visibilityFcConnectedTo;
		/// <summary>
		/// Starts Visible or Hidden from the protocol check, and is collapsed at runtime when the
		/// device rejects a template upload as invalid_request or not_implemented.
		/// </summary>
		private Visibility _visibilityDownloadUploadTemplate;
		/// <summary>
		/// Device clock minus local clock, computed in calculateOffsetTime; a positive value means
		/// the device is ahead.
		/// </summary>
		private TimeSpan _offsetTime;
		private string _toolTipInstalledLicenses;
		/// <summary>
		/// Shared by DownloadTemplate_IsEnabled and UploadTemplate_IsEnabled; initialised from the
		/// protocol version check.
		/// </summary>
		private bool _isEnabledTemplateConf;
		private bool _isProgressBarVisible;
		/// <summary>
		/// Percent 0 to 100, written directly by Upload_ProgressChanged, which then raises the
		/// notification itself.
		/// </summary>
		private int _progressBarState;
		/// <summary>
		/// Either a percent text such as "25 %" or the localized checking text shown for negative
		/// progress.
		/// </summary>
		private string _progressBarStatePercDisplay;
		private Brush _tabHeaderColor = Brushes.Black;
		/// <summary>
		/// Bits of edited fields not yet applied; ApplyButton_IsEnabled turns any set bit into an
		/// enabled Apply button and a red tab header.
		/// </summary>
		private EnumIsChanged _isChanged;
		/// <summary>
		/// Bits that block changes; only SessionActive exists and is toggled from
		/// commonProperties_PropertyChanged.
		/// </summary>
		private EnumIsInvalid _isInvalid;
		private bool _disposed;

		/// <summary>
		/// One bit per editable field with unapplied edits; only the instrument name is tracked so
		/// far.
		/// </summary>
		[Flags]
		enum EnumIsChanged
		{
			None = 0,
			InstrumentName = 1,
		}

		/// <summary>
		/// Invalid properties which are not Exceptions, these are deliberately set by the code to this enum to recalculate command buttons enable/disable
		/// </summary>
		[Flags]
		enum EnumIsInvalid
		{
			/// <summary>
			/// Not is the empty set, so a test such as (_isInvalid &amp; SessionActive) == 0 means
			/// no blocking condition.
			/// </summary>
			Not = 0,
			/// <summary>
			/// Takes the implicit value 1, which makes it a usable bit next to Not = 0.
			/// </summary>
			SessionActive
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Order matters here: the collection and configuration must exist before the first device
		/// reads are started, and the common properties must be set before the handler is
		/// subscribed and the name, firmware and serial are copied into them.
		/// </summary>
		public ViewModelTabInstrument(DeviceInfo deviceInfo, Connection connection, TabsCommonProperties properties)
		{
			_deviceInfo = deviceInfo;
			_connection = connection;
			// Must exist before getDeviceDateTime, whose reply fills it through
			// updateTimeSyncMethodCollection.
			SyncMethodCollection = new ObservableCollection<TimeSyncMethod>();
			// Built from the device description with no network type; its name, firmware version
			// and serial number are copied to the shared properties below.
			Property_InstrumentConfiguraton = new InstrumentConfiguration(_deviceInfo, ENUM_NetworkType.None);
			CommonProperties = properties;
			// Subscribes to session state changes and refresh requests from other parts of the
			// window, handled in commonProperties_PropertyChanged.
			CommonProperties.PropertyChanged += new PropertyChangedEventHandler(commonProperties_PropertyChanged);

			#region Commands

			ResetToFactoryDefaults_Command = new RelayCommand(resetToFactoryDefaults);
			OpenNetworkSetupDialog_Command = new RelayCommand(OpenNetworkSetupDialog);
			SynchronizeDateTime_Command = new RelayCommand(syncDateTime);
			RefreshDateTime_Command = new RelayCommand(refreshDateTime);
			UpdateFirmware_Command = new RelayCommand(updateFirmware);
			ChangeAuthentication_Command = new RelayCommand(ChangeAuthentication);
			InstallLicense_Command = new RelayCommand(installLicenseCommand);
			InstalledLicenses_Command = new RelayCommand(installedLicensesCommand);
			DownloadServiceData_Command = new RelayCommand(downloadServiceDataCommand);
			DownloadPiselLog_Command = new RelayCommand(downloadPiselLogCommand);
			ChangeInstrumentName_Command = new RelayCommand(changeInstrumentNameCommand);
			ShowOpenSourceLicenses_Command = new RelayCommand(showOpenSourceLicensesCommand);
			DownloadTemplate_Command = new RelayCommand(downloadTemplateCommand); 
			UploadTemplate_Command = new RelayCommand(uploadTemplateCommand);
			ShowLogFile_Command = new RelayCommand(showLogFileCommand);

			#endregion

			CommonProperties.InstrumentName = Property_InstrumentConfiguraton.InstrumentName;
			CommonProperties.FWVersion = Property_InstrumentConfiguraton.FWVersion;
			CommonProperties.SerialNumber = Property_InstrumentConfiguraton.SerialNumber;
			CommonProperties.InstrumentType = _deviceInfo.Type;


			// Either spelling of the Wi-Fi infrastructure license enables the station-client
			// features; a null license list counts as no license.
			if (_deviceInfo.License_List != null && (_deviceInfo.License_List.Contains("WiFi-Infrastructure") || _deviceInfo.License_List.Contains("WiFi_Infrastructure")))
				_hasWifiClientLicense = true;
			else
				_hasWifiClientLicense = false;


			// Template download and upload need REST protocol 4.2.0 or newer, judged from the
			// first entry of ProtocolVersions.
			_isEnabledTemplateConf = AppGlobalSettings.ProtocolVersions[0].IsMinimal(4, 2, 0);

			// Hidden, unlike Collapsed, keeps the buttons' layout space in WPF; IsRhapsody devices
			// never show them.
			_visibilityDownloadUploadTemplate = (_isEnabledTemplateConf && !_deviceInfo.IsRhapsody) ? Visibility.Visible : Visibility.Hidden;

			_activeNetworkInterfaceList = new List<string>();
			// Network interfaces are not queried for IsRhapsody devices, whose network section is
			// collapsed.
			if (!CommonProperties.IsRhapsody)
			{
				getNetworkActiveInterfaces();
			}
			fillUpInstalledLicensesToolTip();

			// Set before the first read so that the device's current method, when it first appears
			// in the combo, is not written back to the device.
			_isDisabledUpdateTimeSyncMethod = true;
			getDeviceDateTime();

			// Start / Stop ReadingsDateTime
			_updateDateTimeTimer = new DispatcherTimer();
			// The first tick comes a full minute after the timer starts, because getDeviceDateTime
			// above has already done the initial read.
			_updateDateTimeTimer.Interval = TimeSpan.FromSeconds(60);
			_updateDateTimeTimer.Tick += new EventHandler(readDeviceDateTime);
			// Marks the tab as selected without starting the timer; only the IsSelectedTab setter
			// starts it.
			_isSelectedTab = true;
		}

		#endregion

		#region Gets and Validations
		/// <summary>
		/// call to validate bindable super property
		/// </summary>
		/// <param name="propertyName"></param>
		/// <returns></returns>
		public string this[string propertyName]
		{
			// WPF asks this for every bound property that validates; only
			// Property_InstrumentConfiguraton_DateTime is handled, and any other name throws.
			get { return GetValidationError(propertyName); }

		}

		public string Error
		{
			// Object-level error is always empty; all validation is per property through the
			// indexer.
			get { return ""; }
		}

		#endregion

		/// <summary>
		/// The tooltip wording follows the same registry permission that decides whether
		/// installLicenseCommand offers a file from this PC.
		/// </summary>
		public string InstallLicense_Tooltip
		{
			get
			{
				string tip;
				if (AppGlobalSettings.AppRegistryEntries.IsLicenseInstallFromRemoteStorageAllowed)
				{
					tip = LocalizationProvider.GetString("TXT_InstallLicCommonTooltip");
				}
				else
				{
					tip = LocalizationProvider.GetString("TXT_InstallLicFromUsbTooltip");
				}
				return tip;
			}
		}

		#region Field Visibility

		/// <summary>
		/// Most sections are collapsed for IsRhapsody devices, the others follow device flags, and
		/// the log button is always visible.
		/// </summary>
		public Visibility DeviceNameChange_Visibility => _deviceInfo.IsRhapsody ? Visibility.Collapsed : Visibility.Visible;
		/// <summary>
		/// Plain auto property without notification; getDeviceDateTime raises the change by hand
		/// after collapsing it.
		/// </summary>
		public Visibility DeviceDateTime_Visibility { get; set; }
		public Visibility NetworkSetup_Visibility => _deviceInfo.IsRhapsody ? Visibility.Collapsed : Visibility.Visible;
		public Visibility ResetToFactoryDefaults_Visibility => _deviceInfo.IsRhapsody ? Visibility.Collapsed : Visibility.Visible;
		public Visibility Authentication_Visibility => _deviceInfo.IsCredentialsChangeDisabled ? Visibility.Collapsed : Visibility.Visible;
		public Visibility PiselLog_Visibility => _deviceInfo.IsPiselDownloadEnabled ? Visibility.Visible : Visibility.Collapsed;
		public Visibility OpenSourceLicenses_Visibility => _deviceInfo.IsRhapsody ? Visibility.Collapsed : Visibility.Visible;

		public Visibility ShowLog_Visibility => Visibility.Visible;

		#endregion

		#region GetValidations

		/// <summary>
		/// ui trigger for property to be validated : 1.must be in the this[ list and 2.have the suffix SuperPropertyToValidate instead of normal Get{ name } ==> GetError
		/// </summary>
		/// <param name="propertyName"></param>
		/// <returns></returns>
		private string GetValidationError(string propertyName)
		{
			// The property name comes from the binding path, so it must match exactly, including
			// the Configuraton spelling.
			switch (propertyName)
			{
				case "Property_InstrumentConfiguraton_DateTime":
					return Validate.InstrDateTime((DateTime)Property_InstrumentConfiguraton_DateTime);

				default:
					// Adding validation to another binding without a case here makes the indexer
					// throw for it.
					throw new ApplicationException(LocalizationProvider.GetString("ERR_UnknownPropertyBeingValidated"));
			}
		}

		/// <summary>
		/// The getter has side effects: it reports this tab's change state to the shared properties
		/// and recolors the tab header. Raising a change for ApplyButton_IsEnabled after an edit is
		/// therefore what keeps both in step.
		/// </summary>
		public bool ApplyButton_IsEnabled
		{
			get
			{
				var changed = (_isChanged != EnumIsChanged.None);

				CommonProperties.UpdateTabsChangesState(this.GetType().Name, changed);

				if (changed)
					TabHeaderColor = Brushes.Red;
				else
					TabHeaderColor = Brushes.Black;

				// True only when something changed and no session is active; for example,
				// InstrumentName set with SessionActive set gives false.
				return ((_isInvalid & EnumIsInvalid.SessionActive) == 0) && changed;
			}
		}

		/// <summary>
		/// Gates the editable fields; it ignores _isChanged, so fields stay editable whenever no
		/// session is active.
		/// </summary>
		public bool Changes_IsEnabled => ((_isInvalid & EnumIsInvalid.SessionActive) == 0);

		/// <summary>
		/// Joins the localized names of active interfaces with commas; each name is looked up under
		/// the key "TXT_" plus the interface name.
		/// </summary>
		public string ActiveInterfaces
		{
			get
			{
				string concatedString = "";
				if (_activeNetworkInterfaceList.Count > 0)
				{
					foreach (var activeInterface in _activeNetworkInterfaceList)
					{
						if (concatedString.Length > 0)
							concatedString = concatedString + ", " + LocalizationProvider.GetString("TXT_" + activeInterface);
						else
						{
							// If the first lookup yields an empty text, the string stays empty and
							// the next interface's text becomes the first entry.
							string safeString = LocalizationProvider.GetString("TXT_" + activeInterface);
							if (!string.IsNullOrEmpty(safeString))
								concatedString = safeString;
						}
					}
				}
				// Trim only removes stray whitespace; an empty list yields an empty string.
				return concatedString.Trim();
			}
		}

		/// <summary>
		/// Joins license names with ", ", for example two licenses A and B give "A, B"; a null or
		/// empty list shows the localized VIEW5_31 text.
		/// </summary>
		public string InstalledLicenses_ShortInfo
		{
			get
			{
				var installedLicenses = "";
				if ((_deviceInfo.License_List != null) && (_deviceInfo.License_List.Length > 0))
				{
					foreach (var licName in _deviceInfo.License_List)
					{
						if (installedLicenses.Length > 0)
						{
							installedLicenses = installedLicenses + ", ";
						}
						installedLicenses = installedLicenses + licName;
					}
				}
				else
				{
					installedLicenses = LocalizationProvider.GetString("VIEW5_31");
				}
				return installedLicenses;
			}
		}

		/// <summary>
		/// Same test as ShowInstalledLicensesButton_IsEnabled; updateLicenseList raises this one
		/// after reloading the device info.
		/// </summary>
		public bool InstalledLicenses_IsEnabled => ((_deviceInfo.License_List != null) && (_deviceInfo.License_List.Length > 0));

		public TabsCommonProperties CommonProperties
		{
			get { return _commonProperties; }
			set
			{
				// SetProperty receives an equality test, the assignment and the name to notify;
				// the same pattern is used by most properties below.
				SetProperty(
				() => _commonProperties == value,
				() =>
				{
					_commonProperties = value;
				},
					"CommonProperties"
				);
			}
		}

		public InstrumentConfiguration Property_InstrumentConfiguraton
		{
			get { return _property_InstrumentConfiguration; }
			set
			{
				SetProperty(
				() => _property_InstrumentConfiguration == value,
				() =>
				{
					_property_InstrumentConfiguration = value;
				},
					"Property_InstrumentConfiguraton"
				);
			}
		}

		public ObservableCollection<TimeSyncMethod> SyncMethodCollection { get; set; }

		/// <summary>
		/// Selection bound to the sync method combo; the setter also drives the manual sync button
		/// and, unless suppressed, sends the new method to the device.
		/// </summary>
		public TimeSyncMethod SelectedTimeSyncMethod
		{
			get { return _selectedTimeSyncMethod; }
			set
			{
				if (_selectedTimeSyncMethod != value)
				{
					_selectedTimeSyncMethod = value;
					RaisePropertyChanged("SelectedTimeSyncMethod");

					// Manual synchronisation is offered only when the off method is selected; any
					// other method, or no selection, disables it.
					if ((_selectedTimeSyncMethod != null) && (_selectedTimeSyncMethod.Key.Equals(ENUM_TimeSyncMethod.off)))
						SyncDateTimeCommand_IsEnabled = true;
					else
						SyncDateTimeCommand_IsEnabled = false;

					// With the flag set the change came from code, so it is not sent, and the flag
					// is consumed so that the next user change is sent.
					if (!_isDisabledUpdateTimeSyncMethod)
						updateTimeSyncMethod();
					else
						_isDisabledUpdateTimeSyncMethod = false;
				}
			}
		}

		/// <summary>
		/// The raw value comes from the selected method; the getter also returns false during an
		/// active session.
		/// </summary>
		public bool SyncDateTimeCommand_IsEnabled
		{
			get
			{
				return (((_isInvalid & EnumIsInvalid.SessionActive) == 0) && _isEnabledDateTimeSyncButton);
			}
			set
			{
				SetProperty(
				() => _isEnabledDateTimeSyncButton == value,
				() =>
				{
					_isEnabledDateTimeSyncButton = value;
				},
					"SyncDateTimeCommand_IsEnabled"
				);
			}
		}

		/// <summary>
		/// Reads and writes the configuration's DateTime directly; the indexer validates it under
		/// this exact property name.
		/// </summary>
		public DateTime Property_InstrumentConfiguraton_DateTime
		{
			get { return _property_InstrumentConfiguration.DateTime; }
			set
			{
				SetProperty(
				() => _property_InstrumentConfiguration.DateTime == value,
				() =>
				{
					_property_InstrumentConfiguration.DateTime = (DateTime)value;
				},
					"Property_InstrumentConfiguraton_DateTime"
				);

			}
		}

		/// <summary>
		/// Edited instrument name, stored in the configuration and compared with the device's name
		/// to set or clear the change bit.
		/// </summary>
		public string Property_InstrumentName

		{
			get
			{
				return this.Property_InstrumentConfiguraton.InstrumentName;
			}
			set
			{
				if (this.Property_InstrumentConfiguraton.InstrumentName != value)
				{
					this.Property_InstrumentConfiguraton.InstrumentName = value;
					// Notifies the whole configuration object, because the name binding reaches it
					// through that object.
					RaisePropertyChanged("Property_InstrumentConfiguraton");
				}

				// Typing the device's current name back clears the bit; for example, with device
				// name A, typing B sets InstrumentName and typing A again clears it.
				if (_deviceInfo.Name.Equals(value))
				{
					_isChanged &= ~EnumIsChanged.InstrumentName;
				}
				else
				{
					_isChanged |= EnumIsChanged.InstrumentName;
				}

				RaisePropertyChanged("ApplyButton_IsEnabled");
			}
		}

		/// <summary>
		/// Not notified by the configuration; ChangeAuthentication raises it after a successful
		/// credential change.
		/// </summary>
		public string Property_UserName => _property_InstrumentConfiguration.UserName;

		/// <summary>
		/// Default TimeSpan format, so an offset of 90.5 seconds shows as 00:01:30.5000000.
		/// </summary>
		public string DateTimeDifference => _offsetTime.ToString();


		/// <summary>
		/// Set by the view when the tab gains or loses selection; it starts or stops the clock
		/// timer on every set, even if the value is unchanged.
		/// </summary>
		public bool IsSelectedTab
		{
			set
			{
				if (value)
				{
					this._updateDateTimeTimer.Start();
				}
				else
				{
					this._updateDateTimeTimer.Stop();
				}

				// Enter-key focus movement is active only while this tab is shown.
				MoveFocusOnEnterKey = value;

				SetProperty(
				() => this._isSelectedTab == value,
				() =>
				{
					this._isSelectedTab = value;
				},
					"IsSelectedTab"
				);
			}
			get { return this._isSelectedTab; }
		}


		public bool MoveFocusOnEnterKey
		{
			get
			{
				return this._moveFocusOnEnterKey;
			}
			set
			{
				SetProperty(
					() => this._moveFocusOnEnterKey == value,
					() =>
					{
						this._moveFocusOnEnterKey = value;
					},
					"MoveFocusOnEnterKey"
				);
			}
		}

		/// <summary>
		/// True only when the device reports at least one license; a null list gives false.
		/// </summary>
		public bool ShowInstalledLicensesButton_IsEnabled
		{
			get
			{
				if ((this._deviceInfo.License_List != null) && (this._deviceInfo.License_List.Length > 0))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}
		/// <summary>
		/// Filled once in the constructor and again on UpdateAllData by
		/// fillUpInstalledLicensesToolTip.
		/// </summary>
		public string ToolTip_InstaledLicenses
		{
			get
			{
				return this._toolTipInstalledLicenses;
			}
		}


		public Visibility VisibilityFcConnectedTo
		{
			get
			{
				return this._visibilityFcConnectedTo;
			}
			set
			{
				SetProperty(
					() => this._visibilityFcConnectedTo == value,
					() =>
					{
						this._visibilityFcConnectedTo = value;
					},
					"VisibilityFcConnectedTo"
				);
			}
		}
		
		/// <summary>
		/// Backed by the single field that the constructor sets and that setTemplateData collapses
		/// when the device lacks template support.
		/// </summary>
		public Visibility DownloadTemplate_Visibility
		{
			get
			{
				return this._visibilityDownloadUploadTemplate;
			}
			set
			{
				SetProperty(
					() => this._visibilityDownloadUploadTemplate == value,
					() =>
					{
						this._visibilityDownloadUploadTemplate = value;
					},
					"DownloadTemplate_Visibility"
				);
			}
		}
		/// <summary>
		/// Reads the shared template flag set from the protocol version check.
		/// </summary>
		public bool DownloadTemplate_IsEnabled
		{
			get
			{
				return this._isEnabledTemplateConf;
			}
			set
			{
				SetProperty(
					() => this._isEnabledTemplateConf == value,
					() =>
					{
						this._isEnabledTemplateConf = value;
					},
					"DownloadTemplate_IsEnabled"
				);
			}
		}

		/// <summary>
		/// Shares the template flag with DownloadTemplate_IsEnabled; the getter additionally
		/// requires that no session is active.
		/// </summary>
		public bool UploadTemplate_IsEnabled
		{
			get
			{
				return _isEnabledTemplateConf && ((this._isInvalid & EnumIsInvalid.SessionActive) == 0);
			}
			set
			{
				SetProperty(
					() => this._isEnabledTemplateConf == value,
					() =>
					{
						this._isEnabledTemplateConf = value;
					},
					"UploadTemplate_IsEnabled"
				);
			}
		}

		/// <summary>
		/// Shown while a firmware upload from this PC runs; hidden again on completion or error.
		/// </summary>
		public bool PBar_IsVisible
		{
			get
			{
				return this._isProgressBarVisible;
			}
			set
			{
				SetProperty(
					() => this._isProgressBarVisible == value,
					() =>
					{
						this._isProgressBarVisible = value;
					},
					"PBar_IsVisible"
				);
			}
		}
		/// <summary>
		/// The upload path writes the field directly and raises the notification itself, bypassing
		/// this setter.
		/// </summary>
		public int PBar_State
		{
			get
			{
				return this._progressBarState;
			}
			set
			{
				SetProperty(
					() => this._progressBarState == value,
					() =>
					{
						this._progressBarState = value;
					},
					"PBar_State"
				);
			}
		}

		/// <summary>
		/// Read-only; Upload_ProgressChanged sets the field and raises the notification.
		/// </summary>
		public string PBar_PercStatus => this._progressBarStatePercDisplay;

		/// <summary>
		/// Red while unapplied changes exist, black otherwise; set from the ApplyButton_IsEnabled
		/// getter.
		/// </summary>
		public Brush TabHeaderColor
		{
			get
			{
				return this._tabHeaderColor;
			}
			set
			{
				SetProperty(
					() => _tabHeaderColor == value,
					() =>
					{
						_tabHeaderColor = value;
					},
					"TabHeaderColor"
				);
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Called when closing view.
		/// To stop reading datetime from device.
		/// </summary>
		public void StopUpdateReadings()
		{

			_updateDateTimeTimer.Stop();
		}

		/// <summary>
		/// Called when View is closing to save data in IniFile.
		/// </summary>
		public void SaveTabData()
		{
		}
		#endregion

		#region private void / REST API Commands

		/// <summary>
		/// Method sends "get network/hotspot" command to tester
		/// </summary>
		private void getNetworkActiveInterfaces()
		{
			// Cleared first so that a refresh after the network dialog or on UpdateAllData starts
			// from an empty list; the queries below are not awaited and append as their replies
			// come in.
			_activeNetworkInterfaceList.Clear();

			getNetworkInterfaceHotspot();
			getNetworkInterfaceEthernet();
			// The station-client query runs on protocol 4.2.0 or newer, or on older devices that
			// hold a Wi-Fi client license.
			if ((AppGlobalSettings.ProtocolVersions[0].IsMinimal(4, 2, 0)) // network/wifi/station-client has been added since rest api 4.2
				|| _hasWifiClientLicense)
				getNetworkInterfaceWifiClient();
		}

		/// <summary>
		/// Method sends "network/wifi/ap-hotspot" command to instrument
		/// </summary>
		private async void getNetworkInterfaceHotspot()
		{
			// With DisabledConnection set, this and most device calls in this class return at once
			// without contacting the device.
			if (AppGlobalSettings.DisabledConnection) return;

			try
			{
				var taskApHotspot = _connection.SendCommand("network/wifi/ap-hotspot", ENUM_HttpMethod.GET);
				await taskApHotspot;
				// The task has completed after the await, so reading Result does not block here;
				// the same pattern is used by the other async calls.
				ConnectionCommandResult commandResultDeviceInfo = taskApHotspot.Result;

				if (commandResultDeviceInfo.Success)
				{
					var hotspotInfoResult = JsonSerializer.Deserialize<List<NetworkWirelessInterface>>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options);

					foreach (var networkWirelessInterface in hotspotInfoResult)
					{
						if (networkWirelessInterface.interface_active && networkWirelessInterface.network_config.ip_config.ip.Length > 6)
						{
							_activeNetworkInterfaceList.Add(networkWirelessInterface.interface_name);
						}
					}
					// Raised after each reply so the joined text grows as each query finishes.
					RaisePropertyChanged("ActiveInterfaces");
				}
				else
				{
					// A failed reply body is read as the device's error JSON and shown without a
					// retry option.
					Messages.Show(
						JsonSerializer.Deserialize<ErrorMessage>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options),
						"WCAP_GetNetworkActiveInterfaces",
						false,
						commandResultDeviceInfo.FormatedJsonReturnedContent
					);
				}
			}
			catch (Exception ex)
			{
				// Exceptions, including JSON parse errors, are reported under the same caption as
				// device errors.
				Messages.Show(ex, "WCAP_GetNetworkActiveInterfaces");
			}
		}


		/// <summary>
		/// Method sends "network/ethernet" command to instrument
		/// </summary>
		private async void getNetworkInterfaceEthernet()
		{
			if (AppGlobalSettings.DisabledConnection) return;

			try
			{
				// Same flow as the hotspot query, but for wired interfaces.
				var taskEth = _connection.SendCommand("network/ethernet", ENUM_HttpMethod.GET);
				await taskEth;
				ConnectionCommandResult commandResultDeviceInfo = taskEth.Result;

				if (commandResultDeviceInfo.Success)
				{
					var networkInfoResult = JsonSerializer.Deserialize<List<NetworkWiredInterface>>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options);

					foreach (var networkWiredInterface in networkInfoResult)
					{
						// The same active and IP length test as for the hotspot interfaces.
						if (networkWiredInterface.interface_active && networkWiredInterface.network_config.ip_config.ip.Length > 6)
						{
							_activeNetworkInterfaceList.Add(networkWiredInterface.interface_name);
						}
					}
					RaisePropertyChanged("ActiveInterfaces");
				}
				else
				{
					Messages.Show(
						JsonSerializer.Deserialize<ErrorMessage>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options),
						"WCAP_GetNetworkActiveInterfaces",
						false,
						commandResultDeviceInfo.FormatedJsonReturnedContent
					);
				}
			}
			catch (Exception ex)
			{
				Messages.Show(ex, "WCAP_GetNetworkActiveInterfaces");
			}
		}

		private async void getNetworkInterfaceWifiClient()
		{
			if (AppGlobalSettings.DisabledConnection) return;

			try
			{
				//network/wifi/station-client
				var taskStationClient = _connection.SendCommand("network/wifi/station-client", ENUM_HttpMethod.GET);
				await taskStationClient;
				ConnectionCommandResult commandResultDeviceInfo = taskStationClient.Result;

				if (commandResultDeviceInfo.Success)
				{
					List<NetworkWifiStationClient> networkInfoResult = JsonSerializer.Deserialize<List<NetworkWifiStationClient>>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
					// Unlike the other two queries, a null or empty list is accepted and no IP
					// check is made, so an active station client is listed whatever its address.
					if (networkInfoResult != null && networkInfoResult.Count > 0)
					{
						foreach (var networkWifiStationClient in networkInfoResult)
						{
							if (networkWifiStationClient.interface_active)
							{
								_activeNetworkInterfaceList.Add(networkWifiStationClient.interface_name);
							}
						}
					}
					// Raised even when nothing was added, so the view always reflects the latest
					// state.
					RaisePropertyChanged("ActiveInterfaces");
				}
				else
				{
					Messages.Show(
						JsonSerializer.Deserialize<ErrorMessage>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options),
						"WCAP_GetNetworkActiveInterfaces",
						false,
						commandResultDeviceInfo.FormatedJsonReturnedContent
					);
				}
			}
			catch (Exception ex)
			{
				Messages.Show(ex, "WCAP_GetNetworkActiveInterfaces");
			}
		}

		/// <summary>
		/// Method sends "info" command to instrument
		/// </summary>
		private async void getOpenSourcesLicenses()
		{
			if (AppGlobalSettings.DisabledConnection) return;

			try
			{
				// Uses a dedicated connection method instead of SendCommand; the reply text is
				// passed to the dialog without parsing.
				var taskStationClient = _connection.SendOpenSourceLicensesCommand();
				await taskStationClient;
				ConnectionCommandResult commandResultOpenSourceInfo = taskStationClient.Result;

				if (commandResultOpenSourceInfo.Success)
				{
					displayOpenSourceLicenses(commandResultOpenSourceInfo.ReturnedContent); // Display Tab View
				}
				else
				{
					Messages.Show(
						JsonSerializer.Deserialize<ErrorMessage>(commandResultOpenSourceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options),
						"WCAP_GetOSLicenses",
						false,
						commandResultOpenSourceInfo.FormatedJsonReturnedContent
					);
				}
			}
			catch (Exception ex)
			{
				Messages.Show(ex, "WCAP_GetOSLicenses");
			}
		}

		/// <summary>
		/// Method sends "get /device/date_time" command to instrument
		/// </summary>
		private async void getDeviceDateTime()
		{
			if (AppGlobalSettings.DisabledConnection) return;

			try
			{
				//device/date_time
				var taskGetDateTime = _connection.SendCommand("device/date_time", ENUM_HttpMethod.GET);
				await taskGetDateTime;
				ConnectionCommandResult commandResultDeviceInfo = taskGetDateTime.Result;

				if (commandResultDeviceInfo.Success)
				{
					// The same reply both updates the clock offset and refreshes the sync method
					// choices.
					var readDeviceDateTimeResult = JsonSerializer.Deserialize<DeviceDateTime>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
					calculateOffsetTime(readDeviceDateTimeResult);
					updateTimeSyncMethodCollection(readDeviceDateTimeResult);
				}
				else
				{
					ErrorMessage readErrorMessage = JsonSerializer.Deserialize<ErrorMessage>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
					// Devices that answer invalid_request or not_implemented lack the clock
					// endpoint, so the date/time section is collapsed instead of showing an error.
					if (readErrorMessage.error_code.Equals("invalid_request") || readErrorMessage.error_code.Equals("not_implemented"))
					{
						DeviceDateTime_Visibility = Visibility.Collapsed;
						RaisePropertyChanged("DeviceDateTime_Visibility");
					}
					else
					{
						Messages.Show(
							readErrorMessage,
							"WCAP_GetDeviceDateTime",
							false,
							commandResultDeviceInfo.FormatedJsonReturnedContent
						);
					}
				}
			}
			catch (Exception ex)
			{
				Messages.Show(ex, "WCAP_GetDeviceDateTime");
			}
		}

		private void calculateOffsetTime(DeviceDateTime readDateTime)
		{
			// DateTime.Parse turns a trailing Z or offset into local time. For example, a device
			// time of 10:00:30Z read at UTC+1 when the local clock shows 11:00:00 gives 11:00:30
			// and an offset of +00:00:30.
			Property_InstrumentConfiguraton_DateTime = DateTime.Parse(readDateTime.time, System.Globalization.CultureInfo.CurrentCulture);
			// Device minus local time: positive means the device is ahead; refreshed on every read
			// and after every sync.
			_offsetTime = Property_InstrumentConfiguraton_DateTime - DateTime.Now;
			RaisePropertyChanged("DateTimeDifference");
		}

		private async void syncDateTime(object parameterNotUsedHere)
		{
			if (AppGlobalSettings.DisabledConnection) return;

			try
			{
				// Sends the PC's UTC time in the sortable "s" pattern plus Z, that is
				// yyyy-MM-ddTHH:mm:ss followed by Z, so fractions of a second are dropped.
				var currentDateTime = new DeviceDateTime() { time = DateTime.UtcNow.ToString("s") + "Z" };
				var jsonBody = JsonSerializer.Serialize(currentDateTime);
				var taskSyncDateTime = _connection.SendCommand("device/date_time", ENUM_HttpMethod.PUT, jsonBody);
				await taskSyncDateTime;
				ConnectionCommandResult commandResultDeviceInfo = taskSyncDateTime.Result;

				if (commandResultDeviceInfo.Success)
				{
					// The PUT reply carries the device's new time and sync options, which are
					// applied the same way as a read.
					var readDeviceDateTimeResult = JsonSerializer.Deserialize<DeviceDateTime>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
					calculateOffsetTime(readDeviceDateTimeResult);
					updateTimeSyncMethodCollection(readDeviceDateTimeResult);
				}
				else
				{
					Messages.Show(
						JsonSerializer.Deserialize<ErrorMessage>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options),
						"WCAP_SynchronizeDeviceDateTime",
						false,
						commandResultDeviceInfo.FormatedJsonReturnedContent
					);
				}
			}
			catch (Exception ex)
			{
				Messages.Show(ex, "WCAP_SynchronizeDeviceDateTime");
			}
		}

		/// <summary>
		/// Sends the user's sync method choice to the device and applies the returned time and
		/// options; it is only called from the SelectedTimeSyncMethod setter.
		/// </summary>
		private async void updateTimeSyncMethod()
		{
			if (AppGlobalSettings.DisabledConnection) return;

			try
			{
				var updateTimeSyncMethod = new DeviceDateTime();
				// The body carries only the sync method value, the enum name of the selection, for
				// example "gps".
				updateTimeSyncMethod.sync_method.value = SelectedTimeSyncMethod.Key.ToString();
				var jsonBody = JsonSerializer.Serialize(updateTimeSyncMethod);

				var isUpdateTimeSyncMethod = true;
				// Repeats the PUT while the error dialog returns true; the body is built once
				// before the loop, so a retry resends the user's original choice.
				while (isUpdateTimeSyncMethod)
				{
					var taskSyncDateTime = _connection.SendCommand("device/date_time", ENUM_HttpMethod.PUT, jsonBody);
					await taskSyncDateTime;
					ConnectionCommandResult commandResultDeviceInfo = taskSyncDateTime.Result;

					if (commandResultDeviceInfo.Success)
					{
						isUpdateTimeSyncMethod = false;
						var readDeviceDateTimeResult = JsonSerializer.Deserialize<DeviceDateTime>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
						calculateOffsetTime(readDeviceDateTimeResult);
						updateTimeSyncMethodCollection(readDeviceDateTimeResult);
					}
					else
					{
						ErrorMessage readErrorMessage = JsonSerializer.Deserialize<ErrorMessage>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options);

						var isOkToRetry = true;
						// An active-session refusal is shown without a retry option, which ends
						// the loop.
						if (readErrorMessage.error_code.Equals("action_not_allowed_during_active_session"))
							isOkToRetry = false;

						isUpdateTimeSyncMethod = Messages.Show(readErrorMessage,
							"WCAP_ChangeDeviceTimeSyncMethod",
							isOkToRetry,
							commandResultDeviceInfo.FormatedJsonReturnedContent
						);
						// Reverts the combo to the method last read from the device, with the flag
						// set so the revert itself is not sent back.
						if (_readTimeSyncMethod != null)
						{
							//restore downloaded picked value
							_isDisabledUpdateTimeSyncMethod = true; // do not repeat set time sync call
							SelectedTimeSyncMethod = _readTimeSyncMethod;
						}
					}
				}
			}
			catch (Exception ex)
			{
				Messages.Show(ex, "WCAP_ChangeDeviceTimeSyncMethod");
			}
		}

		/// <summary>
		/// Syncs the combo with the device's option list and selects the device's active method.
		/// For example, with the collection holding off and gps, and options [off, ethernet_ntp]
		/// with value ethernet_ntp, gps is removed, off stays, and ethernet_ntp is added and
		/// selected. A null reply or empty option list leaves everything unchanged.
		/// </summary>
		private void updateTimeSyncMethodCollection(DeviceDateTime readDeviceDateTime)
		{
			//Returned options:
			//off, manual_sync, gps, gps_utc, ap_hotspot_ntp, station_client_ntp, ethernet_ntp.
			//When sync_method setting is modified the firmware returns all options that are available in the new active network.

			if ((readDeviceDateTime != null) && (readDeviceDateTime.sync_method.options != null) && (readDeviceDateTime.sync_method.options.Count > 0))
			{
				// Remove obsolete
				for (var index = SyncMethodCollection.Count - 1; index >= 0; index--)
				{
					// Walks backwards so that RemoveAt does not shift items not yet visited.
					if (!readDeviceDateTime.sync_method.options.Contains(SyncMethodCollection[index].Key.ToString()))
					{
						// If the selected item is removed, the flag is set first so any resulting
						// selection change is not sent to the device.
						if (SyncMethodCollection[index].Equals(_selectedTimeSyncMethod))
							_isDisabledUpdateTimeSyncMethod = true; // do not repeat set time sync call in SelectedTimeSyncMethod setter

						SyncMethodCollection.RemoveAt(index);
					}
				}

				// Add new, if any
				var selectedTimeSyncWasInList = false;
				// Second pass: for each option, either reselect an existing item or add a new one.
				for (int index = 0; index < readDeviceDateTime.sync_method.options.Count; index++)
				{
					// Despite its name, isInList becomes false when the option is already in the
					// collection; true means the option still has to be added.
					var isInList = true;
					foreach (var syncMethod in SyncMethodCollection)
					{
						if (syncMethod.Key.ToString().Equals(readDeviceDateTime.sync_method.options[index]))
						{
							isInList = false;
							if (syncMethod.Key.ToString().Equals(readDeviceDateTime.sync_method.value))
							{
								// Only reselect when the device's active method differs from the
								// current selection. Setting the same object would not reach the
								// setter's body and would leave the flag set for the next real
								// change, so a flag set ahead by the caller is cleared instead.
								if (!syncMethod.Equals(_selectedTimeSyncMethod))
								{
									_isDisabledUpdateTimeSyncMethod = true; // do not repeat set time sync call in SelectedTimeSyncMethod setter
									SelectedTimeSyncMethod = syncMethod;
								}
								else
									_isDisabledUpdateTimeSyncMethod = false;
								// Records that the device's active method was found, so a later
								// new item with the same value is not selected again.
								selectedTimeSyncWasInList = true;
							}
							// Stops scanning the collection once the option has been matched.
							break;
						}
					}

					if (isInList)
					{
						// Options with no matching ENUM_TimeSyncMethod name are skipped silently.
						if (Enum.TryParse(readDeviceDateTime.sync_method.options[index], out ENUM_TimeSyncMethod option))
						{
							// The label key is the enum type name, an underscore and the option,
							// for example ENUM_TimeSyncMethod_gps.
							TimeSyncMethod newOption = new TimeSyncMethod(LocalizationProvider.GetString(nameof(Models.ENUM_TimeSyncMethod) + "_" + readDeviceDateTime.sync_method.options[index]), option);

							SyncMethodCollection.Add(newOption);

							if (!selectedTimeSyncWasInList)
							{
								if (readDeviceDateTime.sync_method.options[index].Equals(readDeviceDateTime.sync_method.value))
								{
									_isDisabledUpdateTimeSyncMethod = true; // do not repeat set time sync call in SelectedTimeSyncMethod setter
									SelectedTimeSyncMethod = newOption;
									// Only newly added items update the revert target that
									// updateTimeSyncMethod restores after a failed change.
									_readTimeSyncMethod = newOption;
									selectedTimeSyncWasInList = true;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Method sends "put device/name" command to instrument
		/// </summary>
		private async void changeDeviceName()
		{
			if (AppGlobalSettings.DisabledConnection) return;

			try
			{
				// The body is the JSON object {"name": ...} holding the edited name.
				Dictionary<string, string> jsonValue = new Dictionary<string, string>();
				jsonValue.Add("name", Property_InstrumentConfiguraton.InstrumentName);
				string jsonBody = JsonSerializer.Serialize(jsonValue);

				var isChangeDeviceName = true;
				// Repeats the PUT while the error dialog returns true.
				while (isChangeDeviceName)
				{
					var taskChangeDeviceName = _connection.SendCommand("device/name", ENUM_HttpMethod.PUT, jsonBody);
					await taskChangeDeviceName;
					ConnectionCommandResult commandResultDeviceInfo = taskChangeDeviceName.Result;

					if (commandResultDeviceInfo.Success)
					{
						isChangeDeviceName = false;

						// The reply body is taken as the name the device stored; it becomes the
						// new baseline for the change check and the shared name.
						_deviceInfo.Name = commandResultDeviceInfo.ReturnedContent;
						CommonProperties.InstrumentName = commandResultDeviceInfo.ReturnedContent;

						// If the stored name differs from the edited one, the change bit stays set
						// and Apply remains enabled.
						if (commandResultDeviceInfo.ReturnedContent.Equals(Property_InstrumentConfiguraton.InstrumentName))
						{
							_isChanged &= ~EnumIsChanged.InstrumentName;
						}
						else
						{
							_isChanged |= EnumIsChanged.InstrumentName;
						}

						RaisePropertyChanged("ApplyButton_IsEnabled");
					}
					else
					{
						isChangeDeviceName = Messages.Show(
							JsonSerializer.Deserialize<ErrorMessage>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options),
							"WCAP_RenameDevice",
							true,
							commandResultDeviceInfo.FormatedJsonReturnedContent
						);
					}
				}
			}
			catch (Exception ex)
			{
				Messages.Show(ex, "WCAP_RenameDevice");
			}
		}

		/// <summary>
		/// Method sends "put firmware_update/firmware_from_usbstorage" command to instrument
		/// </summary>
		private void updateFirmware(object parameterNotUsedHere)
		{
			// On IsRhapsody devices a BatteryStatus of 0 or more means battery power, and the
			// update is refused with an info message.
			if (CommonProperties.IsRhapsody && (CommonProperties.BatteryStatus >= 0)) // Firmware update can't run on battery
			{
				Messages.ShowInfo(
					LocalizationProvider.GetString("INFO_UpdateFwOnBattery"),
					"WCAP_UpdateFirmware");
				return;
			}

			var valueUpdateFromRemoteStorage = false;
			// The choice between an upload from this PC and USB is offered only on protocol 4.2.0
			// or newer with the registry permission; otherwise the USB path runs directly.
			if (AppGlobalSettings.ProtocolVersions[0].IsMinimal(4, 2, 0)
			 && AppGlobalSettings.AppRegistryEntries.IsUpdateFwFromRemoteStorageAllowed)
			{
				bool? dialogResut = null;
				try
				{
					var txtQuestion = LocalizationProvider.GetString("WCAP_UpdateFwQuestion");
					var txtInfo = LocalizationProvider.GetString("QMSG_UpdateFromRemoteStorage");
					var textButtonLeft = LocalizationProvider.GetString("VIEW_Direct");
					var textButtonMiddle = LocalizationProvider.GetString("VIEW_USB");
					var textButtonRight = LocalizationProvider.GetString("VIEW_Cancel");
					Views.InstrumentViews.MsgBox dialogWindow = new Views.InstrumentViews.MsgBox();
					var vmMsgBox = new ViewModelMsgBox(txtQuestion, txtInfo, textButtonLeft, textButtonMiddle, textButtonRight);
					dialogWindow.DataContext = vmMsgBox;
					dialogWindow.ShowInTaskbar = false;
					dialogWindow.ShowDialog();

					dialogResut = vmMsgBox.MsgBoxResult();
					dialogWindow.Close();
				}
				catch (Exception ex)
				{
					Messages.Show(ex, "WCAP_UpdateFwQuestion");
				}
				// A null result, from the cancel button or a dialog error, stops here; true
				// selects the upload from this PC, and any other value keeps the USB path.
				if (dialogResut == null) return;
				if (dialogResut == true) valueUpdateFromRemoteStorage = true;
			}
			// Both paths first list the sessions stored on the device, so the user can be warned
			// before updating.
			getUpdateFWSessionList(valueUpdateFromRemoteStorage);
		}

		private async void getUpdateFWSessionList(bool isUpdateFromRemoteStorage)
		{
			if (AppGlobalSettings.DisabledConnection) return;

			try
			{
				//session/list
				var isUpdateFw = true;
				while (isUpdateFw)
				{
					// Repeats the session query while the error dialog returns true.
					var taskFWInfo = _connection.SendCommand("session/list", ENUM_HttpMethod.GET, "");
					await taskFWInfo;
					ConnectionCommandResult commandResultDeviceInfo = taskFWInfo.Result;

					if (commandResultDeviceInfo.Success)
					{
						isUpdateFw = false;

						var sessionListResult = JsonSerializer.Deserialize<List<Session>>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
						string listOfStoredMeasurements = "";
						// Builds one line per stored session, each ending in "\n"; getUpdateFWInfo
						// later recovers the count by counting those line breaks, so two sessions
						// give two.
						if (sessionListResult.Count > 0)
						{
							for (int i = 0; i < sessionListResult.Count; i++)
							{
								listOfStoredMeasurements = listOfStoredMeasurements + "  - " + sessionListResult[i].session_name +
								", " + LocalizationProvider.GetString("TXT_SessionListStart") + ":" + UnixTimeConverter.ToWindowsLocalTime(sessionListResult[i].start_time).ToString() +
								", " + LocalizationProvider.GetString("TXT_SessionListEnd") + ":" + UnixTimeConverter.ToWindowsLocalTime(sessionListResult[i].end_time).ToString() +
								", " + LocalizationProvider.GetString("TXT_SessionListDescr") + ":" + sessionListResult[i].desc + "\n";
							}
						}
						// Upload from this PC: with stored sessions the list is shown and the
						// upload continues only if confirmed; with none, the file picker opens at
						// once.
						if (isUpdateFromRemoteStorage)
						{
							if (!string.IsNullOrEmpty(listOfStoredMeasurements))
							{
								Views.InstrumentViews.ShowStoredMeasurements newDialogWindow = new Views.InstrumentViews.ShowStoredMeasurements();
								var vmShowStoredMeasurementsInfo = new ViewModelShowStoredMeasurements(
									string.Format(LocalizationProvider.GetString("INFO_StoredMeasurementsOnDevice"), sessionListResult.Count),
									listOfStoredMeasurements,
									LocalizationProvider.GetString("INFO_StoredMeasurementsOnDeviceRecomand")
								);
								newDialogWindow.DataContext = vmShowStoredMeasurementsInfo;
								newDialogWindow.ShowInTaskbar = true;
								newDialogWindow.ShowDialog();

								var dialogResut = vmShowStoredMeasurementsInfo.MsgBoxResult();
								newDialogWindow.Close();
								if (dialogResut) updateFirmwareFromRemoteStorage();
							}
							else
								updateFirmwareFromRemoteStorage();
						}
						else
						{
							// USB path: the session text travels along so the confirmation can
							// include it.
							getUpdateFWInfo(listOfStoredMeasurements);
						}
					}
					else
					{
						isUpdateFw = Messages.Show(
							JsonSerializer.Deserialize<ErrorMessage>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options),
							"WCAP_UpdateFirmware",
							true,
							commandResultDeviceInfo.FormatedJsonReturnedContent
						);
					}
				}
			}
			catch (Exception ex)
			{
				Messages.Show(ex, "WCAP_UpdateFirmware");
			}
		}


		/// <summary>
		/// Method uploads a firmware file to instrument with "post firmware_update" command
		/// </summary>
		private void updateFirmwareFromRemoteStorage()
		{
			if (AppGlobalSettings.DisabledConnection) return;

			try
			{
				//open dialog window
				OpenFileDialog dialog = new OpenFileDialog();
				dialog.DefaultExt = ".bin";
				dialog.Filter = LocalizationProvider.GetString("TXT_FileFilterSettingBin");

				// Display OpenFileDialog by calling ShowDialog method 
				var result = dialog.ShowDialog();

				// Get the selected file name
				if (result == true)
				{
					var fileName = dialog.FileName;
					// A name typed into the dialog may not exist; this is reported and nothing is
					// uploaded.
					if (!File.Exists(fileName))
					{
						Messages.Show(
							new Exception(LocalizationProvider.GetString("TXT_File") + ": " + fileName + " " + LocalizationProvider.GetString("TXT_NotExist") + "!"),
							"WCAP_UpdateFwFromRemoteStorage"
						);
						return;
					}

					// The wait cursor and progress bar are reset in Upload_RunWorkerCompleted or
					// ExceptionOccured.
					Mouse.OverrideCursor = Cursors.Wait;
					PBar_IsVisible = true;

					_bgWorker = new BackgroundWorker();
					_bgWorker.WorkerReportsProgress = true;

					_bgWorker.DoWork += UploadFileWithProgress_DoWork;
					_bgWorker.RunWorkerCompleted += Upload_RunWorkerCompleted;
					_bgWorker.ProgressChanged += Upload_ProgressChanged;
					// The file name travels to UploadFileWithProgress_DoWork as the worker
					// argument.
					_bgWorker.RunWorkerAsync(fileName);
				}
			}
			catch (Exception ex)
			{
				ExceptionOccured(ex);
			}
		}

		/// <summary>
		/// Runs on the worker thread; the upload reports progress through updateProgressBar and its
		/// result becomes e.Result for Upload_RunWorkerCompleted.
		/// </summary>
		private void UploadFileWithProgress_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				string fileName = (string)e.Argument;

				// The same firmware timeout is given to the upload and to the wait below.
				var uploadTask = Task.Run(() => _connection.UploadFileWithProgress("firmware_update", ENUM_HttpMethod.POST, fileName, AppGlobalSettings.AppRegistryEntries.ConnectionTimeOutUpdateFW, updateProgressBar));

				// If the upload task faults, Wait throws an AggregateException, which is routed to
				// ExceptionOccured.
				uploadTask.Wait(AppGlobalSettings.AppRegistryEntries.ConnectionTimeOutUpdateFW);

				e.Result = uploadTask.Result;
			}
			catch (Exception ex)
			{
				ExceptionOccured(ex);
			}
		}

		private void ExceptionOccured(Exception ex)
		{
			// Called from both the UI thread and the worker thread, so it marshals to the UI
			// dispatcher; Invoke blocks the caller until the cleanup and message are done.
			Application.Current.Dispatcher.Invoke(() =>
			{
				Mouse.OverrideCursor = null;
				PBar_IsVisible = false;

				// Detaches all three handlers before disposing, mirroring the cleanup in
				// Upload_RunWorkerCompleted.
				if (_bgWorker != null)
				{
					_bgWorker.DoWork -= UploadFileWithProgress_DoWork;
					_bgWorker.RunWorkerCompleted -= Upload_RunWorkerCompleted;
					_bgWorker.ProgressChanged -= Upload_ProgressChanged;
					_bgWorker.Dispose();
				}

				Messages.Show(
					ex,
					"WCAP_UpdateFwFromRemoteStorage"
				);
			});
		}

		/// <summary>
		/// Handed to UploadFileWithProgress as the progress callback; ReportProgress delivers the
		/// value to Upload_ProgressChanged on the UI thread.
		/// </summary>
		private void updateProgressBar(int actualSegment, int countOfSegments)
		{
			// Converts a segment count to a whole percent, multiplying before dividing so integer
			// division does not lose precision. For example, segment 3 of 12 gives 300 / 12 = 25.
			_bgWorker.ReportProgress((actualSegment) * 100 / countOfSegments);
		}

		private void Upload_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// A negative value shows the localized checking text and leaves the bar where it was.
			if (e.ProgressPercentage >= 0)
			{
				this._progressBarState = e.ProgressPercentage;
				this._progressBarStatePercDisplay = e.ProgressPercentage.ToString() + " %";
				RaisePropertyChanged("PBar_State");
				RaisePropertyChanged("PBar_PercStatus");
			}
			else
			{
				this._progressBarStatePercDisplay = LocalizationProvider.GetString("INFO_Checking");
				RaisePropertyChanged("PBar_PercStatus");
			}
		}

		/// <summary>
		/// Runs on the UI thread after the worker ends and turns the upload result into a message.
		/// </summary>
		private void Upload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			ConnectionCommandResult commandResultDeviceInfo = (ConnectionCommandResult)e.Result;

			Mouse.OverrideCursor = null;
			PBar_IsVisible = false;

			// On success, indicator updates and the clock timer stop and the main window is asked
			// to close, as with the USB update.
			if (commandResultDeviceInfo.Success)
			{
				CommonProperties.DisableUpdateIndicators = true;
				_updateDateTimeTimer.Stop();

				string msgReopenPQSetupTool = string.Empty;
				UpdateFwResponse readUpdateFirmwareResult = JsonSerializer.Deserialize<UpdateFwResponse>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
				// The version lines appear if either version is reported; the reopen instruction
				// is always added.
				if (!string.IsNullOrEmpty(readUpdateFirmwareResult.new_fw_version) || !string.IsNullOrEmpty(readUpdateFirmwareResult.fw_version))
				{
					msgReopenPQSetupTool = LocalizationProvider.GetString("INFO_CurrentFwVersionIs") + " "
											+ readUpdateFirmwareResult.fw_version + "\n"
											+ LocalizationProvider.GetString("INFO_FwVersionUploaded") + " "
											+ readUpdateFirmwareResult.new_fw_version + "\n\n";//new_fw_version
				}
				msgReopenPQSetupTool += LocalizationProvider.GetString("INFO_ReopenPQSetupTool");
				Messages.ShowInfo(msgReopenPQSetupTool, "WCAP_UpdateFwFromRemoteStorage");
				CommonProperties.CloseWindow = ENUM_CloseWindow.mainWnd;
			}
			else if (commandResultDeviceInfo.StatusCode.Equals(499))
			{
				Messages.Show(
					new PQSetupException(LocalizationProvider.GetString(commandResultDeviceInfo.ReturnedContent) + "\n" + commandResultDeviceInfo.StatusPhase, true),
					"WCAP_UpdateFwFromRemoteStorage"
				);
			}
			else
			{
				Messages.Show(
					JsonSerializer.Deserialize<ErrorMessage>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options),
					"WCAP_UpdateFwFromRemoteStorage",
					false,
					commandResultDeviceInfo.FormatedJsonReturnedContent
				);
			}

			// Detaches the handlers and disposes the worker so the next upload starts with a fresh
			// one.
			if (_bgWorker != null)
			{
				_bgWorker.DoWork -= UploadFileWithProgress_DoWork;
				_bgWorker.RunWorkerCompleted -= Upload_RunWorkerCompleted;
				_bgWorker.ProgressChanged -= Upload_ProgressChanged;
				_bgWorker.Dispose();
			}
		}

		private async void getUpdateFWInfo(string infoAboutMeasOnDevice)
		{
			if (AppGlobalSettings.DisabledConnection) return;

			try
			{
				//firmware_update/firmware_from_usbstorage
				var isActionUpdateFw = true;
				while (isActionUpdateFw)
				{
					// Asks the device for the current firmware version and the version on the USB
					// storage; repeats while the error dialog returns true.
					var taskFWInfo = _connection.SendCommand("firmware_update/firmware_from_usbstorage", ENUM_HttpMethod.GET, "");
					await taskFWInfo;
					ConnectionCommandResult commandResultDeviceInfo = taskFWInfo.Result;

					if (commandResultDeviceInfo.Success)
					{
						isActionUpdateFw = false;
						var updateFirmwareResult = JsonSerializer.Deserialize<UpdateFwResponse>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options);

						// If neither version is reported, no question is asked and nothing else
						// happens.
						if (!string.IsNullOrEmpty(updateFirmwareResult.new_fw_version) || !string.IsNullOrEmpty(updateFirmwareResult.fw_version))
						{
							var dialogResut = false;
							var txtQuestion = LocalizationProvider.GetString("INFO_CurrentFwVersionIs") + " "
											+ updateFirmwareResult.fw_version + "\n"
											+ LocalizationProvider.GetString("INFO_FwVersionOnUsbIs") + " "
											+ updateFirmwareResult.new_fw_version + "\n";
							if (!string.IsNullOrEmpty(infoAboutMeasOnDevice))
							{
								// The session count is the number of line breaks, one per session
								// as built in getUpdateFWSessionList; for example, three sessions
								// give 3.
								txtQuestion += string.Format(LocalizationProvider.GetString("INFO_StoredMeasurementsOnDevice"), infoAboutMeasOnDevice.Count(c => c == '\n'));
								var txtInfo = LocalizationProvider.GetString("INFO_StoredMeasurementsOnDeviceRecomand")
											+ LocalizationProvider.GetString("QMSG_AskForConfirmFwUpdate") + "\n\n"
											+ LocalizationProvider.GetString("INFO_FwUpdateNoteBeforeStart");
								Views.InstrumentViews.ShowStoredMeasurements newDialogWindow = new Views.InstrumentViews.ShowStoredMeasurements();
								var vmShowStoredMeasurementsInfo = new ViewModelShowStoredMeasurements(txtQuestion, infoAboutMeasOnDevice, txtInfo);
								newDialogWindow.DataContext = vmShowStoredMeasurementsInfo;
								newDialogWindow.ShowInTaskbar = true;
								newDialogWindow.ShowDialog();

								dialogResut = vmShowStoredMeasurementsInfo.MsgBoxResult();
								newDialogWindow.Close();
							}
							else
							{
								txtQuestion = txtQuestion + LocalizationProvider.GetString("QMSG_AskForConfirmFwUpdate") + "\n\n";
								txtQuestion += LocalizationProvider.GetString("INFO_FwUpdateNoteBeforeStart");
								// Without stored sessions a plain OK/Cancel question is used; OK
								// returns true and starts the update.
								dialogResut = Messages.ShowQuestion(
									txtQuestion,
									"WCAP_UpdateFwFromUSB",
									true,
									MessageBoxButton.OKCancel,
									MessageBoxResult.OK,
									MessageBoxImage.Question
								);
							}
							//upgradeFirmware
							if (dialogResut) updateFirmwareFromUSB();
						}
					}
					else
					{
						isActionUpdateFw = Messages.Show(
							JsonSerializer.Deserialize<ErrorMessage>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options),
							"WCAP_UpdateFwFromUSB",
							true,
							commandResultDeviceInfo.FormatedJsonReturnedContent
						);
					}
				}
			}
			catch (Exception ex)
			{
				Messages.Show(ex, "WCAP_UpdateFwFromUSB");
			}
		}

		/// <summary>
		/// Method sends "put firmware_update/firmware_from_usbstorage" command to instrument
		/// </summary>
		private void updateFirmwareFromUSB()
		{
			if (AppGlobalSettings.DisabledConnection) return;

			try
			{
				Mouse.OverrideCursor = Cursors.Wait;

				// A blocking call on the UI thread with the firmware timeout; the window does not
				// respond until the device answers, hence the wait cursor.
				var commandResultDeviceInfo = _connection.SendCommandSync("firmware_update/firmware_from_usbstorage", ENUM_HttpMethod.PUT, "", AppGlobalSettings.AppRegistryEntries.ConnectionTimeOutUpdateFW);

				Mouse.OverrideCursor = null;

				if (commandResultDeviceInfo.Success)
				{
					// Same shutdown as a successful upload from this PC: indicators and timer stop
					// and the main window is asked to close.
					CommonProperties.DisableUpdateIndicators = true;
					// Stop Reading Time On Device
					_updateDateTimeTimer.Stop();

					//restart 
					Messages.ShowInfo(
						LocalizationProvider.GetString("INFO_ReopenPQSetupTool"),
						"WCAP_UpdateFwFromUSB"
					);
					CommonProperties.CloseWindow = ENUM_CloseWindow.mainWnd;
				}
				else
				{
					Messages.Show(
						JsonSerializer.Deserialize<ErrorMessage>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options),
						"WCAP_UpdateFwFromUSB",
						false,
						commandResultDeviceInfo.FormatedJsonReturnedContent
					);
				}

			}
			catch (Exception ex)
			{
				// The cursor is reset here as well, because an exception skips the reset after the
				// call.
				Mouse.OverrideCursor = null;

				Messages.Show(ex, "WCAP_UpdateFwFromUSB");
			}
		}

		/// <summary>
		/// Method sends the given download command to instrument
		/// Folder dialog to choose local storage for the downloaded file
		/// </summary>
		private void downloadDeviceData(string folderDialogDescription, string restApiCommand, string dialogCaption, ENUM_HttpMethod httpMethod)
		{
			if (AppGlobalSettings.DisabledConnection) return;

			try
			{
				// Opens at the folder last used for service data.
				WinForms.FolderBrowserDialog saveFileToFolderDialog = new WinForms.FolderBrowserDialog
				{
					SelectedPath = AppGlobalSettings.AppRegistryEntries.LastServiceDataPath,
					Description = LocalizationProvider.GetString(folderDialogDescription)
				};

				if (saveFileToFolderDialog.ShowDialog() == WinForms.DialogResult.OK)
				{
					Mouse.OverrideCursor = Cursors.Wait;

					// The folder is remembered before the download, so it is kept even if the
					// download fails.
					AppGlobalSettings.AppRegistryEntries.LastServiceDataPath = saveFileToFolderDialog.SelectedPath;
					// The chosen folder takes the position other calls use for a body, with the
					// service-data timeout; the reply text is appended to the result message.
					var commandResultDeviceInfo = _connection.SendCommandSync(restApiCommand, httpMethod, saveFileToFolderDialog.SelectedPath, AppGlobalSettings.AppRegistryEntries.ConnectionTimeOutServiceData, ENUM_ContentType.NONE, true);

					if (commandResultDeviceInfo.Success)
					{
						// The message text depends only on whether the command name contains
						// pisel_log.
						if (restApiCommand.Contains("pisel_log"))
						{
							Messages.ShowInfo(
							LocalizationProvider.GetString("TXT_DownloadSecurityLogResult") + " " + commandResultDeviceInfo.ReturnedContent,
							dialogCaption);
						}
						else
						{
							Messages.ShowInfo(
							LocalizationProvider.GetString("TXT_DownloadServiceDataResult") + " " + commandResultDeviceInfo.ReturnedContent,
							dialogCaption);
						}
					}
					else
					{
						Messages.Show(
							JsonSerializer.Deserialize<ErrorMessage>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options),
							dialogCaption,
							false,
							commandResultDeviceInfo.FormatedJsonReturnedContent
						);
					}
				}
			}
			catch (Exception ex)
			{
				Messages.Show(
					ex,
					dialogCaption
				);
			}
			finally
			{
				// Runs on every path, so the wait cursor never stays after this method.
				Mouse.OverrideCursor = null;
			}
		}

		/// <summary>
		/// Method sends "get config/template" command to device
		/// Then shows window to save received data.
		/// </summary>
		private async void getTemplateData()
		{
			if (AppGlobalSettings.DisabledConnection) return;

			try
			{
				var taskGetTemplateData = _connection.SendCommand("config/template", ENUM_HttpMethod.GET);
				await taskGetTemplateData;
				ConnectionCommandResult commandResultDeviceInfo = taskGetTemplateData.Result;

				if (commandResultDeviceInfo.Success)
				{
					// Deserialized only to build the default file name; the file receives the
					// formatted JSON exactly as returned.
					var templateConfig = JsonSerializer.Deserialize<Template>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
					saveTemplateData(templateConfig, commandResultDeviceInfo.FormatedJsonReturnedContent);
				}
				else
				{
					Messages.Show(
						JsonSerializer.Deserialize<ErrorMessage>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options),
						"WCAP_GetTemplateConfigData",
						false,
						commandResultDeviceInfo.FormatedJsonReturnedContent
					);
				}
			}
			catch (Exception ex)
			{
				Messages.Show(ex, "WCAP_GetTemplateConfigData");
			}
		}

		/// <summary>
		/// Method sends "put config/template"(set request) command to device
		/// </summary>
		private async void setTemplateData()
		{
			if (AppGlobalSettings.DisabledConnection) return;

			try
			{
				//read template config.json file from disk
				var jsonTemplateConfig = readTemplateDataFromFile();
				// Null or empty means the user cancelled or the file was missing, so nothing is
				// sent.
				if (string.IsNullOrEmpty(jsonTemplateConfig)) return;

				var isUploadTemplate = true;
				// Repeats the upload while the error dialog returns true.
				while (isUploadTemplate)
				{

					var taskSendTemplate = _connection.SendCommand("config/template", ENUM_HttpMethod.PUT, jsonTemplateConfig);
					await taskSendTemplate;
					ConnectionCommandResult commandResultDeviceInfo = taskSendTemplate.Result;

					if (commandResultDeviceInfo.Success)
					{
						isUploadTemplate = false;
						Messages.ShowInfo(
							LocalizationProvider.GetString("INFO_UploadedTemplate"),
							"WCAP_SetTemplateConfigData"
						);
						// This tab reacts to UpdateAllData in commonProperties_PropertyChanged by
						// rereading interfaces, licenses and the clock.
						CommonProperties.UpdateAllData = true; // update all datafields in view 
					}
					else
					{
						var readErrorMessage = JsonSerializer.Deserialize<ErrorMessage>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options);
						// A device without template support collapses the template buttons and
						// ends the loop instead of offering a retry.
						if (readErrorMessage.error_code.Equals("invalid_request") || readErrorMessage.error_code.Equals("not_implemented"))
						{
							_visibilityDownloadUploadTemplate = Visibility.Collapsed;
							RaisePropertyChanged("DownloadTemplate_Visibility");

							isUploadTemplate = false;
						}
						else
						{
							// Here the detail line shows the status code and reason phrase instead
							// of the formatted JSON.
							isUploadTemplate = Messages.Show(
								readErrorMessage,
								"WCAP_SetTemplateConfigData",
								true,
								commandResultDeviceInfo.StatusCode + " " + commandResultDeviceInfo.ReasonPhase
							);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Messages.Show(ex, "WCAP_SetTemplateConfigData");
			}
		}

		/// <summary>
		/// Method reads device info from instrument to refresh the installed licenses
		/// </summary>
		private async void updateLicenseList()
		{
			try
			{
				// Re-reads the full device info; it replaces _deviceInfo, so the name baseline and
				// license list change too.
				var taskDeviceInfo = _connection.SendDeviceCommand(true);
				await taskDeviceInfo;
				ConnectionCommandResult commandResultDeviceInfo = taskDeviceInfo.Result;

				if (commandResultDeviceInfo.Success)
				{
					_deviceInfo = JsonSerializer.Deserialize<DeviceInfo>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options);

					CommonProperties.InstrumentType = _deviceInfo.Type;
					// The shared name follows the device, while the edited name in the
					// configuration is left as it is.
					CommonProperties.InstrumentName = _deviceInfo.Name;

					RaisePropertyChanged("InstalledLicenses_ShortInfo");
					RaisePropertyChanged("InstalledLicenses_IsEnabled");
				}
				else
				{
					Messages.Show(
						JsonSerializer.Deserialize<ErrorMessage>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options),
						"WCAP_GetDeviceInfo",
						false,
						commandResultDeviceInfo.FormatedJsonReturnedContent
					);
				}
			}
			catch (Exception ex)
			{
				Messages.Show(ex, "WCAP_GetDeviceInfo");
			}
		}

		private void saveTemplateData(Template templateConfig, string templateConfData)
		{
			TextWriter writerConfigData = null;
			try
			{
				// Builds a default file name; for example, type X, firmware 1.2, template T and id
				// 7 give TemplateConfig_X_FW-1.2_T_ID-7.json, and each character invalid in a file
				// name is replaced by an underscore.
				WinForms.SaveFileDialog saveFileDialog = new WinForms.SaveFileDialog()
				{
					DefaultExt = ".json",
					Filter = LocalizationProvider.GetString("TXT_FileFilterSettingJson"),
					InitialDirectory = AppGlobalSettings.AppRegistryEntries.LastTemplateConfigPath,
					FileName = "TemplateConfig_" + templateConfig.metadata.type + "_FW-" + templateConfig.metadata.fw_version
				};

				// Append template name and id to the file name
				if (!string.IsNullOrEmpty(templateConfig.metadata.template_name)) saveFileDialog.FileName += "_" + templateConfig.metadata.template_name;
				// Without an id, the localized unknown text stands in its place, so the name
				// always ends in .json.
				if (!string.IsNullOrEmpty(templateConfig.metadata.template_id)) saveFileDialog.FileName += "_ID-" + templateConfig.metadata.template_id + ".json";
				else saveFileDialog.FileName += "_ID-" + LocalizationProvider.GetString("TXT_Unknown") + ".json";

				//Remove special chars from file name
				saveFileDialog.FileName = string.Join("_", saveFileDialog.FileName.Split(Path.GetInvalidFileNameChars()));

				// Show save file dialog box. Process save file dialog box results 
				if (saveFileDialog.ShowDialog() == WinForms.DialogResult.OK)
				{
					// Save document 
					string fileName = saveFileDialog.FileName;
					AppGlobalSettings.AppRegistryEntries.LastTemplateConfigPath = Path.GetDirectoryName(fileName);

					// Writes the formatted JSON text; the writer is closed in finally even if
					// writing fails.
					writerConfigData = new StreamWriter(fileName);
					writerConfigData.Write(templateConfData);

				}
			}
			finally
			{
				if (writerConfigData != null)
					writerConfigData.Close();
			}
		}

		private string readTemplateDataFromFile()
		{
			TextReader readerConfigData = null;
			try
			{
				WinForms.OpenFileDialog openFileDialog = new WinForms.OpenFileDialog()
				{
					DefaultExt = ".json",
					Filter = LocalizationProvider.GetString("TXT_FileFilterSettingJson"),
					InitialDirectory = AppGlobalSettings.AppRegistryEntries.LastTemplateConfigPath
				};

				// A cancelled dialog falls through to the final return null.
				if (openFileDialog.ShowDialog() == WinForms.DialogResult.OK)
				{
					string fileName = openFileDialog.FileName;

					//check if file exists
					if (!File.Exists(fileName))
					{
						Messages.Show(
							new Exception(LocalizationProvider.GetString("TXT_File") + ": " + fileName + " " + LocalizationProvider.GetString("TXT_NotExist") + "!"),
							"WCAP_ReadTemplateConfig"
						);
						return null;
					}

					readerConfigData = new StreamReader(fileName);
					// The file is parsed into Template and serialized again, so the upload body is
					// the re-serialized form, not the file text.
					var templateConfig = JsonSerializer.Deserialize<Template>(readerConfigData.ReadToEnd(), RestApi.JsonDeserializeOptions.Options);

					return JsonSerializer.Serialize(templateConfig);
				}
			}
			catch (Exception)
			{
				// We should display only short notice that template config file is unreadble
				// because long message causes blocking background message window
				throw new PQSetupException("ERR_BrokenTemplateConfFile", true);
			}
			finally
			{
				if (readerConfigData != null)
					readerConfigData.Close();
			}
			// Reached only when the dialog is cancelled.
			return null;
		}

		private async void getFwUpdateStatusList()
		{
			if (AppGlobalSettings.DisabledConnection) return;

			try
			{
				var isGetFwUpdateStatus = true;
				while (isGetFwUpdateStatus)
				{
					var taskFwUpdateStatus = _connection.SendCommand("firmware_update/status_log", ENUM_HttpMethod.GET);
					await taskFwUpdateStatus;

					ConnectionCommandResult commandResultDeviceInfo = taskFwUpdateStatus.Result;
					if (commandResultDeviceInfo.Success)
					{
						isGetFwUpdateStatus = false;
						MessageBox.Show(commandResultDeviceInfo.FormatedJsonReturnedContent, "FW update status");
					}
					else
					{
						isGetFwUpdateStatus = Messages.Show(
							JsonSerializer.Deserialize<ErrorMessage>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options),
							"WCAP_FwUpdateStatus",
							true,
							commandResultDeviceInfo.FormatedJsonReturnedContent
						);
					}
				}
			}
			catch (Exception ex)
			{
				Messages.Show(ex, "WCAP_FwUpdateStatus");
			}
		}

		private async void resetToFactoryDefaults(object parameter)
		{
			if (AppGlobalSettings.DisabledConnection) return;

			try
			{
				// Asks for confirmation first; only an explicit yes sends the reset.
				var userWantsToReset = Messages.ShowQuestion(
					"QMSG_AskForConfirmOfFactoryReset",
					"WCAP_FactoryReset",
					false,
					MessageBoxButton.YesNo,
					MessageBoxResult.Yes,
					MessageBoxImage.Question
				);

				if (userWantsToReset == true)
				{
					var isResetToFactoryDefaults = true;
					while (isResetToFactoryDefaults)
					{
						// The device's instrument UUID goes in the query string, with an empty
						// body.
						var taskReset = _connection.SendCommand("device/factory_reset?instrument_uuid=" + _deviceInfo.Instrument_Uuid, ENUM_HttpMethod.POST, "");
						await taskReset;

						ConnectionCommandResult commandResultDeviceInfo = taskReset.Result;
						if (commandResultDeviceInfo.Success)
						{
							isResetToFactoryDefaults = false;

							// The stored password is marked invalid and the setup window, not the
							// main window, is asked to close.
							_deviceInfo.IsPasswdValid = false;
							CommonProperties.CloseWindow = ENUM_CloseWindow.setupWnd;
						}
						else
						{
							// Repeats the reset while the error dialog returns true.
							isResetToFactoryDefaults = Messages.Show(
								JsonSerializer.Deserialize<ErrorMessage>(commandResultDeviceInfo.ReturnedContent, RestApi.JsonDeserializeOptions.Options),
								"WCAP_FactoryReset",
								true,
								commandResultDeviceInfo.FormatedJsonReturnedContent
							);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Messages.Show(ex, "WCAP_FactoryReset");
			}
		}

		#endregion

		#region OpenDialogWindows

		/// <summary>
		/// Method sends "put license/install_license_file" command to instrument
		/// </summary>
		private void installLicenseCommand(object parameter)
		{
			try
			{
				// Null means the license dialog opens without a preselected file, which is also
				// the USB path.
				string licensePathFileName = null;// default value as empty
				if (AppGlobalSettings.ProtocolVersions[0].IsMinimal(4, 2, 0)
				 && AppGlobalSettings.AppRegistryEntries.IsLicenseInstallFromRemoteStorageAllowed)
				{
					var txtQuestion = LocalizationProvider.GetString("WCAP_LicenseInstallQuestion");
					var txtInfo = LocalizationProvider.GetString("QMSG_LicenseInstallFromRemoteStorage");
					var textButtonLeft = LocalizationProvider.GetString("VIEW_Direct");
					var textButtonMiddle = LocalizationProvider.GetString("VIEW_USB");
					var textButtonRight = LocalizationProvider.GetString("VIEW_Cancel");
					Views.InstrumentViews.MsgBox dialogWindow = new Views.InstrumentViews.MsgBox();
					var vmMsgBox = new ViewModelMsgBox(txtQuestion, txtInfo, textButtonLeft, textButtonMiddle, textButtonRight);
					dialogWindow.DataContext = vmMsgBox;
					dialogWindow.ShowInTaskbar = false;
					dialogWindow.ShowDialog();

					var dialogResut = vmMsgBox.MsgBoxResult();
					dialogWindow.Close();

					// Null from the three-button dialog means cancel; true asks for a local
					// license file; any other value keeps the USB path.
					if (dialogResut == null)
						return;

					if (dialogResut == true)
						licensePathFileName = getLicenseFileName();
				}

				// The dialog gets the current license list and the optional file path.
				LicensesInstall licensesInstallDlg = new LicensesInstall
				{
					DataContext = new ViewModelLicensesInstall(_connection, _commonProperties, _deviceInfo.License_List, licensePathFileName),
					ShowInTaskbar = false,
					Owner = Application.Current.MainWindow
				};
				licensesInstallDlg.ShowDialog();
			}
			catch (Exception ex)
			{
				Messages.Show(ex, "WCAP_ShowLicensesInstallDlg");
			}
		}

		private string getLicenseFileName()
		{
			if (AppGlobalSettings.DisabledConnection) return null;

			try
			{
				//open dialog window
				OpenFileDialog dialog = new OpenFileDialog();
				dialog.DefaultExt = ".txt";
				dialog.Filter = LocalizationProvider.GetString("TXT_FileFilterSettingTxt");

				// Display OpenFileDialog by calling ShowDialog method 
				var result = dialog.ShowDialog();

				if (result == true)
				{
					var fileName = dialog.FileName;

					if (!File.Exists(fileName))
					{
						Messages.Show(
							new Exception(LocalizationProvider.GetString("TXT_File") + ": " + fileName + " " + LocalizationProvider.GetString("TXT_NotExist") + "!"),
							"WCAP_SelectLicenseFile"
						);
						return null;
					}
					// Files over 4 MiB (4 * 1024 * 1024 = 4,194,304 bytes) are refused before any
					// read.
					if (new FileInfo(fileName).Length > 4 * 1024 * 1024)
					{
						Messages.Show(
							new Exception(LocalizationProvider.GetString("TXT_File") + ": " + fileName + " " + LocalizationProvider.GetString("TXT_SelectedFileIsTooBig") + "!"),
							"WCAP_SelectLicenseFile"
						);
						return null;
					}
					try
					{
						// Opening and closing the file checks that it can be read now, for example
						// that another process does not hold it locked; an IOException is reported
						// and yields null.
						File.Open(fileName, FileMode.Open, FileAccess.Read).Dispose();
						return fileName;
					}
					catch (IOException ex)
					{
						Messages.Show(
							ex,
							"WCAP_SelectLicenseFile"
						);
						return null;
					}
				}
			}
			catch (Exception ex)
			{
				Messages.Show(
					ex,
					"WCAP_SelectLicenseFile"
				);
				return null;
			}
			return null;
		}

		/// <summary>
		/// Display info about all installed licenses
		/// </summary>
		/// <param name="parameter"></param>
		private void installedLicensesCommand(object parameter)
		{
			try
			{
				ShowInstalledLicenses licensesInfoDlg = new ShowInstalledLicenses
				{
					DataContext = new ViewModelInstalledLicenses(_deviceInfo.License_List),
					Owner = Application.Current.MainWindow
				};
				licensesInfoDlg.ShowDialog();
			}
			catch (Exception ex)
			{
				Messages.Show(ex, "WCAP_ShowInstalledLicensesDlg");
			}
		}

		/// <summary>
		/// Method sends "get device/service_data" command to instrument
		/// </summary>
		private void downloadServiceDataCommand(object parameter)
		{
			// Service data uses a GET, while the pisel log download below uses a POST.
			downloadDeviceData("TXT_SelectFolder", "device/service_data", "WCAP_DownloadServiceData", ENUM_HttpMethod.GET);
		}

		/// <summary>
		/// Method sends "post device/pisel_log/download" command to instrument
		/// Folder dialog to choose local storage for pisel log file
		/// </summary>
		private void downloadPiselLogCommand(object parameter)
		{
			downloadDeviceData("TXT_SelectFolderForSecurityLog", "device/pisel_log/download", "WCAP_DownloadSecurityLog", ENUM_HttpMethod.POST);
		}

		private void changeInstrumentNameCommand(object parameter)
		{
			// The rename sends the name already stored in the configuration by
			// Property_InstrumentName.
			changeDeviceName();
		}

		/// <summary>
		/// Display info about all open source licenses
		/// </summary>
		/// <param name="openSourceLicenses">licences info</param>
		private void displayOpenSourceLicenses(string openSourceLicenses)
		{
			try
			{
				ShowOpenSourceLicenses openSourceLicensesInfoDlg = new ShowOpenSourceLicenses
				{
					DataContext = new ViewModelShowOSLicenses(openSourceLicenses),
					Owner = Application.Current.MainWindow
				};
				openSourceLicensesInfoDlg.ShowDialog();
			}
			catch (Exception ex)
			{
				Messages.Show(ex, "WCAP_ShowOSLicensesDlg");
			}
		}

		/// <summary>
		/// Method sends "show Open Source Licenses" command to instrument
		/// </summary>
		private void showOpenSourceLicensesCommand(object parameter)
		{
			getOpenSourcesLicenses();
		}

		/// <summary>
		/// Refresh date time on device
		/// </summary>
		/// <param name="parameterNotUsedHere"></param>
		private void refreshDateTime(object parameterNotUsedHere)
		{
			getDeviceDateTime();
		}

		/// <summary>
		/// Display Network setup dialog window
		/// </summary>
		/// <param name="parameter"></param>
		private void OpenNetworkSetupDialog(object parameter)
		{
			try
			{
				// The dialog is modal, so the interfaces below are reread only after it closes,
				// picking up any network changes made in it.
				DialogOwnerTracker.ShowDialog(new NetworkConfiguration
				{
					DataContext = new ViewModelNetworkSetup(_connection, CommonProperties, _hasWifiClientLicense)
				});

				getNetworkActiveInterfaces();
			}
			catch (Exception ex)
			{
				Messages.Show(ex, "WCAP_ShowNetworkConfig");
			}
		}


		private void ChangeAuthentication(object parameter)
		{
			try
			{
				Authentication passwordDialog = new Authentication();
				// Both fields are passed by ref, so the dialog's view model can replace the
				// configuration or the connection.
				_viewModelAuthentication = new ViewModelAuthentication(ref _property_InstrumentConfiguration, ref _connection);
				passwordDialog.DataContext = _viewModelAuthentication;
				passwordDialog.ShowInTaskbar = false;
				passwordDialog.Owner = Application.Current.MainWindow;
				var result = passwordDialog.ShowDialog();

				passwordDialog.Close();
				if (result == true)
				{
					// After a successful change, the stored password is marked invalid and the
					// user name display is refreshed from the configuration.
					_deviceInfo.IsPasswdValid = false;
					RaisePropertyChanged("Property_UserName");
				}
			}
			catch (Exception ex)
			{
				Messages.Show(ex, "WCAP_DevicePassedDlg");
			}
		}

		private void downloadTemplateCommand(object parameter)
		{
			getTemplateData();
		}

		private void uploadTemplateCommand(object parameter)
		{
			setTemplateData();
		}

		private void showLogFileCommand(object parameter)
		{
			try
			{
				var fullLogFilePath = Messages.FullLogFilePath;
				if (!string.IsNullOrEmpty(fullLogFilePath) && File.Exists(fullLogFilePath))
				{
					// FileShare.ReadWrite lets the log be opened while it is still being written
					// to.
					using (FileStream filestream = new FileStream(fullLogFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					{
						var streamreader = new StreamReader(filestream);
						var logFileStringText = streamreader.ReadToEnd();
						// Tabs become four spaces before the text is shown in the window.
						logFileStringText = logFileStringText.Replace("\t", "    ");
						LogFileWindow winLogFile = new LogFileWindow
						{
							Owner = Application.Current.MainWindow,
							Title = Path.GetFileName(fullLogFilePath)
						};
						winLogFile.TextBox.Text = logFileStringText;
						winLogFile.Path.Text = fullLogFilePath;
						winLogFile.ShowDialog();
					}
				}
			}
			catch (Exception ex)
			{
				Messages.Show(ex, "WCAP_ShowLogFile");
			}
		}
		#endregion

		#region eventhandlers

		/// <summary>
		/// Called by readDeviceDadeTimer event, when timeout is reached.
		/// It starts another reading.
		/// </summary>
		private void readDeviceDateTime(object sender, EventArgs e)
		{
			// Timer tick: each tick starts another async read, which updates the offset and the
			// sync options.
			getDeviceDateTime();
		}

		private void fillUpInstalledLicensesToolTip()
		{
			// The tooltip is a single localized text; it does not list the installed licenses.
			var stringList = LocalizationProvider.GetString("TXT_ShowInstalledLicensesToolTip");

			_toolTipInstalledLicenses = stringList;
		}

		#endregion

		private void commonProperties_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// A session state change toggles the blocking bit and refreshes every property that
			// reads it.
			if (e.PropertyName.Equals("SessionActivityChanged"))
			{
				if (CommonProperties.SessionActivity.Equals(Models.ENUM_SessionActivity.active))
				{
					_isInvalid |= EnumIsInvalid.SessionActive;
				}
				else
				{
					_isInvalid &= ~EnumIsInvalid.SessionActive;
				}
				RaisePropertyChanged("ApplyButton_IsEnabled");
				RaisePropertyChanged("Changes_IsEnabled");
				RaisePropertyChanged("SyncDateTimeCommand_IsEnabled");
				RaisePropertyChanged("UploadTemplate_IsEnabled");
			}
			else if (e.PropertyName.Equals("UpdateAllData"))
			{
				// Refresh request: interfaces, licenses, tooltip and clock are reread.
				getNetworkActiveInterfaces();
				updateLicenseList();
				fillUpInstalledLicensesToolTip();
				// Set before rereading so that the device's method, reselected from the refreshed
				// options, is not written back to the device.
				_isDisabledUpdateTimeSyncMethod = true;
				getDeviceDateTime();
			}
		}


		#region IDisposible

		/// <summary>
		/// Releases the firmware upload worker if one exists; _disposed makes repeated calls do
		/// nothing after the first.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!_disposed)
			{
				if (disposing)
				{
					// dispose managed state (managed objects)
					_bgWorker?.Dispose();
				}

				_disposed = true;
			}
		}

		/// <summary>
		/// Public entry point for IDisposable; it forwards to Dispose(bool) with disposing set to
		/// true.
		/// </summary>
		public void Dispose()
		{
			// Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
			Dispose(disposing: true);
		}

		#endregion

	}
}
