/*
 * Wraps one ValueAndOptionsStrList as topology. The constructor creates it, so it is set on a
 * fresh instance, and the setter stores any value it is given, null included.
 */
namespace Selmetra.PQSetup.Models
{
    internal class ConfTopology
    {
        private ValueAndOptionsStrList _topology;

        public ConfTopology()
        {
            this._topology = new ValueAndOptionsStrList();
        }

        public ValueAndOptionsStrList topology
        {
            get
            {
                return this._topology;
            }
            set
            {
                if (this._topology != value)
                {
                    this._topology = value;
                }
            }
        }
    }
}
