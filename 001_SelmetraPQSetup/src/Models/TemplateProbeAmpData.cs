
/*
 * Wraps a single ProbeInputRangeDetails reference for the amp probes of a template's inputs. It
 * starts null, and the setter replaces it by reference.
 */
namespace Selmetra.PQSetup.Models
{
    class TemplateProbeAmpData
    {
        private ProbeInputRangeDetails _input_range;
        public ProbeInputRangeDetails input_range
        {
            get { return _input_range; }
            set
            {
                if (_input_range != value)
                {
                    _input_range = value;
                }
            }
        }
    }
}
