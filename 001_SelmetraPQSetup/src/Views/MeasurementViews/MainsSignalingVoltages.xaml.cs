/*
 * Only builds the MainsSignalingVoltages control from its XAML in the constructor, adding no
 * handlers, fields or other logic to the code-behind.
 */
using System.Windows;
using System.Windows.Controls;
using Selmetra.PQSetup.Views.Tools;
using Selmetra.PQSetup.Utility;
using Selmetra.PQSetup.ViewModels;
using Selmetra.PQSetup.Models;

namespace Selmetra.PQSetup.Views.MeasurementViews
{
    /// <summary>
    /// Interaction logic for MainsSignalingVoltages.xaml
    /// </summary>
	public partial class MainsSignalingVoltages : UserControl
	{
		public MainsSignalingVoltages()
		{
			InitializeComponent();
		}
}
}
