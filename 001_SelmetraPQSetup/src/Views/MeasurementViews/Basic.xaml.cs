/*
 * Only builds the Basic measurement control from its XAML in the constructor, with no handlers,
 * fields or logic of its own.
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
    /// Interaction logic for Basic.xaml
    /// </summary>
	public partial class Basic : UserControl
	{
		public Basic()
		{
			InitializeComponent();
		}
}
}
