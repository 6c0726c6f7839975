/*
 * Wraps one ConfCorrectionData under the correction property, null until assigned; the setter
 * compares object references.
 */
namespace Selmetra.PQSetup.Models
{
    class ConfCorrection
    {
        private ConfCorrectionData _correction;

        public ConfCorrectionData correction
        {
            get
            {
                return _correction;
            }

            set
            {
                if (_correction != value)
                {
                    this._correction = value;
                }
            }
        }       
    }
}
