/*
 * Holds one company record as a bindable view model: identity, address, description, device and
 * communication types, completion reasons, and manager contact fields. Each property's setter
 * hands its backing field, the new value and the property name to the inherited SetProperty. Many
 * values have a paired IsChangedBy flag, but the flags are plain stored booleans that callers set
 * and read, and no setter here updates them. Initialisation, loading and Dispose(bool) only
 * forward to the base view model, while Destroyed disposes first and then lets the base tear down.
 * Clone goes through DeepCopy, so the copy gets its own nested user info and agency code objects,
 * with the agency code re-parented to the copy.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Threading.Tasks;

namespace NorveVio;

public class CompanyInfoDtoViewModel : ServiceBaseViewModel, ICloneable
{
    /// <summary>
    /// The optional parent defaults to null and goes straight to the base constructor.
    /// AgencyCodeInfo is a child of this record, and DeepCopy points that child's parent at the new
    /// copy.
    /// </summary>
    public CompanyInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel) {
        // WhoAmI gets a fixed label built from two literals; it does not change with the record's
        // data.
        WhoAmI = "\uc5c5\uccb4\uc815\ubcf4 DTO " + " VM";
    }

    /// <summary>
    /// Each new instance gets its own key from Util.CreateUniqueKeyOnUUID when it is constructed.
    /// MemberwiseClone in ShallowCopy and DeepCopy copies the string reference, so a copy keeps the
    /// same CompanyTypeKey and CompanyKey as its source unless a caller assigns new ones.
    /// </summary>
    private string _companyTypeKey = Util.CreateUniqueKeyOnUUID();

    private string _companyKey = Util.CreateUniqueKeyOnUUID();

    private int _companyId;

    /// <summary>
    /// Change flags like this one are separate stored booleans. Assigning CompanyId leaves this
    /// flag untouched, so whoever edits the value must also set the flag if later code is to read
    /// it.
    /// </summary>
    private bool _isChangedByCompanyId;

    private string _companyName;

    private bool _isChangedByCompanyName;

    /// <summary>
    /// New instances start with this five-dash text instead of null, so a bound address shows it
    /// until real data is assigned. The other string fields start as null.
    /// </summary>
    private string _companyAddress = "-----";

    private bool _isChangedByCompanyAddress;

    private string _companyDesc;

    private bool _isChangedByCompanyDesc;

    private DeviceType _deviceType;

    private bool _isChangedByDeviceType;

    private string _memo;

    private bool _isChangedByMemo;

    /// <summary>
    /// IsUse has no paired change flag; the same holds for the role, manager, code and agency
    /// fields below.
    /// </summary>
    private bool _isUse;

    private int _companyTypeId;

    private bool _isChangedByCompanyTypeId;

    private string _companyTypeMemo;

    private bool _isChangedByCompanyTypeMemo;

    private IspType _ispType;

    private bool _isChangedByIspType;

    private CommType _commType;

    private bool _isChangedByCommType;

    private IspCommType _ispCommType;

    private bool _isChangedByIspCommType;

    private ProtocolType _protocolType;

    private bool _isChangedByProtocolType;

    private string _completionReasonByInstallCount;

    private bool _isChangedByCompletionReasonByInstallCount;

    private string _completionReasonByReceiveRate;

    private bool _isChangedByCompletionReasonByReceiveRate;

    private string _companyRole;

    private string _managerRole;

    private string _managerDepartment;

    private string _managerName;

    private string _managerPhoneNumber;

    private string _managerCellPhoneNumber;

    private string _affiliationAuthenticationCode;

    private string _agencyCode;

    /// <summary>
    /// Nested code object. DeepCopy replaces it with its own copy and sets that copy's parent to
    /// the new record, while ShallowCopy leaves both records sharing this one instance.
    /// </summary>
    private CommonCodeInfoDtoViewModel _agencyCodeInfo;

    public int CompanyId
    {
        get
        {
            return _companyId;
        }
        set
        {
            // Every setter in this class follows this shape: the backing field by ref, the new
            // value, and the literal property name. Renaming a property means updating this string
            // too.
            SetProperty(ref _companyId, value, "CompanyId");
        }
    }

    public string CompanyTypeKey
    {
        get
        {
            return _companyTypeKey;
        }
        set
        {
            SetProperty(ref _companyTypeKey, value, "CompanyTypeKey");
        }
    }

    public string CompanyKey
    {
        get
        {
            return _companyKey;
        }
        set
        {
            SetProperty(ref _companyKey, value, "CompanyKey");
        }
    }

    public bool IsChangedByCompanyId
    {
        get
        {
            return _isChangedByCompanyId;
        }
        set
        {
            SetProperty(ref _isChangedByCompanyId, value, "IsChangedByCompanyId");
        }
    }

    public string CompanyName
    {
        get
        {
            return _companyName;
        }
        set
        {
            SetProperty(ref _companyName, value, "CompanyName");
        }
    }

    public bool IsChangedByCompanyName
    {
        get
        {
            return _isChangedByCompanyName;
        }
        set
        {
            SetProperty(ref _isChangedByCompanyName, value, "IsChangedByCompanyName");
        }
    }

    public string CompanyAddress
    {
        get
        {
            return _companyAddress;
        }
        set
        {
            SetProperty(ref _companyAddress, value, "CompanyAddress");
        }
    }

    public bool IsChangedByCompanyAddress
    {
        get
        {
            return _isChangedByCompanyAddress;
        }
        set
        {
            SetProperty(ref _isChangedByCompanyAddress, value, "IsChangedByCompanyAddress");
        }
    }

    public string CompanyDesc
    {
        get
        {
            return _companyDesc;
        }
        set
        {
            SetProperty(ref _companyDesc, value, "CompanyDesc");
        }
    }

    public bool IsChangedByCompanyDesc
    {
        get
        {
            return _isChangedByCompanyDesc;
        }
        set
        {
            SetProperty(ref _isChangedByCompanyDesc, value, "IsChangedByCompanyDesc");
        }
    }

    public DeviceType DeviceType
    {
        get
        {
            return _deviceType;
        }
        set
        {
            SetProperty(ref _deviceType, value, "DeviceType");
        }
    }

    public bool IsChangedByDeviceType
    {
        get
        {
            return _isChangedByDeviceType;
        }
        set
        {
            SetProperty(ref _isChangedByDeviceType, value, "IsChangedByDeviceType");
        }
    }

    public string Memo
    {
        get
        {
            return _memo;
        }
        set
        {
            SetProperty(ref _memo, value, "Memo");
        }
    }

    public bool IsChangedByMemo
    {
        get
        {
            return _isChangedByMemo;
        }
        set
        {
            SetProperty(ref _isChangedByMemo, value, "IsChangedByMemo");
        }
    }

    public bool IsUse
    {
        get
        {
            return _isUse;
        }
        set
        {
            SetProperty(ref _isUse, value, "IsUse");
        }
    }

    public int CompanyTypeId
    {
        get
        {
            return _companyTypeId;
        }
        set
        {
            SetProperty(ref _companyTypeId, value, "CompanyTypeId");
        }
    }

    public bool IsChangedByCompanyTypeId
    {
        get
        {
            return _isChangedByCompanyTypeId;
        }
        set
        {
            SetProperty(ref _isChangedByCompanyTypeId, value, "IsChangedByCompanyTypeId");
        }
    }

    public string CompanyTypeMemo
    {
        get
        {
            return _companyTypeMemo;
        }
        set
        {
            SetProperty(ref _companyTypeMemo, value, "CompanyTypeMemo");
        }
    }

    public bool IsChangedByCompanyTypeMemo
    {
        get
        {
            return _isChangedByCompanyTypeMemo;
        }
        set
        {
            SetProperty(ref _isChangedByCompanyTypeMemo, value, "IsChangedByCompanyTypeMemo");
        }
    }

    public IspType IspType
    {
        get
        {
            return _ispType;
        }
        set
        {
            SetProperty(ref _ispType, value, "IspType");
        }
    }

    public bool IsChangedByIspType
    {
        get
        {
            return _isChangedByIspType;
        }
        set
        {
            SetProperty(ref _isChangedByIspType, value, "IsChangedByIspType");
        }
    }

    public CommType CommType
    {
        get
        {
            return _commType;
        }
        set
        {
            SetProperty(ref _commType, value, "CommType");
        }
    }

    public bool IsChangedByCommType
    {
        get
        {
            return _isChangedByCommType;
        }
        set
        {
            SetProperty(ref _isChangedByCommType, value, "IsChangedByCommType");
        }
    }

    public IspCommType IspCommType
    {
        get
        {
            return _ispCommType;
        }
        set
        {
            SetProperty(ref _ispCommType, value, "IspCommType");
        }
    }

    public bool IsChangedByIspCommType
    {
        get
        {
            return _isChangedByIspCommType;
        }
        set
        {
            SetProperty(ref _isChangedByIspCommType, value, "IsChangedByIspCommType");
        }
    }

    public ProtocolType ProtocolType
    {
        get
        {
            return _protocolType;
        }
        set
        {
            SetProperty(ref _protocolType, value, "ProtocolType");
        }
    }

    public bool IsChangedByProtocolType
    {
        get
        {
            return _isChangedByProtocolType;
        }
        set
        {
            SetProperty(ref _isChangedByProtocolType, value, "IsChangedByProtocolType");
        }
    }

    public string CompletionReasonByInstallCount
    {
        get
        {
            return _completionReasonByInstallCount;
        }
        set
        {
            SetProperty(ref _completionReasonByInstallCount, value, "CompletionReasonByInstallCount");
        }
    }

    public bool IsChangedByCompletionReasonByInstallCount
    {
        get
        {
            return _isChangedByCompletionReasonByInstallCount;
        }
        set
        {
            SetProperty(ref _isChangedByCompletionReasonByInstallCount, value, "IsChangedByCompletionReasonByInstallCount");
        }
    }

    public string CompletionReasonByReceiveRate
    {
        get
        {
            return _completionReasonByReceiveRate;
        }
        set
        {
            SetProperty(ref _completionReasonByReceiveRate, value, "CompletionReasonByReceiveRate");
        }
    }

    public bool IsChangedByCompletionReasonByReceiveRate
    {
        get
        {
            return _isChangedByCompletionReasonByReceiveRate;
        }
        set
        {
            SetProperty(ref _isChangedByCompletionReasonByReceiveRate, value, "IsChangedByCompletionReasonByReceiveRate");
        }
    }

    public string CompanyRole
    {
        get
        {
            return _companyRole;
        }
        set
        {
            SetProperty(ref _companyRole, value, "CompanyRole");
        }
    }

    public string ManagerRole
    {
        get
        {
            return _managerRole;
        }
        set
        {
            SetProperty(ref _managerRole, value, "ManagerRole");
        }
    }

    public string ManagerDepartment
    {
        get
        {
            return _managerDepartment;
        }
        set
        {
            SetProperty(ref _managerDepartment, value, "ManagerDepartment");
        }
    }

    public string ManagerName
    {
        get
        {
            return _managerName;
        }
        set
        {
            SetProperty(ref _managerName, value, "ManagerName");
        }
    }

    public string ManagerPhoneNumber
    {
        get
        {
            return _managerPhoneNumber;
        }
        set
        {
            SetProperty(ref _managerPhoneNumber, value, "ManagerPhoneNumber");
        }
    }

    public string ManagerCellPhoneNumber
    {
        get
        {
            return _managerCellPhoneNumber;
        }
        set
        {
            SetProperty(ref _managerCellPhoneNumber, value, "ManagerCellPhoneNumber");
        }
    }

    public string AffiliationAuthenticationCode
    {
        get
        {
            return _affiliationAuthenticationCode;
        }
        set
        {
            SetProperty(ref _affiliationAuthenticationCode, value, "AffiliationAuthenticationCode");
        }
    }

    public string AgencyCode
    {
        get
        {
            return _agencyCode;
        }
        set
        {
            SetProperty(ref _agencyCode, value, "AgencyCode");
        }
    }

    public CommonCodeInfoDtoViewModel AgencyCodeInfo
    {
        get
        {
            return _agencyCodeInfo;
        }
        set
        {
            SetProperty(ref _agencyCodeInfo, value, "AgencyCodeInfo");
        }
    }

    public override string ToString()
    {
        // Example: CompanyId 12 with CompanyName null gives "CompanyId: 12 / CompanyName:", since
        // interpolating null inserts nothing. There is no space after the second colon.
        return $"CompanyId: {CompanyId} / CompanyName:{CompanyName}";
    }

    /// <summary>
    /// CallerMemberName fills caller with the invoking member's name when the argument is omitted.
    /// Passing it on explicitly keeps that name, instead of letting the base see this override as
    /// the caller.
    /// </summary>
    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        // loadParam, null included, is passed through unchanged. The returned Task is the base
        // one, so awaiting this method awaits the base load.
        return base.LoadAsync(loadParam, caller);
    }

    public override void Destroyed()
    {
        // Dispose runs before base.Destroyed, so this view model is disposed while the base is
        // still intact; swapping the two calls changes that order.
        Dispose();
        base.Destroyed();
    }

    protected override void Dispose(bool disposing)
    {
        // Adds nothing of its own; all release work for this class happens in the base
        // Dispose(bool).
        base.Dispose(disposing);
    }

    protected virtual CompanyInfoDtoViewModel ShallowCopy()
    {
        // MemberwiseClone copies every field as is, including base-class ones. The result
        // therefore shares AgencyCodeInfo and the user info objects with this instance, and a
        // change made inside them shows up in both records.
        return (CompanyInfoDtoViewModel)MemberwiseClone();
    }

    public virtual CompanyInfoDtoViewModel DeepCopy()
    {
        // Start from a field-for-field copy. After this step the numbers, enums, flags, strings
        // and the two keys already hold their final values.
        CompanyInfoDtoViewModel companyInfoDtoViewModel = (CompanyInfoDtoViewModel)MemberwiseClone();
        // ResetCloneState runs on the copy right after cloning and before its nested objects are
        // replaced.
        companyInfoDtoViewModel.ResetCloneState();
        // The base-class user info objects are deep-copied when present; thanks to ?. a null stays
        // null.
        companyInfoDtoViewModel.SaveUserInfo = SaveUserInfo?.DeepCopy();
        companyInfoDtoViewModel.ModifyUserInfo = ModifyUserInfo?.DeepCopy();
        // The agency code object must be copied before it is re-parented. Without this line the
        // copy would still hold the original's instance, and the next line would move that shared
        // child onto the copy. When AgencyCodeInfo is null, this line and the next do nothing.
        companyInfoDtoViewModel.AgencyCodeInfo = AgencyCodeInfo?.DeepCopy();
        companyInfoDtoViewModel.AgencyCodeInfo?.ChangeParentViewModel(companyInfoDtoViewModel);
        return companyInfoDtoViewModel;
    }

    public object Clone()
    {
        // ICloneable entry point. It returns the same deep copy typed as object, so callers must
        // cast it back to CompanyInfoDtoViewModel.
        return DeepCopy();
    }
}
