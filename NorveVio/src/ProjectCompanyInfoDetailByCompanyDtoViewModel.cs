/*
 * Holds one company's counts and ratios for a project (contract, install, operation), each beside
 * an IsChangedBy flag, plus closure and replace job counts and two label/value/ratio lists by comm
 * type; every setter goes through SetProperty so bound views are notified. Destroyed runs Dispose,
 * which drops the two lists before the base class disposes. DeepCopy, also reached through Clone,
 * clones memberwise, resets the clone's state and deep-copies the save and modify user info. A
 * companion extension fills a ProjectCompanyInfoDtoViewModel from a CompanyInfoDtoViewModel,
 * either in full or the type fields only.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio;

public class ProjectCompanyInfoDetailByCompanyDtoViewModel : ServiceBaseViewModel, ICloneable
{
    public ProjectCompanyInfoDetailByCompanyDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        WhoAmI = "사업 업체 업체별 상세 현황 부가 정보 DTO  VM";
    }

    #region 사업정보 DTO 에 들어가던 프로퍼티 (구조 개선 VM)

    //사업 정보 DTO 에 들어가던 프로퍼티
    private int _contractCount = default;
    /// <summary>
    /// Counts and their IsChangedBy flags have independent setters: assigning ContractCount leaves
    /// IsChangedByContractCount as it was, so callers set the flag themselves.
    /// </summary>
    public int ContractCount
    {
        get => _contractCount;
        set => SetProperty(ref _contractCount, value);
    }

    private bool _isChangedByContractCount = default;
    public bool IsChangedByContractCount
    {
        get => _isChangedByContractCount;
        set => SetProperty(ref _isChangedByContractCount, value);
    }

    private int _installCount = default;
    public int InstallCount
    {
        get => _installCount;
        set => SetProperty(ref _installCount, value);
    }

    private bool _isChangedByInstallCount = default;
    public bool IsChangedByInstallCount
    {
        get => _isChangedByInstallCount;
        set => SetProperty(ref _isChangedByInstallCount, value);
    }

    private int _operationCount = default;
    public int OperationCount
    {
        get => _operationCount;
        set => SetProperty(ref _operationCount, value);
    }

    private bool _isChangedByOperationCount = default;
    public bool IsChangedByOperationCount
    {
        get => _isChangedByOperationCount;
        set => SetProperty(ref _isChangedByOperationCount, value);
    }

    /// <summary>
    /// Ratios are stored as given; nothing in this class derives them from the counts above.
    /// </summary>
    private double _contractRatio = default;
    public double ContractRatio
    {
        get => _contractRatio;
        set => SetProperty(ref _contractRatio, value);
    }

    private bool _isChangedByContractRatio = default;
    public bool IsChangedByContractRatio
    {
        get => _isChangedByContractRatio;
        set => SetProperty(ref _isChangedByContractRatio, value);
    }

    private double _installRatio = default;
    public double InstallRatio
    {
        get => _installRatio;
        set => SetProperty(ref _installRatio, value);
    }

    private bool _isChangedByInstallRatio = default;
    public bool IsChangedByInstallRatio
    {
        get => _isChangedByInstallRatio;
        set => SetProperty(ref _isChangedByInstallRatio, value);
    }

    private double _operationRatio = default;
    public double OperationRatio
    {
        get => _operationRatio;
        set => SetProperty(ref _operationRatio, value);
    }

    private bool _isChangedByOperationRatio = default;
    public bool IsChangedByOperationRatio
    {
        get => _isChangedByOperationRatio;
        set => SetProperty(ref _isChangedByOperationRatio, value);
    }

    /// <summary>
    /// Both comm-type lists start null and are set back to null on dispose, so readers must accept
    /// null as well as an empty sequence.
    /// </summary>
    private IEnumerable<LabelValueRatioItemViewModel> _faucetInstallCountByCommTypeLabelVMListVM = null;
    public IEnumerable<LabelValueRatioItemViewModel> FaucetInstallCountByCommTypeLabelVMListVM
    {
        get => _faucetInstallCountByCommTypeLabelVMListVM;
        set => SetProperty(ref _faucetInstallCountByCommTypeLabelVMListVM, value);
    }

    private IEnumerable<LabelValueRatioItemViewModel> _faucetOperationCountByCommTypeLabelVMListVM = null;
    public IEnumerable<LabelValueRatioItemViewModel> FaucetOperationCountByCommTypeLabelVMListVM
    {
        get => _faucetOperationCountByCommTypeLabelVMListVM;
        set => SetProperty(ref _faucetOperationCountByCommTypeLabelVMListVM, value);
    }

    private int _closureJobCnt = 0;
    public int ClosureJobCnt
    {
        get => _closureJobCnt;
        set => SetProperty(ref _closureJobCnt, value);
    }

    private bool _isChangedByClosureJobCnt = false;
    public bool IsChangedByClosureJobCnt
    {
        get => _isChangedByClosureJobCnt;
        set => SetProperty(ref _isChangedByClosureJobCnt, value);
    }

    private int _replaceJobCnt = 0;
    public int ReplaceJobCnt
    {
        get => _replaceJobCnt;
        set => SetProperty(ref _replaceJobCnt, value);
    }

    private bool _isChangedByReplaceJobCnt = false;
    public bool IsChangedByReplaceJobCnt
    {
        get => _isChangedByReplaceJobCnt;
        set => SetProperty(ref _isChangedByReplaceJobCnt, value);
    }

    #endregion

    /// <summary>
    /// Only forwards to the base; passing caller on explicitly keeps the original caller's name
    /// instead of this override's.
    /// </summary>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);
    }

    /// <summary>
    /// Releases this instance's own state through Dispose first, then lets the base class finish
    /// its teardown.
    /// </summary>
    public override void Destroyed()
    {
        Dispose();
        base.Destroyed();
    }

    /// <summary>
    /// The disposedValue check makes a repeated call skip the clearing, and the lists are cleared
    /// only when disposing is true; base.Dispose runs in every case. Nulling goes through the
    /// property setters, so listeners see the change.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!this.disposedValue)
        {
            if (disposing)
            {
                // Dispose managed state (managed objects)
                FaucetInstallCountByCommTypeLabelVMListVM = null;
                FaucetOperationCountByCommTypeLabelVMListVM = null;
            }
        }
        base.Dispose(disposing);
    }


    #region 복사처리담당

    /// <summary>
    /// MemberwiseClone copies field values only, so the copy shares the comm-type lists and user
    /// info objects with this instance.
    /// </summary>
    protected virtual ProjectCompanyInfoDetailByCompanyDtoViewModel ShallowCopy()
    {
        return (ProjectCompanyInfoDetailByCompanyDtoViewModel)this.MemberwiseClone();
    }

    public virtual ProjectCompanyInfoDetailByCompanyDtoViewModel DeepCopy()
    {
        // The memberwise clone still shares both comm-type lists with the source; only the two
        // user info objects are replaced below.
        ProjectCompanyInfoDetailByCompanyDtoViewModel clone = (ProjectCompanyInfoDetailByCompanyDtoViewModel)this.MemberwiseClone();
        clone.ResetCloneState();

        // With the null-conditional call, a source without user info gives the clone null rather
        // than a shared reference.
        clone.SaveUserInfo = this.SaveUserInfo?.DeepCopy();
        clone.ModifyUserInfo = this.ModifyUserInfo?.DeepCopy();

        return clone;
    }

    /// <summary>
    /// ICloneable callers get the same deep copy as DeepCopy, typed as object.
    /// </summary>
    public object Clone()
    {
        return this.DeepCopy();
    }

    #endregion
}
public static class ProjectCompanyInfoDtoViewModelExtensions
{
    /// <summary>
    /// 회사 정보를 받아서 채운다. companyTypeOnly 값이 true 일 경우 업체 정보는 복사하지 않고 업체 타입 정보만 복사한다. (정보 변경시 업체 정보만 수정하지 않음)
    /// </summary>
    /// <exception cref="NullReferenceException"></exception>
    public static ProjectCompanyInfoDtoViewModel From(this ProjectCompanyInfoDtoViewModel self, CompanyInfoDtoViewModel companyInfoDto, bool companyTypeOnly = false)
    {
        // A null target throws at once, while a null source means nothing to copy and returns the
        // target unchanged.
        if (self == null) throw new NullReferenceException(nameof(self));

        if (companyInfoDto == null) return self;

        // Company identity fields (id, key, name, address, description, device type, memo, use
        // flag, completion reasons) are copied only in full mode.
        if (companyTypeOnly == false)
        {
            self.CompanyId = companyInfoDto.CompanyId;
            self.CompanyKey = companyInfoDto.CompanyKey;
            self.CompanyName = companyInfoDto.CompanyName;
            self.CompanyAddress = companyInfoDto.CompanyAddress;
            self.CompanyDesc = companyInfoDto.CompanyDesc;
            self.DeviceType = companyInfoDto.DeviceType;
            self.Memo = companyInfoDto.Memo;
            self.CompanyRole = self.CompanyRole;
            self.ManagerDepartment = self.ManagerDepartment;
            self.ManagerName = self.ManagerName;
            self.ManagerPhoneNumber = self.ManagerPhoneNumber;
            self.ManagerCellPhoneNumber = self.ManagerCellPhoneNumber;
            self.IsUse = companyInfoDto.IsUse;
            self.CompletionReasonByInstallCount = companyInfoDto.CompletionReasonByInstallCount;
            self.CompletionReasonByReceiveRate = companyInfoDto.CompletionReasonByReceiveRate;
        }

        // Type fields are copied in both modes. With companyTypeOnly true, CompanyTypeId,
        // CompanyTypeMemo, IspType, CommType, IspCommType and ProtocolType take the source values
        // while CompanyId and CompanyName keep their old ones.
        self.CompanyTypeId = companyInfoDto.CompanyTypeId;
        self.CompanyTypeMemo = companyInfoDto.CompanyTypeMemo;
        self.IspType = companyInfoDto.IspType;
        self.CommType = companyInfoDto.CommType;
        self.IspCommType = companyInfoDto.IspCommType;
        self.ProtocolType = companyInfoDto.ProtocolType;
        // Returns the same instance it filled, so calls can be chained.
        return self;
    }
}
