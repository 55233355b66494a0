using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.Annotations;
using BelraRia;
using FensaTia;
using LanvoRix;
using ObvoTo;
using AlraVio;
using DorleZo;
using FenteTro;
using Grpc.Core;
using NorveVio;
using Google.Protobuf.WellKnownTypes;
using EldaVio;
using MelvaNex;

namespace NorveVio
{
	/// <summary>
	/// 현장정보 등록 다이얼로그에서 사용되는 뷰모델
	/// </summary>
	public partial class ReRegistSiteInfoViewModel : DialogViewModel
	{

		#region Suyongga Basic Info

		// _meterUnitNumber: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 계량기 번호
		/// </summary>
		public string MeterUnitNumber
		{
			get => _meterUnitNumber;
			set
			{
				SetProperty(ref _meterUnitNumber, value);
				// 계량기 번호 변경 시 동기화 작업(대문자) 수행
				if (!string.IsNullOrWhiteSpace(_meterUnitNumber))
				{
					MeterUnitNumberAsRawNumber = _meterUnitNumber;
				}
				else
				{
					MeterUnitNumberAsRawNumber = "";

				}
			}
		}

		// _meterUnitNumberAsRawNumber: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 계량기 번호(Row Number) - 대문자로 보여져야 함
		/// </summary>
		public string MeterUnitNumberAsRawNumber
		{
			get => _meterUnitNumberAsRawNumber;
			set => SetProperty(ref _meterUnitNumberAsRawNumber, value);
		}

		// _meterUnitTypeTitle: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 계량기 종류 타이틀
		/// </summary>
		public string MeterUnitTypeTitle
		{
			get => _meterUnitTypeTitle;
			set => SetProperty(ref _meterUnitTypeTitle, value);
		}

		// _meterCategoryTitle: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 계량 대상 카테고리 타이틀
		/// </summary>
		public string MeterCategoryTitle
		{
			get => _meterCategoryTitle;
			set => SetProperty(ref _meterCategoryTitle, value);
		}

		// _faucetStatusTitle: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 수전 상태 타이틀
		/// 구분-수전정보에 따른 파싱 내용(전구계량은 고객정보 사용)
		/// 계량기 구분이 수용가Y 세대Y인 경우에는 수전전/수전상태 값에 따라 수전중/폐업/방문불가/해지 중 한개로 표시
		/// 계량기 구분이 수용가Y 세대N 인 경우에는 수전상태를 표시하지 않고 '-'로 표시
		/// </summary>
		public string FaucetStatusTitle
		{
			get => _faucetStatusTitle;
			set => SetProperty(ref _faucetStatusTitle, value);
		}

		// _selectedProjectId: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 사업 식별자(설치 현장으로 선택한 아이템(수용가-사업소) 만)
		/// </summary>
		public int SelectedProjectId
		{
			get => _selectedProjectId;
			set => SetProperty(ref _selectedProjectId, value);
		}

		// _selectedCompanyId: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 회사 식별자(설치 현장으로 선택한 아이템(수용가) 만)
		/// </summary>
		public int SelectedCompanyId
		{
			get => _selectedCompanyId;
			set
			{
				SetProperty(ref _selectedCompanyId, value);
				// 작업자 & 작업자에 대한 내용별 초기화
				MeterUnitWorkerList.Clear();
				UserItemInfo dummyItem = new()
				{
					UserName = "-----",
					UserID = null,
					IsDummy = true
				};
				MeterUnitWorkerList.Add(dummyItem);
				// COPY ITEM
				if (_selectedCompanyId > 0 && UserInfoListDictByCompany.TryGetValue(_selectedCompanyId, out var userList))
				{
					MeterUnitWorkerList.AddRange(userList);
				}

				MeterUnitWorkerSelected = MeterUnitWorkerList.FirstOrDefault();

			}
		}

