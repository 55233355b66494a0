/*
 * Holds the bindable state of the meter work-result registration dialog and copies each user edit
 * straight into RegisterMeterUnitWorkResultItemForSave, creating its TempSuyonggaInfo or
 * MeterUnitInstallInfo part on first write. Selection setters cascade: choosing a project fills
 * CompanyList and picks its first company, whose setter sets SelectedCompanyId, which rebuilds the
 * worker list and resets the chosen worker. The edit-mode flags feed one another as well. EditMode
 * drives the three section flags, they recompute IsEditMode, and IsEditMode sets the OK button
 * text, while the photo flag also switches the attachment section's permissions and reloads its
 * files. The save item and AttatchedInputSectionVM need to be assigned before these setters run,
 * or the values go nowhere or the calls fail.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace NorveVio
{
    public partial class RegisterMeterUnitWorkResultViewModel : DialogViewModel
    {
        #region ----------[수용가 정보 관련 옵저버블 프로퍼티 들]----------

        /// <summary>
        /// 내부전용 수용가번호 프로퍼티
        /// </summary>
        public string SuyonggaManagementNumberInternal
        {
            get => _suyonggaManagementNumberInternal;
            set
            {
                // The follow-up runs only when SetProperty reports a change. The cleanup below
                // then rewrites the backing field directly, after the change for the raw value has
                // already been raised.
                if (SetProperty(ref _suyonggaManagementNumberInternal, value))
                {
                    if (_suyonggaManagementNumberInternal != null)
                    {
                        _suyonggaManagementNumberInternal = _suyonggaManagementNumberInternal?.Trim();
                    }

                    // Example: " 12-34_5 " is trimmed to "12-34_5", loses underscores to give
                    // "12-345", then loses hyphens to give "12345". Null and blank values skip
                    // this step and are passed on as they are.
                    if (string.IsNullOrWhiteSpace(_suyonggaManagementNumberInternal) == false)
                    {
                        string str2Remove = "-";
                        string strReplacement = "_";
                        _suyonggaManagementNumberInternal = _suyonggaManagementNumberInternal.Replace(strReplacement, "").Replace(str2Remove, "");
                    }

                    // This setter writes to the save item only if one is attached. With no save
                    // item, the cleaned number stays on this view model alone, and this setter
                    // does not copy it anywhere later.
                    if (this.RegisterMeterUnitWorkResultItemForSave != null)
                    {
                        if (RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo == null)
                        {
                            RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo = new TempSuyonggaInfoDtoViewModel(null);
                        }

                        // SuyPkFull receives the cleaned form, not the text as entered.
                        RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo.SuyPkFull = _suyonggaManagementNumberInternal;
                    }
                }
            }
        }

        /// <summary>
        /// 식별번호(수용번호) 타이틀
        /// </summary>
        public string SuyonggaCustomerNumberTitle
        {
            get => _suyonggaCustomerNumberTitle;
            set => SetProperty(ref _suyonggaCustomerNumberTitle, value);
        }

        /// <summary>
        /// 식별번호(수용번호) 포멧, MaskedTextBox.Mask 템플릿 바인딩 값
        /// </summary>
        public string SuyonggaCustomerNumberFormat
        {
            get => _suyonggaCustomerNumberFormat;
            set => SetProperty(ref _suyonggaCustomerNumberFormat, value);
        }

        /// <summary>
        /// 식별번호(수용번호) 프로퍼티
        /// </summary>
        public string SuyonggaCustomerNumber
        {
            get => _suyonggaCustomerNumber;
            set
            {
                if (SetProperty(ref _suyonggaCustomerNumber, value))
                {
                    // The digits-only form goes through the SuyonggaCustomerNumberInternal setter.
                    // That setter trims it, strips "_" and "-", and stores it as SuyPk2 before
                    // this setter continues.
                    SuyonggaCustomerNumberInternal = _suyonggaCustomerNumber.ExtractDigitsOnly();

                    if (this.RegisterMeterUnitWorkResultItemForSave != null)
                    {
                        if (RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo == null)
                        {
                            RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo = new TempSuyonggaInfoDtoViewModel(null);
                        }

                        // CustomerNumber keeps the text exactly as entered, so the save item ends
                        // up with both the entered form here and the cleaned form in SuyPk2.
                        RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo.CustomerNumber = _suyonggaCustomerNumber;
                    }
                }
            }
        }

        /// <summary>
        /// 내부전용 식별번호(수용번호) 프로퍼티
        /// </summary>
        public string SuyonggaCustomerNumberInternal
        {
            get => _suyonggaCustomerNumberInternal;
            set
            {
                // This setter is reached from SuyonggaCustomerNumber as well as directly. Either
                // way the same trim-and-strip cleanup runs before SuyPk2 is written.
                if (SetProperty(ref _suyonggaCustomerNumberInternal, value))
                {
                    if (_suyonggaCustomerNumberInternal != null)
                    {
                        _suyonggaCustomerNumberInternal = _suyonggaCustomerNumberInternal?.Trim();
                    }

                    // Underscores are removed first, then hyphens; null or blank input is left
                    // untouched and written as is.
                    if (string.IsNullOrWhiteSpace(_suyonggaCustomerNumberInternal) == false)
                    {
                        string str2Remove = "-";
                        string strReplacement = "_";
                        _suyonggaCustomerNumberInternal = _suyonggaCustomerNumberInternal.Replace(strReplacement, "").Replace(str2Remove, "");
                    }

                    if (this.RegisterMeterUnitWorkResultItemForSave != null)
                    {
                        if (RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo == null)
                        {
                            RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo = new TempSuyonggaInfoDtoViewModel(null);
                        }

                        RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo.SuyPk2 = _suyonggaCustomerNumberInternal;
                    }
                }
            }
        }

        /// <summary>
        /// 전화번호
        /// </summary>
        public string PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }

        /// <summary>
        /// 핸드폰번호
        /// </summary>
        public string CellPhoneNumber
        {
            get => _cellPhoneNumber;
            set => SetProperty(ref _cellPhoneNumber, value);
        }

        #endregion ----------[수용가 정보 관련 옵저버블 프로퍼티 들]----------

        #region ----------[계량기 자산정보 관련 옵저버블 프로퍼티 들]----------    

        /// <summary>
        /// 계량기번호 타이틀
        /// </summary>
        public string MeterUnitNumberTitle
        {
            get => _meterUnitNumberTitle;
            set => SetProperty(ref _meterUnitNumberTitle, value);
        }

        /// <summary>
        /// Meter number as entered. Every assignment, changed or not, refreshes
        /// MeterUnitNumberAsRawNumber, because the mirror step below does not depend on the
        /// SetProperty result.
        /// </summary>
        public string MeterUnitNumber
        {
            get => _meterUnitNumber;
            set
            {
                SetProperty(ref _meterUnitNumber, value);

                // Null or blank input such as "   " becomes "". Any other text is copied
                // unchanged, with no trimming.
                if (string.IsNullOrWhiteSpace(_meterUnitNumber) == false)
                {
                    MeterUnitNumberAsRawNumber = _meterUnitNumber;
                }
                else
                {
                    MeterUnitNumberAsRawNumber = "";
                }
            }
        }

        public string MeterUnitNumberAsRawNumber
        {
            get => _meterUnitNumberAsRawNumber;
            set => SetProperty(ref _meterUnitNumberAsRawNumber, value);
        }

        #endregion ----------[계량기 자산정보 관련 옵저버블 프로퍼티 들]----------    

        #region ----------[계량기 제원정보 관련 옵저버블 프로퍼티 들]----------    

        /// <summary>
        /// 계량기 종류 라벨 타이틀
        /// </summary>
        public string MeterUnitTypeTitle
        {
            get => _meterUnitTypeTitle;
            set => SetProperty(ref _meterUnitTypeTitle, value);
        }

        /// <summary>
        /// 계량기 구분 라벨 타이틀
        /// </summary>
        public string MeterCategoryTitle
        {
            get => _meterCategoryTitle;
            set => SetProperty(ref _meterCategoryTitle, value);
        }

        /// <summary>
        /// 수도꼭지 상태 라벨 타이틀
        /// </summary>
        public string FaucetStatusTitle
        {
            get => _faucetStatusTitle;
            set => SetProperty(ref _faucetStatusTitle, value);
        }

        #endregion ----------[계량기 제원정보 관련 옵저버블 프로퍼티 들]----------    

        #region ----------[특장소 정보(특장소명[MapBox], 지역[TreeView] 및 회사명[TreeView], 주소검색, 검침주기) 관련 옵저버블 프로퍼티 들]----------

        /// <summary>
        /// (프로젝트ID)지역정보에서 선택된 프로젝트 식별자
        /// </summary>
        public int SelectedProjectId
        {
            get => _selectedProjectId;
            set => SetProperty(ref _selectedProjectId, value);
        }

        /// <summary>
        /// (회사ID)지역정보에서 선택된 회사 식별자
        /// </summary>
        public int SelectedCompanyId
        {
            get => _selectedCompanyId;
            set
            {
                // The worker list is cleared and rebuilt on every assignment, even when the id is
                // unchanged.
                SetProperty(ref _selectedCompanyId, value);

                this.MeterUnitWorkerList.Clear();

                // A placeholder entry "-----" with a null UserID always goes in first. This keeps
                // the list from being empty and gives a no-worker choice.
                var dummyUserItem = new UserItemInfo()
                {
                    UserName = "-----",
                    UserID = null,
                    IsDummy = true
                };
                this.MeterUnitWorkerList.Add(dummyUserItem);

                // An id of 0 or below, or a company missing from UserInfoListDictByCompany, leaves
                // the placeholder as the only entry.
                if (this._selectedCompanyId > 0
                    &&
                    this.UserInfoListDictByCompany.TryGetValue(
                    this._selectedCompanyId,
                    out IEnumerable<UserItemInfo> companyWorkers))
                {
                    this.MeterUnitWorkerList.AddRange(companyWorkers);
                }

                // FirstOrDefault always returns the placeholder here, since it was added first, so
                // any earlier worker choice is replaced whenever this setter runs.
                this.MeterUnitWorkerSelected = this.MeterUnitWorkerList.FirstOrDefault();
            }
        }

        /// <summary>
        /// (프로젝트회사맵ID)지역정보에서 선택된 프로젝트에 매핑된 회사에 매핑 식별자
        /// </summary>
        public int SelectedProjectCompanyMapId
        {
            get => _selectedProjectCompanyMapId;
            set => SetProperty(ref _selectedProjectCompanyMapId, value);
        }

        /// <summary>
        /// 타겟 프로젝트 리스트
        /// </summary>
        public ObservableCollection<TreeViewItemByProjectInfoViewModel> TargetProjectList
        {
            get => _targetProjectList;
            set => SetProperty(ref _targetProjectList, value);
        }

        /// <summary>
        /// 조회대상 지역(프로젝트) 목록에서 대상 선택
        /// </summary>
        public TreeViewItemByProjectInfoViewModel? SelectedTargetProject
        {
            get => _selectedTargetProject;
            set
            {
                // Picking a project fills CompanyList from its child nodes and selects the first
                // company. That setter sets SelectedCompanyId, which rebuilds the worker list.
                // Last, the project id is stored on the save item.
                if (SetProperty(ref _selectedTargetProject, value))
                {
                    if (this._selectedTargetProject != null)
                    {
                        // Placeholder and select-all nodes map to project id 0 but still expose
                        // their child companies for selection.
                        if (this._selectedTargetProject.IsDummy
                            ||
                            this._selectedTargetProject.IsSelectAllDummy)
                        {
                            this.SelectedProjectId = 0;

                            // Cast throws InvalidCastException if any child is not a
                            // TreeViewItemByProjectCompanyInfoViewModel. ToList then stores a new
                            // list built from the children.
                            this.CompanyList = this._selectedTargetProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>().ToList();

                            if (this.CompanyList.IsNullOrEmpty())
                            {
                                SelectedProjectCompanyMapId = 0;
                                this.SelectedCompany = null;
                            }
                            else
                            {
                                // The map id is taken from the first company's payload, falling
                                // back to 0 when the item or its payload is null. It is assigned
                                // before SelectedCompany runs its own chain.
                                TreeViewItemByProjectCompanyInfoViewModel? firstCompanyItem = this.CompanyList.FirstOrDefault();
                                SelectedProjectCompanyMapId = firstCompanyItem?.Payload?.ProjectCompanyMapId ?? 0;
                                this.SelectedCompany = firstCompanyItem;
                            }
                        }
                        else
                        {
                            // For a real project node, Payload is read without a null check.
                            this.SelectedProjectId = this._selectedTargetProject.Payload.ProjectId;

                            this.CompanyList = this._selectedTargetProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>().ToList();

                            if (this.CompanyList.IsNullOrEmpty())
                            {
                                SelectedProjectCompanyMapId = 0;
                                this.SelectedCompany = null;
                            }
                            else
                            {
                                TreeViewItemByProjectCompanyInfoViewModel? firstCompanyItem = this.CompanyList.FirstOrDefault();
                                SelectedProjectCompanyMapId = firstCompanyItem?.Payload?.ProjectCompanyMapId ?? 0;
                                this.SelectedCompany = firstCompanyItem;
                            }
                        }
                    }
                    else
                    {
                        // No project selected: the id becomes 0 and CompanyList is removed. If a
                        // company was selected, setting SelectedCompany to null drives
                        // SelectedCompanyId to 0 and the worker list back to just the placeholder.
                        this.SelectedProjectId = 0;
                        this.CompanyList = null;
                        this.SelectedCompany = null;
                    }

                    //수용가 목록과 검색용임시 테이블 저장목적의 ProjectId를 갱신해 준다
                    if (this.RegisterMeterUnitWorkResultItemForSave != null)
                    {
                        if (RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo == null)
                        {
                            RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo = new MeterUnitInstallInfoDtoViewModel(null);
                        }

                        // WorkAddProjectId receives 0 for placeholder, select-all or cleared
                        // selections, and the payload's ProjectId otherwise.
                        RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.WorkAddProjectId = this.SelectedProjectId;
                    }
                }
            }
        }

        /// <summary>
        /// (지역)CompanyList
        /// 지역정보에 매핑된 회사정보들
        /// </summary>
        public IEnumerable<TreeViewItemByProjectCompanyInfoViewModel>? CompanyList { get => _companyList; set => SetProperty(ref _companyList, value); }

        /// <summary>
        /// 선택된 회사
        /// </summary>
        public TreeViewItemByProjectCompanyInfoViewModel? SelectedCompany
        {
            get => _selectedCompany;
            set
            {
                if (SetProperty(ref _selectedCompany, value))
                {
                    // A missing company or a company without a payload both give id 0. An id of 0
                    // leaves the worker list holding only the placeholder.
                    if (this._selectedCompany != null && this._selectedCompany.Payload != null)
                    {
                        SelectedCompanyId = this._selectedCompany.Payload.CompanyId;
                    }
                    else
                    {
                        SelectedCompanyId = 0;
                    }

                    //수용가 목록과 검색용임시 테이블 저장목적의 CompanyId를 갱신해 준다
                    if (this.RegisterMeterUnitWorkResultItemForSave != null)
                    {
                        if (RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo == null)
                        {
                            RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo = new MeterUnitInstallInfoDtoViewModel(null);
                        }

                        // Written after SelectedCompanyId has been updated, so the save item
                        // receives the id just derived from this company.
                        RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.WorkAddCompanyId = this.SelectedCompanyId;
                    }
                }
            }
        }

        #endregion ----------[특장소 정보(특장소명[MapBox], 지역[TreeView] 및 회사명[TreeView], 주소검색, 검침주기) 관련 옵저버블 프로퍼티 들]----------

        #region ----------[수용가 총괄 정보 관련 옵저버블 프로퍼티 들]----------    

        /// <summary>
        /// 결재상태
        /// </summary>
        public ApprovalStatus GrantStatus
        {
            get => _grantStatus;
            set => SetProperty(ref _grantStatus, value);
        }

        /// <summary>
        /// 수용번호 중복체크 여부
        /// </summary>
        public bool IsSuyonggaDupChecked
        {
            get => _isSuyonggaDupChecked;
            set => SetProperty(ref _isSuyonggaDupChecked, value);
        }

        #endregion ----------[수용가 총괄 정보 관련 옵저버블 프로퍼티 들]----------    

        #region ----------[편집모드 관련 프로퍼티 들]----------

        /// <summary>
        /// 계량기작업결과이력 대화상자의 편집모드
        /// </summary>
        public LanvoRix.EditModeType EditMode
        {
            get => _editMode;
            set
            {
                if (SetProperty(ref _editMode, value))
                {
                    // AttatchedInputSectionVM is used here without a null check, so it must be
                    // assigned before EditMode becomes VIEW or NEW.
                    if (this._editMode == EditModeType.VIEW)
                    {
                        // Turning the three flags off makes IsEditMode false, which sets
                        // OkContents to "승인".
                        this.IsEditModeOnSuyonggaInfo = false;

                        this.IsEditModeOnMeterUnitInfo = false;

                        this.IsEditModeOnMeterUnitPhoto = false;

                        // The view title is set after the flags. Switching flags off never writes
                        // a title, so this value stays.
                        TitleText = "계량기작업결과이력(신설) - 상세보기";

                        /// 첨부파일 관리 영역 컨트롤 비활성화!
                        this.AttatchedInputSectionVM.IsReadOnly = true;

                    }
                    else if (this._editMode == EditModeType.NEW)
                    {
                        // Turning each flag on also makes IsEditMode true, sets OkContents to
                        // "저장", and writes the edit title.
                        this.IsEditModeOnSuyonggaInfo = true;

                        this.IsEditModeOnMeterUnitInfo = true;

                        this.IsEditModeOnMeterUnitPhoto = true;

                        // Set after the flags so it replaces the edit title that each flag setter
                        // wrote when turning on.
                        TitleText = "계량기작업결과이력(신설) - 등록";

                        /// 첨부파일 관리 영역 컨트롤 활성화!
                        this.AttatchedInputSectionVM.IsReadOnly = false;
                    }
                    else if (this._editMode == EditModeType.MODIFY)
                    {
                        // MODIFY only changes the title. The section flags and the attachment
                        // section keep whatever state they had.
                        TitleText = "계량기작업결과이력(신설) - 수정";
                    }
                }
            }
        }

        /// <summary>
        /// 계량기작업결과이력 대화상자의 편집모드 여부 
        /// </summary>
        public bool IsEditMode
        {
            get => _isEditMode;
            set
            {
                if (SetProperty(ref _isEditMode, value))
                {
                    // True gives the edit title and a "저장" button. False gives "승인" and leaves the
                    // current title as it is.
                    if (this._isEditMode == true)
                    {
                        TitleText = "계량기작업결과이력(신설) - 수정";
                        OkContents = "저장";
                    }
                    else
                    {
                        OkContents = "승인";
                    }
                }
            }
        }

        /// <summary>
        /// 수용가정보 영역의 편집모드 여부(View 모드to Edit 모드)
        /// 적용위치 - 수용가 관리대장 조회의 수용가정보 그룹박스
        /// </summary>
        public bool IsEditModeOnSuyonggaInfo
        {
            get => _isEditModeOnSuyonggaInfo;
            set
            {
                if (SetProperty(ref _isEditModeOnSuyonggaInfo, value))
                {
                    // Example: this flag on with the other two off gives true || false || false,
                    // so IsEditMode becomes true. Only all three off makes it false.
                    this.IsEditMode = this._isEditModeOnSuyonggaInfo || this._isEditModeOnMeterUnitInfo || this._isEditModeOnMeterUnitPhoto;

                    if (this._isEditModeOnSuyonggaInfo == true)
                        TitleText = "계량기작업결과이력(신설) - 수정";
                }
            }
        }

        /// <summary>
        /// 텍스트(수용가) 영역 - 편집 모드 
        /// </summary>
        public bool IsEditOnSuyonggaInfoVisible
        {
            get => _isEditOnSuyonggaInfoVisible;
            set
            {
                if (SetProperty(ref _isEditOnSuyonggaInfoVisible, value))
                {
                    // Hiding this section's view text shows the OK button labelled "저장". Setting
                    // it back to true changes neither.
                    if (this._isEditOnSuyonggaInfoVisible == false)
                    {
                        this.IsOkButtonVisible = true;
                        OkContents = "저장";
                    }
                }
            }
        }

        /// <summary>
        /// 계량기정보 영역의 편집모드 여부(View 모드to Edit 모드)
        /// 적용위치 - 수용가 관리대장 조회의 계량기 정보 그룹박스
        /// </summary>
        public bool IsEditModeOnMeterUnitInfo
        {
            get => _isEditModeOnMeterUnitInfo;
            set
            {
                if (SetProperty(ref _isEditModeOnMeterUnitInfo, value))
                {
                    // Same OR over the three section flags as the other two setters, so any one of
                    // them can keep IsEditMode true.
                    this.IsEditMode = this._isEditModeOnSuyonggaInfo || this._isEditModeOnMeterUnitInfo || this._isEditModeOnMeterUnitPhoto;

                    if (this._isEditModeOnMeterUnitInfo == true)
                        TitleText = "계량기작업결과이력(신설) - 수정";
                }
            }
        }

        /// <summary>
        /// 텍스트(계량기) 영역 - 편집 모드 
        /// </summary>
        public bool IsEditOnMeterUnitInfoVisible
        {
            get => _isEditOnMeterUnitInfoVisible;
            set
            {
                if (SetProperty(ref _isEditOnMeterUnitInfoVisible, value))
                {
                    // Same rule as the customer section: false shows the OK button as "저장", and
                    // true leaves it alone.
                    if (this._isEditOnMeterUnitInfoVisible == false)
                    {
                        this.IsOkButtonVisible = true;
                        OkContents = "저장";
                    }
                }
            }
        }

        /// <summary>
        /// 계량기사진 영역의 편집모드 여부(View 모드to Edit 모드)
        /// 적용위치 - 수용가 관리대장 조회의 계량기사진 그룹박스
        /// </summary>
        public bool IsEditModeOnMeterUnitPhoto
        {
            get => _isEditModeOnMeterUnitPhoto;
            set
            {
                if (SetProperty(ref _isEditModeOnMeterUnitPhoto, value))
                {
                    // Same OR over the three section flags. This setter also reconfigures the
                    // attachment section in both directions.
                    this.IsEditMode = this._isEditModeOnSuyonggaInfo || this._isEditModeOnMeterUnitInfo || this._isEditModeOnMeterUnitPhoto;

                    // Turning photo editing on allows adding and deleting files and disables
                    // sub-actions and file viewing. Turning it off makes the section read-only and
                    // reverses each of these.
                    if (this._isEditModeOnMeterUnitPhoto)
                    {
                        TitleText = "계량기작업결과이력(신설) - 수정";

                        if (this.AttatchedInputSectionVM != null)
                        {
                            this.AttatchedInputSectionVM.IsReadOnly = false;
                            this.AttatchedInputSectionVM.IsFileDeleteEnabled = true;
                            this.AttatchedInputSectionVM.IsFileAddEnabled = true;
                            this.AttatchedInputSectionVM.IsSubActionEnabled = false;
                            this.AttatchedInputSectionVM.IsFileShowEnabled = false;


                            /// 이전에 저장했던 파일 리스트를 로딩해 줌
                            /// 조회된 화면에서 수정모드로 전환할 때 마다
                            /// 조회된 화면에는 GridView 에 바인딩 되어 있으므로 
                            /// 대체되어야 할 UI 요소가 뭔지 애매해져서 결과적으로 덮어쓰는 식으로 사용해야 할 수 밖에 없음
                            if (RegisterMeterUnitWorkResultItemForSave != null && RegisterMeterUnitWorkResultItemForSave.ImgList.IsNullOrEmpty() == false)
                            {
                                // Example: 3 stored images against 2 file entries gives
                                // Math.Min(3, 2) = 2 replacements. The third image is not placed,
                                // and no entries are added.
                                int imgListCount = Math.Min(RegisterMeterUnitWorkResultItemForSave.ImgList.Count(), this.AttatchedInputSectionVM.FileRawDataList.Count());
                                // Items are paired by position. ImgList[i] replaces
                                // FileRawDataList[i], up to the shorter of the two lists.
                                for (int loop = 0; loop < imgListCount; loop++)
                                {
                                    FileInfoViewModel tmpFileInfo = this.AttatchedInputSectionVM.FileRawDataList.ElementAt(loop);
                                    FileInfoViewModel obtainedFileInfo = RegisterMeterUnitWorkResultItemForSave.ImgList.ElementAt(loop);

                                    // Each pair passes the stored image first and the entry
                                    // currently at that position second.
                                    this.AttatchedInputSectionVM.ReplaceFileItem(obtainedFileInfo, tmpFileInfo);
                                }
                            }
                        }
                    }
                    else if (this.AttatchedInputSectionVM != null)
                    {
                        /// 첨부파일 관리 영역 컨트롤 비활성화!
                        this.AttatchedInputSectionVM.IsReadOnly = true;
                        // These four values mirror the on branch, each set to its opposite.
                        this.AttatchedInputSectionVM.IsFileDeleteEnabled = false;
                        this.AttatchedInputSectionVM.IsFileAddEnabled = false;
                        this.AttatchedInputSectionVM.IsSubActionEnabled = true;
                        this.AttatchedInputSectionVM.IsFileShowEnabled = true;


                        /// 이전에 저장했던 파일 리스트를 로딩해 줌
                        /// 조회된 화면에서 수정모드로 전환할 때 마다
                        /// 조회된 화면에는 GridView 에 바인딩 되어 있으므로 
                        /// 대체되어야 할 UI 요소가 뭔지 애매해져서 결과적으로 덮어쓰는 식으로 사용해야 할 수 밖에 없음
                        if (RegisterMeterUnitWorkResultItem != null && RegisterMeterUnitWorkResultItem.ImgList.IsNullOrEmpty() == false)
                        {
                            // Leaving edit mode reloads from RegisterMeterUnitWorkResultItem
                            // instead of the save item, pairing entries by position and stopping
                            // at the shorter list, as above.
                            int imgListCount = Math.Min(RegisterMeterUnitWorkResultItem.ImgList.Count(), this.AttatchedInputSectionVM.FileRawDataList.Count());
                            for (int loop = 0; loop < imgListCount; loop++)
                            {
                                FileInfoViewModel tmpFileInfo = this.AttatchedInputSectionVM.FileRawDataList.ElementAt(loop);
                                FileInfoViewModel obtainedFileInfo = RegisterMeterUnitWorkResultItem.ImgList.ElementAt(loop);

                                this.AttatchedInputSectionVM.ReplaceFileItem(obtainedFileInfo, tmpFileInfo);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 텍스트(계량기사진) 영역 - 편집 모드 
        /// </summary>
        public bool IsEditOnMeterUnitPhotoVisible
        {
            get => _isEditOnMeterUnitPhotoVisible;
            set
            {
                if (SetProperty(ref _isEditOnMeterUnitPhotoVisible, value))
                {
                    if (this.AttatchedInputSectionVM != null)
                    {
                        // Sub-actions and file viewing follow this flag directly: both are on
                        // while the view text is shown and off while it is hidden.
                        this.AttatchedInputSectionVM.IsSubActionEnabled = this._isEditOnMeterUnitPhotoVisible;
                        this.AttatchedInputSectionVM.IsFileShowEnabled = this._isEditOnMeterUnitPhotoVisible;
                    }

                    // Hidden view text shows the OK button as "저장", the same as for the other two
                    // sections.
                    if (this._isEditOnMeterUnitPhotoVisible == false)
                    {
                        this.IsOkButtonVisible = true;
                        OkContents = "저장";
                    }
                }
            }
        }

        #endregion ----------[편집모드 관련 프로퍼티 들]----------


        #region ----------[수용가 정보 조회 목록 관련 프로퍼티 들]----------

        public SuyonggaTotalInfoDtoViewModel TargetSuyonggaInfo
        {
            get => _targetSuyonggaInfo;
            set => SetProperty(ref _targetSuyonggaInfo, value);
        }

        public IEnumerable<SuyonggaTotalInfoDtoViewModel> TargetSuyonggaInfoList
        {
            get => _targetSuyonggaInfoList;
            set => SetProperty(ref _targetSuyonggaInfoList, value);
        }

        /// <summary>
        /// 재검색 할 지역 AxpoRndFlatInfo 매핑 수용가 리스트 개수 
        /// </summary>
        public int TargetSuyonggaInfoListCount
        {
            get => _targetSuyonggaInfoListCount;
            set => SetProperty(ref _targetSuyonggaInfoListCount, value);
        }

        #endregion ----------[수용가 정보 조회 목록 관련 프로퍼티 들]----------    

        #region ----------[첨부파일 컨트롤 프로퍼티 들]----------

        // 이하 일반 첨부파일 관련 프로퍼티이다

        public DorleZo.FileItemsViewModel AttatchedInputSectionVM
        {
            get => _attatchedInputSectionVM;
            set => SetProperty(ref _attatchedInputSectionVM, value);
        }

        #endregion


        #region ----------[계량기 정보 관련 프로퍼티 들]----------

        #region ----------[계량기 제원정보 관련 프로퍼티 들]----------

        /// <summary>
        /// 내구연한(년)
        /// </summary>
        public int DefectExpirationYear
        {
            get => _defectExpirationYear;
            set => SetProperty(ref _defectExpirationYear, value);
        }

        /// <summary>
        /// 건물용도 콤보박스 리스트
        /// </summary>
        public ObservableCollection<CommonCodeInfoDtoViewModel> BuildingUseList
        {
            get => _buildingUseList;
            set => SetProperty(ref _buildingUseList, value);
        }

        /// <summary>
        /// 건물용도 콤보박스에서 선택된 항목
        /// </summary>
        public CommonCodeInfoDtoViewModel? BuildingUseSelected
        {
            get => _buildingUseSelected;
            set
            {
                if (SetProperty(ref _buildingUseSelected, value))
                {
                    // Selections made while no save item is attached are kept only on this view
                    // model; this setter does not copy them later.
                    if (this.RegisterMeterUnitWorkResultItemForSave != null)
                    {
                        if (this.RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo == null)
                        {
                            this.RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo = new MeterUnitInstallInfoDtoViewModel(null);
                        }

                        // Both the code and the selected item itself are stored. A null selection
                        // clears both through the ?. access.
                        this.RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.BuildUse = this._buildingUseSelected?.MstCode;
                        this.RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.BuildUseCodeInfo = this._buildingUseSelected;
                    }
                }
            }
        }

        /// <summary>
        /// 업종 콤보박스 리스트
        /// </summary>
        public ObservableCollection<CommonCodeInfoDtoViewModel> BusinessSectorList
        {
            get => _businessSectorList;
            set => SetProperty(ref _businessSectorList, value);
        }

        /// <summary>
        /// 업종 콤보박스에서 선택된 항목
        /// </summary>
        public CommonCodeInfoDtoViewModel? BusinessSectorSelected
        {
            get => _businessSectorSelected;
            set
            {
                if (SetProperty(ref _businessSectorSelected, value))
                {
                    if (this.RegisterMeterUnitWorkResultItemForSave != null)
                    {
                        if (this.RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo == null)
                        {
                            this.RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo = new TempSuyonggaInfoDtoViewModel(null);
                        }

                        // A null selection writes a null BusinessSectorCode rather than leaving
                        // the earlier code in place.
                        this.RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo.BusinessSectorCode = this._businessSectorSelected?.MstCode;
                    }
                }
            }
        }

        /// <summary>
        /// 계량자 담당자 콤보박스 리스트
        /// </summary>
        public ObservableCollection<MeterManInfoDtoViewModel> MeterManList
        {
            get => _meterManList;
            set => SetProperty(ref _meterManList, value);
        }

        /// <summary>
        /// 계량자 담당자 콤보박스에서 선택된 항목
        /// </summary>
        public MeterManInfoDtoViewModel? MeterManSelected
        {
            get => _meterManSelected;
            set
            {
                if (SetProperty(ref _meterManSelected, value))
                {
                    if (this.RegisterMeterUnitWorkResultItemForSave != null)
                    {
                        if (this.RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo == null)
                        {
                            this.RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo = new TempSuyonggaInfoDtoViewModel(null);
                        }

                        // Clearing the selection writes a null MeterManCode.
                        this.RegisterMeterUnitWorkResultItemForSave.TempSuyonggaInfo.MeterManCode = this._meterManSelected?.MeterManCode;
                    }
                }
            }
        }

        /// <summary>
        /// 제조업체 콤보박스 리스트
        /// </summary>
        public ObservableCollection<MeterUnitModelInfoDtoViewModel> ProductionCompanyList
        {
            get => _productionCompanyList;
            set => SetProperty(ref _productionCompanyList, value);
        }

        /// <summary>
        /// 제조업체 콤보박스에서 선택된 항목
        /// </summary>
        public MeterUnitModelInfoDtoViewModel? ProductionCompanySelected
        {
            get => _productionCompanySelected;
            set
            {
                if (SetProperty(ref _productionCompanySelected, value))
                {
                    if (this.RegisterMeterUnitWorkResultItemForSave != null)
                    {
                        if (this.RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo == null)
                        {
                            this.RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo = new MeterUnitInstallInfoDtoViewModel(null);
                        }

                        // Clearing the selection stores the default model id and name.
                        this.RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.NewModelId =
                            this._productionCompanySelected != null ? this._productionCompanySelected.ModelId : default;
                        this.RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.NewModelName =
                            this._productionCompanySelected != null ? this._productionCompanySelected.ModelName : default;
                    }
                }
            }
        }

        /// <summary>
        /// 계량기 종류 콤보박스 리스트
        /// </summary>
        public ObservableCollection<CommonCodeInfoDtoViewModel> MeterUnitTypeList
        {
            get => _meterUnitTypeList;
            set => SetProperty(ref _meterUnitTypeList, value);
        }

        /// <summary>
        /// 계량기 종류 콤보박스에서 선택된 항목
        /// </summary>
        public CommonCodeInfoDtoViewModel? MeterUnitTypeSelected
        {
            get => _meterUnitTypeSelected;
            set
            {
                if (SetProperty(ref _meterUnitTypeSelected, value))
                {
                    if (this.RegisterMeterUnitWorkResultItemForSave != null)
                    {
                        if (this.RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo == null)
                        {
                            this.RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo = new MeterUnitInstallInfoDtoViewModel(null);
                        }

                        // The same code goes to both NewMeterType and WorkMeterType, so they are
                        // equal after each change of selection, and both are null when nothing is
                        // selected.
                        this.RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.NewMeterType =
                            this._meterUnitTypeSelected?.MstCode;
                        this.RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.WorkMeterType =
                            this._meterUnitTypeSelected?.MstCode;
                    }
                }
            }
        }

        /// <summary>
        /// 계량기 구경 콤보박스 리스트
        /// </summary>
        public ObservableCollection<MeterCaliberInfoDtoViewModel> CaliberTypeList
        {
            get => _caliberTypeList;
            set => SetProperty(ref _caliberTypeList, value);
        }

        /// <summary>
        /// 계량기 구경 콤보박스에서 선택된 항목
        /// </summary>
        public MeterCaliberInfoDtoViewModel? SelectedCaliberType
        {
            get => _selectedCaliberType;
            set
            {
                if (SetProperty(ref _selectedCaliberType, value))
                {
                    if (this.RegisterMeterUnitWorkResultItemForSave != null)
                    {
                        if (this.RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo == null)
                        {
                            this.RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo = new MeterUnitInstallInfoDtoViewModel(null);
                        }

                        // No caliber selected stores 0 rather than null.
                        this.RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.NewMeterGuNo =
                            this._selectedCaliberType?.MeterCaliberNumber ?? 0;
                    }
                }
            }
        }

        #endregion ----------[계량기 제원정보 관련 프로퍼티 들]----------

        #region ----------[계량기작업결과 정보 관련 프로퍼티 들]----------

        /// <summary>
        /// 작업결과 콤보박스 리스트
        /// </summary>
        public ObservableCollection<MngRst> MeterUnitWorkResultList
        {
            get => _meterUnitWorkResultList;
            set => SetProperty(ref _meterUnitWorkResultList, value);
        }

        /// <summary>
        /// 작업결과 콤보박스에서 선택된 항목
        /// </summary>
        public MngRst MeterUnitWorkResultSelected
        {
            get => _meterUnitWorkResultSelected;
            set
            {
                if (SetProperty(ref _meterUnitWorkResultSelected, value))
                {
                    if (this.RegisterMeterUnitWorkResultItemForSave != null)
                    {
                        if (this.RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo == null)
                        {
                            this.RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo = new MeterUnitInstallInfoDtoViewModel(null);
                        }

                        // The selected MngRst is stored as is, with no conversion or null
                        // fallback.
                        this.RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.MngRst =
                            this._meterUnitWorkResultSelected;
                    }
                }
            }
        }

        /// <summary>
        /// 작업자 콤보박스 리스트
        /// </summary>
        public ObservableCollection<UserItemInfo> MeterUnitWorkerList
        {
            // SelectedCompanyId clears and refills whatever collection this property holds at that
            // moment, so it must not be null when a company id is assigned.
            get => _meterUnitWorkerList;
            set => SetProperty(ref _meterUnitWorkerList, value);
        }

        #endregion ----------[계량기작업결과 정보 관련 프로퍼티 들]----------    

        #endregion ----------[계량기 정보 관련 프로퍼티 들]----------

    }
}
