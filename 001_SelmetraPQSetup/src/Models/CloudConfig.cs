/*
 * Holds five strings linking an instrument to a team and an asset, with an id and a name for each
 * of team and asset. Setters compare strings by content and store them without checking format.
 * All five start null.
 */
namespace Selmetra.PQSetup.Models
{
    class CloudConfig
    {
        private string _instrument_uuid;
        /// <summary>
        /// Nothing here keeps team_uuid and team_name in step; changing the uuid leaves the old
        /// name in place, and the same holds for asset_uuid and asset_name.
        /// </summary>
        private string _team_uuid;
        private string _team_name;
        private string _asset_uuid;
        private string _asset_name;

        public string instrument_uuid
        {
            get
            {
                return _instrument_uuid;
            }

            set
            {
                if (_instrument_uuid != value)
                {
                    this._instrument_uuid = value;
                }
            }
        }

        public string team_uuid
        {
            get
            {
                return _team_uuid;
            }

            set
            {
                if (_team_uuid != value)
                {
                    this._team_uuid = value;
                }
            }
        }

        public string team_name
        {
            get
            {
                return _team_name;
            }

            set
            {
                if (_team_name != value)
                {
                    this._team_name = value;
                }
            }
        }

        public string asset_uuid
        {
            get
            {
                return _asset_uuid;
            }

            set
            {
                if (_asset_uuid != value)
                {
                    this._asset_uuid = value;
                }
            }
        }

        public string asset_name
        {
            get
            {
                return _asset_name;
            }

            set
            {
                if (_asset_name != value)
                {
                    this._asset_name = value;
                }
            }
        }
    }
}
