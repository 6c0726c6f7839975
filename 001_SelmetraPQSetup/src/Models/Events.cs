/*
 * Holds settings for six kinds of event: DSI, rapid voltage change, waveform deviation, inrush
 * current, mains signalling and sliding reference. EventsConfig gathers one of each, and each
 * Events*Config class wraps a single one under the same property name, so one kind can be passed
 * on its own. Every EventBase* class except the sliding-reference one pairs its limit values and a
 * defaults flag with an EventRange* object that holds a RangeMinMaxFloats per limit. Nothing here
 * checks a value against its range or creates nested objects, so unset members are null, zero or
 * false.
 */
namespace Selmetra.PQSetup.Models
{
    /// <summary>
    /// Unlike the other EventBase classes, this one has no enabled flag. Dip, swell and
    /// interruption each have their own percentage limit, and there is a single hysteresis value.
    /// </summary>
    internal class EventBaseDSI
    {
        /// <summary>
        /// Float fields start at 0, so an instance built without assigning them reads a limit of 0.
        /// </summary>
        private float _limit_percentage_dip;
        private float _limit_percentage_swell;
        private float _limit_percentage_interruption;
        private float _hysteresis;
        /// <summary>
        /// range is null until assigned. Once set, its four members match the four values above by
        /// name: limit_percentage_dip, limit_percentage_swell, limit_percentage_interruption and
        /// hysteresis.
        /// </summary>
        private EventRangeDSI _range;
        /// <summary>
        /// defaults is a plain bool that starts false. This class only stores it and does nothing
        /// with it.
        /// </summary>
        private bool _defaults;
        public float limit_percentage_dip
        {
            get
            {
                return this._limit_percentage_dip;
            }
            set
            {
                // Floats compare exactly, so 10f and 10.0001f differ and the second is stored.
                // Assigning float.NaN always stores, because NaN != NaN is true.
                if (this._limit_percentage_dip != value)
                {
                    this._limit_percentage_dip = value;
                }
            }
        }
        public float limit_percentage_swell
        {
            get
            {
                return this._limit_percentage_swell;
            }
            set
            {
                if (this._limit_percentage_swell != value)
                {
                    this._limit_percentage_swell = value;
                }
            }
        }

        public float limit_percentage_interruption
        {
            get
            {
                return this._limit_percentage_interruption;
            }
            set
            {
                if (this._limit_percentage_interruption != value)
                {
                    this._limit_percentage_interruption = value;
                }
            }
        }
        public float hysteresis
        {
            get
            {
                return this._hysteresis;
            }
            set
            {
                if (this._hysteresis != value)
                {
                    this._hysteresis = value;
                }
            }
        }

        public EventRangeDSI range
        {
            get
            {
                return this._range;
            }
            set
            {
                if (this._range != value)
                {
                    this._range = value;
                }
            }
        }

        public bool defaults
        {
            get
            {
                return this._defaults;
            }
            set
            {
                if (this._defaults != value)
                {
                    this._defaults = value;
                }
            }
        }
    }

    /// <summary>
    /// Gathers one settings object per event kind. None is created here, so a new EventsConfig has
    /// six null members, and a caller must assign each one before reading through it.
    /// </summary>
    internal class EventsConfig
    {
        private EventBaseSlidingReference _sliding_reference;
        private EventBaseDSI _dsi;
        private EventBaseRVC _rapid_voltage_change;
        private EventBaseWaveformDev _waveform_deviation;
        private EventBaseInrushCurrent _inrush_current;
        /// <summary>
        /// This member uses the EventBaseMainsSignaling type, the same one that
        /// EventsMainsSignallingConfig wraps.
        /// </summary>
        private EventBaseMainsSignaling _mains_signalling;

        public EventBaseSlidingReference sliding_reference
        {
            get
            {
                return this._sliding_reference;
            }
            set
            {
                if (this._sliding_reference != value)
                {
                    this._sliding_reference = value;
                }
            }
        }

        public EventBaseDSI dsi
        {
            get
            {
                return this._dsi;
            }
            set
            {
                if (this._dsi != value)
                {
                    this._dsi = value;
                }
            }
        }

        public EventBaseRVC rapid_voltage_change
        {
            get
            {
                return this._rapid_voltage_change;
            }
            set
            {
                if (this._rapid_voltage_change != value)
                {
                    this._rapid_voltage_change = value;
                }
            }
        }

