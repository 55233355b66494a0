/*
 * Groups AS items that are handled together for approval or cancellation, and tracks which company
 * a reset request should be reassigned to. Assigning ASGrantRejectItemList makes the first item's
 * type info fill in the group's request-type, type-name and tooltip fields. Choosing a non-dummy
 * ASCompanySelected feeds its CompanyId into CompanyIdForReset. IsAsCompanyInvalid recomputes
 * validity on every read, either from that reset company id or from the items' own CompanyId
 * values. Changes to the list, the reset flag or the reset id raise a change notice for
 * IsAsCompanyInvalid so bound views re-query it.
 */
using LanvoRix;
using FensaTia;
using DorleZo;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    #region [AS승인 취소 그룹 항목 ViewModel]
    public class ASGrantRejectGroupItemViewModel : ServiceBaseViewModel
    {
        public ASGrantRejectGroupItemViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "AS 승인/취소 그룹 항목 VM";
        }


        #region [property]
        /// <summary>
        /// Count() walks the sequence unless it is a collection, and a null list reads as 0; the
        /// value is computed on each read.
        /// </summary>
        public int AsItemCount
        {
            get { return ASGrantRejectItemList?.Count() ?? 0; }
        }

        private IEnumerable<AfterServiceItemDtoViewModel> _aSGrantRejectItemList;
        public IEnumerable<AfterServiceItemDtoViewModel> ASGrantRejectItemList
        {
            get => _aSGrantRejectItemList;
            set
            {
                // The block below runs only when SetProperty reports a real change, so assigning
                // the same sequence again does not refresh the display fields.
                if (SetProperty(ref _aSGrantRejectItemList, value, nameof(ASGrantRejectItemList)))
                {
                    if (_aSGrantRejectItemList.IsNullOrEmpty() == false)
                    {
                        // Only the first item decides the group's request type and type name, so
                        // every item is treated as sharing its AsTypeCodeInfo.
                        var firstAsItem = _aSGrantRejectItemList.First();
                        if (firstAsItem.AsTypeCodeInfo != null && firstAsItem.AsTypeCodeInfo.IsDummy != true)
                        {
                            this.IsAsReqTypeRemoteUnit = firstAsItem.AsTypeCodeInfo.IsAsReqTypeRemoteUnit;
                            this.AsTypeDisplay         = firstAsItem.AsTypeCodeInfo.MstDisplayName;

                            // Items without a positive CompanyId are counted for the tooltip, e.g.
                            // 5 items with two at CompanyId 0 give "무효항목: 2" followed by the
                            // AggregatedPrint listing of those two tuples.
                            var invalidItem = _aSGrantRejectItemList.Where(i => i.CompanyId <= 0).Select(i => (i.SuyPkMain, i.CompanyId, i.AsStatus, i.AsBoardId));
                            int nCount      = invalidItem?.Count() ?? 0;

                            if (nCount > 0)
                            {
                                string strToolTip = $"무효항목: {nCount:N0}{"\r\n"}";
                                strToolTip += invalidItem.AggregatedPrint(false, ",", 10,
                                                                          "항목");
                                this.AsTypeTooltipDisplay = strToolTip;
                            }

                            // This is true only when IsAsReqTypeRemoteUnit is null (unspecified
                            // type), and such a group is switched into reset mode so a company
                            // must be chosen for it.
                            if (this.IsAsReqTypeRemoteUnit != true && this.IsAsReqTypeRemoteUnit != false)
                            {
                                this.IsRequestTargetASCompanyReset = true;
                            }
                        }
                        else
                        {
                            // When the first item has no type info or a dummy one, the display
                            // fields keep their previous values and only this log entry is
                            // written.
                            LogUtil.AddLog("AsItem.AsTypeCodeInfo is INVALID");
                        }
                    }
                    // Validity depends on the list, so the view is told to re-read it even when
                    // the list became null or empty.
                    OnPropertyChanged(nameof(IsAsCompanyInvalid));
                }
            }
        }

        private bool? _isAsReqTypeRemoteUnit;
        public bool? IsAsReqTypeRemoteUnit
        {
            get => _isAsReqTypeRemoteUnit;
            set
            {
                // The display text is rewritten on every assignment, even when SetProperty finds
                // the value unchanged: true gives "단말기 AS", false gives "계량기 AS", null gives
                // "미지정(기타)".
                SetProperty(ref _isAsReqTypeRemoteUnit, value);
                if (_isAsReqTypeRemoteUnit == true)
                {
                    this.AsReqTypeDisplay = "단말기 AS";
                }
                else if (_isAsReqTypeRemoteUnit == false)
                {
                    this.AsReqTypeDisplay = "계량기 AS";
                }
                else
                {
                    this.AsReqTypeDisplay = "미지정(기타)";
                }
            }
        }

        private string _asReqTypeDisplay;
        public string AsReqTypeDisplay { get => _asReqTypeDisplay; set => SetProperty(ref _asReqTypeDisplay, value); }

        private string _asTypeDisplay;
        public string AsTypeDisplay { get => _asTypeDisplay; set => SetProperty(ref _asTypeDisplay, value); }

        private string _asTypeTooltipDisplay;
        public string AsTypeTooltipDisplay { get => _asTypeTooltipDisplay; set => SetProperty(ref _asTypeTooltipDisplay, value); }

        private bool _isRequestTargetASCompanyReset;
        public bool IsRequestTargetASCompanyReset
        {
            get => _isRequestTargetASCompanyReset;
            set
            {
                if (SetProperty(ref _isRequestTargetASCompanyReset, value))
                    OnPropertyChanged(nameof(IsAsCompanyInvalid));
            }
        }

        /// <summary>
        /// Written by the ASCompanySelected setter; its backing field is declared further down. 0
        /// means no usable company is chosen.
        /// </summary>
        public int CompanyIdForReset
        {
            get => _companyIdForReset;
            set
            {
                if (SetProperty(ref _companyIdForReset, value))
                    OnPropertyChanged(nameof(IsAsCompanyInvalid));
            }
        }

        private bool _isAsCompanyInvalid;
        /// <summary>
        /// Not cached: each read recomputes the result into _isAsCompanyInvalid, and in debug mode
        /// each invalid read also logs and raises a toast on the parent if it implements IOverlay.
        /// </summary>
        public bool IsAsCompanyInvalid
        {
            get
            {
                // In reset mode only the chosen company counts, e.g. CompanyIdForReset 0 gives
                // true and selecting a company with CompanyId 17 gives false, whatever the items
                // hold.
                if (IsRequestTargetASCompanyReset == true)
                {
                    if (CompanyIdForReset <= 0)
                    {
                        _isAsCompanyInvalid = true;
                        if (IsDebugMode == true)
                        {
                            String strToastMessage = $"재설정 업체 미지정: {CompanyIdForReset}{"\r\n"}";
                            LogUtil.AddLog(strToastMessage, LogType.WARN);
                            (ParentViewModel as IOverlay)?.ToastAsync(strToastMessage, NotiLevel.IMPORTANT);
                        }
                    }
                    else
                    {
                        _isAsCompanyInvalid = false;
                    }
                }
                else
                {
                    // Without a reset, a null or empty item list is invalid because there is no
                    // company to check.
                    if (ASGrantRejectItemList.IsNullOrEmpty() == true)
                    {
                        _isAsCompanyInvalid = true;
                    }
                    else
                    {
                        // Items with missing or dummy type info are left out, and if that leaves
                        // nothing the group is invalid.
                        var validAsItems   = ASGrantRejectItemList.Where(i => i.AsTypeCodeInfo != null && i.AsTypeCodeInfo.IsDummy != true);
                        if (validAsItems.IsNullOrEmpty() == true)
                        {
                            _isAsCompanyInvalid = true;
                        }
                        else
                        {
                            // Any remaining item with CompanyId of 0 or less makes the group
                            // invalid; the tuple adds each item's own request-type label and type
                            // name only for the debug message.
                            var invalidItem = validAsItems.Where(i => i.CompanyId <= 0)
                                                          .Select(i => (
                                                                           AsType: i.IsAsReqTypeRemoteUnit == true ? "단말기AS" :
                                                                                   i.IsAsReqTypeRemoteUnit == false ? "계량기 AS" : "미지정(기타)"
                                                                         , ASTypeCodeInfo: i.AsTypeCodeInfo?.MstDisplayName
                                                                         , i.SuyPkMain
                                                                         , i.CompanyId
                                                                         , i.AsStatus
                                                                       ));
                            int invalidItemCount = invalidItem?.Count() ?? 0;
                            if (invalidItemCount > 0)
                            {
                                _isAsCompanyInvalid = true;
                                if (IsDebugMode == true)
                                {
                                    String strToastMessage = $"무효항목: {invalidItemCount:N0}{"\r\n"}";
                                    strToastMessage += invalidItem.AggregatedPrint(true, ",",
                                                                                   1, "항목");
                                    LogUtil.AddLog(strToastMessage, LogType.WARN);
                                    (ParentViewModel as IOverlay)?.ToastAsync(strToastMessage, NotiLevel.IMPORTANT);
                                }
                            }
                            else
                                _isAsCompanyInvalid = false;
                        }
                    }
                }
                return _isAsCompanyInvalid;
            }
        }

        private int _companyIdForReset;
        private IEnumerable<CompanyInfoDtoViewModel> _aSCompanyList;
        public IEnumerable<CompanyInfoDtoViewModel> ASCompanyList
        {
            get => _aSCompanyList;
            set
            {
                if (SetProperty(ref _aSCompanyList, value, nameof(ASCompanyList)))
                {
                    // Both branches clear the selection, so replacing the company list always
                    // resets CompanyIdForReset to 0 through the ASCompanySelected setter.
                    if (_aSCompanyList.IsNullOrEmpty() == true)
                    {
                        this.ASCompanySelected = null;
                    }
                    else
                    {
                        this.ASCompanySelected = null;
                    }
                }
            }
        }

        private CompanyInfoDtoViewModel _aSCompanySelected;
        public CompanyInfoDtoViewModel ASCompanySelected
        {
            get => _aSCompanySelected;
            set
            {
                if (SetProperty(ref _aSCompanySelected, value, nameof(ASCompanySelected)))
                {
                    // A null or dummy selection maps to 0, which IsAsCompanyInvalid treats as no
                    // company chosen in reset mode.
                    if (_aSCompanySelected != null && _aSCompanySelected.IsDummy == false)
                    {
                        this.CompanyIdForReset = _aSCompanySelected.CompanyId;
                    }
                    else
                    {
                        this.CompanyIdForReset = 0;
                    }
                }
            }
        }
        #endregion [property]


        #region [ViewModelBase Method]
        public override String ToString()
        {
            // Produces text such as "<type name> / 단말기 AS / AsItemCount=3 / CompanyIdForReset=17 /
            // 재설정"; N0 adds group separators for large counts, and the last part appears only in
            // reset mode.
            String strString = $"{this.AsTypeDisplay} / {this.AsReqTypeDisplay} / AsItemCount={AsItemCount:N0} / CompanyIdForReset={CompanyIdForReset}";
            strString += $" {(IsRequestTargetASCompanyReset == true ? "/ 재설정" : "")}";

            return strString;
        }
        #endregion

        #region [IViewModelBase Method]
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }

        public override void Destroyed()
        {
            // Releases this VM's own resources before the base teardown runs.
            this.Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // The disposedValue guard keeps a second dispose call from disposing the items again.
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (ASGrantRejectItemList.IsNullOrEmpty() == false)
                    {
                        int itemCount = ASGrantRejectItemList.Count();
                        // Walks by index with ElementAtOrDefault, so a null entry is skipped
                        // instead of throwing; setting itemVM to null only clears the local
                        // variable.
                        for (int i = 0; i < itemCount; i++)
                        {
                            AfterServiceItemDtoViewModel itemVM = ASGrantRejectItemList.ElementAtOrDefault(i);
                            if (itemVM != null)
                            {
                                itemVM.Dispose();
                                itemVM = null;
                            }
                        }

                        // Only a writable IList is cleared, because arrays and read-only lists
                        // would throw on Clear.
                        if (ASGrantRejectItemList is IList<AfterServiceItemDtoViewModel> listVM && listVM.IsReadOnly == false)
                        {
                            listVM.Clear();
                        }
                        // Assigning through the property raises change notices for the list and
                        // IsAsCompanyInvalid.
                        ASGrantRejectItemList = null;
                    }

                    // Clearing the company list also clears the selection and sets
                    // CompanyIdForReset to 0 through the setters.
                    ASCompanyList = null;
                    ASCompanySelected?.Dispose();
                    ASCompanySelected = null;
                }
            }

            base.Dispose(disposing);
        }
        #endregion [IViewModelBase Method]
    }
    #endregion
}