		// _selectedProjectCompanyMapId: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 사업-회사 관계 식별자(참조)
		/// </summary>
		public int SelectedProjectCompanyMapId
		{
			get => _selectedProjectCompanyMapId;
			set => SetProperty(ref _selectedProjectCompanyMapId, value);
		}

		// _targetProjectList: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 대상 사업 아이템 목록
		/// </summary>
		public ObservableCollection<TreeViewItemByProjectInfoViewModel> TargetProjectList
		{
			get => _targetProjectList;
			set => SetProperty(ref _targetProjectList, value);
		}

		// _selectedTargetProject: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 대상 프로젝트
		/// </summary>
		public TreeViewItemByProjectInfoViewModel SelectedTargetProject
		{
			get => _selectedTargetProject;
			set
			{
				if (SetProperty(ref _selectedTargetProject, value) == true)
				{
					if (_selectedTargetProject != null)
					{
						// 유지보수와 같이 전체 사업 & 전체 사업에 해당하는 회사 목록일 경우(실제 선택이 없을 경우)
						if (_selectedTargetProject.IsDummy == true || _selectedTargetProject.IsSelectAllDummy == true)
						{
							SelectedProjectId = 0;

							CompanyList = _selectedTargetProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>().ToList();
							_ = UserInfo.AsCompanyRole;

							if (CompanyList.IsNullOrEmpty())
							{
								SelectedProjectCompanyMapId = 0;
								SelectedCompany = null;
								return;
							}

							// 기본적으로 목록의 첫번째 아이템으로 설정
							var item = CompanyList.FirstOrDefault();
							SelectedProjectCompanyMapId = item?.Payload?.ProjectCompanyMapId ?? 0;
							SelectedCompany = item;
						}
						// 일반 사업 & 사업에 해당하는 회사 목록일 경우
						else
						{
							SelectedProjectId = _selectedTargetProject.Payload.ProjectId;

							CompanyList = _selectedTargetProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>().ToList();
							_ = UserInfo.AsCompanyRole;

							if (CompanyList.IsNullOrEmpty())
							{
								SelectedProjectCompanyMapId = 0;
								SelectedCompany = null;
								return;
							}

							var item = CompanyList.FirstOrDefault();
							SelectedProjectCompanyMapId = item?.Payload?.ProjectCompanyMapId ?? 0;
							SelectedCompany = item;
						}

					}
					else
					{
						SelectedProjectId = 0;
						CompanyList = null;
						SelectedCompany = null;
					}
				}

			}
		}

		// _companyList: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 회사 목록
		/// 기준: 대상 사업 아이템 목록에서 선택된 사업(유지관리 경우 전체 사업 - 더미 아이템 가능)
		/// </summary>
		public IEnumerable<TreeViewItemByProjectCompanyInfoViewModel> CompanyList
		{
			get => _companyList;
			set => SetProperty(ref _companyList, value);
		}

		// _selectedCompany: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 선택된 회사
		/// </summary>
		public TreeViewItemByProjectCompanyInfoViewModel SelectedCompany
		{
			get => _selectedCompany;
			set
			{
				if (SetProperty(ref _selectedCompany, value) == true)
				{
					if (_selectedCompany != null && _selectedCompany.Payload != null)
					{
						SelectedCompanyId = _selectedCompany.Payload.CompanyId;
					}
					else
					{
						SelectedCompanyId = 0;
					}
				}

			}
		}

		// _mngType: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 관리 유형
		/// 이행 or 유지보수
		/// </summary>
		public MngType MngType
		{
			get => _mngType;
			set => SetProperty(ref _mngType, value);
		}

		// _grantStatus: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 승인 상태
		/// </summary>
		public ApprovalStatus GrantStatus
		{
			get => _grantStatus;
			set => SetProperty(ref _grantStatus, value);
		}