        public EventBaseWaveformDev waveform_deviation
        {
            get
            {
                return this._waveform_deviation;
            }
            set
            {
                if (this._waveform_deviation != value)
                {
                    this._waveform_deviation = value;
                }
            }
        }

        public EventBaseInrushCurrent inrush_current
        {
            get
            {
                return this._inrush_current;
            }
            set
            {
                if (this._inrush_current != value)
                {
                    this._inrush_current = value;
                }
            }
        }

        public EventBaseMainsSignaling mains_signalling
        {
            get
            {
                return this._mains_signalling;
            }
            set
            {
                if (this._mains_signalling != value)
                {
                    this._mains_signalling = value;
                }
            }
        }
    }

    /// <summary>
    /// Wraps only the dsi settings, with the same property name and type as EventsConfig.dsi. If
    /// one EventBaseDSI instance is assigned to both, changes made through either object are seen
    /// through the other.
    /// </summary>
    internal class EventsDsiConfig
    {
        private EventBaseDSI _dsi;

        public EventBaseDSI dsi
        {
            get { return _dsi; }
            set
            {
                if (_dsi != value)
                {
                    _dsi = value;
                }
            }

        }
    }

    /// <summary>
    /// Single-member wrapper for inrush_current, which is null until assigned.
    /// </summary>
    internal class EventsInrushCurrentConfig
    {
        private EventBaseInrushCurrent _inrush_current;

        public EventBaseInrushCurrent inrush_current
        {
            get { return _inrush_current; }
            set
            {
                if (_inrush_current != value)
                {
                    _inrush_current = value;
                }
            }

        }
    }

    /// <summary>
    /// Wrapper for mains_signalling alone. The type name EventBaseMainsSignaling has one l where
    /// the property name has two.
    /// </summary>
    internal class EventsMainsSignallingConfig
    {
        private EventBaseMainsSignaling _mains_signalling;

        public EventBaseMainsSignaling mains_signalling
        {
            get { return _mains_signalling; }
            set
            {
                if (_mains_signalling != value)
                {
                    _mains_signalling = value;
                }
            }

        }
    }

    /// <summary>
    /// Wrapper for rapid_voltage_change alone, holding an EventBaseRVC that is null until assigned.
    /// </summary>
    internal class EventsRvcConfig
    {
        private EventBaseRVC _rapid_voltage_change;

        public EventBaseRVC rapid_voltage_change
        {
            get { return _rapid_voltage_change; }
            set
            {
                if (_rapid_voltage_change != value)
                {
                    _rapid_voltage_change = value;
                }
            }
        }
    }

    /// <summary>
    /// Wrapper for sliding_reference alone. That settings class carries only an enabled flag.
    /// </summary>
    internal class EventsSlidingReferenceConfig
    {
        private EventBaseSlidingReference _sliding_reference;

        public EventBaseSlidingReference sliding_reference
        {
            get { return _sliding_reference; }
            set
            {
                if (_sliding_reference != value)
                {
                    _sliding_reference = value;
                }
            }

        }
    }

    /// <summary>
    /// Wrapper for waveform_deviation alone, null until assigned.
    /// </summary>
    internal class EventsWaveformDevConfig
    {
        private EventBaseWaveformDev _waveform_deviation;

        public EventBaseWaveformDev waveform_deviation
        {
            get { return _waveform_deviation; }
            set
            {
                if (_waveform_deviation != value)
                {
                    _waveform_deviation = value;
                }
            }
        }
    }

    /// <summary>
    /// The only setting here is enabled, which starts false. There are no limits, no range and no
    /// defaults flag.
    /// </summary>
    internal class EventBaseSlidingReference
    {
        private bool _enabled;
        public bool enabled
        {
            get
            {
                return this._enabled;
            }
            set
            {
                if (this._enabled != value)
                {
                    this._enabled = value;
                }
            }
        }
    }

