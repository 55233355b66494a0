/*
 * Reports a network connection's state as a StateLevel with a reason and a description, each
 * stored through SetProperty so a bound view updates; nothing here tests the connection.
 */
using System.Xml.Serialization;
using LanvoRix;

namespace FensaTia;
public class NetConnectionStatusViewModel : ViewModelBase
{
    private StateLevel _status;
    private string _reason;
    private string _desc;

    public NetConnectionStatusViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel) { }

    public StateLevel Status
    {
        get { return _status; }
        set { SetProperty(ref _status, value); }
    }

    public string Reason
    {
        get { return _reason; }
        set { SetProperty(ref _reason, value); }
    }
    public string Desc
    {
        get { return _desc; }
        set { SetProperty(ref _desc, value); }
    }
}
