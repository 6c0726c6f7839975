/*
 * Only builds the ModbusConfig control from its XAML, with no logic of its own.
 */
using System.Windows.Controls;

namespace Selmetra.PQSetup.Views.Modbus {
    public partial class ModbusConfig : UserControl {
        public ModbusConfig() {
            InitializeComponent();
        }
    }
}