    /// <summary>
    /// Holds an enabled flag, one percentage limit and a hysteresis. Each numeric value has a
    /// matching RangeMinMaxFloats of the same name in EventRangeRVC.
    /// </summary>
    internal class EventBaseRVC
    {
        private bool _enabled;
        private float _limit_percentage;
        private float _hysteresis;
        private bool _defaults;
        /// <summary>
        /// range is not created here, so it reads null on a new EventBaseRVC.
        /// </summary>
        private EventRangeRVC _range;
        /// <summary>
        /// enabled starts false, so a new EventBaseRVC reads as switched off until set.
        /// </summary>
        public bool enabled
        {
            get
            {
                return this._enabled;
            }
            set
            {
                if (this._enabled != value)
                {
                    this._enabled = value;
                }
            }
        }
        public float limit_percentage
        {
            get
            {
                return this._limit_percentage;
            }
            set
            {
                // The new limit is stored without any comparison to range.limit_percentage, so a
                // value outside that range is kept as given.
                if (this._limit_percentage != value)
                {
                    this._limit_percentage = value;
                }
            }
        }

        public float hysteresis
        {
            get
            {
                return this._hysteresis;
            }
            set
            {
                if (this._hysteresis != value)
                {
                    this._hysteresis = value;
                }
            }
        }
        public bool defaults
        {
            get
            {
                return this._defaults;
            }
            set
            {
                if (this._defaults != value)
                {
                    this._defaults = value;
                }
            }
        }
        public EventRangeRVC range
        {
            get
            {
                return this._range;
            }
            set
            {
                if (this._range != value)
                {
                    this._range = value;
                }
            }
        }
    }

    /// <summary>
    /// Holds enabled, one percentage limit and defaults. Its range type, EventRangeWaveformDev, has
    /// only a limit_percentage entry, which matches the single limit here.
    /// </summary>
    internal class EventBaseWaveformDev
    {
        private bool _enabled;
        private float _limit_percentage;
        private bool _defaults;
        /// <summary>
        /// range is null until assigned, so reading range.limit_percentage on a fresh instance
        /// throws.
        /// </summary>
        private EventRangeWaveformDev _range;
        public bool enabled
        {
            get
            {
                return this._enabled;
            }
            set
            {
                if (this._enabled != value)
                {
                    this._enabled = value;
                }
            }
        }
        public float limit_percentage
        {
            get
            {
                return this._limit_percentage;
            }
            set
            {
                // No check against range.limit_percentage happens here, and the value is stored as
                // given.
                if (this._limit_percentage != value)
                {
                    this._limit_percentage = value;
                }
            }
        }

        public EventRangeWaveformDev range
        {
            get
            {
                return this._range;
            }
            set
            {
                if (this._range != value)
                {
                    this._range = value;
                }
            }
        }
        public bool defaults
        {
            get
            {
                return this._defaults;
            }
            set
            {
                if (this._defaults != value)
                {
                    this._defaults = value;
                }
            }
        }
    }

    /// <summary>
    /// The limit here is named limit_amps, not limit_percentage as in most other kinds.
    /// range.limit_amps holds its matching RangeMinMaxFloats.
    /// </summary>
    internal class EventBaseInrushCurrent
    {
        private bool _enabled;
        private float _limit_amps;
        private bool _defaults;
        private EventRangeInrushCurrent _range;
        public bool enabled
        {
            get
            {
                return this._enabled;
            }
            set
            {
                if (this._enabled != value)
                {
                    this._enabled = value;
                }
            }
        }
        /// <summary>
        /// limit_amps starts at 0 and accepts any float, negative values included.
        /// </summary>
        public float limit_amps
        {
            get
            {
                return this._limit_amps;
            }
            set
            {
                if (this._limit_amps != value)
                {
                    this._limit_amps = value;
                }
            }
        }

        public bool defaults
        {
            get
            {
                return this._defaults;
            }
            set
            {
                if (this._defaults != value)
                {
                    this._defaults = value;
                }
            }
        }

        public EventRangeInrushCurrent range
        {
            get
            {
                return this._range;
            }
            set
            {
                if (this._range != value)
                {
                    this._range = value;
                }
            }
        }

    }

    /// <summary>
    /// Holds enabled, one percentage limit and defaults, with an EventRangeMainsSignalling for the
    /// limit's range.
    /// </summary>
    internal class EventBaseMainsSignaling
    {
        private bool _enabled;
        private float _limit_percentage;
        private bool _defaults;
        /// <summary>
        /// The range type for this kind carries only a limit_percentage range, and range is null
        /// until assigned.
        /// </summary>
        private EventRangeMainsSignalling _range;
        public bool enabled
        {
            get
            {
                return this._enabled;
            }
            set
            {
                if (this._enabled != value)
                {
                    this._enabled = value;
                }
            }
        }
        public float limit_percentage
        {
            get
            {
                return this._limit_percentage;
            }
            set
            {
                if (this._limit_percentage != value)
                {
                    this._limit_percentage = value;
                }
            }
        }

