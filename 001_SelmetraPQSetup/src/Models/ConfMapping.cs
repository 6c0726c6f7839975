/*
 * Wraps a single VoltAmpIndiceLists as mapping. There is no constructor, so it keeps its default
 * until assigned, and the setter stores whatever it is given.
 */
namespace Selmetra.PQSetup.Models
{
    internal class ConfMapping
    {
        private VoltAmpIndiceLists _mapping;

        public VoltAmpIndiceLists mapping
        {
            get
            {
                return this._mapping;
            }
            set
            {
                if (this._mapping != value)
                {
                    this._mapping = value;
                }
            }
        }
    }
}
