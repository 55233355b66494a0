/*
 * Holds one history entry for display: a title and subtitle each paired with its own caption, a
 * registration date and user with preset Korean captions, creation and modification times, body
 * text, attachment details and two optional action slots. Every property stores into its own field
 * through SetProperty, so a bound view is notified when a value changes. No property is computed
 * from another. The attachment flag, count and list are set separately, as are each action slot's
 * enabled flag, caption, command and parameter, so whoever fills the item must keep them
 * consistent.
 */
using System.Xml.Serialization;
using System.Windows.Input;
using System.Collections;

namespace FensaTia;
public class HistoryDataItemViewModel : ServiceBaseViewModel
{
    private string _titleLabel;
    private string _title;

    private string _subTitle;
    private string _subTitleLabel;

    /// <summary>
    /// Only the two registration captions start with text, so those labels show even if the caller
    /// never sets them; the title and subtitle captions start null.
    /// </summary>
    private string _registerDateLabel = "등록일시";
    private DateTime _registerDate;
    private string _registerUserLabel = "등록자";
    private string _registerUser;

    private DateTime _createTime;

    private DateTime _modifyTime;

    private string _contents;

    /// <summary>
    /// The flag and the count start as false and 0 and are not derived from AttatchedDataList; a
    /// list of three items still reports false and 0 until both are set.
    /// </summary>
    private bool _hasAttatchedData = false;
    private int _hasAttatchedDataCount = 0;
    private IEnumerable<object> _attatchedDataList;


    private bool _isEditable = false;

    /// <summary>
    /// Each action slot starts disabled, and enabling it does not check that a command or caption
    /// has been given.
    /// </summary>
    private bool _isActionItem1Enabled = false;
    private string _actionItem1Content;
    private ICommand _actionItem1Command;
    private object _actionItem1CommandParam;

    private bool _isActionItem2Enabled = false;
    private string _actionItem2Content;
    private ICommand _actionItem2Command;
    private object _actionItem2CommandParam;

    public HistoryDataItemViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel) {
        // WhoAmI is set on the base to a fixed identifying text for this kind of view model.
        WhoAmI = "이력 데이터 항목 VM";
    }

    public string TitleLabel
    {
        get { return _titleLabel; }
        set { SetProperty(ref _titleLabel, value); }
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

    public string SubTitleLabel
    {
        get { return _subTitleLabel; }
        set { SetProperty(ref _subTitleLabel, value); }
    }

    public string RegisterDateLabel
    {
        get { return _registerDateLabel; }
        set { SetProperty(ref _registerDateLabel, value); }
    }

    public DateTime RegisterDate
    {
        get { return _registerDate; }
        set { SetProperty(ref _registerDate, value); }
    }

    public string RegisterUserLabel
    {
        get { return _registerUserLabel; }
        set { SetProperty(ref _registerUserLabel, value); }
    }

    public string RegisterUser
    {
        get { return _registerUser; }
        set { SetProperty(ref _registerUser, value); }
    }

    public DateTime CreateTime
    {
        get { return _createTime; }
        set { SetProperty(ref _createTime, value); }
    }

    public DateTime ModifyTime
    {
        get { return _modifyTime; }
        set { SetProperty(ref _modifyTime, value); }
    }

    public string Contents
    {
        get { return _contents; }
        set { SetProperty(ref _contents, value); }
    }

    public bool HasAttatchedData
    {
        get { return _hasAttatchedData; }
        set { SetProperty(ref _hasAttatchedData, value); }
    }

    public int HasAttatchedDataCount
    {
        get { return _hasAttatchedDataCount; }
        set { SetProperty(ref _hasAttatchedDataCount, value); }
    }

    public IEnumerable<object> AttatchedDataList
    {
        get { return _attatchedDataList; }
        set { SetProperty(ref _attatchedDataList, value); }
    }

    public bool IsEditable
    {
        get { return _isEditable; }
        set { SetProperty(ref _isEditable, value); }
    }

    public bool IsActionItem1Enabled
    {
        get { return _isActionItem1Enabled; }
        set { SetProperty(ref _isActionItem1Enabled, value); }
    }

    public string ActionItem1Content
    {
        get { return _actionItem1Content; }
        set { SetProperty(ref _actionItem1Content, value); }
    }

    /// <summary>
    /// The command and its parameter are only stored here; this class never runs the command, so a
    /// bound control decides when to execute it.
    /// </summary>
    public ICommand ActionItem1Command
    {
        get { return _actionItem1Command; }
        set { SetProperty(ref _actionItem1Command, value); }
    }

    public object ActionItem1CommandParam
    {
        get { return _actionItem1CommandParam; }
        set { SetProperty(ref _actionItem1CommandParam, value); }
    }

    public bool IsActionItem2Enabled
    {
        get { return _isActionItem2Enabled; }
        set { SetProperty(ref _isActionItem2Enabled, value); }
    }

    public string ActionItem2Content
    {
        get { return _actionItem2Content; }
        set { SetProperty(ref _actionItem2Content, value); }
    }

    public ICommand ActionItem2Command
    {
        get { return _actionItem2Command; }
        set { SetProperty(ref _actionItem2Command, value); }
    }

    public object ActionItem2CommandParam
    {
        get { return _actionItem2CommandParam; }
        set { SetProperty(ref _actionItem2CommandParam, value); }
    }

    /// <summary>
    /// Returns whatever the base type returns and adds no entry details.
    /// </summary>
    public override string ToString() { return base.ToString(); }
}
