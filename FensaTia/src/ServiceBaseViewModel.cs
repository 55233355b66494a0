/*
 * Base for service view models. It keeps audit data for when and by whom an item was first saved
 * and last modified, each value with a separate IsChangedBy flag, plus success and failure counts,
 * selection, a dummy marker and a content-valid flag. The generic subclass adds a payload of type
 * T and success and failure lists of T. UpdateBaseDmlData stamps the audit fields: it fills save
 * data only when forced or still empty and overwrites modify data on every call. None of the
 * IsChangedBy flags is set by the matching property or by UpdateBaseDmlData, so callers set them.
 */
using System.Xml.Serialization;
using LanvoRix;

namespace FensaTia;
public class ServiceBaseViewModel : ViewModelBase
{
    /// <summary>
    /// Starts true, so a new item counts as valid until something sets it false.
    /// </summary>
    protected bool _isContentValid = true;

    /// <summary>
    /// Both timestamps are taken when the object is built. A fresh item's SaveTime is therefore not
    /// empty to IsEmptySaveTime, and UpdateBaseDmlData without updateSaveInfo keeps that
    /// construction time.
    /// </summary>
    protected DateTime _saveTime = DateTime.Now;
    public DateTime SaveTime
    {
        get { return _saveTime; }
        set { SetProperty(ref _saveTime, value); }
    }

    private bool _isChangedBySaveTime;
    public bool IsChangedBySaveTime
    {
        get { return _isChangedBySaveTime; }
        set { SetProperty(ref _isChangedBySaveTime, value); }
    }



    protected int _saveUserSequenceID;
    public int SaveUserSequenceID
    {
        get { return _saveUserSequenceID; }
        set { SetProperty(ref _saveUserSequenceID, value); }
    }

    private bool _isChangedBySaveUserSequenceID;
    public bool IsChangedBySaveUserSequenceID
    {
        get { return _isChangedBySaveUserSequenceID; }
        set { SetProperty(ref _isChangedBySaveUserSequenceID, value); }
    }



    protected string? _saveUserID;
    public string? SaveUserID
    {
        get { return _saveUserID; }
        set { SetProperty(ref _saveUserID, value); }
    }

    private bool _isChangedBySaveUserID;
    public bool IsChangedBySaveUserID
    {
        get { return _isChangedBySaveUserID; }
        set { SetProperty(ref _isChangedBySaveUserID, value); }
    }




    protected DateTime _modifyTime = DateTime.Now;
    public DateTime ModifyTime
    {
        get { return _modifyTime; }
        set { SetProperty(ref _modifyTime, value); }
    }

    private bool _isChangedByModifyTime;
    public bool IsChangedByModifyTime
    {
        get { return _isChangedByModifyTime; }
        set { SetProperty(ref _isChangedByModifyTime, value); }
    }




    protected int _modifyUserSequenceID;
    public int ModifyUserSequenceID
    {
        get { return _modifyUserSequenceID; }
        set { SetProperty(ref _modifyUserSequenceID, value); }
    }

    private bool _isChangedByModifyUserSequenceID;
    public bool IsChangedByModifyUserSequenceID
    {
        get { return _isChangedByModifyUserSequenceID; }
        set { SetProperty(ref _isChangedByModifyUserSequenceID, value); }
    }


    protected string? _modifyUserID;
    public string? ModifyUserID
    {
        get { return _modifyUserID; }
        set { SetProperty(ref _modifyUserID, value); }
    }

    private bool _isChangedByModifyUserID;

    public bool IsChangedByModifyUserID
    {
        get { return _isChangedByModifyUserID; }
        set { SetProperty(ref _isChangedByModifyUserID, value); }
    }

    private UserItemInfo? _saveUserInfo;
    public UserItemInfo? SaveUserInfo
    {
        get { return _saveUserInfo; }
        set { SetProperty(ref _saveUserInfo, value); }
    }
    private bool _isChangedBySaveUserInfo;
    public bool IsChangedBySaveUserInfo
    {
        get { return _isChangedBySaveUserInfo; }
        set { SetProperty(ref _isChangedBySaveUserInfo, value); }
    }