        public EventRangeMainsSignalling range
        {
            get
            {
                return this._range;
            }
            set
            {
                if (this._range != value)
                {
                    this._range = value;
                }
            }
        }
        public bool defaults
        {
            get
            {
                return this._defaults;
            }
            set
            {
                if (this._defaults != value)
                {
                    this._defaults = value;
                }
            }
        }
    }

    /// <summary>
    /// Holds one RangeMinMaxFloats for each of the four values in EventBaseDSI, under the same
    /// names. All four are unassigned on a fresh EventRangeDSI.
    /// </summary>
    internal class EventRangeDSI
    {
        private RangeMinMaxFloats _limit_percentage_dip;
        private RangeMinMaxFloats _limit_percentage_swell;
        private RangeMinMaxFloats _limit_percentage_interruption;
        private RangeMinMaxFloats _hysteresis;
        public RangeMinMaxFloats limit_percentage_dip
        {
            get
            {
                return this._limit_percentage_dip;
            }
            set
            {
                if (this._limit_percentage_dip != value)
                {
                    this._limit_percentage_dip = value;
                }
            }
        }

        public RangeMinMaxFloats limit_percentage_swell
        {
            get
            {
                return this._limit_percentage_swell;
            }
            set
            {
                if (this._limit_percentage_swell != value)
                {
                    this._limit_percentage_swell = value;
                }
            }
        }

        public RangeMinMaxFloats limit_percentage_interruption
        {
            get
            {
                return this._limit_percentage_interruption;
            }
            set
            {
                if (this._limit_percentage_interruption != value)
                {
                    this._limit_percentage_interruption = value;
                }
            }
        }
        public RangeMinMaxFloats hysteresis
        {
            get
            {
                return this._hysteresis;
            }
            set
            {
                if (this._hysteresis != value)
                {
                    this._hysteresis = value;
                }
            }
        }
    }

    /// <summary>
    /// Holds two ranges, for limit_percentage and hysteresis, matching the two numeric settings of
    /// EventBaseRVC.
    /// </summary>
    internal class EventRangeRVC
    {
        private RangeMinMaxFloats _limit_percentage;
        private RangeMinMaxFloats _hysteresis;
        public RangeMinMaxFloats limit_percentage
        {
            get
            {
                return this._limit_percentage;
            }
            set
            {
                if (this._limit_percentage != value)
                {
                    this._limit_percentage = value;
                }
            }
        }
        public RangeMinMaxFloats hysteresis
        {
            get
            {
                return this._hysteresis;
            }
            set
            {
                if (this._hysteresis != value)
                {
                    this._hysteresis = value;
                }
            }
        }
    }

    /// <summary>
    /// Holds a single range for limit_percentage, matching EventBaseWaveformDev.
    /// </summary>
    internal class EventRangeWaveformDev
    {
        private RangeMinMaxFloats _limit_percentage;
        public RangeMinMaxFloats limit_percentage
        {
            get
            {
                return this._limit_percentage;
            }
            set
            {
                if (this._limit_percentage != value)
                {
                    this._limit_percentage = value;
                }
            }
        }
    }

    /// <summary>
    /// Holds a limit_amps range matching EventBaseInrushCurrent.limit_amps, plus a hysteresis
    /// range.
    /// </summary>
    internal class EventRangeInrushCurrent
    {
        private RangeMinMaxFloats _limit_amps;
        private RangeMinMaxFloats _hysteresis;

        public RangeMinMaxFloats limit_amps
        {
            get
            {
                return this._limit_amps;
            }
            set
            {
                if (this._limit_amps != value)
                {
                    this._limit_amps = value;
                }
            }
        }

        public RangeMinMaxFloats hysteresis
        {
            get
            {
                return this._hysteresis;
            }
            set
            {
                if (this._hysteresis != value)
                {
                    this._hysteresis = value;
                }
            }
        }
    }

    /// <summary>
    /// Holds a single range for the mains-signalling limit_percentage.
    /// </summary>
    internal class EventRangeMainsSignalling
    {
        private RangeMinMaxFloats _limit_percentage;

        public RangeMinMaxFloats limit_percentage
        {
            get
            {
                return this._limit_percentage;
            }
            set
            {
                if (this._limit_percentage != value)
                {
                    this._limit_percentage = value;
                }
            }
        }
    }
}
