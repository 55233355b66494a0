/*
 * User control that builds its XAML content at run time and stays empty when shown in a designer.
 */
using System.ComponentModel;
using System.IO;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using Path = System.IO.Path;

namespace NorveVio;

public partial class CommStatusBySuyonggaView : UserControl
{

    public CommStatusBySuyonggaView()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }
        InitializeComponent();
    }
}
