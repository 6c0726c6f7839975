
/*
 * Holds only the sync_method section of a template: a single SyncMethod reference that starts null
 * and is replaced only by a different object.
 */
namespace Selmetra.PQSetup.Models
{
    class TemplateDateTime
    {
        private SyncMethod _sync_method;
        public SyncMethod sync_method
        {
            get { return _sync_method; }
            set
            {
                if (_sync_method != value)
                {
                    _sync_method = value;
                }
            }
        }
    }
}
