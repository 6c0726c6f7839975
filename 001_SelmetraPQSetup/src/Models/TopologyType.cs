/*
 * Pairs a topology display text with its ENUM_TopologyConf key, both set by the constructor. The
 * properties are plain get and set with no change notification, so bound views are not told about
 * later edits.
 */
namespace Selmetra.PQSetup.Models
{
    internal class TopologyType
    {
        internal TopologyType(string topology, ENUM_TopologyConf key)
        {
            _topology = topology;
            _enumKey = key;
        }

        private string _topology;
        /// <summary>
        /// Topology
        /// </summary>
        public string Topology
        {
            get { return _topology; }
            set { _topology = value; }
        }

        private ENUM_TopologyConf _enumKey;
        /// <summary>
        /// Key
        /// </summary>
        public ENUM_TopologyConf Key
        {
            get { return _enumKey; }
            set { _enumKey = value; }
        }
    }
}