		// _isSuyonggaDupChecked: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 수용가 번호 중복 체크 여부
		/// true: 중복 체크 완료, false: 중복 체크되지 않음
		/// 작업자 기준으로는 중복 체크를 수행하나 그렇지 않은 구성원들은 변경하지 않는다.
		/// (해당 계량기 번호에 매핑되어 있는 것으로 가정함)
		/// </summary>
		public bool IsSuyonggaDupChecked
		{
			get => _isSuyonggaDupChecked;
			set => SetProperty(ref _isSuyonggaDupChecked, value);
		}


		#endregion

		#region properties

		// _editMode: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 편집 모드(생성/수정)를 제어
		/// </summary>
		public EditModeType EditMode
		{
			get => _editMode;
			set
			{
				if (SetProperty(ref _editMode, value))
				{
					switch (_editMode)
					{
						case EditModeType.VIEW:
							throw new Exception($"모드 오류: {this.EditMode}");
						case EditModeType.NEW:
							TitleText = $"현장정보 재등록";
							AttatchedInputSectionVM.IsReadOnly = false;
							break;
						case EditModeType.MODIFY:
							TitleText = $"현장정보 재등록 - 수정";
							AttatchedInputSectionVM.IsReadOnly = false;
							break;
					}
				}
			}
		}

		// _isEditMode: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 섹션 편집 모드 여부(상단 수정 여부 Setter)
		/// </summary>
		public bool IsEditMode
		{
			get => _isEditMode;
			set => SetProperty(ref _isEditMode, value);
		}

		// _isEditModeOnSuyonggaInfo: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 수용가 정보에 대한 편집 모드 여부
		/// </summary>
		public bool IsEditModeOnSuyonggaInfo
		{
			get => _isEditModeOnSuyonggaInfo;
			set
			{
				if (SetProperty(ref _isEditModeOnSuyonggaInfo, value))
				{
					IsEditMode = _isEditModeOnSuyonggaInfo || _isEditModeOnMeterUnitInfo || _isEditModeOnMeterUnitPhoto;

					if (_isEditModeOnSuyonggaInfo)
					{
						TitleText = $"현장정보 재등록 - 수정";
					}
				}
			}
		}

		// _isEditOnSuyonggaInfoVisible: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 수용가 상단 수정 버튼 표시 여부
		/// (init->validated check)
		/// </summary>
		public bool IsEditOnSuyonggaInfoVisible
		{
			get => _isEditOnSuyonggaInfoVisible;
			set
			{
				if ((SetProperty(ref _isEditOnSuyonggaInfoVisible, value)) && (_isEditOnSuyonggaInfoVisible == false))
				{
					IsOkButtonVisible = true;
					OkContents = "저장";
				}
			}
		}

		// _isEditModeOnMeterUnitInfo: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 계량기 정보에 대한 편집 모드 여부
		/// </summary>
		public bool IsEditModeOnMeterUnitInfo
		{
			get => _isEditModeOnMeterUnitInfo;
			set
			{
				if (SetProperty(ref _isEditModeOnMeterUnitInfo, value))
				{
					IsEditMode = _isEditModeOnSuyonggaInfo || _isEditModeOnMeterUnitInfo || _isEditModeOnMeterUnitPhoto;
					if (_isEditModeOnMeterUnitInfo)
					{
						TitleText = $"현장정보 재등록 - 수정";
					}
				}
			}
		}

		// _isEditOnMeterUnitInfoVisible: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 계량기 정보 상단 수정 버튼 표시 여부
		/// (init->validated check)
		/// </summary>
		public bool IsEditOnMeterUnitInfoVisible
		{
			get => _isEditOnMeterUnitInfoVisible;
			set
			{
				if ((SetProperty(ref _isEditOnMeterUnitInfoVisible, value)) && (_isEditOnMeterUnitInfoVisible == false))
				{
					IsOkButtonVisible = true;
					OkContents = "저장";
				}
			}
		}

