/*
 * Groups mains signalling frequency entries into one list; the getter returns the stored list
 * itself, null until assigned.
 */
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models;

internal class MeasMainsSignalling
{
    private List<MainsSignallingFreq> _mains_signalling;

    public List<MainsSignallingFreq> mains_signalling
    {
        get
        {
            return _mains_signalling;
        }
        set
        {
            if (_mains_signalling != value)
            {
                _mains_signalling = value;
            }
        }
    }
}
