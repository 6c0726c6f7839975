/*
 * Only builds the Flicker measurement control from its XAML in the constructor, with no handlers,
 * fields or logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using Selmetra.PQSetup.Views.Tools;
using Selmetra.PQSetup.Utility;
using Selmetra.PQSetup.ViewModels;

namespace Selmetra.PQSetup.Views.MeasurementViews {
    /// <summary>
    /// Interaction logic for Flicker.xaml
    /// </summary>
	public partial class Flicker : UserControl
	{
		public Flicker()
		{
			InitializeComponent();
		}
}
}