		// _isEditModeOnMeterUnitPhoto: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 계량기 사진 정보에 대한 편집 모드 여부
		/// </summary>
		public bool IsEditModeOnMeterUnitPhoto
		{
			get => _isEditModeOnMeterUnitPhoto;
			set
			{
				if (SetProperty(ref _isEditModeOnMeterUnitPhoto, value))
				{
					IsEditMode = _isEditModeOnSuyonggaInfo || _isEditModeOnMeterUnitInfo || _isEditModeOnMeterUnitPhoto;
					if (_isEditModeOnMeterUnitPhoto)
					{
						TitleText = $"현장정보 재등록 - 수정";
						if (AttatchedInputSectionVM != null)
						{
							// editing mode
							AttatchedInputSectionVM.IsReadOnly = false;
							AttatchedInputSectionVM.IsFileDeleteEnabled = true;
							AttatchedInputSectionVM.IsFileAddEnabled = true;
							AttatchedInputSectionVM.IsSubActionEnabled = false;
							AttatchedInputSectionVM.IsFileShowEnabled = false;

							if ((RegisterMeterUnitWorkResultItemForSave != null) && (!RegisterMeterUnitWorkResultItemForSave.ImgList.IsNullOrEmpty() == true))
							{
								for (int i = 0, icount = RegisterMeterUnitWorkResultItemForSave.ImgList.Count(); i < icount; i++)
								{
									FileInfoViewModel dest = AttatchedInputSectionVM.FileRawDataList.ElementAt(i);
									FileInfoViewModel src = RegisterMeterUnitWorkResultItemForSave.ImgList.ElementAt(i);
									AttatchedInputSectionVM.ReplaceFileItem(src, dest);
								}
							}
						}
					}
					else
					{
						if (AttatchedInputSectionVM != null)
						{
							AttatchedInputSectionVM.IsReadOnly = true;
							AttatchedInputSectionVM.IsFileDeleteEnabled = false;
							AttatchedInputSectionVM.IsFileAddEnabled = false;
							AttatchedInputSectionVM.IsSubActionEnabled = true;
							AttatchedInputSectionVM.IsFileShowEnabled = true;

							if ((RegisterMeterUnitWorkResultItem != null) && (!RegisterMeterUnitWorkResultItem.ImgList.IsNullOrEmpty() == true))
							{
								for (int i = 0, icount = RegisterMeterUnitWorkResultItem.ImgList.Count(); i < icount; i++)
								{
									FileInfoViewModel dest = AttatchedInputSectionVM.FileRawDataList.ElementAt(i);
									FileInfoViewModel src = RegisterMeterUnitWorkResultItem.ImgList.ElementAt(i);
									AttatchedInputSectionVM.ReplaceFileItem(src, dest);
								}
							}
						}
					}
				}
			}
		}

		// _isEditOnMeterUnitPhotoVisible: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 계량기 사진 정보 상단 수정 버튼 표시 여부
		/// (init->validated check)
		/// </summary>
		public bool IsEditOnMeterUnitPhotoVisible
		{
			get => _isEditOnMeterUnitPhotoVisible;
			set
			{
				if (SetProperty(ref _isEditOnMeterUnitPhotoVisible, value))
				{
					if (AttatchedInputSectionVM != null)
					{
						AttatchedInputSectionVM.IsSubActionEnabled = _isEditOnMeterUnitPhotoVisible;
						AttatchedInputSectionVM.IsFileShowEnabled = _isEditOnMeterUnitPhotoVisible;
					}

					if (_isEditOnMeterUnitPhotoVisible == false)
					{
						IsOkButtonVisible = true;
						OkContents = "저장";
					}
				}
			}
		}

		// _targetSuyonggaInfo: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 수용가 정보(기존)
		/// </summary>
		public SuyonggaTotalInfoDtoViewModel TargetSuyonggaInfo
		{
			get => _targetSuyonggaInfo;
			set => SetProperty(ref _targetSuyonggaInfo, value);
		}

