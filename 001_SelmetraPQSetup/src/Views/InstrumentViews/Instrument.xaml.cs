/*
 * Code-behind for the Instrument user control. Its constructor only loads the layout defined in
 * the XAML by calling InitializeComponent and adds no other behaviour.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Selmetra.PQSetup.ViewModels;
using System.Windows.Threading;

namespace Selmetra.PQSetup.Views.InstrumentViews
{
    /// <summary>
    /// Interaction logic for Instrument.xaml
    /// </summary>
    public partial class Instrument : UserControl
    {
        public Instrument()
        {
            InitializeComponent();
        }
    }
}
