/*
 * Pairs a display string with two independent flags, Cloud_active and Circular_buffer. All three
 * come from the constructor and can be changed later through read-write properties; nothing here
 * ties the two flags together.
 */
namespace Selmetra.PQSetup.Models
{
    class ComboBoxItemMemModel
    {
        private string _displayItem;
        private bool _cloud_active;
        private bool _circular_buffer;
        

        public ComboBoxItemMemModel(string displayItem, bool cloud_active, bool circular_buffer)
        {
            this._displayItem = displayItem;
            this._cloud_active = cloud_active;
            this._circular_buffer = circular_buffer;
        }

        public string DisplayItem
        {
            get { return this._displayItem; }
            set { this._displayItem = value; }
        }

        public bool Cloud_active
        {
            get { return this._cloud_active; }
            set { this._cloud_active = value; }
        }

        public bool Circular_buffer
        {
            get { return this._circular_buffer; }
            set { this._circular_buffer = value; }
        }

    }
}
