/*
 * Holds an ip, a subnet mask and a default route as plain strings, each null until set. No format
 * is checked, so any text is stored as given. The string setters compare by ordinal value, so an
 * equal string keeps the existing instance. The mask is exposed as subnetmask and the route as
 * default_route, while their fields are _subnetMask and _defaultRoute.
 */
namespace Selmetra.PQSetup.Models
{
    internal class IpConfig
    {
        private string _ip;
        private string _subnetMask;
        private string _defaultRoute;

        public string ip
        {
            get
            {
                return this._ip;
            }
            set
            {
                if (this._ip != value)
                {
                    this._ip = value;
                }
            }
        }

        public string subnetmask
        {
            get
            {
                return this._subnetMask;
            }
            set
            {
                if (this._subnetMask != value)
                {
                    this._subnetMask = value;
                }
            }
        }

        public string default_route
        {
            get
            {
                return this._defaultRoute;
            }
            set
            {
                if (this._defaultRoute != value)
                {
                    this._defaultRoute = value;
                }
            }
        }
    }
}