		// _detailViewReRegistSiteInfo: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 상세보기 > 2단 > 현장정보재등록이력 > 재등록이력 
		/// </summary>
		public DetailViewReRegistSiteInfoDtoViewModel DetailViewReRegistSiteInfo
		{
			get => _detailViewReRegistSiteInfo;
			set
			{
				if (SetProperty(ref _detailViewReRegistSiteInfo, value))
				{
					if ((_detailViewReRegistSiteInfo?.ReRegistSiteInfoItem) == null)
					{
						LogUtil.AddLog($"재등록 정보가 없습니다", LogType.ERROR, LogSrcType.PC);
						IsOkButtonVisible = false;
					}
				}
			}
		}

		#endregion
		#region properties - 수용가 정보

		#region 필드 데이터(전체 아이템 데이터에 대한)

		// _phoneNumber: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 수용가 유선 전화번호
		/// </summary>
		public string PhoneNumber
		{
			get => _phoneNumber;
			set => SetProperty(ref _phoneNumber, value);
		}

		// _cellPhoneNumber: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 수용가 무선 전화번호
		/// </summary>
		public string CellPhoneNumber
		{
			get => _cellPhoneNumber;
			set => SetProperty(ref _cellPhoneNumber, value);
		}

		// _attatchedInputSectionVM: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 첨부 파일 입력 섹션 뷰모델(공통)
		/// </summary>
		public FileItemsViewModel AttatchedInputSectionVM
		{
			get => _attatchedInputSectionVM;
			set => SetProperty(ref _attatchedInputSectionVM, value);
		}

		// _fileGroupKey: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 첨부 파일 그룹 키
		/// </summary>
		public string FileGroupKey
		{
			get => _fileGroupKey;
			set => SetProperty(ref _fileGroupKey, value);
		}

		// _defectExpirationYear: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 하자 만료 년도(디스플레이 년도임)
		/// </summary>
		public int DefectExpirationYear
		{
			get => _defectExpirationYear;
			set => SetProperty(ref _defectExpirationYear, value);
		}
		#endregion

		#region 공통코드 데이터(건물용도/업종)
		// _buildingUseList: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 건물 용도 목록
		/// </summary>
		public ObservableCollection<CommonCodeInfoDtoViewModel> BuildingUseList
		{
			get => _buildingUseList;
			set => SetProperty(ref _buildingUseList, value);
		}

		// _buildingUseSelected: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 선택된 건물 용도 아이템
		/// </summary>
		public CommonCodeInfoDtoViewModel BuildingUseSelected
		{
			get => _buildingUseSelected;
			set => SetProperty(ref _buildingUseSelected, value);
		}

		// _businessSectorList: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 업종 목록
		/// </summary>
		public ObservableCollection<CommonCodeInfoDtoViewModel> BusinessSectorList
		{
			get => _businessSectorList;
			set => SetProperty(ref _businessSectorList, value);
		}

		// _businessSectorSelected: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 선택된 업종 아이템
		/// </summary>
		public CommonCodeInfoDtoViewModel BusinessSectorSelected
		{
			get => _businessSectorSelected;
			set
			{
				if (SetProperty(ref _businessSectorSelected, value))
				{
					if (DetailViewReRegistSiteInfo != null)
					{
						if (DetailViewReRegistSiteInfo.ReRegistSiteInfoItem == null)
						{
							DetailViewReRegistSiteInfo.ReRegistSiteInfoItem = new(null);
						}
						DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtBusinessSectorCodeInfo = _businessSectorSelected;
						DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtBusinessSectorCode = _businessSectorSelected?.MstCode;
					}
				}
			}
		}
		#endregion

		#region 계량기 정보 - 공급사/기사항목(건물용도/업종)
		// _meterManList: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 관리자 목록(기사 항목)
		/// </summary>
		public ObservableCollection<MeterManInfoDtoViewModel> MeterManList
		{
			get => _meterManList;
			set => SetProperty(ref _meterManList, value);
		}

