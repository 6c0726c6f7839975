/*
 * Pairs an optional align_to_pq_interval setting with a supported flag.
 */
namespace Selmetra.PQSetup.Models;

internal class PqInterval
{
    /// <summary>
    /// The nullable bool has three states, true, false and null for no value; supported is a plain
    /// bool that reads false when unset.
    /// </summary>
    private bool? _align_to_pq_interval;
    private bool _supported;

    public bool? align_to_pq_interval
    {
        get
        {
            return _align_to_pq_interval;
        }
        set
        {
            if (_align_to_pq_interval != value)
            {
                _align_to_pq_interval = value;
            }
        }
    }

    public bool supported
    {
        get
        {
            return _supported;
        }
        set
        {
            if (_supported != value)
            {
                _supported = value;
            }
        }
    }
}
