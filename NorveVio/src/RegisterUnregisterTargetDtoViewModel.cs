/*
 * Keeps the state behind a register and unregister screen. The constructor builds the display-type
 * choices. Assigning ImportTargetSuyonggaList sorts its items into seven BuildStatus buckets and
 * builds a new LabelValueChangedViewModel for each bucket. Each bucket's selected count and
 * selected flag are not kept on their own; every read works them out again from the current
 * label's IsSelected and ValueNumeric. SelectedItemCount adds up the seven selected counts, and
 * ItemToggleNotiCommand raises the change notice that makes a bound view read that sum again. The
 * load, reload, messaging and teardown overrides mostly pass through to the base view model.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Xml.Serialization;

namespace NorveVio
{
    /// <summary>
    /// 등록/등록해지 대상 DTO ViewModel
    /// </summary>
    public class RegisterUnregisterTargetDtoViewModel : ServiceBaseViewModel
    {
        #region Constructor

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel">상위 뷰모델</param>
        public RegisterUnregisterTargetDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "등록/등록해지 대상 DTO  VM";
            
            // The main view model comes from its singleton once, and UserInfo is read from its
            // AppConfig at the same moment; nothing in this class reads either again later.
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            // The backing field starts out null on a new instance, so this branch is what creates
            // the list before the loop below fills it.
            if (DisplayTypeList == null)
            {
                DisplayTypeList = new List<LanvoRix.DisplayType>();
            }

            // Enum.GetValues returns members in ascending order of their underlying values, so
            // DisplayTypeList follows that order rather than the order the members are written in.
            foreach (LanvoRix.DisplayType tmpDeviceDataDivision in Enum.GetValues<LanvoRix.DisplayType>())
            {
                // NONE and 전체 are skipped, so neither is ever offered as a choice; every other
                // member of the enum is added.
                if (tmpDeviceDataDivision == DisplayType.NONE || tmpDeviceDataDivision == DisplayType.전체)
                {
                    continue;
                }

                DisplayTypeList.Add(tmpDeviceDataDivision);
            }
        }
        #endregion

        #region Generated Fields

        private bool _isRegister;

        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _importTargetSuyonggaList;

        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _exportTargetSuyonggaList;

        /// <summary>
        /// Overwritten by each read of SelectedItemCount, so a value stored here only lasts until
        /// the next read.
        /// </summary>
        private int _selectedItemCount;

        private LabelValueChangedViewModel _registeredCountLabel;

        private int _registeredCount;

        private int _registeredSelectedCount;

        private bool _isRegisteredCountLabelSelected;

        private LabelValueChangedViewModel _buildStatusProjectNonTargetLabel;

        private int _buildStatusProjectNonTargetCount;

        private int _buildStatusProjectNonTargetSelectedCount;

        private bool _isBuildStatusProjectNonTargetLabelSelected;

        private LabelValueChangedViewModel _buildStatusReplaceReadyLabel;

        private int _buildStatusReplaceReadyCount;

        private int _buildStatusReplaceReadySelectedCount;

        private bool _isBuildStatusReplaceReadyLabelSelected;

        private LabelValueChangedViewModel _buildStatusInstallPossibleLabel;

        private int _buildStatusInstallPossibleCount;

        private int _buildStatusInstallPossibleSelectedCount;

        private bool _isBuildStatusInstallPossibleLabelSelected;

        private LabelValueChangedViewModel _buildStatusInstallHoldLabel;

        private int _buildStatusInstallHoldCount;

        private int _buildStatusInstallHoldSelectedCount;

        private bool _isBuildStatusInstallHoldLabelSelected;

        private LabelValueChangedViewModel _buildStatusInstalledLabel;

        private int _buildStatusInstalledCount;

        private int _buildStatusInstalledSelectedCount;

        private bool _isBuildStatusInstalledLabelSelected;

        private LabelValueChangedViewModel _buildStatusInstalledAndCheckLabel;

        private int _buildStatusInstalledAndCheckCount;

        private int _buildStatusInstalledAndCheckSelectedCount;

        private bool _isBuildStatusInstalledAndCheckLabelSelected;

        private LabelValueChangedViewModel _buildStatusProjectExcludedLabel;

        private int _buildStatusProjectExcludedCount;

        private int _buildStatusProjectExcludedSelectedCount;

        private bool _isBuildStatusProjectExcludedLabelSelected;

        private int _projectId;

        private int _projectCompanyMapId;

        private LanvoRix.DisplayType _displayType;

        private List<LanvoRix.DisplayType> _displayTypeList;

        private string _workOrder;

        /// <summary>
        /// Created on first use by ItemToggleNotiCommand and then reused for the life of this view
        /// model.
        /// </summary>
        private RelayCommand<object> _itemToggleNotiCommand;

        #endregion

        #region Commands

        /// <summary>
        /// The ??= builds the RelayCommand on the first read and returns that same instance
        /// afterwards, so every binding shares one command.
        /// </summary>
        public ICommand ItemToggleNotiCommand =>
            _itemToggleNotiCommand ??= new RelayCommand<object>(OnItemToggleNoti, CanItemToggleNoti);

        /// <summary>
        /// Always returns true, so the command is never disabled and the guard inside
        /// OnItemToggleNoti never returns early.
        /// </summary>
        private bool CanItemToggleNoti(object obj) => true;

        #endregion

        #region Command Methods

        /// <summary>
        /// Declared async void but contains no await, so it runs to the end at once. The try block
        /// logs any exception instead of letting it reach the caller, which cannot observe an async
        /// void method's errors.
        /// </summary>
        private async void OnItemToggleNoti(object obj)
        {
            try
            {
                if (!CanItemToggleNoti(obj))
                {
                    return;
                }

                // The argument is turned into text only for the log; the handler does nothing else
                // with it.
                LogUtil.AddLog($"아이템 토글: obj={obj}");

                // Raising the notice is what refreshes the total: SelectedItemCount has no stored
                // value worth reading, and its getter adds up the labels' current selections. A
                // view that re-reads it after a toggle therefore sees the new sum.
                OnPropertiesChanged(new[] { nameof(SelectedItemCount) });
            }
            catch (Exception ex)
            {
                // Logs the exception type, message and stack trace together as one ERROR entry.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// MainVM
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// userInfo
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// 등록 여부
        /// </summary>
        public bool IsRegister
        {
            get => _isRegister;
            set => SetProperty(ref _isRegister, value);
        }

        /// <summary>
        /// 수입 대상 수용가 목록
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> ImportTargetSuyonggaList
        {
            get => _importTargetSuyonggaList;
            set
            {
                // The recount and label rebuild run only when SetProperty returns true. The counts
                // and labels therefore describe the list as it was at the last reported change.
                if (SetProperty(ref _importTargetSuyonggaList, value))
                {
                    // All seven counts are zeroed first. A null or empty list then leaves every
                    // bucket at zero instead of keeping the previous list's numbers.
                    BuildStatusProjectNonTargetCount = 0;
                    BuildStatusReplaceReadyCount = 0;
                    BuildStatusInstallPossibleCount = 0;
                    BuildStatusInstallHoldCount = 0;
                    BuildStatusInstalledCount = 0;
                    BuildStatusInstalledAndCheckCount = 0;
                    BuildStatusProjectExcludedCount = 0;

                    // Each Count call walks the whole sequence again, so the list is enumerated
                    // seven times, and a deferred LINQ query would be re-run on each pass.
                    // Example: five items, two with 교체대기 and three with 설치가능, give ReplaceReady 2,
                    // InstallPossible 3 and zero for the other five buckets.
                    if (!_importTargetSuyonggaList.IsNullOrEmpty())
                    {
                        // Each item is compared by equality on SuyonggaInfo.BuildStatus, so it
                        // counts in at most one bucket. An item whose status is none of these
                        // seven counts in no bucket, so the seven totals can add up to less than
                        // the list size.
                        BuildStatusProjectNonTargetCount = _importTargetSuyonggaList.Count(x =>
                            x.SuyonggaInfo.BuildStatus == BuildStatus.사업비대상);

                        BuildStatusReplaceReadyCount = _importTargetSuyonggaList.Count(x=>
                            x.SuyonggaInfo.BuildStatus == BuildStatus.교체대기);

                        BuildStatusInstallPossibleCount = _importTargetSuyonggaList.Count(x =>
                            x.SuyonggaInfo.BuildStatus == BuildStatus.설치가능);

                        BuildStatusInstallHoldCount = _importTargetSuyonggaList.Count(x =>
                            x.SuyonggaInfo.BuildStatus == BuildStatus.설치보류);

                        BuildStatusInstalledCount = _importTargetSuyonggaList.Count(x =>
                            x.SuyonggaInfo.BuildStatus == BuildStatus.설치완료);

                        BuildStatusInstalledAndCheckCount = _importTargetSuyonggaList.Count(x =>
                            x.SuyonggaInfo.BuildStatus == BuildStatus.AS점검);

                        BuildStatusProjectExcludedCount = _importTargetSuyonggaList.Count(x =>
                            x.SuyonggaInfo.BuildStatus == BuildStatus.사업제외);
                    }

                    // The labels are rebuilt on every reported change, even when the list is null
                    // or empty. Each one is a new instance, so any selection held in the old
                    // labels is dropped. The fourth argument is null when the count is 0 and true
                    // otherwise; Count never returns a negative number, so false never occurs.
                    // Example: count 0 gives null, count 3 gives true.
                    BuildStatusProjectNonTargetLabel =
                        new LabelValueChangedViewModel(FensaTia.Localization.Res.common_ProjectNonTarget
                            , BuildStatusProjectNonTargetCount
                            , 222
                            , BuildStatusProjectNonTargetCount == 0 ? null : BuildStatusProjectNonTargetCount > 0
                            , true
                            , "전", "전")
                        {
                            IsValueNumericInteger = true
                            , IsValueChangedDiffInteger = true
                            , IsIncDecIconVisible = true
                            , HasSeparator = true
                            , SeparatorString = "▶️"
                            , DataColorType = DataColorType.ProjectNonTarget
                        };


                    // Follows the same pattern for the 교체대기 count. This label and the five after
                    // it set LabelWidth to 70, while the 사업비대상 label above leaves LabelWidth
                    // unset.
                    BuildStatusReplaceReadyLabel =
                        new LabelValueChangedViewModel(FensaTia.Localization.Res.common_ReplacementWaiting
                            , BuildStatusReplaceReadyCount
                            , 222
                            , BuildStatusReplaceReadyCount == 0 ? null : BuildStatusReplaceReadyCount > 0
                            , true
                            , "전"
                            , "전")
                        {
                            LabelWidth = 70,
                            IsValueNumericInteger = true
                            , IsValueChangedDiffInteger = true
                            , IsIncDecIconVisible = true
                            , HasSeparator = true
                            , SeparatorString = "▶️"
                            , DataColorType = DataColorType.InstallWaitingReplacement
                        };


                    // Built from the 설치가능 count, with the same literal arguments and initializer
                    // settings as the labels before it.
                    BuildStatusInstallPossibleLabel =
                        new LabelValueChangedViewModel(FensaTia.Localization.Res.common_InstallAvailable
                            , BuildStatusInstallPossibleCount
                            , 222
                            , BuildStatusInstallPossibleCount == 0 ? null : BuildStatusInstallPossibleCount > 0
                            , true
                            , "전"
                            , "전")
                        {
                            LabelWidth = 70,
                            IsValueNumericInteger = true
                            , IsValueChangedDiffInteger = true
                            , IsIncDecIconVisible = true
                            , HasSeparator = true
                            , SeparatorString = "▶️"
                            , DataColorType = DataColorType.InstallAvailable
                        };


                    // Built from the 설치보류 count; the fourth argument is null for zero and true for
                    // any positive count.
                    BuildStatusInstallHoldLabel =
                        new LabelValueChangedViewModel(FensaTia.Localization.Res.common_InstallHold
                            , BuildStatusInstallHoldCount
                            , 222
                            , BuildStatusInstallHoldCount == 0 ? null : BuildStatusInstallHoldCount > 0
                            , true
                            , "전"
                            , "전")
                        {
                            LabelWidth = 70,
                            IsValueNumericInteger = true
                            , IsValueChangedDiffInteger = true
                            , IsIncDecIconVisible = true
                            , HasSeparator = true
                            , SeparatorString = "▶️"
                            , DataColorType = DataColorType.InstallHold
                        };


                    // Built from the 설치완료 count in the same way as the other buckets.
                    BuildStatusInstalledLabel =
                        new LabelValueChangedViewModel(FensaTia.Localization.Res.common_InstallDone
                            , BuildStatusInstalledCount
                            , 222
                            , BuildStatusInstalledCount == 0 ? null : BuildStatusInstalledCount > 0
                            , true
                            , "전"
                            , "전")
                        {
                            LabelWidth = 70,
                            IsValueNumericInteger = true
                            , IsValueChangedDiffInteger = true
                            , IsIncDecIconVisible = true
                            , HasSeparator = true
                            , SeparatorString = "▶️"
                            , DataColorType = DataColorType.InstallDone
                        };

                    // Built from the AS점검 count; like every label here, it is rebuilt whether or
                    // not its count changed.
                    BuildStatusInstalledAndCheckLabel =
                        new LabelValueChangedViewModel(FensaTia.Localization.Res.common_InstallDoneAndCheck
                            , BuildStatusInstalledAndCheckCount
                            , 222
                            , BuildStatusInstalledAndCheckCount == 0 ? null : BuildStatusInstalledAndCheckCount > 0
                            , true
                            , "전"
                            , "전")
                        {
                            LabelWidth = 70,
                            IsValueNumericInteger = true
                            , IsValueChangedDiffInteger = true
                            , IsIncDecIconVisible = true
                            , HasSeparator = true
                            , SeparatorString = "▶️"
                            , DataColorType = DataColorType.InstallDoneAndCheck
                        };

                    // Last of the seven, built from the 사업제외 count; once it is assigned, every
                    // bucket has a fresh label.
                    BuildStatusProjectExcludedLabel =
                        new LabelValueChangedViewModel(FensaTia.Localization.Res.common_ProjectExcluded
                            , BuildStatusProjectExcludedCount
                            , 222
                            , BuildStatusProjectExcludedCount == 0 ? null : BuildStatusProjectExcludedCount > 0
                            , true
                            , "전"
                            , "전")
                        {
                            LabelWidth = 70,
                            IsValueNumericInteger = true
                            , IsValueChangedDiffInteger = true
                            , IsIncDecIconVisible = true
                            , HasSeparator = true
                            , SeparatorString = "▶️"
                            , DataColorType = DataColorType.ProjectNonTarget
                        };
                }
            }
        }

        /// <summary>
        /// 내보내기 대상 수용가 목록
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> ExportTargetSuyonggaList
        {
            get => _exportTargetSuyonggaList;
            // Only stores the list and notifies; unlike ImportTargetSuyonggaList, assigning it
            // recomputes no counts or labels.
            set => SetProperty(ref _exportTargetSuyonggaList, value);
        }

        public int SelectedItemCount
        {
            get
            {
                // The sum covers only the seven build-status buckets; RegisteredSelectedCount is
                // not part of it. Example: with the 교체대기 label selected at 2 and the 설치가능 label
                // selected at 3, and the rest unselected, the result is 5.
                _selectedItemCount = BuildStatusProjectNonTargetSelectedCount
                                     + BuildStatusReplaceReadySelectedCount
                                     + BuildStatusInstallPossibleSelectedCount
                                     + BuildStatusInstallHoldSelectedCount
                                     + BuildStatusInstalledSelectedCount
                                     + BuildStatusInstalledAndCheckSelectedCount
                                     + BuildStatusProjectExcludedSelectedCount;
                return _selectedItemCount;
            }
            // The setter stores the value and notifies, but the next read overwrites it with the
            // sum worked out from the labels.
            set => SetProperty(ref _selectedItemCount, value);
        }

        public LabelValueChangedViewModel RegisteredCountLabel
        {
            get => _registeredCountLabel;
            set => SetProperty(ref _registeredCountLabel, value);
        }

        public int RegisteredCount
        {
            get => _registeredCount;
            set => SetProperty(ref _registeredCount, value);
        }

        public int RegisteredSelectedCount
        {
            get
            {
                // A missing label gives 0; a selected label gives its ValueNumeric value cast to
                // int; an unselected label gives 0.
                _registeredSelectedCount 
                    = RegisteredCountLabel is null 
                        ? 0 
                        : RegisteredCountLabel.IsSelected ? (int)RegisteredCountLabel.ValueNumeric.Value : 0;

                return _registeredSelectedCount;
            }
            set => SetProperty(ref _registeredSelectedCount, value);
        }

        public bool IsRegisteredCountLabelSelected
        {
            get
            {
                // The field and the returned value both come from the label. A value passed to the
                // setter is overwritten by the next read.
                var isSelected 
                    = _isRegisteredCountLabelSelected 
                        = RegisteredCountLabel is null 
                            ? false 
                            : RegisteredCountLabel.IsSelected;

                return isSelected;
            }
            set => SetProperty(ref _isRegisteredCountLabelSelected, value);
        }

        public LabelValueChangedViewModel BuildStatusProjectNonTargetLabel
        {
            get => _buildStatusProjectNonTargetLabel;
            set => SetProperty(ref _buildStatusProjectNonTargetLabel, value);
        }

        public int BuildStatusProjectNonTargetCount
        {
            get => _buildStatusProjectNonTargetCount;
            set => SetProperty(ref _buildStatusProjectNonTargetCount, value);
        }

        public int BuildStatusProjectNonTargetSelectedCount
        {
            get
            {
                // Same rule as the registered count: null label or no selection gives 0, otherwise
                // the label's ValueNumeric as int. Because the labels are replaced on each list
                // change, this goes back to whatever the new label reports.
                _buildStatusProjectNonTargetSelectedCount
                    = BuildStatusProjectNonTargetLabel is null
                        ? 0
                        : BuildStatusProjectNonTargetLabel.IsSelected 
                            ? (int)BuildStatusProjectNonTargetLabel.ValueNumeric.Value : 0;

                return _buildStatusProjectNonTargetSelectedCount;
            }
            set => SetProperty(ref _buildStatusProjectNonTargetSelectedCount, value);
        }

        public bool IsBuildStatusProjectNonTargetLabelSelected
        {
            get
            {
                // The result reflects the label object now in BuildStatusProjectNonTargetLabel;
                // before any list has been assigned, the label is null and this returns false.
                var isSelected 
                    = _isBuildStatusProjectNonTargetLabelSelected 
                        = BuildStatusProjectNonTargetLabel is null 
                            ? false 
                            : BuildStatusProjectNonTargetLabel.IsSelected;

                return isSelected;
            }
            set => SetProperty(ref _isBuildStatusProjectNonTargetLabelSelected, value);
        }

        public LabelValueChangedViewModel BuildStatusReplaceReadyLabel
        {
            get => _buildStatusReplaceReadyLabel;
            set => SetProperty(ref _buildStatusReplaceReadyLabel, value);
        }

        public int BuildStatusReplaceReadyCount
        {
            get => _buildStatusReplaceReadyCount;
            set => SetProperty(ref _buildStatusReplaceReadyCount, value);
        }

        public int BuildStatusReplaceReadySelectedCount
        {
            get
            {
                // Reads the current 교체대기 label; null or unselected gives 0.
                _buildStatusReplaceReadySelectedCount
                    = BuildStatusReplaceReadyLabel is null
                        ? 0
                        : BuildStatusReplaceReadyLabel.IsSelected 
                            ? (int)BuildStatusReplaceReadyLabel.ValueNumeric.Value : 0;

                return _buildStatusReplaceReadySelectedCount;
            }
            set => SetProperty(ref _buildStatusReplaceReadySelectedCount, value);
        }

        public bool IsBuildStatusReplaceReadyLabelSelected
        {
            get
            {
                // Recomputed from the label on every read, so the setter's stored value never
                // outlives the next get.
                var isSelected 
                    = _isBuildStatusReplaceReadyLabelSelected 
                        = BuildStatusReplaceReadyLabel is null 
                            ? false 
                            : BuildStatusReplaceReadyLabel.IsSelected;

                return isSelected;
            }
            set => SetProperty(ref _isBuildStatusReplaceReadyLabelSelected, value);
        }

        public LabelValueChangedViewModel BuildStatusInstallPossibleLabel
        {
            get => _buildStatusInstallPossibleLabel;
            set => SetProperty(ref _buildStatusInstallPossibleLabel, value);
        }

        public int BuildStatusInstallPossibleCount
        {
            get => _buildStatusInstallPossibleCount;
            set => SetProperty(ref _buildStatusInstallPossibleCount, value);
        }

        public int BuildStatusInstallPossibleSelectedCount
        {
            get
            {
                // Reads the current 설치가능 label; null or unselected gives 0.
                _buildStatusInstallPossibleSelectedCount
                    = BuildStatusInstallPossibleLabel is null
                        ? 0
                        : BuildStatusInstallPossibleLabel.IsSelected 
                            ? (int)BuildStatusInstallPossibleLabel.ValueNumeric.Value : 0;

                return _buildStatusInstallPossibleSelectedCount;
            }
            set => SetProperty(ref _buildStatusInstallPossibleSelectedCount, value);
        }

        public bool IsBuildStatusInstallPossibleLabelSelected
        {
            get
            {
                // False while no list has been assigned, since the label is still null.
                var isSelected 
                    = _isBuildStatusInstallPossibleLabelSelected 
                        = BuildStatusInstallPossibleLabel is null 
                            ? false 
                            : BuildStatusInstallPossibleLabel.IsSelected;

                return isSelected;
            }
            set => SetProperty(ref _isBuildStatusInstallPossibleLabelSelected, value);
        }

        public LabelValueChangedViewModel BuildStatusInstallHoldLabel
        {
            get => _buildStatusInstallHoldLabel;
            set => SetProperty(ref _buildStatusInstallHoldLabel, value);
        }

        public int BuildStatusInstallHoldCount
        {
            get => _buildStatusInstallHoldCount;
            set => SetProperty(ref _buildStatusInstallHoldCount, value);
        }

        public int BuildStatusInstallHoldSelectedCount
        {
            get
            {
                // Reads the current 설치보류 label; null or unselected gives 0.
                _buildStatusInstallHoldSelectedCount
                    = BuildStatusInstallHoldLabel is null
                        ? 0
                        : BuildStatusInstallHoldLabel.IsSelected 
                            ? (int)BuildStatusInstallHoldLabel.ValueNumeric.Value : 0;

                return _buildStatusInstallHoldSelectedCount;
            }
            set => SetProperty(ref _buildStatusInstallHoldSelectedCount, value);
        }

        public bool IsBuildStatusInstallHoldLabelSelected
        {
            get
            {
                // Mirrors the label's IsSelected, falling back to false when the label is null.
                var isSelected 
                    = _isBuildStatusInstallHoldLabelSelected 
                        = BuildStatusInstallHoldLabel is null 
                            ? false 
                            : BuildStatusInstallHoldLabel.IsSelected;

                return isSelected;
            }
            set => SetProperty(ref _isBuildStatusInstallHoldLabelSelected, value);
        }

        public LabelValueChangedViewModel BuildStatusInstalledLabel
        {
            get => _buildStatusInstalledLabel;
            set => SetProperty(ref _buildStatusInstalledLabel, value);
        }

        public int BuildStatusInstalledCount
        {
            get => _buildStatusInstalledCount;
            set => SetProperty(ref _buildStatusInstalledCount, value);
        }

        public int BuildStatusInstalledSelectedCount
        {
            get
            {
                // Reads the current 설치완료 label; null or unselected gives 0.
                _buildStatusInstalledSelectedCount
                    = BuildStatusInstalledLabel is null
                        ? 0
                        : BuildStatusInstalledLabel.IsSelected 
                            ? (int)BuildStatusInstalledLabel.ValueNumeric.Value : 0;

                return _buildStatusInstalledSelectedCount;
            }
            set => SetProperty(ref _buildStatusInstalledSelectedCount, value);
        }

        public bool IsBuildStatusInstalledLabelSelected
        {
            get
            {
                // Mirrors the label's IsSelected, falling back to false when the label is null.
                var isSelected 
                    = _isBuildStatusInstalledLabelSelected 
                        = BuildStatusInstalledLabel is null 
                            ? false 
                            : BuildStatusInstalledLabel.IsSelected;

                return isSelected;
            }
            set => SetProperty(ref _isBuildStatusInstalledLabelSelected, value);
        }

        public LabelValueChangedViewModel BuildStatusInstalledAndCheckLabel
        {
            get => _buildStatusInstalledAndCheckLabel;
            set => SetProperty(ref _buildStatusInstalledAndCheckLabel, value);
        }

        public int BuildStatusInstalledAndCheckCount
        {
            get => _buildStatusInstalledAndCheckCount;
            set => SetProperty(ref _buildStatusInstalledAndCheckCount, value);
        }

        public int BuildStatusInstalledAndCheckSelectedCount
        {
            get
            {
                // Reads the current AS점검 label; null or unselected gives 0.
                _buildStatusInstalledAndCheckSelectedCount
                    = BuildStatusInstalledAndCheckLabel is null
                        ? 0
                        : BuildStatusInstalledAndCheckLabel.IsSelected 
                            ? (int)BuildStatusInstalledAndCheckLabel.ValueNumeric.Value : 0;

                return _buildStatusInstalledAndCheckSelectedCount;
            }
            set => SetProperty(ref _buildStatusInstalledAndCheckSelectedCount, value);
        }

        public bool IsBuildStatusInstalledAndCheckLabelSelected
        {
            get
            {
                // Mirrors the label's IsSelected, falling back to false when the label is null.
                var isSelected 
                    = _isBuildStatusInstalledAndCheckLabelSelected 
                        = BuildStatusInstalledAndCheckLabel is null 
                            ? false 
                            : BuildStatusInstalledAndCheckLabel.IsSelected;

                return isSelected;
            }
            set => SetProperty(ref _isBuildStatusInstalledAndCheckLabelSelected, value);
        }

        public LabelValueChangedViewModel BuildStatusProjectExcludedLabel
        {
            get => _buildStatusProjectExcludedLabel;
            set => SetProperty(ref _buildStatusProjectExcludedLabel, value);
        }

        public int BuildStatusProjectExcludedCount
        {
            get => _buildStatusProjectExcludedCount;
            set => SetProperty(ref _buildStatusProjectExcludedCount, value);
        }

        public int BuildStatusProjectExcludedSelectedCount
        {
            get
            {
                // Reads the current 사업제외 label; null or unselected gives 0.
                _buildStatusProjectExcludedSelectedCount
                    = BuildStatusProjectExcludedLabel is null
                        ? 0
                        : BuildStatusProjectExcludedLabel.IsSelected 
                            ? (int)BuildStatusProjectExcludedLabel.ValueNumeric.Value : 0;

                return _buildStatusProjectExcludedSelectedCount;
            }
            set => SetProperty(ref _buildStatusProjectExcludedSelectedCount, value);
        }

        public bool IsBuildStatusProjectExcludedLabelSelected
        {
            get
            {
                // Mirrors the label's IsSelected, falling back to false when the label is null.
                var isSelected 
                    = _isBuildStatusProjectExcludedLabelSelected 
                        = BuildStatusProjectExcludedLabel is null 
                            ? false 
                            : BuildStatusProjectExcludedLabel.IsSelected;

                return isSelected;
            }
            set => SetProperty(ref _isBuildStatusProjectExcludedLabelSelected, value);
        }

        /// <summary>
        /// 사업 ID
        /// </summary>
        public int ProjectId
        {
            get => _projectId;
            set => SetProperty(ref _projectId, value);
        }

        /// <summary>
        /// 사업업체맵 ID
        /// </summary>
        public int ProjectCompanyMapId
        {
            get => _projectCompanyMapId;
            set => SetProperty(ref _projectCompanyMapId, value);
        }

        /// <summary>
        /// 표시 유형
        ///  - 유형별 필요한 데이터 Count(AUTO, MANUAL, BLE)만큼 만 표시
        /// </summary>
        public LanvoRix.DisplayType DisplayType
        {
            get => _displayType;
            // The setter accepts any member, including NONE and 전체, even though the constructor
            // leaves those out of DisplayTypeList.
            set => SetProperty(ref _displayType, value);
        }

        /// <summary>
        /// 표시 유형 리스트
        /// </summary>
        public List<LanvoRix.DisplayType> DisplayTypeList
        {
            get => _displayTypeList;
            // Only replacing the whole list is reported. Items added to the List, as the
            // constructor does, raise no collection notice, because List<T> has none.
            set => SetProperty(ref _displayTypeList, value);
        }

        /// <summary>
        /// 작업지시서
        /// </summary>
        public string WorkOrder
        {
            get => _workOrder;
            set => SetProperty(ref _workOrder, value);
        }


        #endregion

        #region Public Methods

        /// <summary>
        /// ViewModel 초기화
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Adds nothing to the base initialization; the caller name is passed on unchanged.
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 로드 비동기
        /// </summary>
        /// <param name="loadParam">로드 파라미터</param>
        /// <param name="caller">caller</param>
        /// <returns>행위 결과</returns>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Loading is left entirely to the base class; the counts and labels here change only
            // when ImportTargetSuyonggaList is assigned.
            await base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// 리로드 비동기
        /// </summary>
        /// <param name="loadParam">로드 파라미터</param>
        /// <param name="caller">caller</param>
        /// <returns>행위 결과</returns>
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // When no parameter is given, the LoadParam already stored on the view model is used,
            // so ReLoadAsync() with no arguments reloads with the previous parameter.
            await base.ReLoadAsync(loadParam ?? LoadParam, caller);
        }

        /// <summary>
        /// Messaging 초기화
        /// </summary>
        /// <param name="caller">caller</param>
        /// <returns>행위 결과</returns>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // The assignment comes after the base call, so MessagingService ends up as
            // MessagingManager.Instance whatever the base call left in it.
            MessagingService = MessagingManager.Instance;
        }

        /// <summary>
        /// 파괴됨
        /// </summary>
        public override void Destroyed()
        {
            // Teardown is left to the base class; the labels, counts and lists held here are not
            // cleared.
            base.Destroyed();
        }

        #endregion
    }
}
