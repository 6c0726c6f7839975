#pragma warning disable 1591

namespace Selmetra.PQSetup.Views.AuxProbes {
    
    
    /// <summary>
    /// AuxProbeSelection
    /// </summary>
    public partial class AuxProbeSelection : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        
        #line 10 "..\..\..\..\..\Views\AuxProbes\AuxProbeSelection.xaml"
        internal System.Windows.Controls.ComboBox Aux_1;
        
        #line default
        #line hidden
        
        
        #line 11 "..\..\..\..\..\Views\AuxProbes\AuxProbeSelection.xaml"
        internal System.Windows.Controls.ComboBox Aux_2;
        
        #line default
        #line hidden
        
        
        #line 12 "..\..\..\..\..\Views\AuxProbes\AuxProbeSelection.xaml"
        internal System.Windows.Controls.Button refresh;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        public AuxProbeSelection() {
            InitializeComponent();
        }
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.11.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/PQSetup;component/views/auxprobes/auxprobeselection.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\..\Views\AuxProbes\AuxProbeSelection.xaml"
System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.11.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.Aux_1 = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 2:
            this.Aux_2 = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 3:
            this.refresh = ((System.Windows.Controls.Button)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}
