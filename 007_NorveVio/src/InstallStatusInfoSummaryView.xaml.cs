using NorveVio.apis;
using NorveVio.apis.exceptions;
using NorveVio.apis.grpcs;
using NorveVio.apis.models;
using NorveVio.cmn;
using NorveVio.core;
using NorveVio.models;

namespace NorveVio
{
    public partial class InstallStatusInfoSummaryView : UserControl
    {
        public InstallStatusInfoSummaryView()
        {
            // In the designer, InitializeComponent is skipped and no XAML content is built.
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            InitializeComponent();
        }
    }
}
