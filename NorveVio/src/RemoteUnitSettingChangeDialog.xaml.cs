/*
 * Dialog on DialogWindowBase whose constructor just loads its XAML layout.
 */
using DorleZo;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio;

public partial class RemoteUnitSettingChangeDialog : DialogWindowBase
{
    public RemoteUnitSettingChangeDialog()
    {
        InitializeComponent();
    }
}
