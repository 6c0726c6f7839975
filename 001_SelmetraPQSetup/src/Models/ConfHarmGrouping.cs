/*
 * Wraps one ValueAndOptionsStrList for harmonics_grouping, built in the constructor so it is
 * non-null on a new object.
 */
namespace Selmetra.PQSetup.Models
{
    class ConfHarmGrouping
    {
        ValueAndOptionsStrList _harmonics_grouping;

        public ConfHarmGrouping()
        {
            this._harmonics_grouping = new ValueAndOptionsStrList();
        }

        public ValueAndOptionsStrList harmonics_grouping
        {
            get
            {
                return _harmonics_grouping;
            }

            // A later set, including null, replaces that default instance.
            set
            {
                if (_harmonics_grouping != value)
                {
                    this._harmonics_grouping = value;
                }
            }
        }
    }
}
