/*
 * Gathers an installation-status summary for display: a registered count, a reserved remote-unit
 * count, and six BuildStatusItemInfoDtoViewModel entries, each preset to one BuildStatus value.
 * For each figure, a LabelVM getter builds a fresh LabelValueRatioItemViewModel from the current
 * Count and Ratio on every read. A separate ForMod label VM is stored with placeholder text
 * "-----" and 0, and it changes only when assigned. ReservedRemoteUnitRatio is the only value
 * computed here. Counts and items must be set from outside before the labels show real figures.
 */
using NorveVio.Localization;
using System.Runtime.CompilerServices;

namespace NorveVio;

/// <summary>
/// 설치 상태 정보 DTO ViewModel
/// </summary>
public class BuildStatusInfoDtoViewModel : FensaTia.ServiceBaseViewModel
{
    /// <summary>
    /// 생성자
    /// </summary>
    /// <param name="parentViewModel">상위 ViewModel</param>
    public BuildStatusInfoDtoViewModel(FensaTia.ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        // Sets the WhoAmI label for this VM instance.
        WhoAmI = "설치 상태  정보 DTO  VM";

    }

    #region  Fields

    /// <summary>
    /// Registrations are kept as a bare int rather than an item VM, so there is no stored ratio for
    /// them.
    /// </summary>
    private int _registeredCount;

    private DorleZo.LabelValueRatioItemViewModel _registeredCountLabelVM;

    /// <summary>
    /// The ForMod label VMs start with resource label text, "-----" as the value, 0 as the ratio
    /// and a label width of 64. Nothing in this class updates them when the matching count changes;
    /// they hold these placeholders until their property is assigned.
    /// </summary>
    private DorleZo.LabelValueRatioItemViewModel _registeredCountForModLabelVM = new DorleZo.LabelValueRatioItemViewModel(FensaTia.Localization.Res.common_RegisterCount, "-----", 0)
    {
        DataColorType = DorleZo.DataColorType.RegisterCount,
        LabelWidth = 64
    };

    /// <summary>
    /// Set only through ReservedRemoteUnitCount; it feeds both the ratio and the label built in
    /// ReservedRemoteUnitLabelVM.
    /// </summary>
    private int _reservedRemoteUnitCount;

    /// <summary>
    /// Acts as a cache that the ReservedRemoteUnitRatio getter overwrites on each read. No setter
    /// writes it and no change notification is raised for it.
    /// </summary>
    private double _reservedRemoteUnitRatio;

    private DorleZo.LabelValueRatioItemViewModel _reservedRemoteUnitLabelVM;

    private DorleZo.LabelValueRatioItemViewModel _reservedRemoteUnitForModLabelVM = new DorleZo.LabelValueRatioItemViewModel(FensaTia.Localization.Res.common_RemoteUnitAssetReserved, "-----", 0)
    {
        DataColorType = DorleZo.DataColorType.RegisterCount,
        LabelWidth = 64
    };

    /// <summary>
    /// A plain flag with no logic attached in this class; it is stored through SetProperty like the
    /// other values.
    /// </summary>
    private bool _isUnregisterEnabled;

    /// <summary>
    /// Each status item is created with its BuildStatus preset and Count and Ratio at 0. If the
    /// item is replaced through its setter, the new instance carries whatever status it was built
    /// with.
    /// </summary>
    private BuildStatusItemInfoDtoViewModel _replaceReady = new BuildStatusItemInfoDtoViewModel
    {
        BuildStatus = LanvoRix.BuildStatus.교체대기
    };

    private DorleZo.LabelValueRatioItemViewModel _replaceReadyLabelVM;

    private DorleZo.LabelValueRatioItemViewModel _replaceReadyForModLabelVM = new DorleZo.LabelValueRatioItemViewModel(FensaTia.Localization.Res.common_ReplacementWaiting, "-----", 0)
    {
        DataColorType = DorleZo.DataColorType.InstallWaitingReplacement,
        LabelWidth = 64
    };

