/*
 * User control whose constructor always loads its XAML content, design surfaces included.
 */
using FensaTia;
using System.IO;
using System.Net.Http;
using System.Windows.Controls;
using Path = System.IO.Path;

namespace NorveVio;

public partial class MonthlyCostLinkHistoryBySuyonggaView : UserControl
{

    public MonthlyCostLinkHistoryBySuyonggaView()
    {
        InitializeComponent();
    }
}
