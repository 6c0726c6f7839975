/*
 * Loads per-user application settings from a registry subtree under HKEY_CURRENT_USER that is
 * separate for each assembly file version, caches them in fields, and writes a change back to the
 * registry at once through each property setter. The constructor opens or creates the Settings and
 * Logging subkeys and reads each value with a default, mostly from GlobalConst. SaveRegKeys later
 * writes the in-memory values for a set of entries that are still missing, so a first run leaves
 * those entries in the registry. Several values only have getters and can be changed only in the
 * registry. Separate read-only helpers build diagnostic strings for the Windows version and the
 * .NET Framework release from HKEY_LOCAL_MACHINE.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using System.IO;
using System.Globalization;

namespace Selmetra.PQSetup.Models
{
  // Registry entries of the application, stored in CurrentUser (not LocalMachine)
  class AppRegistryEntries
  {
    /// <summary>
    /// Root under HKEY_CURRENT_USER; the constructor appends the GUI name and the version, then
    /// Settings or Logging below that.
    /// </summary>
    const string REGISTRY_SUBKEY_SOFTWARE = @"Software\Selmetra Power Quality";
    const string APP_NAME_GUI = "Selmetra PQ SetupTool";
    const string REGISTRY_SUBKEY_SETTINGS = "Settings";
    const string REGISTRY_SUBKEY_LOGGING = "Logging";

    const string PHASE_COLOR_CODE_NAME = "PhaseColorCode";
    int _phaseColorCode;

    const string LAST_IP_ADDRESS = "LastIpAddress";
    string _lastIpAddress;

    const string USE_SECURE_CONNECTION_NAME = "UseSecureConnection";
    bool _useSecureConnection;

    const string LANGUAGE = "Language";
    string _selectedLanguage;

    const string EXPANDER_PQEVENTS_TAB = "ExpanderPQEventTab";
    int _expanderPQEventsTab;

    const string EXPANDER_LOGGING_TAB = "ExpanderLoggingTab";
    int _expanderLoggingTab;

    const string EXPANDER_MEASUREMENT_TAB = "ExpanderMeasurementTab";
    int _expanderMeasurementTab;

    const string EXPANDER_VERIFICATION_TAB = "ExpanderVerificationTab";
    int _expanderVerificationTab;

    const string EXPANDER_AUXPROBES_TAB = "ExpanderAuxProbesTab";
    int _expanderAuxProbesTab;

    const string EXPANDER_MOTORANALYSIS_TAB = "ExpanderMotorAnalysisTab";
    int _expanderMotorAnalysisTab;

    const string SERVICE_DATA_DOWNLOAD_PATH = "ServiceDataDownloadPath";
    string _lastServiceDataPath;

    const string TEMPLATE_CONFIG_PATH = "TemplateConfigPath";
    string _lastTemplateConfigPath;

    const string CONNECTION_TIMEOUT = "ConnectionTimeOut";
    int _connectionTimeOut;

    const string CONNECTION_TIMEOUT_UPD_FW = "ConnectionTimeOutUpdateFW";
    int _connectionTimeOutUpdateFW;

    const string CONNECTION_TIMEOUT_UDP_SOCKET = "ConnectionTimeOutUdpSocket";
    int _connectionTimeOutUdpSocket;

    const string CONNECTION_TIMEOUT_SERV_DATA = "ConnectionTimeOutServiceData";
    int _connectionTimeOutServiceData;

    const string CONNECTION_TIMEOUT_NET_CONFIG = "ConnectionTimeOutChangeNetConfig";
    int _connectionTimeOutNetConfig;

    const string COUNT_TIMEOUTS_FOR_LOST = "CountTimeOutsToLostCon";
    int _countTimeOutsForLostCon;

    const string ALLOW_CERT_EXCEPTION = "AllowCertificateException";
    bool _allowCertificateException;

    const string MOTOR_POWER_DISPLAY_SI_UNITS = "DisplaySiUnitsForMotorPower";
    bool _displaySiUnitsForMotorPower;

    const string MOTOR_TORQUE_DISPLAY_SI_UNITS = "DisplaySiUnitsForMotorTorque";
    bool _displaySiUnitsForMotorTorque;

    const string CONVERIF_CLEAR_LIVE_CHART = "ConVerifOnLeaveTabClearLiveChart";
    bool _conVerifOnLeaveTabClearLiveChart;

    const string CONVERIF_STOP_READING = "ConVerifOnLeaveTabStopReading";
    bool _conVerifOnLeaveTabStopReading;

    const string UPDATE_FW_FROM_REMOTE_STORAGE = "UpdateFwFromRemoteStorage";
    bool _updateFwFromRemoteStorage;

    const string LICENSE_INSTALL_FROM_REMOTE_STORAGE = "LicInstFromRemoteStorage";
    bool _licenseInstallFromRemoteStorage;

    // Logging related
    const string LOG_SWITCH = "LogSwitch";
    int _logSwitch;

    const string LOG_PATH = "LogPath";
    string _logPath;
    const string LOG_PATH_SWITCH = "IsRelativePath";
    bool _isRelativePath;

    const string LOG_BASE_NAME = "LogBaseName";
    string _logBaseName;

    const string LOG_FILE_EXTENSION = "LogFileExtension";
    string _logFileExtension;

    const string MAX_SIZE_ON_DISK_PERCENT = "MaxSizeOnDiskInPercentage";
    float _maxSizeOnDiskPercentage;

    const string MIN_FREE_DISK_SIZE = "MinFreeDiskSizeMB";
    long _minFreeDiskSize;

    /// <summary>
    /// Bytes per megabyte (1024 * 1024); MinFreeDiskSize is held in bytes but stored in the
    /// registry as whole megabytes.
    /// </summary>
    const int MEGA_BYTE = 1048576;

    /// <summary>
    /// Opened once in the constructor and kept open for the object's lifetime; every setter and
    /// SaveRegKeys writes through these two keys, so they need to be non-null when those are
    /// called.
    /// </summary>
    readonly RegistryKey _regkeySettings;
    readonly RegistryKey _regkeyLogging;
    /// <summary>
    /// Assigned and closed only inside getOsVersion; the get* helpers at the end read through it
    /// and can only be used while that call has the key open.
    /// </summary>
    RegistryKey _regkeyWinOs;


    // The registry keys are here:
    // Computer\HKEY_CURRENT_USER\Software\Selmetra Power Quality\Selmetra PQ SetupTool\<version>
    public AppRegistryEntries(string  assemblyFileVersion)
    {
      //LocalMachine -> Computer/HKEY_LOCAL_MACHINE/
      //CurrentUser ->Computer/HKEY_CURRENT_USER/

      RegistryKey regkeySelmetra = Registry.CurrentUser.CreateSubKey(REGISTRY_SUBKEY_SOFTWARE);
     
      // CreateSubKey opens the key when it exists and creates it otherwise, so the same call
      // serves the first and every later start.
      if (regkeySelmetra != null)
      {
        // Because the version is part of the path, a new assembly file version gets an empty
        // subtree and starts again from the defaults below.
        RegistryKey regkeyGuiVersion = regkeySelmetra.CreateSubKey( APP_NAME_GUI + "\\" + assemblyFileVersion);    // e.g. Selmetra PQ SetupTool\4.1.3
        _regkeySettings = regkeyGuiVersion?.CreateSubKey(REGISTRY_SUBKEY_SETTINGS);
        _regkeyLogging = regkeyGuiVersion?.CreateSubKey(REGISTRY_SUBKEY_LOGGING);
      }

      // If a key could not be opened, the fields of its block keep the C# defaults (0, false,
      // null) and nothing is read.
      if (_regkeySettings != null)
      {
        // Phase color code - this is a Gui Settings
        _phaseColorCode = (int)_regkeySettings.GetValue(PHASE_COLOR_CODE_NAME, -1);
        // -1 marks a missing value; assigning through the property writes 0 to the registry right
        // away, so the entry exists after the first start.
        if (_phaseColorCode < 0)
          PhaseColorCode = 0;    // re-direct to set (s. Setter below)

        // The IP address to which this application is connected
        _lastIpAddress = (string)_regkeySettings.GetValue(LAST_IP_ADDRESS, "no");
        // "no" is the sentinel for a missing value; a stored string that is literally "no" is
        // treated the same way and replaced by an empty string in memory and in the registry.
        if (_lastIpAddress == "no")
          LastIpAddress = "";   // re-direct to set

        // Flags are kept as DWORD 0 or 1 and read as true for any non-zero value; this and the
        // other (int) casts expect a DWORD entry under that name.
        _useSecureConnection = (int)_regkeySettings.GetValue(USE_SECURE_CONNECTION_NAME, GlobalConst.USE_SECURE_CONNECTION) != 0;

        // The default "en-US" is only held in memory; it reaches the registry when the Language
        // setter is used.
        _selectedLanguage = (string)_regkeySettings.GetValue(LANGUAGE, "en-US");

        _expanderPQEventsTab = (int)_regkeySettings.GetValue(EXPANDER_PQEVENTS_TAB, 0);

        _expanderLoggingTab = (int)_regkeySettings.GetValue(EXPANDER_LOGGING_TAB, 0);

        _expanderMeasurementTab = (int)_regkeySettings.GetValue(EXPANDER_MEASUREMENT_TAB, 0);

        _expanderVerificationTab = (int)_regkeySettings.GetValue(EXPANDER_VERIFICATION_TAB, 0);

        _expanderAuxProbesTab = (int)_regkeySettings.GetValue(EXPANDER_AUXPROBES_TAB, 0);

        _expanderMotorAnalysisTab = (int)_regkeySettings.GetValue(EXPANDER_MOTORANALYSIS_TAB, 0);

        // Both path defaults point to the current user's Documents folder and are not written back
        // until their setters are called.
        _lastServiceDataPath = (string)_regkeySettings.GetValue(SERVICE_DATA_DOWNLOAD_PATH,
          Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));

        _lastTemplateConfigPath = (string)_regkeySettings.GetValue(TEMPLATE_CONFIG_PATH, Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));

        _connectionTimeOut = (int)_regkeySettings.GetValue(CONNECTION_TIMEOUT, GlobalConst.CONNECTION_TIMEOUT);
        
        _connectionTimeOutUpdateFW = (int)_regkeySettings.GetValue(CONNECTION_TIMEOUT_UPD_FW, GlobalConst.CONNECTION_TIMEOUT_UPD_FW);
        
        _connectionTimeOutUdpSocket = (int)_regkeySettings.GetValue(CONNECTION_TIMEOUT_UDP_SOCKET, GlobalConst.CONNECTION_TIMEOUT_UDP_SOCKET);

        _connectionTimeOutServiceData = (int)_regkeySettings.GetValue(CONNECTION_TIMEOUT_SERV_DATA, GlobalConst.CONNECTION_TIMEOUT_SERV_DATA);

        _connectionTimeOutNetConfig = (int)_regkeySettings.GetValue(CONNECTION_TIMEOUT_NET_CONFIG, GlobalConst.CONNECTION_TIMEOUT_NET_CONFIG);

        _countTimeOutsForLostCon = (int)_regkeySettings.GetValue(COUNT_TIMEOUTS_FOR_LOST, GlobalConst.COUNT_TIMEOUTS_FOR_LOST);

        _allowCertificateException = (int)_regkeySettings.GetValue(ALLOW_CERT_EXCEPTION, GlobalConst.ALLOW_CERT_EXCEPTION) != 0;

        _displaySiUnitsForMotorPower = (int)_regkeySettings.GetValue(MOTOR_POWER_DISPLAY_SI_UNITS, GlobalConst.MOTOR_POWER_DISPLAY_SI_UNITS) != 0;

        _displaySiUnitsForMotorTorque = (int)_regkeySettings.GetValue(MOTOR_TORQUE_DISPLAY_SI_UNITS, GlobalConst.MOTOR_TORQUE_DISPLAY_SI_UNITS) != 0;

        _conVerifOnLeaveTabClearLiveChart = (int)_regkeySettings.GetValue(CONVERIF_CLEAR_LIVE_CHART, GlobalConst.CONVERIF_CLEAR_LIVE_CHART) != 0;

        _conVerifOnLeaveTabStopReading = (int)_regkeySettings.GetValue(CONVERIF_STOP_READING, GlobalConst.CONVERIF_STOP_READING) != 0;

        _updateFwFromRemoteStorage = (int)_regkeySettings.GetValue(UPDATE_FW_FROM_REMOTE_STORAGE, GlobalConst.UPDATE_FW_FROM_REMOTE_STORAGE) != 0;

        // Unlike the other flags, the default is a literal 0 instead of a GlobalConst value, so
        // installing licenses from remote storage is off unless the registry enables it.
        _licenseInstallFromRemoteStorage = (int)_regkeySettings.GetValue(LICENSE_INSTALL_FROM_REMOTE_STORAGE, 0) != 0;
      }

      if (_regkeyLogging != null)
      {
        // Loging stuff
        _logSwitch = ((int)_regkeyLogging.GetValue(LOG_SWITCH, 3));

        _isRelativePath = (int)_regkeyLogging.GetValue(LOG_PATH_SWITCH, 1) != 0;

        // The default is "Selmetra" combined with the resource assembly's file name without
        // extension, e.g. "Selmetra\Tool" for Tool.exe.
        _logPath = (string)_regkeyLogging.GetValue(LOG_PATH, Path.Combine("Selmetra",
          Path.GetFileNameWithoutExtension(System.Windows.Application.ResourceAssembly.Location)));

        _logBaseName = (string)_regkeyLogging.GetValue(LOG_BASE_NAME, Path.GetFileNameWithoutExtension(System.Windows.Application.ResourceAssembly.Location));

        _logFileExtension = (string)_regkeyLogging.GetValue(LOG_FILE_EXTENSION, GlobalConst.LogFileExtension);

        // The percentage is stored as text; commas become dots so that a value written under a
        // comma-decimal culture, such as "0,5", still parses as 0.5 with the invariant culture.
        string value = ((string)_regkeyLogging.GetValue(MAX_SIZE_ON_DISK_PERCENT, "0.5")).Replace(',', '.');
        // Any text that cannot be parsed falls back to 0.5.
        if (!float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out _maxSizeOnDiskPercentage))
          _maxSizeOnDiskPercentage = 0.5f;

        // Convert.ToInt32 accepts both a DWORD entry and a numeric string; the default is 20 MB.
        int MBsize = Convert.ToInt32(_regkeyLogging.GetValue(MIN_FREE_DISK_SIZE, 20));
        // Casting to long before multiplying keeps large values from overflowing int: 20 MB gives
        // 20971520 bytes, and 4096 MB gives 4294967296, which is beyond the int range.
        _minFreeDiskSize = (long)MBsize * MEGA_BYTE;
      }
    }



    // Communication Module - Settings------------------------------------------------

    public int ConnectionTimeOut
    {
      get { return _connectionTimeOut; }
    }

    public bool AllowCertificateException
    {
      get { return _allowCertificateException; }
    }

    public int ConnectionTimeOutUpdateFW
    {
      get { return _connectionTimeOutUpdateFW; }
    }

    public int ConnectionTimeOutUdpSocket
    {
      get { return _connectionTimeOutUdpSocket; }
    }

    public int ConnectionTimeOutServiceData
    {
      get { return _connectionTimeOutServiceData; }
    }

    public int ConnectionTimeOutNetConfig
    {
      get { return _connectionTimeOutNetConfig; }
    }

    public int CountTimeOutsForLostCon
    {
      get { return _countTimeOutsForLostCon; }
    }
    /// <summary>
    /// Returns the "Release" DWORD of the .NET Framework 4 setup key, read from the 32-bit view of
    /// HKEY_LOCAL_MACHINE; when the key is missing, ndpKey is null, the null-conditional skips
    /// GetValue, and Convert.ToInt32(null) yields 0.
    /// </summary>
    public int GetDotNetVersion
    {
      get
      {
        using (RegistryKey ndpKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\"))
        {
          return Convert.ToInt32(ndpKey?.GetValue("Release"));
        }
      }
    }

    //---Logging Module-------------------------------------------

    public bool UseSecureConnection
    {
      get { return _useSecureConnection; }
      set
      {
        _useSecureConnection = value;
        // With RegistryValueKind.DWord the bool is stored as 1 or 0, which matches the non-zero
        // test the constructor uses to read it back.
        _regkeySettings.SetValue(USE_SECURE_CONNECTION_NAME, _useSecureConnection, RegistryValueKind.DWord);
      }
    }

    public bool IsRelativeLogPath
    {
      get { return _isRelativePath; }
      set
      {
        _isRelativePath = value;
        _regkeyLogging.SetValue(LOG_PATH_SWITCH, _isRelativePath, RegistryValueKind.DWord);
      }
    }

    public string LogPath
    {
      get { return _logPath; }
      set
      {
        _logPath = value;
        _regkeyLogging.SetValue(LOG_PATH, _logPath);
      }
    }

    public string LogBaseName
    {
      get { return _logBaseName; }
      set
      {
        _logBaseName = value;
        _regkeyLogging.SetValue(LOG_BASE_NAME, _logBaseName);
      }
    }
    public string LogFileExtension
    {
      get { return _logFileExtension; }
      set
      {
        _logFileExtension = value;
        _regkeyLogging.SetValue(LOG_FILE_EXTENSION, _logFileExtension);
      }
    }
    public int LogSwitch
    {
      get { return _logSwitch; }
      set
      {
        _logSwitch = value;
        _regkeyLogging.SetValue(LOG_SWITCH, _logSwitch);
      }
    }

    public bool IsLogging
    {
      // Derived from LogSwitch only and has no registry entry of its own.
      get { return _logSwitch > 0; }
    }

    public float MaxLogSizeOnDiskPercentage
    {
      get { return _maxSizeOnDiskPercentage; }
      set
      {
        _maxSizeOnDiskPercentage = value;
        // Written as text in the current culture, e.g. "0,5" under a comma-decimal culture; the
        // comma replacement in the constructor turns that back into 0.5.
        _regkeyLogging.SetValue(MAX_SIZE_ON_DISK_PERCENT, _maxSizeOnDiskPercentage.ToString(CultureInfo.CurrentCulture));
      }
    }

    public long MinFreeDiskSize
    {
      get { return _minFreeDiskSize; }
      set
      {
        _minFreeDiskSize = value;
        // Stored back with integer division into whole megabytes, so 1572864 bytes (1.5 MB) is
        // saved as 1 and comes back as 1048576 bytes on the next start.
        _regkeyLogging.SetValue(MIN_FREE_DISK_SIZE, (int)(_minFreeDiskSize / MEGA_BYTE));
      }
    }

    // Gui Settings------------------------------------------------------

    public int PhaseColorCode
    {
      get { return _phaseColorCode; }

      set
      {
        _phaseColorCode = value;
        // Any int is accepted and stored without a range check; only the constructor's -1 check
        // treats negative values specially.
        _regkeySettings.SetValue(PHASE_COLOR_CODE_NAME, _phaseColorCode);
      }
    }

    public string LastIpAddress
    {
      get { return _lastIpAddress; }
      set
      {
        _lastIpAddress = value;
        _regkeySettings.SetValue(LAST_IP_ADDRESS, _lastIpAddress);
      }
    }

    public string Language
    {
      get { return _selectedLanguage; }
      set
      {
        _selectedLanguage = value;
        _regkeySettings.SetValue(LANGUAGE, _selectedLanguage);
      }
    }

    public int ExpanderPQEventsTab
    {
      get { return _expanderPQEventsTab; }
      set
      {
        _expanderPQEventsTab = value;
        _regkeySettings.SetValue(EXPANDER_PQEVENTS_TAB, _expanderPQEventsTab);
      }
    }

    public int ExpanderLoggingTab
    {
      get { return _expanderLoggingTab; }
      set
      {
        _expanderLoggingTab = value;
        _regkeySettings.SetValue(EXPANDER_LOGGING_TAB, _expanderLoggingTab);
      }
    }

    public int ExpanderMeasurementTab
    {
      get { return _expanderMeasurementTab; }
      set
      {
        _expanderMeasurementTab = value;
        _regkeySettings.SetValue(EXPANDER_MEASUREMENT_TAB, _expanderMeasurementTab);
      }
    }

    public int ExpanderVerificationTab
    {
      get { return _expanderVerificationTab; }
      set
      {
        _expanderVerificationTab = value;
        _regkeySettings.SetValue(EXPANDER_VERIFICATION_TAB, _expanderVerificationTab);
      }
    }

    public int ExpanderAuxProbesTab
    {
      get { return _expanderAuxProbesTab; }
      set
      {
        _expanderAuxProbesTab = value;
        _regkeySettings.SetValue(EXPANDER_AUXPROBES_TAB, _expanderAuxProbesTab);
      }
    }

    public int ExpanderMotorAnalysisTab
    {
      get { return _expanderMotorAnalysisTab; }
      set
      {
        _expanderMotorAnalysisTab = value;
        _regkeySettings.SetValue(EXPANDER_MOTORANALYSIS_TAB, _expanderMotorAnalysisTab);
      }
    }

    public string LastServiceDataPath
    {
      get { return _lastServiceDataPath; }
      set
      {
        _lastServiceDataPath = value;
        _regkeySettings.SetValue(SERVICE_DATA_DOWNLOAD_PATH, _lastServiceDataPath);
      }
    }

    public string LastTemplateConfigPath
    {
      get { return _lastTemplateConfigPath; }
      set
      {
        _lastTemplateConfigPath = value;
        _regkeySettings.SetValue(TEMPLATE_CONFIG_PATH, _lastTemplateConfigPath);
      }
    }

    /// <summary>
    /// Each call reopens the Windows key through getOsVersion, so the string reflects the registry
    /// at call time.
    /// </summary>
    public string GetWindowsVersion()
    {
      return getOsVersion();
    }


    public bool DisplaySiUnitsForMotorPower
    {
      get { return _displaySiUnitsForMotorPower; }

      set
      {
        _displaySiUnitsForMotorPower = value;
        _regkeySettings.SetValue(MOTOR_POWER_DISPLAY_SI_UNITS, _displaySiUnitsForMotorPower, RegistryValueKind.DWord);
      }
    }

    public bool DisplaySiUnitsForMotorTorque
    {
      get { return _displaySiUnitsForMotorTorque; }

      set
      {
        _displaySiUnitsForMotorTorque = value;
        _regkeySettings.SetValue(MOTOR_TORQUE_DISPLAY_SI_UNITS, _displaySiUnitsForMotorTorque, RegistryValueKind.DWord);
      }
    }

    public bool ConVerifOnLeaveTabClearLiveChart
    {
      get { return _conVerifOnLeaveTabClearLiveChart; }
    }

    public bool IsUpdateFwFromRemoteStorageAllowed
    {
      get { return _updateFwFromRemoteStorage; }
    }

    public bool IsLicenseInstallFromRemoteStorageAllowed
    {
      get { return _licenseInstallFromRemoteStorage; }
    }

    public bool ConVerifOnLeaveTabStopReading
    {
      get { return _conVerifOnLeaveTabStopReading; }
    }


    //**********************************************************
    // *
    // Save default Applications Registry Entries
    // values have been set beforehand ion the construktor (on call of property)
    // Initialized for first time
    // *
    //***********************************************************
    public void SaveRegKeys()
    {
      // Writes an entry only when GetValue with a null default returns null, meaning the name is
      // absent, so values already stored by the user or an earlier run are left untouched; entries
      // routed through a setter write the same in-memory value back, the rest are written
      // directly.
      if (_regkeySettings.GetValue(USE_SECURE_CONNECTION_NAME, null) == null)
        UseSecureConnection = _useSecureConnection;

      if (_regkeySettings.GetValue(CONNECTION_TIMEOUT, null) == null)
        _regkeySettings.SetValue(CONNECTION_TIMEOUT, _connectionTimeOut);

      if (_regkeySettings.GetValue(CONNECTION_TIMEOUT_UPD_FW, null) == null)
        _regkeySettings.SetValue(CONNECTION_TIMEOUT_UPD_FW, _connectionTimeOutUpdateFW);

      if (_regkeySettings.GetValue(CONNECTION_TIMEOUT_UDP_SOCKET, null) == null)
        _regkeySettings.SetValue(CONNECTION_TIMEOUT_UDP_SOCKET, _connectionTimeOutUdpSocket);

      if (_regkeySettings.GetValue(CONNECTION_TIMEOUT_SERV_DATA, null) == null)
        _regkeySettings.SetValue(CONNECTION_TIMEOUT_SERV_DATA, _connectionTimeOutServiceData);

      if (_regkeySettings.GetValue(CONNECTION_TIMEOUT_NET_CONFIG, null) == null)
        _regkeySettings.SetValue(CONNECTION_TIMEOUT_NET_CONFIG, _connectionTimeOutNetConfig);

      if (_regkeySettings.GetValue(COUNT_TIMEOUTS_FOR_LOST, null) == null)
        _regkeySettings.SetValue(COUNT_TIMEOUTS_FOR_LOST, _countTimeOutsForLostCon);

      if (_regkeySettings.GetValue(ALLOW_CERT_EXCEPTION, null) == null)
        _regkeySettings.SetValue(ALLOW_CERT_EXCEPTION, _allowCertificateException, RegistryValueKind.DWord);

      // LogSwitch and MinFreeDiskSize go through setters that pass an int without a kind, which
      // the registry API stores as a DWORD.
      if (_regkeyLogging.GetValue(LOG_SWITCH, null) == null)
        LogSwitch = _logSwitch;

      if (_regkeyLogging.GetValue(LOG_PATH_SWITCH, null) == null)
        IsRelativeLogPath = _isRelativePath;

      if (_regkeyLogging.GetValue(LOG_PATH, null) == null)
        LogPath = _logPath;

      if (_regkeyLogging.GetValue(LOG_BASE_NAME, null) == null)
        LogBaseName = _logBaseName;

      if (_regkeyLogging.GetValue(LOG_FILE_EXTENSION, null) == null)
        LogFileExtension = _logFileExtension;

      // On first run this writes the 0.5 default as culture-formatted text, e.g. "0.5" or "0,5".
      if (_regkeyLogging.GetValue(MAX_SIZE_ON_DISK_PERCENT, null) == null)
        MaxLogSizeOnDiskPercentage = _maxSizeOnDiskPercentage;

      // Writes the in-memory byte count back as megabytes, e.g. 20971520 bytes becomes 20.
      if (_regkeyLogging.GetValue(MIN_FREE_DISK_SIZE, null) == null)
        MinFreeDiskSize = _minFreeDiskSize;

      if (_regkeySettings.GetValue(MOTOR_POWER_DISPLAY_SI_UNITS, null) == null)
        DisplaySiUnitsForMotorPower = _displaySiUnitsForMotorPower;

      if (_regkeySettings.GetValue(MOTOR_TORQUE_DISPLAY_SI_UNITS, null) == null)
        DisplaySiUnitsForMotorTorque = _displaySiUnitsForMotorTorque;

      if (_regkeySettings.GetValue(CONVERIF_CLEAR_LIVE_CHART, null) == null)
        _regkeySettings.SetValue(CONVERIF_CLEAR_LIVE_CHART, _conVerifOnLeaveTabClearLiveChart, RegistryValueKind.DWord);

      if (_regkeySettings.GetValue(UPDATE_FW_FROM_REMOTE_STORAGE, null) == null)
        _regkeySettings.SetValue(UPDATE_FW_FROM_REMOTE_STORAGE, _updateFwFromRemoteStorage, RegistryValueKind.DWord);

      if (_regkeySettings.GetValue(CONVERIF_STOP_READING, null) == null)
        _regkeySettings.SetValue(CONVERIF_STOP_READING, _conVerifOnLeaveTabStopReading, RegistryValueKind.DWord);

      if (_regkeySettings.GetValue(LICENSE_INSTALL_FROM_REMOTE_STORAGE, null) == null)
        _regkeySettings.SetValue(LICENSE_INSTALL_FROM_REMOTE_STORAGE, _licenseInstallFromRemoteStorage, RegistryValueKind.DWord);
    }

      //--------------Build system information from Windows registry ---------------------------------

    string getOsVersion()
    {
      // C# (Visual Studio) Rule: Don't use Registry.LocalMachine.OpenSubKey(WinNT) / System.Environment.OSVersion.Version 
      // for determin winversion because this is deprecated and error-prone (WindowsVersion insead)! 
      // Use Registry keys from Windows registry instead (so important for Win 10)
      string winVersionString;
      // OpenSubKey without the writable flag opens the key read-only; it returns null when the key
      // does not exist, which the fallback branch handles.
      _regkeyWinOs = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion");
      if (_regkeyWinOs != null)    //we just return normal environment label here if there is no registry entry
      {
        // The helpers are called left to right while the key is still open, giving text like
        // "major.minor.build ProductName,  Build Lab: ...,  Release ID: ...,  Installation type:
        // ...", with "??" or -1 for parts that are missing.
        winVersionString = getWinMajorVersionNumber().ToString() + "." + getWinMinorVersionNumber().ToString() + "." + getWinBuildNumber() + " " + getWinProductName() +
                 ",  Build Lab: " + getBuildLab() + ",  Release ID: " + getWinReleaseId() + ",  Installation type: " + getWinInstallType();
        // Closing here leaves the field pointing at a closed key; the helpers need the next
        // getOsVersion call to reopen it.
        _regkeyWinOs.Close();
      }
      else
        winVersionString = "Cannot open win_nt reg key! Environment ver.: " +Environment.OSVersion.VersionString;

      return winVersionString;
    }

    /// <summary>
    /// Prefers the DWORD CurrentMajorVersionNumber; without it, takes the part before the first dot
    /// of the CurrentVersion string, e.g. "6.3" gives 6, and the "-1.-1" default gives -1.
    /// </summary>
    int getWinMajorVersionNumber()
    {
      int winMajorVersion = (int)_regkeyWinOs.GetValue("CurrentMajorVersionNumber", -1);
      if (winMajorVersion.Equals(-1))
      {
        string[] version = ((string)(_regkeyWinOs.GetValue("CurrentVersion", "-1.-1"))).Split('.');
        if (Int32.TryParse(version[0], out winMajorVersion))
          return winMajorVersion;
        else
          return -1;
      }
      return winMajorVersion;
    }

    /// <summary>
    /// Same fallback as the major number but takes the part after the first dot, e.g. "6.3" gives
    /// 3.
    /// </summary>
    int getWinMinorVersionNumber()
    {
      int winMinorVersion = (int)_regkeyWinOs.GetValue("CurrentMinorVersionNumber", -1);
      if (winMinorVersion.Equals(-1))
      {
        string[] version = ((string)(_regkeyWinOs.GetValue("CurrentVersion", "-1.-1"))).Split('.');
        if (Int32.TryParse(version[1], out winMinorVersion))
          return winMinorVersion;
        else
          return -1;
      }
      return winMinorVersion;
    }

    /// <summary>
    /// "??" marks a missing value; CurrentBuild is tried next, and "??" is returned when neither
    /// exists.
    /// </summary>
    string getWinBuildNumber()
    {
      string winBuildNumber = (string)_regkeyWinOs.GetValue("CurrentBuildNumber", "??");
      if (winBuildNumber.Equals("??"))
      {
        winBuildNumber = (string)_regkeyWinOs.GetValue("CurrentBuild", "??");
      }
      return winBuildNumber;
    }

    /// <summary>
    /// Product name, release ID and installation type each return "??" when their value is absent.
    /// </summary>
    string getWinProductName()
    {
      return (string)_regkeyWinOs.GetValue("ProductName", "??");
    }

    string getWinReleaseId()
    {
      return (string)_regkeyWinOs.GetValue("ReleaseId", "??");
    }

    /// <summary>
    /// Prefers the more detailed BuildLabEx and falls back to BuildLab, returning "??" when neither
    /// exists.
    /// </summary>
    string getBuildLab()
    {
      string buildLab = (string)_regkeyWinOs.GetValue("BuildLabEx", "??");
      if (buildLab.Equals("??"))
      {
        buildLab = (string)_regkeyWinOs.GetValue("BuildLab", "??");
      }
      return buildLab;
    }

    string getWinInstallType()
    {
      return (string)_regkeyWinOs.GetValue("InstallationType", "??");
    }
  }
}
