/*
 * Wraps a list of Session objects in one property. The field starts null, and the setter compares
 * by reference, so assigning a different list with equal contents still replaces it.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models
{
    class SessionList
    {
        List<Session> _session_list;
        public List<Session> Session_List
        {
            get { return _session_list; }
            set
            {
                if (_session_list != value)
                {
                    _session_list = value;
                }
            }
        }
    }
}
