/*
 * Carries one entry to show on a map: two key strings, a display number, title and content texts,
 * two address lines, latitude and longitude, and a memo, each stored through SetProperty so bound
 * views see changes. Nothing here converts addresses to coordinates or checks the two against each
 * other.
 */
namespace FensaTia;
public class MapInterOpViewModel : ViewModelBase
{
    /// <summary>
    /// Both keys start as empty strings while the other text fields start null, so a reader can
    /// compare the keys without a null check.
    /// </summary>
    private string _pkMain = "";
    private string _pkSub = "";

    private string _displayNumber;
    private string _title;
    private string _subTitle;
    private string _contents;
    private string _subContents;
    private string _address;
    private string _address2;
    /// <summary>
    /// Coordinates default to 0 until set and accept any double with no range check.
    /// </summary>
    private double _latitude;
    private double _longitude;
    private string _memo;

    public MapInterOpViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel) {
        WhoAmI = "지도 연동  정보 VM";
    }

    public string PkMain
    {
        get { return _pkMain; }
        set { SetProperty(ref _pkMain, value); }
    }

    public string PkSub
    {
        get { return _pkSub; }
        set { SetProperty(ref _pkSub, value); }
    }

    public string DisplayNumber
    {
        get { return _displayNumber; }
        set { SetProperty(ref _displayNumber, value); }
    }

    public string Title
    {
        get { return _title; }
        set { SetProperty(ref _title, value); }
    }

    public string SubTitle
    {
        get { return _subTitle; }
        set { SetProperty(ref _subTitle, value); }
    }

    public string Contents
    {
        get { return _contents; }
        set { SetProperty(ref _contents, value); }
    }

    public string SubContents
    {
        get { return _subContents; }
        set { SetProperty(ref _subContents, value); }
    }

    public string Address
    {
        get { return _address; }
        set { SetProperty(ref _address, value); }
    }

    public string Address2
    {
        get { return _address2; }
        set { SetProperty(ref _address2, value); }
    }

    public double Latitude
    {
        get { return _latitude; }
        set { SetProperty(ref _latitude, value); }
    }

    public double Longitude
    {
        get { return _longitude; }
        set { SetProperty(ref _longitude, value); }
    }

    public string Memo
    {
        get { return _memo; }
        set { SetProperty(ref _memo, value); }
    }
}
