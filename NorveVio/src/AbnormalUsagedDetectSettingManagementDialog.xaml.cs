/*
 * Dialog window whose constructor loads its XAML-defined content, except when hosted in a design
 * surface.
 */
using FensaTia;
using DorleZo;
using System.ComponentModel;
using System.IO;
using System.Net.Http;
using System.Windows.Controls;
using Path = System.IO.Path;

namespace NorveVio;

public partial class AbnormalUsagedDetectSettingManagementDialog : DialogWindowBase
{

    public AbnormalUsagedDetectSettingManagementDialog()
    {
        // In design mode the window stays empty.
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }
        InitializeComponent();
    }
}