    private BuildStatusItemInfoDtoViewModel _installPossible = new BuildStatusItemInfoDtoViewModel
    {
        BuildStatus = LanvoRix.BuildStatus.설치가능
    };

    private DorleZo.LabelValueRatioItemViewModel _installPossibleLabelVM;

    private DorleZo.LabelValueRatioItemViewModel _installPossibleForModLabelVM = new DorleZo.LabelValueRatioItemViewModel(FensaTia.Localization.Res.common_InstallAvailable, "-----", 0)
    {
        DataColorType = DorleZo.DataColorType.InstallAvailable,
        LabelWidth = 64
    };

    private BuildStatusItemInfoDtoViewModel _installHold = new BuildStatusItemInfoDtoViewModel
    {
        BuildStatus = LanvoRix.BuildStatus.설치보류
    };

    private DorleZo.LabelValueRatioItemViewModel _installHoldLabelVM;
    private DorleZo.LabelValueRatioItemViewModel _installHoldForModLabelVM = new DorleZo.LabelValueRatioItemViewModel(FensaTia.Localization.Res.common_InstallHold, "-----", 0)
    {
        DataColorType = DorleZo.DataColorType.InstallHold,
        LabelWidth = 64
    };

    private BuildStatusItemInfoDtoViewModel _installed = new BuildStatusItemInfoDtoViewModel
    {
        BuildStatus = LanvoRix.BuildStatus.설치완료
    };

    private DorleZo.LabelValueRatioItemViewModel _installedLabelVM;
    private DorleZo.LabelValueRatioItemViewModel _installedForModLabelVM = new DorleZo.LabelValueRatioItemViewModel(FensaTia.Localization.Res.common_InstallDone, "-----", 0)
    {
        DataColorType = DorleZo.DataColorType.InstallDone,
        LabelWidth = 64
    };

    private BuildStatusItemInfoDtoViewModel _checking = new BuildStatusItemInfoDtoViewModel
    {
        BuildStatus = LanvoRix.BuildStatus.AS점검
    };

    private DorleZo.LabelValueRatioItemViewModel _checkingLabelVM;
    private DorleZo.LabelValueRatioItemViewModel _checkingForModLabelVM = new DorleZo.LabelValueRatioItemViewModel(FensaTia.Localization.Res.common_InstallDoneAndCheck, "-----", 0)
    {
        DataColorType = DorleZo.DataColorType.InstallDoneAndCheck,
        LabelWidth = 64
    };

    /// <summary>
    /// The excluded item keeps its own Count and Ratio, but ReservedRemoteUnitRatio does not count
    /// it in its total.
    /// </summary>
    private BuildStatusItemInfoDtoViewModel _excluded = new BuildStatusItemInfoDtoViewModel
    {
        BuildStatus = LanvoRix.BuildStatus.사업제외
    };

    private DorleZo.LabelValueRatioItemViewModel _excludedLabelVM;
    private DorleZo.LabelValueRatioItemViewModel _excludedForModLabelVM = new DorleZo.LabelValueRatioItemViewModel(FensaTia.Localization.Res.common_ProjectExcluded, "-----", 0)
    {
        DataColorType = DorleZo.DataColorType.RegisterCount,
        LabelWidth = 64
    };


    #endregion Fields


    #region  Block Properties
    /// <summary>
    /// 등록 수량
    /// </summary>
    public int RegisteredCount
    {
        // Changing this value does not rebuild any label; RegisteredCountLabelVM reads it again
        // only when that getter is called.
        get => _registeredCount;
        set => SetProperty(ref _registeredCount, value);
    }

    /// <summary>
    /// 등록 수량 LabelValueRatioItemViewModel
    /// </summary>
    public DorleZo.LabelValueRatioItemViewModel RegisteredCountLabelVM
    {
        get
        {
            // Rebuilt on every read from the current RegisteredCount, so two reads return
            // different instances. The ratio argument is 0 because no ratio is kept for
            // registrations.
            return new DorleZo.LabelValueRatioItemViewModel(FensaTia.Localization.Res.common_RegisterCount, $"{RegisteredCount}", 0, RegisteredCount, null, "전", "%")
            {
                DataColorType = DorleZo.DataColorType.RegisterCount,
                LabelWidth = 64
            };
        }
    }

