/*
 * Holds one nullable flag that stays null when unset, which is distinct from false. The lifted !=
 * lets the setter store null, true or false.
 */
namespace Selmetra.PQSetup.Models
{
    class SessionStart
    {
        private bool? _cloud_connection_required;
        public bool? cloud_connection_required
        {
            get { return _cloud_connection_required; }
            set
            {
                if (_cloud_connection_required != value)
                {
                    _cloud_connection_required = value;
                }
            }
        }
    }
}
