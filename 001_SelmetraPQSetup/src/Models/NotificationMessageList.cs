/*
 * Holds notification message strings; the property is named notifications, and its getter returns
 * the stored list itself, null until assigned.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models;

internal class NotificationMessageList
{
    private List<string> _notificationMessage;

    public List<string> notifications
    {
        get
        {
            return _notificationMessage;
        }
        set
        {
            if (_notificationMessage != value)
            {
                _notificationMessage = value;
            }
        }
    }
}
