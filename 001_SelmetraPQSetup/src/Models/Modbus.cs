/*
 * Holds Modbus settings in three groups: an overall enable and slave id, a TCP enable and port,
 * and an RTU enable, device and serial line settings. Each setter stores the incoming object
 * unless != reports it equal to the one already held; it raises nothing and checks nothing, so a
 * port or baud rate outside its range or options is accepted here as given. Every field starts
 * null until assigned.
 */
namespace Selmetra.PQSetup.Models;

internal class Modbus
{
    private ValueBool _modbus_enable;
    /// <summary>
    /// slave_id and tcp_port use ValueAndRangeInt, rtu_device uses ValueString, and the other RTU
    /// line settings use option-list wrappers: parity takes string options while baud rate, data
    /// bits and stop bits take integers.
    /// </summary>
    private ValueAndRangeInt _slave_id;
    private ValueBool _tcp_enable;
    private ValueAndRangeInt _tcp_port;
    private ValueBool _rtu_enable;
    private ValueString _rtu_device;
    private ValueAndOptionsIntList _rtu_baudrate;
    private ValueAndOptionsStrList _rtu_parity;
    private ValueAndOptionsIntList _rtu_databit;
    private ValueAndOptionsIntList _rtu_stopbit;

    public ValueBool modbus_enable
    {
        get
        {
            return _modbus_enable;
        }
        // The guard only skips writing an object that != already treats as equal; replacing a
        // wrapper swaps the whole object, so other code still holding the old reference keeps
        // seeing the old values.
        set
        {
            if (_modbus_enable != value)
            {
                _modbus_enable = value;
            }
        }
    }

    public ValueAndRangeInt slave_id
    {
        get
        {
            return _slave_id;
        }
        set
        {
            if (_slave_id != value)
            {
                _slave_id = value;
            }
        }
    }

    public ValueBool tcp_enable
    {
        get
        {
            return _tcp_enable;
        }
        set
        {
            if (_tcp_enable != value)
            {
                _tcp_enable = value;
            }
        }
    }

    public ValueAndRangeInt tcp_port
    {
        get
        {
            return _tcp_port;
        }
        set
        {
            if (_tcp_port != value)
            {
                _tcp_port = value;
            }
        }
    }

    public ValueBool rtu_enable
    {
        get
        {
            return _rtu_enable;
        }
        set
        {
            if (_rtu_enable != value)
            {
                _rtu_enable = value;
            }
        }
    }

    public ValueString rtu_device
    {
        get
        {
            return _rtu_device;
        }
        set
        {
            if (_rtu_device != value)
            {
                _rtu_device = value;
            }
        }
    }

    public ValueAndOptionsIntList rtu_baudrate
    {
        get
        {
            return _rtu_baudrate;
        }
        set
        {
            if (_rtu_baudrate != value)
            {
                _rtu_baudrate = value;
            }
        }
    }

    public ValueAndOptionsStrList rtu_parity
    {
        get
        {
            return _rtu_parity;
        }
        set
        {
            if (_rtu_parity != value)
            {
                _rtu_parity = value;
            }
        }
    }

    public ValueAndOptionsIntList rtu_databit
    {
        get
        {
            return _rtu_databit;
        }
        set
        {
            if (_rtu_databit != value)
            {
                _rtu_databit = value;
            }
        }
    }

    public ValueAndOptionsIntList rtu_stopbit
    {
        get
        {
            return _rtu_stopbit;
        }
        set
        {
            if (_rtu_stopbit != value)
            {
                _rtu_stopbit = value;
            }
        }
    }
}
