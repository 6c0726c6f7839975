/*
 * Wraps one list of strings under input_range, null until set; the getter returns the stored list,
 * and the setter compares references.
 */
using System;
using System.Collections.Generic;

namespace Selmetra.PQSetup.Models
{
    class ConfInputRange
    {
        List<String> _input_range;

        public List<String> input_range
        {
            get
            {
                return _input_range;
            }

            set
            {
                if (_input_range != value)
                {
                    this._input_range = value;
                }
            }
        }

    }
}