		// _meterManSelected: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 선택된 관리자(기사) 아이템
		/// </summary>
		public MeterManInfoDtoViewModel MeterManSelected
		{
			get => _meterManSelected;
			set => SetProperty(ref _meterManSelected, value);
		}

		// _productionCompanyList: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 계량기 생성 회사 목록(production)
		/// </summary>
		public ObservableCollection<MeterUnitModelInfoDtoViewModel> ProductionCompanyList
		{
			get => _productionCompanyList;
			set => SetProperty(ref _productionCompanyList, value);
		}

		// _productionCompanySelected: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 선택된 계량기 생성 회사 아이템(production)
		/// </summary>
		public MeterUnitModelInfoDtoViewModel ProductionCompanySelected
		{
			get => _productionCompanySelected;
			set
			{
				if (SetProperty(ref _productionCompanySelected, value))
				{
					if (DetailViewReRegistSiteInfo != null)
					{
						if (DetailViewReRegistSiteInfo.ReRegistSiteInfoItem == null)
						{
							DetailViewReRegistSiteInfo.ReRegistSiteInfoItem = new(null);
						}
						DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtModelId = (_productionCompanySelected != null) ? _productionCompanySelected.ModelId : default;
						DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtModelInfo = _productionCompanySelected;
					}
				}
			}
		}

		// _meterUnitTypeList: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 계량기 종류 목록
		/// </summary>
		public ObservableCollection<CommonCodeInfoDtoViewModel> MeterUnitTypeList
		{
			get => _meterUnitTypeList;
			set => SetProperty(ref _meterUnitTypeList, value);
		}

		// _meterUnitTypeSelected: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 선택된 계량기 종류 아이템
		/// </summary>
		public CommonCodeInfoDtoViewModel MeterUnitTypeSelected
		{
			get => _meterUnitTypeSelected;
			set
			{
				if (SetProperty(ref _meterUnitTypeSelected, value))
				{
					if (DetailViewReRegistSiteInfo != null)
					{
						if (DetailViewReRegistSiteInfo.ReRegistSiteInfoItem == null)
						{
							DetailViewReRegistSiteInfo.ReRegistSiteInfoItem = new(null);
						}
						DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtMeterType = _meterUnitTypeSelected?.MstCode;
					}
				}
			}
		}

		// _caliberTypeList: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 계량기 구경(flowmeter) - view에서는 실제 단위를 붙여 보여줘야 함
		/// </summary>
		public ObservableCollection<MeterCaliberInfoDtoViewModel> CaliberTypeList
		{
			get => _caliberTypeList;
			set => SetProperty(ref _caliberTypeList, value);
		}

		// _selectedCaliberType: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 선택된 계량기 구경 아이템
		/// </summary>
		public MeterCaliberInfoDtoViewModel SelectedCaliberType
		{
			get => _selectedCaliberType;
			set
			{
				if (SetProperty(ref _selectedCaliberType, value))
				{
					if (DetailViewReRegistSiteInfo != null)
					{
						if (DetailViewReRegistSiteInfo.ReRegistSiteInfoItem == null)
						{
							DetailViewReRegistSiteInfo.ReRegistSiteInfoItem = new(null);
						}
						DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtMeterGuDefine = _selectedCaliberType;
						DetailViewReRegistSiteInfo.ReRegistSiteInfoItem.TgtCaliber = _selectedCaliberType?.MeterCaliberNumber ?? 0;

					}
				}
			}
		}

		// _meterUnitWorkResultList: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 계량기 작업 결과 목록 - 작업 성격에 따른 결과를 획정함
		/// </summary>
		public ObservableCollection<MngRst> MeterUnitWorkResultList
		{
			get => _meterUnitWorkResultList;
			set => SetProperty(ref _meterUnitWorkResultList, value);
		}