    /// <summary>
    /// 등록 수량 모바일 버전 LabelValueRatioItemViewModel
    /// </summary>
    public DorleZo.LabelValueRatioItemViewModel RegisteredCountForModLabelVM
    {
        // Unlike RegisteredCountLabelVM, this one is a stored instance that is replaced only by
        // assignment.
        get => _registeredCountForModLabelVM;
        set => SetProperty(ref _registeredCountForModLabelVM, value);
    }

    /// <summary>
    /// 원격검침 유닛 유보자산 수량
    /// </summary>
    public int ReservedRemoteUnitCount
    {
        // No lower bound is enforced here; a value of zero or below makes ReservedRemoteUnitRatio
        // return 0.0.
        get => _reservedRemoteUnitCount;
        set => SetProperty(ref _reservedRemoteUnitCount, value);
    }

    public double ReservedRemoteUnitRatio
    {
        get
        {
            // The total adds only the replace-ready, install-possible and install-hold counts;
            // installed, checking and excluded items are left out. If any of these three
            // properties has been set to null, this line throws a NullReferenceException.
            var totalCount = ReplaceReady.Count + InstallPossible.Count + InstallHold.Count;
            var count = ReservedRemoteUnitCount;

            // Zero or negative values on either side give 0.0. Without this guard, the double
            // division below would yield Infinity or NaN instead of throwing.
            if (count <= 0 || totalCount <= 0)
            {
                // The cache field is written on every path, so it holds whatever the last read
                // computed.
                _reservedRemoteUnitRatio = 0.0;
                return _reservedRemoteUnitRatio;
            }


            // 100.0 comes first so the division is done in double, not int. Example: counts of 10,
            // 20 and 10 give a total of 40, and 8 reserved gives 100.0 * 8 / 40 = 20.0. The result
            // is not capped, so 50 reserved against 40 gives 125.0.
            _reservedRemoteUnitRatio = 100.0 * count / totalCount;

            return _reservedRemoteUnitRatio;
        }
    }

    /// <summary>
    /// 원격검침 유닛 유보자산 수량 LabelValueRatioItemViewModel
    /// </summary>
    public DorleZo.LabelValueRatioItemViewModel ReservedRemoteUnitLabelVM
    {
        get
        {
            // Uses the computed ratio together with the "EA" unit and tooltip texts from the app's
            // Res resources. Unlike the other label getters, it sets no LabelWidth.
            return new DorleZo.LabelValueRatioItemViewModel(FensaTia.Localization.Res.common_RemoteUnitAssetReserved, $"{ReservedRemoteUnitCount}", ReservedRemoteUnitRatio, ReservedRemoteUnitCount, null, "EA", "%")
            {
                DataColorType = DorleZo.DataColorType.RegisterCount,
                LabelToolTip = Res.app_ToolTip_ReservedRemoteUnitLabel,
                ValueToolTip = "XXX",
                RatioToolTip = Res.app_ToolTip_ReservedRemoteUnitRatio
            };
        }
    }
    /// <summary>
    /// 원격검침 유닛 유보자산 수량   모바일 버전  LabelValueRatioItemViewModel
    /// </summary>
    public DorleZo.LabelValueRatioItemViewModel ReservedRemoteUnitForModLabelVM
    {
        get => _reservedRemoteUnitForModLabelVM;
        set => SetProperty(ref _reservedRemoteUnitForModLabelVM, value);
    }

    public bool IsUnregisterEnabled
    {
        get => _isUnregisterEnabled;
        set => SetProperty(ref _isUnregisterEnabled, value);
    }

    /// <summary>
    /// 교체 대기  BuildStatusItemInfoDtoViewModel
    /// </summary>
    public BuildStatusItemInfoDtoViewModel ReplaceReady
    {
        // Must stay non-null, because ReplaceReadyLabelVM and ReservedRemoteUnitRatio dereference
        // this item.
        get => _replaceReady;
        set => SetProperty(ref _replaceReady, value);
    }

