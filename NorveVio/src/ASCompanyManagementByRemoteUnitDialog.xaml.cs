/*
 * Code-behind for a dialog built on DialogWindowBase; it adds no behaviour beyond loading its XAML
 * outside the designer.
 */
using DorleZo;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using AlraVio;
using FensaTia;
using FenteTro;

namespace NorveVio
{
    /// <summary>
    /// ASCompanyManagementByRemoteUnitDialog.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ASCompanyManagementByRemoteUnitDialog : DialogWindowBase
    {
        public ASCompanyManagementByRemoteUnitDialog()
        {
            // Designer instances return early, skipping InitializeComponent and its XAML load.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }

        
    }
}
