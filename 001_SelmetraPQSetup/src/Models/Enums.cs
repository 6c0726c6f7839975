namespace Selmetra.PQSetup.Models
{
    /// <summary>
    /// HTTP method of a REST command.
    /// </summary>
    public enum ENUM_HttpMethod
    {
        GET, POST, PUT, DELETE
    }

    /// <summary>
    /// Content type of a REST request body; NONE sends no content type.
    /// </summary>
    public enum ENUM_ContentType
    {
        JSON, URLENCODED, TEXT, OCTETSTREAM, NONE
    }

    /// <summary>
    /// Device topology strings. The order indexes the topology blocks of
    /// ConfigurationDiagram, and the names are the device values and resource key suffixes.
    /// </summary>
    public enum ENUM_TopologyConf
    {
        single, single_phase_it, split_single_phase, wye, wye_it, wye_balanced, delta, delta_balanced, two_element, open_delta, high_leg_delta
    }

    /// <summary>
    /// Phase colour codes. The order indexes the colour and picture rows of ConfigurationDiagram
    /// and is stored in the registry as an int.
    /// </summary>
    public enum ENUM_PhaseColorCodeConf
    {
        usa, canada, europe, uk, china
    }

    /// <summary>
    /// Study types as the device names them: energy measures voltage and current, load current only.
    /// </summary>
    public enum ENUM_StudyConf
    {
        energy, load
    }

    /// <summary>
    /// Phase of a channel; a channel index 0..3 is cast to it.
    /// </summary>
    public enum ENUM_Phase
    {
        L1, L2, L3, N
    }

    /// <summary>
    /// Measured quantity; the order indexes GlobalConst.baseUnits.
    /// </summary>
    public enum ENUM_ElectricParams
    {
        voltage, current, activePower, reactivePower, apparentPower, frequency, voltHarm, ampsHarm, voltAngle, ampsAngle
    }

    /// <summary>
    /// Device correction status and rotation strings. The order indexes the connection result
    /// images (ResultLeft, ResultRight, ResultOK, ResultNo).
    /// </summary>
    public enum ENUM_CorrectionResult
    {
        negative, positive, ok, unknown
    }

    /// <summary>
    /// Value of the energy_flow query of config/inputs.
    /// </summary>
    public enum ENUM_EnergyFlow
    {
        none, load, generator
    }

    /// <summary>
    /// Device harmonics grouping strings.
    /// </summary>
    public enum ENUM_HarmGrouping
    {
        harmonic_components, harmonic_groups, harmonic_subgroups, harmonic_components_interharmonic_groups, harmonic_subgroups_interharmonic_subgroups
    }

    /// <summary>
    /// The harmonics grouping radio buttons.
    /// </summary>
    public enum ENUM_HarmRadio
    {
        radio_components, radio_grouped, radio_subgrouped
    }

    public enum ENUM_NetworkType
    {
        None, Ethernet, WiFi
    }

    /// <summary>
    /// Series groups of the live chart.
    /// </summary>
    public enum ENUM_GroupSeries
    {
        voltages, amps, powers
    }

    public enum ENUM_ConnectionStatus
    {
        disconnected, connected
    }

    public enum ENUM_PhasorChartParam
    {
        voltage, amps
    }

    /// <summary>
    /// Which window a close request is for.
    /// </summary>
    public enum ENUM_CloseWindow
    {
        setupWnd, mainWnd
    }

    /// <summary>
    /// Device time sync method strings; the names are resource key suffixes.
    /// </summary>
    public enum ENUM_TimeSyncMethod
    {
        off, gps, ntp_daemon, ntp_single_shot, pulse_1m, pulse_1s
    }

    public enum ENUM_LinePattern
    {
        Solid, Dash, Dot, DashDot
    }

    public enum ENUM_Unbalance
    {
        negSequence, zeroSequence
    }

    public enum ENUM_PhasorSelection
    {
        PhaseToNeutral, PhaseToPhase
    }

    public enum ENUM_WifiSecurity
    {
        none, wpa, wpa2
    }

    /// <summary>
    /// Device voltage_phasor_chart_type value that draws the voltage phasors phase to phase.
    /// </summary>
    public enum ENUM_PhasorVoltageSelection
    {
        delta
    }

    /// <summary>
    /// Device input_range option that selects the range automatically.
    /// </summary>
    public enum ENUM_AmpsRange
    {
        auto
    }

    /// <summary>
    /// Phase identification for labels; the code names no value.
    /// </summary>
    public enum ENUM_PhaseIndentification
    {
    }
}
