/*
 * Only builds the session configuration control from its XAML in the constructor, adding no
 * handlers, state or logic of its own to the code-behind.
 */
using System.Windows;
using System.Windows.Controls;
using Selmetra.PQSetup.Views.Tools;
using Selmetra.PQSetup.Utility;
using Selmetra.PQSetup.ViewModels;
using Selmetra.PQSetup.Models;
using System.Windows.Controls.Primitives;
using System.Numerics;

namespace Selmetra.PQSetup.Views.LoggingViews
{
    /// <summary>
    /// Interaction logic for SessionConfig.xaml
    /// </summary>
    public partial class SessionConfig : UserControl
    {
        public SessionConfig()
        {
            InitializeComponent();
        }
    }
}
