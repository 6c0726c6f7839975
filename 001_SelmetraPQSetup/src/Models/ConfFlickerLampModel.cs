/*
 * Wraps one ValueAndOptionsIntListNull, created in the constructor so a fresh object's getter
 * returns an instance instead of null.
 */
namespace Selmetra.PQSetup.Models
{
    class ConfFlickerLampModel
    {
        ValueAndOptionsIntListNull _flicker_lamp_model;

        public ConfFlickerLampModel()
        {
            this._flicker_lamp_model = new ValueAndOptionsIntListNull();
        }

        public ValueAndOptionsIntListNull flicker_lamp_model
        {
            get
            {
                return _flicker_lamp_model;
            }

            // Assigning null replaces the created instance, after which the getter returns null.
            set
            {
                if (_flicker_lamp_model != value)
                {
                    this._flicker_lamp_model = value;
                }
            }
        }
    }
}
