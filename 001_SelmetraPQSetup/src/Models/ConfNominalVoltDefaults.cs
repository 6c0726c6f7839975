/*
 * Pairs a topology string with a list of integer options. The constructor creates the list empty,
 * while topology stays null until set. The topology setter compares strings by value, so assigning
 * an equal string leaves the stored instance in place.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models
{
    internal class ConfNominalVoltDefaults
    {
        private string _topology;
        private List<int> _options;

        public ConfNominalVoltDefaults()
        {
            _options = new List<int>();
        }

        public string topology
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

        public List<int> options
        {
            get
            {
                return this._options;
            }
            set
            {
                if (this._options != value)
                {
                    this._options = value;
                }
            }
        }
    }
}
