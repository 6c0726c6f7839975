/*
 * Pairs a method text with its ENUM_TimeSyncMethod key. Both are set in the constructor and can be
 * changed later through plain properties, which raise no change notification, so bound views do
 * not see later edits.
 */
namespace Selmetra.PQSetup.Models
{
    internal class TimeSyncMethod
    {
        internal TimeSyncMethod(string method, ENUM_TimeSyncMethod key)
        {
            _method = method;
            _key = key;
        }

        private string _method;
        /// <summary>
        /// TimeSync Method.
        /// </summary>
        public string Method
        {
            get { return _method; }
            set { _method = value; }
        }

        private ENUM_TimeSyncMethod _key;
        /// <summary>
        /// Key
        /// </summary>
        public ENUM_TimeSyncMethod Key
        {
            get { return _key; }
            set { _key = value; }
        }
    }
}
