/*
 * Pairs a study label string with an ENUM_StudyConf key. The internal constructor sets both, and
 * both can be changed later through plain setters that assign without any equality check.
 */
namespace Selmetra.PQSetup.Models
{
    class StudyType
    {
         private string _study;
         private ENUM_StudyConf _enumKey;
        internal StudyType(string study, ENUM_StudyConf key)
        {
            _study = study;
            _enumKey = key;
        }

        public string Study
        {
            get { return _study; }
            set { _study = value; }
        }

        public ENUM_StudyConf Key
        {
            get { return _enumKey; }
            set { _enumKey = value; }
        }
    }
}
