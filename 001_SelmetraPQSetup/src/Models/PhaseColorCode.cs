/*
 * Pairs a color code string with its ENUM_PhaseColorCodeConf key; both are set by the internal
 * constructor and writable later without change notification.
 */
namespace Selmetra.PQSetup.Models
{
    class PhaseColorCode
    {
        private string _colorCode;
        private ENUM_PhaseColorCodeConf _key;
        internal PhaseColorCode(string colorCode, ENUM_PhaseColorCodeConf key)
        {
            _colorCode = colorCode;
            _key = key;
        }

        public string ColorCode
        {
            get { return _colorCode; }
            set { _colorCode = value; }
        }
        public ENUM_PhaseColorCodeConf Key
        {
            get { return _key; }
            set { _key = value; }
        }
    }
}
