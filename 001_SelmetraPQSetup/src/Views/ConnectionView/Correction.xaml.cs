using System.Windows.Controls;

namespace Selmetra.PQSetup.Views.ConnectionView
{
	/// <summary>
	/// Interaction logic for Correction.xaml
	/// </summary>
	public partial class Correction : UserControl
	{
		/// <summary>
		/// Holds no logic of its own; the markup is a single empty grid.
		/// </summary>
		public Correction()
		{
			this.InitializeComponent();
		}
	}
}