    private UserItemInfo? _modifyUserInfo;
    public UserItemInfo? ModifyUserInfo
    {
        get { return _modifyUserInfo; }
        set { SetProperty(ref _modifyUserInfo, value); }
    }    
    private bool _isChangedByModifyUserInfo;
    public bool IsChangedByModifyUserInfo
    {
        get { return _isChangedByModifyUserInfo; }
        set { SetProperty(ref _isChangedByModifyUserInfo, value); }
    }



    /// <summary>
    /// The counts start at 0 and are separate from SuccessList and FailList in the generic
    /// subclass; setting a list leaves its count unchanged.
    /// </summary>
    protected int _successCount = 0;
    public int SuccessCount
    {
        get { return _successCount; }
        set { SetProperty(ref _successCount, value); }
    }

    protected int _failCount = 0;
    public int FailCount
    {
        get { return _failCount; }
        set { SetProperty(ref _failCount, value); }
    }


    private bool _isSelected = false;

    public bool IsSelected
    {
        get { return _isSelected; }
        set { SetProperty(ref _isSelected, value); }
    }


    private bool _isDummy;
    public bool IsDummy
    {
        get { return _isDummy; }
        set { SetProperty(ref _isDummy, value); }
    }



    public ServiceBaseViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel) { }

    public bool IsContentValid
    {
        get { return _isContentValid; }
        set { SetProperty(ref _isContentValid, value); }
    }

    /// <summary>
    /// Forwards the received caller name rather than letting CallerMemberName fill in this method's
    /// own name, so the base sees the original caller.
    /// </summary>
    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }


}

public class ServiceBaseViewModel<T> : ServiceBaseViewModel
{
    private T _payload;
    private IEnumerable<T> _successList;
    private IEnumerable<T> _failList;

    public ServiceBaseViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel) { }

    public T Payload
    {
        get { return _payload; }
        set { SetProperty(ref _payload, value); }
    }

    public IEnumerable<T> SuccessList
    {
        get { return _successList; }
        set { SetProperty(ref _successList, value); }
    }

    public IEnumerable<T> FailList
    {
        get { return _failList; }
        set { SetProperty(ref _failList, value); }
    }

    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
}

public static class ServiceBaseViewModelExtensions
{
    public static bool IsEmptySaveUserID(this ServiceBaseViewModel self) => String.IsNullOrWhiteSpace(self.SaveUserID);
    /// <summary>
    /// Only a time at or before the Unix epoch counts as empty: default(DateTime), year 1, is
    /// empty, while a time set at construction is not.
    /// </summary>
    public static bool IsEmptySaveTime(this ServiceBaseViewModel self) => self.SaveTime <= DateTime.UnixEpoch;


    /// <summary>
    /// Stamps audit data for one save. With updateSaveInfo true, the save time, user ID, sequence
    /// ID and user info are overwritten; otherwise the save time and the save user are each filled
    /// only if empty. Example: with SaveTime from construction, SaveUserID null and updateSaveInfo
    /// false, only the save user is filled and the construction time stays as the save time.
    /// </summary>
    public static void UpdateBaseDmlData(this ServiceBaseViewModel self, string userID, int userSequenceID, DateTime time, UserItemInfo userInfo = null, bool updateSaveInfo = false)
    {
        // Empty or whitespace IDs are rejected too, before any field changes, so a failed call
        // leaves the object untouched.
        if (String.IsNullOrWhiteSpace(userID))
            throw new ArgumentNullException(nameof(userID));

        if (updateSaveInfo)
        {
            self.SaveTime = time;

            self.SaveUserID = userID;
            self.SaveUserSequenceID = userSequenceID;
            // A null userInfo keeps the previous info instead of clearing it, so SaveUserInfo can
            // describe a different user than SaveUserID.
            if (userInfo != null)
                self.SaveUserInfo = userInfo;
        }
        else
        {
            if (self.IsEmptySaveTime())
                self.SaveTime = time;

            if (self.IsEmptySaveUserID())
            {
                self.SaveUserID = userID;
                self.SaveUserSequenceID = userSequenceID;
                if (userInfo != null)
                    self.SaveUserInfo = userInfo;
            }
        }

        // Modify fields are written on every call, whatever updateSaveInfo is.
        self.ModifyTime = time;

        self.ModifyUserID = userID;
        self.ModifyUserSequenceID = userSequenceID;
        if (userInfo != null)
            self.ModifyUserInfo = userInfo;

    }
}
