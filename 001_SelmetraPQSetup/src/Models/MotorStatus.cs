/*
 * Reports motor measurement state: whether metering and monitoring are active, the version string
 * of each library and a list of error messages. Each setter stores a differing value and does
 * nothing else.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models;

internal class MotorStatus
{
    private bool _metering_active;
    private bool _monitoring_active;
    /// <summary>
    /// The version strings compare by value in their setters, so assigning an equal string held in
    /// a different instance is skipped.
    /// </summary>
    private string _metering_lib_version;
    private string _monitoring_lib_version;
    /// <summary>
    /// errors is null until a list is assigned, and an empty list is a different state from null;
    /// callers iterating it need a null check first.
    /// </summary>
    private List<string> _errors;

    public bool metering_active
    {
        get
        {
            return _metering_active;
        }
        set
        {
            if (_metering_active != value)
            {
                _metering_active = value;
            }
        }
    }

    public bool monitoring_active
    {
        get
        {
            return _monitoring_active;
        }
        set
        {
            if (_monitoring_active != value)
            {
                _monitoring_active = value;
            }
        }
    }

    public string metering_lib_version
    {
        get
        {
            return _metering_lib_version;
        }
        set
        {
            if (_metering_lib_version != value)
            {
                _metering_lib_version = value;
            }
        }
    }

    public string monitoring_lib_version
    {
        get
        {
            return _monitoring_lib_version;
        }
        set
        {
            if (_monitoring_lib_version != value)
            {
                _monitoring_lib_version = value;
            }
        }
    }

    public List<string> errors
    {
        get
        {
            return _errors;
        }
        set
        {
            if (_errors != value)
            {
                _errors = value;
            }
        }
    }
}