    /// <summary>
    /// 교체 대기 LabelValueRatioItemViewModel
    /// </summary>
    public DorleZo.LabelValueRatioItemViewModel ReplaceReadyLabelVM
    {
        get
        {
            // Count and Ratio are read from the item exactly as stored; this class never computes
            // an item's Ratio, so it shows 0 until something sets it.
            return new DorleZo.LabelValueRatioItemViewModel(FensaTia.Localization.Res.common_ReplacementWaiting, $"{ReplaceReady.Count}", ReplaceReady.Ratio, ReplaceReady.Count, null, "전", "%")
            {
                DataColorType = DorleZo.DataColorType.InstallWaitingReplacement,
                LabelWidth = 64
            };
        }
    }

    /// <summary>
    /// 교체 대기  모바일 버전  LabelValueRatioItemViewModel
    /// </summary>
    public DorleZo.LabelValueRatioItemViewModel ReplaceReadyForModLabelVM
    {
        // A stored mobile label, separate from ReplaceReadyLabelVM and not kept in step with
        // ReplaceReady.
        get => _replaceReadyForModLabelVM;
        set => SetProperty(ref _replaceReadyForModLabelVM, value);
    }

    /// <summary>
    /// 설치 가능  BuildStatusItemInfoDtoViewModel
    /// </summary>
    public BuildStatusItemInfoDtoViewModel InstallPossible
    {
        get => _installPossible;
        set => SetProperty(ref _installPossible, value);
    }

    /// <summary>
    /// 설치 가능 LabelValueRatioItemViewModel
    /// </summary>
    public DorleZo.LabelValueRatioItemViewModel InstallPossibleLabelVM
    {
        get
        {
            // Built in the same way as the replace-ready label, using the install-possible item's
            // current Count and Ratio.
            return new DorleZo.LabelValueRatioItemViewModel(FensaTia.Localization.Res.common_InstallAvailable, $"{InstallPossible.Count}", InstallPossible.Ratio, InstallPossible.Count, null, "전", "%")
            {
                DataColorType = DorleZo.DataColorType.InstallAvailable,
                LabelWidth = 64
            };
        }
    }

    /// <summary>
    /// 설치 가능  모바일 버전  LabelValueRatioItemViewModel
    /// </summary>
    public DorleZo.LabelValueRatioItemViewModel InstallPossibleForModLabelVM
    {
        get => _installPossibleForModLabelVM;
        set => SetProperty(ref _installPossibleForModLabelVM, value);
    }

    /// <summary>
    /// 설치 보류  BuildStatusItemInfoDtoViewModel
    /// </summary>
    public BuildStatusItemInfoDtoViewModel InstallHold
    {
        get => _installHold;
        set => SetProperty(ref _installHold, value);
    }

    /// <summary>
    /// 설치 보류 LabelValueRatioItemViewModel
    /// </summary>
    public DorleZo.LabelValueRatioItemViewModel InstallHoldLabelVM
    {
        get
        {
            // Reads InstallHold on each call; this item also counts toward the reserved
            // remote-unit total.
            return new DorleZo.LabelValueRatioItemViewModel(FensaTia.Localization.Res.common_InstallHold, $"{InstallHold.Count}", InstallHold.Ratio, InstallHold.Count, null, "전", "%")
            {
                DataColorType = DorleZo.DataColorType.InstallHold,
                LabelWidth = 64
            };
        }
    }

    /// <summary>
    /// 설치 보류   모바일 버전  LabelValueRatioItemViewModel
    /// </summary>
    public DorleZo.LabelValueRatioItemViewModel InstallHoldForModLabelVM
    {
        get => _installHoldForModLabelVM;
        set => SetProperty(ref _installHoldForModLabelVM, value);
    }

    /// <summary>
    /// 설치 완료  BuildStatusItemInfoDtoViewModel
    /// </summary>
    public BuildStatusItemInfoDtoViewModel Installed
    {
        get => _installed;
        set => SetProperty(ref _installed, value);
    }

