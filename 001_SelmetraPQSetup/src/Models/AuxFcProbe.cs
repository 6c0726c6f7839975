/*
 * Holds the state of one auxiliary probe as string and nullable int properties with no validation.
 * The fields have no access modifier, so they are private. AuxProbe derives from this class and
 * adds its own channel and measurement properties on top of these. Each setter assigns only when
 * the value differs, comparing strings by content and the two int? fields with null treated as
 * equal to null.
 */
namespace Selmetra.PQSetup.Models
{
    class AuxFcProbe
    {
        string _fc_model;
        string _ble_address;
        string _ble_status;
        /// <summary>
        /// fc_id and fc_range are int?, so a new probe object starts with both null rather than 0.
        /// </summary>
        int? _fc_id;
        int? _fc_range;
        string _fc_state;
        string _fc_unit;

        public string ble_address
        {
            get
            {
                return _ble_address;
            }

            set
            {
                if (_ble_address != value)
                {
                    this._ble_address = value;
                }
            }
        }

        public string ble_status
        {
            get
            {
                return _ble_status;
            }

            set
            {
                if (_ble_status != value)
                {
                    this._ble_status = value;
                }
            }
        }

        public string fc_model
        {
            get
            {
                return _fc_model;
            }

            set
            {
                if (_fc_model != value)
                {
                    this._fc_model = value;
                }
            }
        }

        public int? fc_id
        {
            get
            {
                return _fc_id;
            }

            set
            {
                if (_fc_id != value)
                {
                    this._fc_id = value;
                }
            }
        }
        public int? fc_range
        {
            get
            {
                return _fc_range;
            }

            set
            {
                if (_fc_range != value)
                {
                    this._fc_range = value;
                }
            }
        }

        public string fc_state
        {
            get
            {
                return _fc_state;
            }

            set
            {
                if (_fc_state != value)
                {
                    this._fc_state = value;
                }
            }
        }

        /// <summary>
        /// fc_unit is free text; nothing ties it to fc_model or fc_range.
        /// </summary>
        public string fc_unit
        {
            get
            {
                return _fc_unit;
            }

            set
            {
                if (_fc_unit != value)
                {
                    this._fc_unit = value;
                }
            }
        }

        

    }
}