		// _meterUnitWorkResultSelected: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 선택된 계량기 작업 결과 아이템
		/// </summary>
		public MngRst MeterUnitWorkResultSelected
		{
			get => _meterUnitWorkResultSelected;
			set
			{
				if (SetProperty(ref _meterUnitWorkResultSelected, value) == true)
				{
					if (RegisterMeterUnitWorkResultItemForSave != null)
					{
						if (RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo == null)
						{
							RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo = new(null);
						}
						RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.MngRst = _meterUnitWorkResultSelected;
					}
				}
			}
		}

		// _meterUnitWorkerList: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 계량기 설치 작업자 목록
		/// # 유의사항(Network View)
		/// - view에서는 작업자 비고에 대한 필터가 걸려있음(설치 + 조사 + utility)
		/// - 다이얼로그에 들어와서는 현장정보 재등록 전체 사용자를 표시해서는 안되고 선택된 회사에 해당하는 사용자들만 표시해야 함에 유의
		/// </summary>
		public ObservableCollection<UserItemInfo> MeterUnitWorkerList
		{
			get => _meterUnitWorkerList;
			set => SetProperty(ref _meterUnitWorkerList, value);
		}

		// _meterUnitWorkerSelected: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 선택된 계량기 설치 작업자 아이템
		/// </summary>
		public UserItemInfo MeterUnitWorkerSelected
		{
			get => _meterUnitWorkerSelected;
			set
			{
				if (SetProperty(ref _meterUnitWorkerSelected, value) == true)
				{
					if (RegisterMeterUnitWorkResultItemForSave != null)
					{
						if (RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo == null)
						{
							RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo = new(null);
						}
						RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.MeterUserSeqId = _meterUnitWorkerSelected?.UserSeqId ?? 0;
					}
				}
			}
		}

		// _userInfoListDictByCompany: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 회사 대비 사용자 목록의 키/값 쌍
		/// Key: Company Id(회사 식별자), value: 사용자 목록
		/// </summary>
		public Dictionary<int, IEnumerable<UserItemInfo>> UserInfoListDictByCompany
		{
			get => _userInfoListDictByCompany;
			set => SetProperty(ref _userInfoListDictByCompany, value);
		}

		// _meterUnitRemarkList: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 계량기 설치 비고 목록(generic)
		/// 선택하지 않은 상태로 저장 가능(필수 X)
		/// 유지보수 작업유형/설치, 조사, Utility 유지보수 작업
		/// (비고 값이부작업, 재설치, Utility단순, 공사설치, 정밀조사, 설치의뢰, 영구회수, 유지보수, 줄단설치, 직수분리설치, 초음파변경, 단순조사)
		/// 이행완료 작업유형/전체 작업 유형
		/// (비고 값이ASJOB, 부작업, 현장확인, 재설치, 수용가문의, 이행완료, 공지사항, 입주전조사, 투입가능여부, 폐업확인, 현장점검, 변경사항, CS)
		/// </summary>
		public ObservableCollection<CommonCodeInfoDtoViewModel> MeterUnitRemarkList
		{ 
			get => _meterUnitRemarkList;
			set => SetProperty(ref _meterUnitRemarkList, value);
		}
		// _meterUnitRemarkSelected: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 선택된 계량기 설치 비고 아이템(generic)
		/// </summary>
		public CommonCodeInfoDtoViewModel MeterUnitRemarkSelected
		{
			get => _meterUnitRemarkSelected;
			set
			{
				if (SetProperty(ref _meterUnitRemarkSelected, value) == true)
				{
					if (RegisterMeterUnitWorkResultItemForSave != null)
					{
						if (RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo == null)
						{
							RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo = new(null);
						}
						RegisterMeterUnitWorkResultItemForSave.MeterUnitInstallInfo.MngNoteIndex = _meterUnitRemarkSelected?.MstCode;
					}
				}
			}
		}