    /// <summary>
    /// 설치 완료 LabelValueRatioItemViewModel
    /// </summary>
    public DorleZo.LabelValueRatioItemViewModel InstalledLabelVM
    {
        get
        {
            // Built from the Installed item, which is not part of the reserved remote-unit total.
            return new DorleZo.LabelValueRatioItemViewModel(FensaTia.Localization.Res.common_InstallDone, $"{Installed.Count}", Installed.Ratio, Installed.Count, null, "전", "%")
            {
                DataColorType = DorleZo.DataColorType.InstallDone,
                LabelWidth = 64
            };
        }
    }

    /// <summary>
    /// 설치 완료   모바일 버전  LabelValueRatioItemViewModel
    /// </summary>
    public DorleZo.LabelValueRatioItemViewModel InstalledForModLabelVM
    {
        get => _installedForModLabelVM;
        set => SetProperty(ref _installedForModLabelVM, value);
    }

    /// <summary>
    /// 설치 완료 및 점검  BuildStatusItemInfoDtoViewModel
    /// </summary>
    public BuildStatusItemInfoDtoViewModel Checking
    {
        get => _checking;
        set => SetProperty(ref _checking, value);
    }

    /// <summary>
    /// 설치 완료 및 점검 LabelValueRatioItemViewModel
    /// </summary>
    public DorleZo.LabelValueRatioItemViewModel CheckingLabelVM
    {
        get
        {
            // Built from the Checking item, whose preset status is AS점검.
            return new DorleZo.LabelValueRatioItemViewModel(FensaTia.Localization.Res.common_InstallDoneAndCheck, $"{Checking.Count}", Checking.Ratio, Checking.Count, null, "전", "%")
            {
                DataColorType = DorleZo.DataColorType.InstallDoneAndCheck,
                LabelWidth = 64
            };
        }
    }

    /// <summary>
    ///  설치 완료 및 점검   모바일 버전  LabelValueRatioItemViewModel
    /// </summary>
    public DorleZo.LabelValueRatioItemViewModel CheckingForModLabelVM
    {
        get => _checkingForModLabelVM;
        set => SetProperty(ref _checkingForModLabelVM, value);
    }

    /// <summary>
    /// 사업 제외  BuildStatusItemInfoDtoViewModel
    /// </summary>
    public BuildStatusItemInfoDtoViewModel Excluded
    {
        get => _excluded;
        set => SetProperty(ref _excluded, value);
    }

    /// <summary>
    /// 사업 제외 LabelValueRatioItemViewModel
    /// </summary>
    public DorleZo.LabelValueRatioItemViewModel ExcludedLabelVM
    {
        get
        {
            // Uses DataColorType.ProjectNonTarget, while the stored excluded mobile label is
            // created with DataColorType.RegisterCount.
            return new DorleZo.LabelValueRatioItemViewModel(FensaTia.Localization.Res.common_ProjectExcluded, $"{Excluded.Count}", Excluded.Ratio, Excluded.Count, null, "전", "%")
            {
                DataColorType = DorleZo.DataColorType.ProjectNonTarget,
                LabelWidth = 64
            };
        }
    }
    /// <summary>
    /// 사업 제외  모바일 버전  LabelValueRatioItemViewModel
    /// </summary>
    public DorleZo.LabelValueRatioItemViewModel ExcludedForModLabelVM
    {
        // Like the other ForMod properties, it keeps its placeholder until it is assigned.
        get => _excludedForModLabelVM;
        set => SetProperty(ref _excludedForModLabelVM, value);
    }

    #endregion Public Properties
    #region VM Common
    /// <summary>
    /// VM을 초기화한다.
    /// </summary>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        // Forwards the caller so the base receives the original member name; this class adds no
        // setup of its own.
        base.InitiaizeVM(caller);

    }

    /// <summary>
    /// View 초기화및 데이터 Load 후에 실행할 처리
    /// </summary>
    public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        // Returns the base task unchanged; no status counts are loaded here.
        return base.LoadAsync(loadParam, caller);
    }
    #endregion VM Common
}
