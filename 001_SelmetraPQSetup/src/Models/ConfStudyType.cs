/*
 * Wraps one ValueAndOptionsStrList as study_type, backed by a field named _studyType. The
 * constructor creates it, so it is set on a new instance unless a caller later assigns null.
 */
namespace Selmetra.PQSetup.Models
{
    internal class ConfStudyType
    {
        private ValueAndOptionsStrList _studyType;

        public ConfStudyType()
        {
            this._studyType = new ValueAndOptionsStrList();
        }

        public ValueAndOptionsStrList study_type
        {
            get
            {
                return this._studyType;
            }
            set
            {
                if (this._studyType != value)
                {
                    this._studyType = value;
                }
            }
        }
    }
}