		// _newMeterExpireDate: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 신품계량기 만료일자(NULL 대상 값 Cast)
		/// </summary>
		public DateTime NewMeterExpireDate
		{
			get => _newMeterExpireDate;
			set
			{
				if (SetProperty(ref _newMeterExpireDate, value))
				{
					if (_newMeterExpireDate > DateTime.UnixEpoch)
					{
						DefectExpirationDate = _newMeterExpireDate.AddYears(DefectExpirationYear);
					}
					else
					{
						DefectExpirationDate = DateTime.UnixEpoch;
					}
				}
			}
		}

		// _defectExpirationDate: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 하자 만료일자(NULL 대상 값 Cast)
		/// </summary>
		public DateTime DefectExpirationDate
		{
			get => _defectExpirationDate;
			set => SetProperty(ref _defectExpirationDate, value);
		}
		#endregion

		#endregion
		#region properties - 계량기 정보



		#endregion
		#region properties - 계량기 정보 - 맵
		// _mapVM: the copy built is in ReRegistSiteInfoViewModel.cs
		public QuarelixMapViewModel MapVM
		{
            get => _mapVM;
            set => SetProperty(ref _mapVM, value);
		}

		// _isStep3Success: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// step3 완료 여부
		/// 위경도 체크와 경계선 체크 결과를 논리곱 하여 조건 만족시키기
		/// </summary>
		public bool IsStep3Success
		{
			get => _isStep3Success;
			set
			{
				SetProperty(ref _isStep3Success, value);
				if (_isStep3Success)
				{
					ErrorByStep3List = Enumerable.Empty<InstallCompletionInfoErrorType>();
				}
				else
				{
					List<InstallCompletionInfoErrorType> errList = new();
					if (this.HasErrorByLonLat)
					{
						errList.Add(InstallCompletionInfoErrorType.좌표정보오류);
					}

					if (this.HasErrorByBorderCross)
					{
						errList.Add(InstallCompletionInfoErrorType.주소_좌표의타지역설정);
					}
					ErrorByStep3List = errList;
				}
			}
		}

		// _errorByStep3List: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 설치완료 정보에 대한 단계 (묶음) 3에서 발생한 오류 목록
		/// </summary>
		public IEnumerable<InstallCompletionInfoErrorType> ErrorByStep3List
		{
			get => _errorByStep3List;
			set => SetProperty(ref _errorByStep3List, value);
		}

		public bool HasErrorByLonLatOri
		{
			get
			{
				if ((Lat == null) || (Lat <= 0) || (Lon == null) || (Lon <= 0))
				{
					_hasErrorByLonLatOri = true;
				}
				else
				{
					_hasErrorByLonLatOri = false;
				}
				return _hasErrorByLonLatOri;
			}
		}

		// _hasErrorByLonLat: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 위경도 오류 여부
		/// </summary>
		public bool HasErrorByLonLat
		{
			get => _hasErrorByLonLat;
			set
			{
				if (SetProperty(ref _hasErrorByLonLat, value))
				{
					this.IsStep3Success = (_hasErrorByLonLat == false && !HasErrorByBorderCross);
				}
			}
		}

		// _hasErrorByBorderCross: the copy built is in ReRegistSiteInfoViewModel.cs
		/// <summary>
		/// 건물 위 경도 정보를 표시하는 맵에서 건물 경계를 기준으로 찍은 마커의 경계 오류 여부
		/// </summary>
		public bool HasErrorByBorderCross
		{
			get => _hasErrorByBorderCross;
			set
			{
				if (SetProperty(ref _hasErrorByBorderCross, value))
				{
					this.IsStep3Success = (_hasErrorByBorderCross == false && !HasErrorByLonLat);
				}
			}
		}

		// _address: the copy built is in ReRegistSiteInfoViewModel.cs
		public string Address
		{
			get => _address;
			set => SetProperty(ref _address, value);
		}


		#endregion
	}

}
