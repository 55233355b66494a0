/*
 * Keeps the state of a query filter panel: the per-site number formats, the abnormal-sign choice
 * and text, the latitude and longitude range, the selected project and worker, the selected
 * companies and the selected communication types. Most selection setters follow one chain: store
 * the value, derive an IsDirtyBy… flag, then have that flag's setter call UpdateFilterItemStatus
 * with a column title as its key, unless IsDirtyUpdateImplicitly is set. The company and
 * communication-type selections also rebuild a display string, a tooltip list and a count from the
 * items whose IsSelected is set. Choosing a company also refills the remote-unit worker and
 * remark-type lists from their Source collections and reselects their first entries.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace NorveVio
{
    public partial class QueryFilterBaseDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// 관리번호 및 고객번호 형태변경에 사용
        /// 대전-60, 대구-10, 광주-20,부산-70,울산-40,인천-50,전남-120,원주-130,제주-900
        /// 창원-901, 전주-920
        /// </summary>
        public ServerCode CustomerSite
        {
            get
            {
                return _customerSite;
            }
            set
            {
                // The switch runs only when SetProperty reports a change, so assigning the same
                // site again does not reapply the titles and formats.
                if (SetProperty(ref _customerSite, value))
                {
                    // Only the first group and the default set IsDivisionVisible, the customer
                    // number title and the customer number format. Only those two and the two
                    // groups that assign false touch IsLegalDistrictEnabled. Every other case
                    // leaves those values as the previous site set them.
                    switch (_customerSite)
                    {
                        // These two codes set exactly the same values as the default branch.
                        case ServerCode.인천:   //대구
                        case ServerCode.인천_외부:  //대구 SSD
                            IsDivisionVisible = true;
                            IsLegalDistrictEnabled = true;
                            SuyonggaCustomerNumberTitle = Res.common_CustomerNumber;
                            SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                            SuyonggaCustomerNumberFormat = "AAA-AAAAAA";
                            SuyonggaManagementNumberFormat = "AA-AAAAA-AAA-AAA-AAAA-AA-A";
                            break;
                        // IsLegalDistrictEnabled is switched off here and for ServerCode.시연; no
                        // other case sets it to false.
                        case ServerCode.부천:   //광주
                        case ServerCode.부천_외부:  //광주에스
                        case ServerCode.부천_운영:  //광주에스
                            IsLegalDistrictEnabled = false;
                            SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                            SuyonggaManagementNumberFormat = "AA-AAAA-AAA-AAA-AAAA-AA-A";
                            break;
                        case ServerCode.시흥:   //부산
                        case ServerCode.시흥_외부:  //부산
                            SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                            SuyonggaManagementNumberFormat = "AAA-AAA-AAAA-AA";
                            break;
                        case ServerCode.고양:   //인천
                        case ServerCode.고양_외부:  //인천
                        case ServerCode.고양_DMZ:  //인천
                            SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                            SuyonggaManagementNumberFormat = "AA-AA-AAA-AAAAAA";
                            break;
                        case ServerCode.구리:   //대전
                        case ServerCode.구리_외부:  //대전
                        case ServerCode.구리_DMZ:  //대전
                            SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                            SuyonggaManagementNumberFormat = "AA-AAA-AAAA-AAAA";
                            break;
                        case ServerCode.충주:   //전남
                        case ServerCode.충주_외부:  //전남
                            SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                            SuyonggaManagementNumberFormat = "AA-A-AAAAA-AAAAA";
                            break;
                        case ServerCode.담양:   //울산
                        case ServerCode.담양_외부:  //울산
                            SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                            SuyonggaManagementNumberFormat = "AAA-AAA-AAAA-AAAA-A";
                            break;
                        case ServerCode.안성:   //원주
                        case ServerCode.안성_외부:  //원주
                            SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                            SuyonggaManagementNumberFormat = "AA-AAA-AAAA-AAAA";
                            break;
                        case ServerCode.시연:   //창원
                            IsLegalDistrictEnabled = false;
                            SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                            SuyonggaManagementNumberFormat = "AA-AAAA-AAA-AAA-AAAA-AA-A";
                            break;
                        case ServerCode.개발서버:   //전주
                        case ServerCode.포팅서버:  //전주
                            SuyonggaManagementNumberTitle = Res.common_ManagementNumber;
                            SuyonggaManagementNumberFormat = "AA-AA-AAA-AAAAAA";
                            break;
                        // Codes not listed fall back to the full set of values, the same as the
                        // first group.
                        default:
                            IsDivisionVisible = true;
                            IsLegalDistrictEnabled = true;
                            SuyonggaCustomerNumberTitle = Res.common_CustomerNumber;
                            SuyonggaManagementNumberTitle = Res.common_SuyonggaNumber;
                            SuyonggaCustomerNumberFormat = "AAA-AAAAAA";
                            SuyonggaManagementNumberFormat = "AA-AAAAA-AAA-AAA-AAAA-AA-A";
                            break;

                    }
                }
            }
        }

        public string CustomerSiteName
        {
            get
            {
                return _customerSiteName;
            }
            set
            {
                SetProperty(ref _customerSiteName, value);
            }
        }

        /// <summary>
        /// This title is the key that UpdateFilterItemStatus receives for the selected abnormal
        /// sign. The free-text content uses the same title with a suffix, so the two are reported
        /// as separate filter items.
        /// </summary>
        public string AbnormalSignTitle
        {
            get
            {
                return _abnormalSignTitle;
            }
            set
            {
                SetProperty(ref _abnormalSignTitle, value);
            }
        }

        /// <summary>
        /// 특이사항 종류 목록
        /// </summary>
        public ObservableCollection<AbnormalUsedType> AbnormalSignList
        {
            get
            {
                return _abnormalSignList;
            }
            set
            {
                SetProperty(ref _abnormalSignList, value);
            }
        }

        /// <summary>
        /// 선택된 특이사항 종류
        /// </summary>
        public AbnormalUsedType SelectedAbnormalSign
        {
            get
            {
                return _selectedAbnormalSign;
            }
            set
            {
                // Both follow-up steps run only on a real change of selection.
                if (SetProperty(ref _selectedAbnormalSign, value))
                {
                    // Any choice other than WRITE clears the free text. The AbnormalSignContent
                    // setter then sets the content dirty flag to false whenever the text was
                    // non-empty. Example: going from WRITE with "abc" to another type reports the
                    // content item as clean first, and only then reports the sign item as dirty.
                    if (_selectedAbnormalSign != AbnormalUsedType.WRITE)
                    {
                        AbnormalSignContent = "";
                    }

                    // NONE and WRITE both count as not dirty for the sign itself. With WRITE, the
                    // dirty state comes only from the typed content.
                    if (_selectedAbnormalSign != AbnormalUsedType.NONE && _selectedAbnormalSign != AbnormalUsedType.WRITE)
                    {
                        IsDirtyBySelectedAbnormalSign = true;
                    }
                    else
                    {
                        IsDirtyBySelectedAbnormalSign = false;
                    }
                }
            }
        }

        /// <summary>
        /// 선택된 특이사항 종류 완료여부
        /// </summary>
        public bool IsDirtyBySelectedAbnormalSign
        {
            get
            {
                return _isDirtyBySelectedAbnormalSign;
            }
            set
            {
                // Reporting happens only when the flag actually flips, so repeated assignments of
                // the same value do not call UpdateFilterItemStatus again.
                if (SetProperty(ref _isDirtyBySelectedAbnormalSign, value))
                {
                    bool isDirty = false;
                    if (_isDirtyBySelectedAbnormalSign)
                    {
                        isDirty = true;
                    }
                    else
                    {
                        isDirty = false;
                    }
                    // While IsDirtyUpdateImplicitly is true, the flag is still stored but the
                    // filter item status is not updated.
                    if (!IsDirtyUpdateImplicitly)
                        UpdateFilterItemStatus(isDirty, AbnormalSignTitle);
                }
            }
        }

        /// <summary>
        /// 특이사항 내용 
        /// </summary>
        public string AbnormalSignContent
        {
            get
            {
                return _abnormalSignContent;
            }
            set
            {
                if (SetProperty(ref _abnormalSignContent, value))
                {
                    // Whitespace-only text counts as empty, so "   " leaves the content item
                    // clean.
                    if (string.IsNullOrWhiteSpace(_abnormalSignContent))
                    {
                        IsDirtyByAbnormalSignContenter = false;
                    }
                    else
                    {
                        IsDirtyByAbnormalSignContenter = true;
                    }
                }
            }
        }

        /// <summary>
        /// 특이사항 내용 완료여부
        /// </summary>
        public bool IsDirtyByAbnormalSignContenter
        {
            get
            {
                return _isDirtyByAbnormalSignContenter;
            }
            set
            {
                if (SetProperty(ref _isDirtyByAbnormalSignContenter, value))
                {
                    bool isDirty = false;
                    if (_isDirtyByAbnormalSignContenter)
                    {
                        isDirty = true;
                    }
                    else
                    {
                        isDirty = false;
                    }
                    // The key is AbnormalSignTitle with a fixed suffix, which keeps this status
                    // apart from the one reported by IsDirtyBySelectedAbnormalSign.
                    if (!IsDirtyUpdateImplicitly)
                        UpdateFilterItemStatus(isDirty, AbnormalSignTitle + "직접입력");
                }
            }
        }

        public string LatTitle
        {
            get
            {
                return _latTitle;
            }
            set
            {
                SetProperty(ref _latTitle, value);
            }
        }

        public string LonTitle
        {
            get
            {
                return _lonTitle;
            }
            set
            {
                SetProperty(ref _lonTitle, value);
            }
        }

        /// <summary>
        /// 위도 시작점
        /// </summary>
        public double LatStart
        {
            get
            {
                return _latStart;
            }
            set
            {
                // The value is stored as given; none of the four coordinate setters checks a range
                // or compares a start with its end.
                SetProperty(ref _latStart, value);
            }
        }

        /// <summary>
        /// 위도 종료점
        /// </summary>
        public double LatEnd
        {
            get
            {
                return _latEnd;
            }
            set
            {
                SetProperty(ref _latEnd, value);
            }
        }

        /// <summary>
        /// 경도 시작점
        /// </summary>
        public double LonStart
        {
            get
            {
                return _lonStart;
            }
            set
            {
                SetProperty(ref _lonStart, value);
            }
        }

        /// <summary>
        /// 경도 종료점
        /// </summary>
        public double LonEnd
        {
            get
            {
                return _lonEnd;
            }
            set
            {
                SetProperty(ref _lonEnd, value);
            }
        }

        /// <summary>
        /// 선택된 프로젝트의 Id
        /// </summary>
        public int ProjectId
        {
            get
            {
                return _projectId;
            }
            set
            {
                SetProperty(ref _projectId, value);
            }
        }

        /// <summary>
        /// 프로젝트/회사 연결 테이블의 Id
        /// </summary>
        public int ProjectCompanyMapId
        {
            get
            {
                return _projectCompanyMapId;
            }
            set
            {
                SetProperty(ref _projectCompanyMapId, value);
            }
        }

        /// <summary>
        /// 선택된 프로젝트 명
        /// </summary>
        public string ProjectName
        {
            get
            {
                return _projectName;
            }
            set
            {
                SetProperty(ref _projectName, value);
            }
        }

        /// <summary>
        /// 선택된 프로젝트 유형
        /// </summary>
        public ProjectType ProjectType
        {
            get
            {
                return _projectType;
            }
            set
            {
                SetProperty(ref _projectType, value);
            }
        }

        /// <summary>
        /// 선택된 프로젝트의 진행상태
        /// </summary>
        public ProgressStatus ProgressStatus
        {
            get
            {
                return _progressStatus;
            }
            set
            {
                SetProperty(ref _progressStatus, value);
            }
        }

        /// <summary>
        /// 선택된 프로젝트의 담당자
        /// </summary>
        public PersonInChargeViewModel ProjectManager
        {
            get
            {
                return _projectManager;
            }
            set
            {
                SetProperty(ref _projectManager, value);
            }
        }

        public string WorkerTitle
        {
            get
            {
                return _workerTitle;
            }
            set
            {
                SetProperty(ref _workerTitle, value);
            }
        }

        /// <summary>
        /// 선탠된 프로젝트의 작업자 이름
        /// </summary>
        public string Worker
        {
            get
            {
                return _worker;
            }
            set
            {
                // Whitespace-only or null names clear IsDirtyByWorker; any other text sets it.
                if (SetProperty(ref _worker, value))
                {
                    if (string.IsNullOrWhiteSpace(_worker))
                    {
                        IsDirtyByWorker = false;
                    }
                    else
                    {
                        IsDirtyByWorker = true;
                    }
                }
            }
        }

        /// <summary>
        /// 선택된 프로젝트의 작업자 완료여부
        /// </summary>
        public bool IsDirtyByWorker
        {
            get
            {
                return _isDirtyByWorker;
            }
            set
            {
                // Unlike the other dirty flags in this class, this one only raises a change
                // notification and never calls UpdateFilterItemStatus.
                SetProperty(ref _isDirtyByWorker, value);
            }
        }

        /// <summary>
        /// 선택된 프로젝트의 회사 명
        /// PurposeType : As인경우 원격검침도 AS구분;
        /// </summary>
        public string CompanyTitle
        {
            get
            {
                return _companyTitle;
            }
            set
            {
                SetProperty(ref _companyTitle, value);
            }
        }

        /// <summary>
        /// 회사 목록
        /// </summary>
        public ObservableCollection<TreeViewItemByProjectCompanyInfoViewModel> CompanyList
        {
            get
            {
                return _companyList;
            }
            set
            {
                SetProperty(ref _companyList, value);
            }
        }

        /// <summary>
        /// 목록에서 선택된 회사 정보
        /// </summary>
        public TreeViewItemByProjectCompanyInfoViewModel SelectedCompany
        {
            get
            {
                return _selectedCompany;
            }
            set
            {
                // On a change, both dependent lists are first reset to a single "-----"
                // placeholder. They are then refilled depending on the kind of company chosen,
                // their first entries are reselected, and the company summary is rebuilt.
                if (SetProperty(ref _selectedCompany, value))
                {
                    // The placeholder worker has no payload, so it is kept at the head of
                    // RemoteUnitWorkerList, ahead of any matching workers.
                    var emptyRemoteUnitWorker = new TreeViewItemByUserInfoViewModel(null, null,
                        "-----", false, false, true, false, null);
                    RemoteUnitWorkerList.Clear();
                    RemoteUnitWorkerList.Add(emptyRemoteUnitWorker);

                    // The placeholder remark type is flagged IsDummy with MstIndex NONE, so it can
                    // be told apart from real codes taken from the source list.
                    var emptyRemoteUnitRemarkType = new CommonCodeInfoDtoViewModel(null)
                    {
                        MstType = MstType.직접입력,
                        MstIndex = CommonIndex.NONE,
                        MstName = "-----",
                        MstDisplayName = "-----",
                        IsDummy = true
                    };
                    RemoteUnitRemarkTypeList.Clear();
                    RemoteUnitRemarkTypeList.Add(emptyRemoteUnitRemarkType);

                    if (_selectedCompany != null)
                    {
                        // Choosing the dummy entry unchecks every company. The summary below then
                        // finds no selected items and keeps the dirty flag false.
                        if (_selectedCompany.IsDummy)
                        {
                            CompanyList.ForEach(i => { i.IsSelected = false; });
                            IsDirtyBySelectedCompany = false;
                        }
                        else if (!_selectedCompany.IsSelectAllDummy)
                        {
                            // Workers are matched when their Payload.CompanyID equals the chosen
                            // company's Payload.BuildCompanyId. A select-all dummy skips this
                            // block, so both lists keep only their placeholders.
                            var items = RemoteUnitWorkerListSource.Where(i => i.Payload.CompanyID == _selectedCompany.Payload.BuildCompanyId).ToList();

                            if (!items.IsNullOrEmpty() && !items.IsNullOrEmpty())
                            {
                                RemoteUnitWorkerList.AddRange(items);
                            }

                            // The remark list is reset to the placeholder before the source items
                            // are appended, so it never holds the same source codes twice.
                            RemoteUnitRemarkTypeList.Clear();
                            RemoteUnitRemarkTypeList.Add(emptyRemoteUnitRemarkType);
                            if (!RemoteUnitRemarkTypeListSource.IsNullOrEmpty())
                            {
                                RemoteUnitRemarkTypeList.AddRange(RemoteUnitRemarkTypeListSource);
                            }
                        }

                    }
                    else
                    {
                        IsDirtyBySelectedCompany = false;
                    }

                    // With the lists rebuilt, the first entry is selected, which is the
                    // placeholder item added above.
                    SelectedRemoteUnitWorker = RemoteUnitWorkerList.FirstOrDefault();
                    SelectedRemoteUnitRemarkType = RemoteUnitRemarkTypeList.FirstOrDefault();

                    // The tooltip list is cleared and refilled on each change so it always mirrors
                    // the current IsSelected state.
                    SelectedCompanyListDisplayNameList.Clear();
                    if (SelectedCompanyList != null)
                    {
                        var companyList = SelectedCompanyList.Where(i => i != null)
                                                       .Select(i => i.AggregatedCompanyName);

                        // The title goes first, then one AggregatedCompanyName per selected
                        // company. Example: with companies A and B checked, the list becomes
                        // [CompanyTitle, A, B] and the count becomes 2.
                        SelectedCompanyListDisplayNameList.Add(CompanyTitle);
                        SelectedCompanyListDisplayNameList.AddRange(companyList);


                        SelectedCompanyListDisplayName = companyList.AggregatedPrint();
                        // Null payloads are left out of both the names and the count.
                        SelectedCompanyListCount = SelectedCompanyList.Where(i => i != null).Count();

                        if (!SelectedCompanyList.IsNullOrEmpty())
                        {
                            IsDirtyBySelectedCompany = true;
                        }
                        else
                        {
                            IsDirtyBySelectedCompany = false;
                        }
                    }
                    else
                    {
                        SelectedCompanyListDisplayName = null;
                        SelectedCompanyListCount = 0;

                        IsDirtyBySelectedCompany = false;
                    }
                }
            }
        }

        /// <summary>
        /// 선택된 회사 목록
        /// </summary>
        public IEnumerable<ProjectCompanyInfoDtoViewModel> SelectedCompanyList
        {
            get
            {
                if (SelectedTargetProject == null || SelectedTargetProject.IsDummy)
                {
                    if (AsCompanyRole)
                    {
                        // In each of the four branches, the result is the Payload of every
                        // CompanyList item with IsSelected set, copied into a new list. Each read
                        // therefore gives a fresh snapshot.
                        return CompanyList.Where(i => i.IsSelected).Select(i => i.Payload).ToList();
                    }
                    else
                    {
                        return CompanyList.Where(i => i.IsSelected).Select(i => i.Payload).ToList();
                    }
                }
                else
                {
                    if (AsCompanyRole)
                    {
                        return CompanyList.Where(i => i.IsSelected).Select(i => i.Payload).ToList();
                    }
                    else
                    {
                        return CompanyList.Where(i => i.IsSelected).Select(i => i.Payload).ToList();
                    }
                }
            }
        }

        /// <summary>
        /// 선택된 회사 목록 완료여부
        /// </summary>
        public bool IsDirtyBySelectedCompany
        {
            get
            {
                return _isDirtyBySelectedCompany;
            }
            set
            {
                // Besides reporting the status, the flag sets IsDirtyBySelectedCompanyDisplayName
                // to the company column title when dirty and to null when clean.
                if (SetProperty(ref _isDirtyBySelectedCompany, value))
                {
                    bool isDirty = false;
                    if (_isDirtyBySelectedCompany)
                    {
                        IsDirtyBySelectedCompanyDisplayName = CompanyTitle;
                        isDirty = true;
                    }
                    else
                    {
                        IsDirtyBySelectedCompanyDisplayName = null;
                        isDirty = false;
                    }

                    if (!IsDirtyUpdateImplicitly)
                        UpdateFilterItemStatus(isDirty, CompanyTitle);
                }
            }
        }


        public string IsDirtyBySelectedCompanyDisplayName
        {
            get
            {
                return _isDirtyBySelectedCompanyDisplayName;
            }
            set
            {
                SetProperty(ref _isDirtyBySelectedCompanyDisplayName, value);
            }
        }

        /// <summary>
        /// 선택된 목록중 표시할 제목
        /// 표시 우선순위 : 제목 + (선택된 항목 명(첫번째 + ',' + 항목)
        /// </summary>
        public string SelectedCompanyListDisplayName
        {
            get
            {
                return _selectedCompanyListDisplayName;
            }
            set
            {
                SetProperty(ref _selectedCompanyListDisplayName, value);
            }
        }

        /// <summary>
        /// 툴팁으로 표시할 제목 목록
        /// </summary>
        public List<string> SelectedCompanyListDisplayNameList
        {
            get
            {
                return _selectedCompanyListDisplayNameList;
            }
            set
            {
                SetProperty(ref _selectedCompanyListDisplayNameList, value);
            }
        }

        public int SelectedCompanyListCount
        {
            get
            {
                return _selectedCompanyListCount;
            }
            set
            {
                SetProperty(ref _selectedCompanyListCount, value);
            }
        }

        /// <summary>
        /// CheckBox가 선택되어 DisplayName을 수정해 주어야 되는지 여부
        /// </summary>
        public bool IsDirtyUpdateBySelectedCompany
        {
            get
            {
                return _isDirtyUpdateBySelectedCompany;
            }
            set
            {
                // The work runs only when the flag changes to true. Setting true a second time,
                // without setting false in between, does not recompute the summary.
                if (SetProperty(ref _isDirtyUpdateBySelectedCompany, value))
                {
                    if (_isDirtyUpdateBySelectedCompany)
                    {
                        if (!CompanyList.IsNullOrEmpty())
                        {
                            // CompanyList는 항상 하나의 항목만 Selected 되어 있음
                            var firstSelectedItem = CompanyList.Where(i => i.IsSelected).FirstOrDefault();
                            if (firstSelectedItem != null)
                            {
                                // Assigning the first checked company reuses the SelectedCompany
                                // setter, which rebuilds the worker and remark lists only if this
                                // is a different company.
                                SelectedCompany = firstSelectedItem;
                            }
                        }

                        // The summary is recomputed here even when SelectedCompany did not change,
                        // because the checkbox states may have changed without a new selection.
                        SelectedCompanyListDisplayNameList.Clear();
                        if (SelectedCompanyList != null)
                        {
                            var companyList = SelectedCompanyList.Where(i => i != null)
                                                                 .Select(i => i.AggregatedCompanyName);

                            SelectedCompanyListDisplayNameList.Add(CompanyTitle);
                            SelectedCompanyListDisplayNameList.AddRange(companyList);

                            SelectedCompanyListDisplayName = companyList.AggregatedPrint();
                            SelectedCompanyListCount = SelectedCompanyList.Where(i => i != null).Count();

                            if (!SelectedCompanyList.IsNullOrEmpty())
                            {
                                IsDirtyBySelectedCompany = true;
                            }
                            else
                            {
                                IsDirtyBySelectedCompany = false;
                            }
                        }
                        else
                        {
                            SelectedCompanyListDisplayName = null;
                            SelectedCompanyListCount = 0;

                            IsDirtyBySelectedCompany = false;
                        }
                    }
                }
            }
        }

        public IEnumerable<int> SelectedCompanyProjectCompanyMapIdList
        {
            get
            {
                // The deferred query is rebuilt and stored on each read. Enumerating it calls
                // SelectedCompanyList again, so the IDs reflect the IsSelected state at
                // enumeration time.
                _selectedCompanyProjectCompanyMapIdList = SelectedCompanyList.Where(i => i != null).Select(i => i.ProjectCompanyMapId);
                return _selectedCompanyProjectCompanyMapIdList;
            }
        }

        /// <summary>
        /// 제어기 담당 회사의 아이디
        /// (회사 목록)
        /// </summary>
        public int CompanyId
        {
            get
            {
                return _companyId;
            }
            set
            {
                SetProperty(ref _companyId, value);
            }
        }

        /// <summary>
        /// 제어기 담당 회사의 이름
        /// (회사 목록)
        /// </summary>
        public string CompanyName
        {
            get
            {
                return _companyName;
            }
            set
            {
                SetProperty(ref _companyName, value);
            }
        }

        /// <summary>
        /// 제어기 생산업체/시공사 아이디
        /// (로그인정보)
        /// </summary>
        public int BuildCompanyId
        {
            get
            {
                return _buildCompanyId;
            }
            set
            {
                SetProperty(ref _buildCompanyId, value);
            }
        }

        /// <summary>
        /// 제어기 Manufacturer아이디
        /// (로그인정보)
        /// </summary>
        public int ManufacturerCompanyId
        {
            get
            {
                return _manufacturerCompanyId;
            }
            set
            {
                SetProperty(ref _manufacturerCompanyId, value);
            }
        }

        /// <summary>
        ///  통신방식 컬럼명
        /// </summary>
        public string CommTypeTitle
        {
            get
            {
                return _commTypeTitle;
            }
            set
            {
                SetProperty(ref _commTypeTitle, value);
            }
        }

        /// <summary>
        /// 통신방식 목록
        /// </summary>
        public ObservableCollection<TreeViewItemByIspCommTypeInfoViewModel> IspCommTypeList
        {
            get
            {
                return _ispCommTypeList;
            }
            set
            {
                SetProperty(ref _ispCommTypeList, value);
            }
        }

        /// <summary>
        /// 선택된 통신방식 목록
        /// </summary>
        public TreeViewItemByIspCommTypeInfoViewModel SelectedIspCommType
        {
            get
            {
                return _selectedIspCommType;
            }
            set
            {
                // Choosing the dummy entry unchecks all communication types, as the dummy company
                // does for companies.
                if (SetProperty(ref _selectedIspCommType, value))
                {
                    if (_selectedIspCommType != null)
                    {
                        if (_selectedIspCommType.IsDummy)
                        {
                            IspCommTypeList.ForEach(i => { i.IsSelected = false; });
                            IsDirtyBySelectedIspCommType = false;
                        }
                    }
                }

                // Unlike the company summary, this rebuild sits outside the change check, so it
                // runs on every assignment, including re-assigning the same item after a checkbox
                // was toggled.
                SelectedIspCommTypeListDisplayNameList.Clear();
                if (SelectedIspCommTypeList != null)
                {
                    // Display names come from each IspCommType's display attribute. The tooltip
                    // list is the column title followed by these names, and the count is the
                    // number of checked items.
                    var ispCommTypeList = SelectedIspCommTypeList.Select(i => i.GetDisplayAttributeInfo(DisplayAttrType.NAME));

                    SelectedIspCommTypeListDisplayNameList.Add(CommTypeTitle);
                    SelectedIspCommTypeListDisplayNameList.AddRange(ispCommTypeList);


                    SelectedIspCommTypeListDisplayName = ispCommTypeList.AggregatedPrint();
                    SelectedIspCommTypeListCount = SelectedIspCommTypeList.Count();

                    if (!SelectedIspCommTypeList.IsNullOrEmpty())
                    {
                        IsDirtyBySelectedIspCommType = true;
                    }
                    else
                    {
                        IsDirtyBySelectedIspCommType = false;
                    }
                }
                else
                {
                    SelectedIspCommTypeListDisplayName = null;
                    SelectedIspCommTypeListCount = 0;

                    IsDirtyBySelectedIspCommType = false;
                }
            }
        }

        /// <summary>
        /// 선택된 통신방식 목록
        /// </summary>
        public IEnumerable<IspCommType> SelectedIspCommTypeList
        {
            get
            {
                // This is a deferred query, so every enumeration (names, count, emptiness test)
                // reads the current IsSelected values again.
                return IspCommTypeList.Where(i => i.IsSelected).Select(i => i.Payload.IspCommType);
            }
        }

        /// <summary>
        /// 선택된 통신방식 목록 완료여부
        /// </summary>
        public bool IsDirtyBySelectedIspCommType
        {
            get
            {
                return _isDirtyBySelectedIspCommType;
            }
            set
            {
                // The display name becomes CommTypeTitle when dirty and null when clean, and the
                // status is reported under that title unless IsDirtyUpdateImplicitly is set.
                if (SetProperty(ref _isDirtyBySelectedIspCommType, value))
                {
                    bool isDirty = false;
                    if (_isDirtyBySelectedIspCommType)
                    {
                        IsDirtyBySelectedIspCommTypeDisplayName = CommTypeTitle;
                        isDirty = true;
                    }
                    else
                    {
                        IsDirtyBySelectedIspCommTypeDisplayName = null;
                        isDirty = false;
                    }
                    if (!IsDirtyUpdateImplicitly)
                        UpdateFilterItemStatus(isDirty, CommTypeTitle);
                }
            }
        }

        public string IsDirtyBySelectedIspCommTypeDisplayName
        {
            get
            {
                return _isDirtyBySelectedIspCommTypeDisplayName;
            }
            set
            {
                SetProperty(ref _isDirtyBySelectedIspCommTypeDisplayName, value);
            }
        }

    }
}
