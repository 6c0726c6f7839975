/*
 * Holds one flag, active, which is false on a new instance until set to true.
 */
namespace Selmetra.PQSetup.Models
{
    internal class DhcpServer
    {
        private bool _active;

        public bool active
        {
            get
            {
                return this._active;
            }
            set
            {
                if (this._active != value)
                {
                    this._active = value;
                }
            }
        }
    }
}
