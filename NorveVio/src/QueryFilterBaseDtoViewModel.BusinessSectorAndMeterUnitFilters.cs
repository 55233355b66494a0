/*
 * Keeps the checkbox-driven filter state of a query-filter view model for faucet status, business
 * sector, meter unit company and worker, plus a GIS coordinate range and two on/off flags. For
 * each list filter, the selection is recomputed on every read from the items' IsSelected flags.
 * Setters rebuild a summary from that selection: a display list with the section title first, a
 * joined name string, a count and a dirty flag. Dirty-flag setters report the change through
 * UpdateFilterItemStatus unless IsDirtyUpdateImplicitly is true. The IsDirtyUpdateBy... properties
 * act as triggers that re-sync this summary from the checked items.
 */
using LanvoRix;

using FensaTia;
using FensaTia.Localization;

using CommunityToolkit.Mvvm.ComponentModel;

using System.Collections.ObjectModel;

namespace NorveVio;

public partial class QueryFilterBaseDtoViewModel : ServiceBaseViewModel
{
	#region 공통

	#region 수도상태

	public string SelectedFaucetStatusListDisplayName
	{
		get => _selectedFaucetStatusListDisplayName;
		set => SetProperty(ref _selectedFaucetStatusListDisplayName, value);
	}
	public int SelectedFaucetStatusListCount
	{
		get => _selectedFaucetStatusListCount;
		set => SetProperty(ref _selectedFaucetStatusListCount, value);
	}

	/// <summary>
	/// Acts only on a change to true, so a caller must set it back to false before it can fire
	/// again. When it fires, it points SelectedFaucetStatus at the first checked item, if there is
	/// one, and rebuilds the summary.
	/// </summary>
	public bool IsDirtyUpdateBySelectedFaucetStatus
	{
		get => _isDirtyUpdateBySelectedFaucetStatus;
		set
		{
			if (SetProperty(ref _isDirtyUpdateBySelectedFaucetStatus, value) && _isDirtyUpdateBySelectedFaucetStatus)
			{
				if (SelectedFaucetStatusList.IsNullOrEmpty() is false)
				{
					var selectedFirstItem = SelectedFaucetStatusList.FirstOrDefault();
					if (selectedFirstItem != null)
					{
						SelectedFaucetStatus = selectedFirstItem;
					}
				}

				SelectedFaucetStatusListDisplayNameList.Clear();
				if (SelectedFaucetStatusList is not null)
				{
					var selectedFaucetStatusListDisplayNames = SelectedFaucetStatusList.Select(i => i.MstDisplayName);
					// The title goes in front of the names; with title T and checked items A and
					// B, the list becomes T, A, B and the count becomes 2.
					SelectedFaucetStatusListDisplayNameList.Add(FaucetStatusTitle);
					SelectedFaucetStatusListDisplayNameList.AddRange(selectedFaucetStatusListDisplayNames);

					// The names are a deferred query, so AggregatedPrint and Count each enumerate
					// the current checked items again at this point.
					SelectedFaucetStatusListDisplayName = selectedFaucetStatusListDisplayNames.AggregatedPrint();
					SelectedFaucetStatusListCount = SelectedFaucetStatusList.Count();
					// The dirty flag follows whether anything is checked, so unchecking every item
					// turns the filter off.
					if (SelectedFaucetStatusList.IsNullOrEmpty() is false)
					{
						IsDirtyBySelectedFaucetStatus = true;
					}
					else
					{
						IsDirtyBySelectedFaucetStatus = false;
					}
				}
				else
				{
					SelectedFaucetStatusListDisplayName = null;
					SelectedFaucetStatusListCount = 0;
					IsDirtyBySelectedFaucetStatus = false;
				}
			}
		}
	}

	/// <summary>
	/// Turning this on checks every item whose IsGaugeSuyClosure is true and unchecks the rest.
	/// Turning it off unchecks only those closure items and leaves the others as they are. For
	/// example, with closure item C and open item O both checked, switching on leaves only C
	/// checked, and switching off again leaves nothing checked.
	/// </summary>
	public bool IsIncludeDisposedFaucet
	{
		set
		{
			if (SetProperty(ref _isIncludeDisposedFaucet, value))
			{
				foreach (var item in FaucetStatusList)
				{
					if (item.IsGaugeSuyClosure is true)
					{
						// Reads the property back, so the item takes the value just stored by
						// SetProperty.
						item.IsSelected = IsIncludeDisposedFaucet;
					}
					else
					{
						if (IsIncludeDisposedFaucet is true)
						{
							item.IsSelected = false;
						}
					}
				}

				// The summary is rebuilt only when the value actually changed, because it sits
				// inside the SetProperty check.
				SelectedFaucetStatusListDisplayNameList.Clear();
				if (SelectedFaucetStatusList is not null)
				{
					var selectedFaucetStatusListDisplayNames = SelectedFaucetStatusList.Select(i => i.MstDisplayName);

					SelectedFaucetStatusListDisplayNameList.Add(FaucetStatusTitle);
					SelectedFaucetStatusListDisplayNameList.AddRange(selectedFaucetStatusListDisplayNames);

					SelectedFaucetStatusListDisplayName = selectedFaucetStatusListDisplayNames.AggregatedPrint();
					SelectedFaucetStatusListCount = SelectedFaucetStatusList.Count();
					if (SelectedFaucetStatusList.IsNullOrEmpty() is false)
					{
						IsDirtyBySelectedFaucetStatus = true;
					}
					else
					{
						IsDirtyBySelectedFaucetStatus = false;
					}
				}
				else
				{
					SelectedFaucetStatusListDisplayName = null;
					SelectedFaucetStatusListCount = 0;
					IsDirtyBySelectedFaucetStatus = false;
				}
			}
		}
		get => _isIncludeDisposedFaucet;
	}

	/// <summary>
	/// This mirrors IsIncludeDisposedFaucet for items whose IsGaugeSuyClosure is false: those items
	/// follow the flag, and closure items are unchecked when the flag turns on.
	/// </summary>
	public bool IsExcludeDisposedFaucet
	{
		get => _isExcludeDisposedFaucet;
		set
		{
			if (SetProperty(ref _isExcludeDisposedFaucet, value))
			{
				foreach (var item in FaucetStatusList)
				{
					if (item.IsGaugeSuyClosure is false)
					{
						item.IsSelected = IsExcludeDisposedFaucet;
					}
					else
					{
						if (IsExcludeDisposedFaucet is true)
						{
							item.IsSelected = false;
						}
					}
				}
			}

			// This rebuild sits outside the SetProperty check, so it runs on every assignment,
			// including one that repeats the current value.
			SelectedFaucetStatusListDisplayNameList.Clear();
			if (SelectedFaucetStatusList is not null)
			{
				var selectedFaucetStatusListDisplayNames = SelectedFaucetStatusList.Select(i => i.MstDisplayName);
				SelectedFaucetStatusListDisplayNameList.Add(FaucetStatusTitle);
				SelectedFaucetStatusListDisplayNameList.AddRange(selectedFaucetStatusListDisplayNames);

				SelectedFaucetStatusListDisplayName = selectedFaucetStatusListDisplayNames.AggregatedPrint();
				SelectedFaucetStatusListCount = SelectedFaucetStatusList.Count();
				if (SelectedFaucetStatusList.IsNullOrEmpty() is false)
				{
					IsDirtyBySelectedFaucetStatus = true;
					// Unlike the include path, this also moves SelectedFaucetStatus to the first
					// checked item, or to null when nothing is checked.
					SelectedFaucetStatus = FaucetStatusList.Where(c => c.IsSelected).FirstOrDefault();
				}
				else
				{
					IsDirtyBySelectedFaucetStatus = false;
					SelectedFaucetStatus = null;
				}
			}
			else
			{
				SelectedFaucetStatusListDisplayName = null;
				SelectedFaucetStatusListCount = 0;
				IsDirtyBySelectedFaucetStatus = false;
			}
		}
	}

	#endregion

	#region 업종

	public string BusinessSectorTitle
	{
		get => _businessSectorTitle;
		set => SetProperty(ref _businessSectorTitle, value);
	}

	public ObservableCollection<CommonCodeInfoDtoViewModel> BusinessSectorList
	{
		get => _businessSectorList;
		set => SetProperty(ref _businessSectorList, value);
	}

	/// <summary>
	/// Recomputed from the IsSelected flags on each read, so it always reflects the current
	/// checkboxes and holds no state of its own.
	/// </summary>
	public IEnumerable<CommonCodeInfoDtoViewModel> SelectedBusinessSectorList
	{
		get => BusinessSectorList.Where(i => i.IsSelected);
	}

	/// <summary>
	/// A placeholder choice clears the whole filter. Any other item is stored, but its checkbox is
	/// left alone. In both cases the summary below is rebuilt on every assignment.
	/// </summary>
	public CommonCodeInfoDtoViewModel SelectedBusinessSector
	{
		get => _selectedBusinessSector;
		set
		{
			if (SetProperty(ref _selectedBusinessSector, value))
			{
				// 모두 체크 해제
				if (_selectedBusinessSector is null || (_selectedBusinessSector is not null && _selectedBusinessSector.IsDummy || _selectedBusinessSector.MstIndex == 0 && _selectedBusinessSector.MstName == "-----"))
				{
					BusinessSectorList.ForEach(i => i.IsSelected = false);
					// This clears the flag early. The rebuild below then sets it again from the
					// checked items, which are now none.
					IsDirtyBySelectedBusinessSector = false;
				}
			}

			SelectedBusinessSectorListDisplayNameList.Clear();
			if (SelectedBusinessSectorList is not null)
			{
				var selectedBusinessSectorListDisplayNames = SelectedBusinessSectorList.Select(i => i.MstDisplayName);
				SelectedBusinessSectorListDisplayNameList.Add(BusinessSectorTitle);
				SelectedBusinessSectorListDisplayNameList.AddRange(selectedBusinessSectorListDisplayNames);

				SelectedBusinessSectorListDisplayName = selectedBusinessSectorListDisplayNames.AggregatedPrint();
				SelectedBusinessSectorListCount = SelectedBusinessSectorList.Count();
				if (SelectedBusinessSectorList.IsNullOrEmpty() is false)
				{
					IsDirtyBySelectedBusinessSector = true;
				}
				else
				{
					IsDirtyBySelectedBusinessSector = false;
				}
			}
			else
			{
				SelectedBusinessSectorListDisplayName = null;
				SelectedBusinessSectorListCount = 0;
				IsDirtyBySelectedBusinessSector = false;
			}
		}
	}

	/// <summary>
	/// On a real change, the badge text becomes the section title when on and null when off. The
	/// same title and on/off state are then passed to UpdateFilterItemStatus.
	/// </summary>
	public bool IsDirtyBySelectedBusinessSector
	{
		get => _isDirtyBySelectedBusinessSector;
		set
		{
			if (SetProperty(ref _isDirtyBySelectedBusinessSector, value))
			{
				bool selectedByUser = false;
				if (_isDirtyBySelectedBusinessSector)
				{
					IsDirtyBySelectedBusinessSectorDisplayName = BusinessSectorTitle;
					selectedByUser = true;
				}
				else
				{
					IsDirtyBySelectedBusinessSectorDisplayName = null;
					selectedByUser = false;
				}

				// When IsDirtyUpdateImplicitly is true, the flag and badge still update, but
				// nothing is reported through UpdateFilterItemStatus.
				if (IsDirtyUpdateImplicitly is false)
				{
					UpdateFilterItemStatus(selectedByUser, BusinessSectorTitle, 1);
				}
			}
		}
	}

	public string IsDirtyBySelectedBusinessSectorDisplayName
	{
		get => _isDirtyBySelectedBusinessSectorDisplayName;
		set => SetProperty(ref _isDirtyBySelectedBusinessSectorDisplayName, value);
	}

	public List<string> SelectedBusinessSectorListDisplayNameList
	{
		get => _selectedBusinessSectorListDisplayNameList;
		set => SetProperty(ref _selectedBusinessSectorListDisplayNameList, value);
	}
	public string SelectedBusinessSectorListDisplayName
	{
		get => _selectedBusinessSectorListDisplayName;
		set => SetProperty(ref _selectedBusinessSectorListDisplayName, value);
	}
	public int SelectedBusinessSectorListCount
	{
		get => _selectedBusinessSectorListCount;
		set => SetProperty(ref _selectedBusinessSectorListCount, value);
	}
	/// <summary>
	/// A one-shot trigger, like the faucet-status one. It fires only on a change to true, and then
	/// selects the first checked sector and rebuilds the summary.
	/// </summary>
	public bool IsDirtyUpdateBySelectedBusinessSector
	{
		get => _isDirtyUpdateBySelectedBusinessSector;
		set
		{
			if (SetProperty(ref _isDirtyUpdateBySelectedBusinessSector, value) && _isDirtyUpdateBySelectedBusinessSector)
			{
				if (SelectedBusinessSectorList.IsNullOrEmpty() is false)
				{
					var selectedFirstItem = SelectedBusinessSectorList.FirstOrDefault();
					if (selectedFirstItem != null)
					{
						// Assigning a real, non-placeholder item does not uncheck anything, so the
						// checked set survives this step.
						SelectedBusinessSector = selectedFirstItem;
					}
				}

				SelectedBusinessSectorListDisplayNameList.Clear();
				if (SelectedBusinessSectorList is not null)
				{
					var selectedBusinessSectorListDisplayNames = SelectedBusinessSectorList.Select(i => i.MstDisplayName);
					SelectedBusinessSectorListDisplayNameList.Add(BusinessSectorTitle);
					SelectedBusinessSectorListDisplayNameList.AddRange(selectedBusinessSectorListDisplayNames);

					SelectedBusinessSectorListDisplayName = selectedBusinessSectorListDisplayNames.AggregatedPrint();
					SelectedBusinessSectorListCount = SelectedBusinessSectorList.Count();
					if (SelectedBusinessSectorList.IsNullOrEmpty() is false)
					{
						IsDirtyBySelectedBusinessSector = true;
					}
					else
					{
						IsDirtyBySelectedBusinessSector = false;
					}
				}
				else
				{
					SelectedBusinessSectorListDisplayName = null;
					SelectedBusinessSectorListCount = 0;
					IsDirtyBySelectedBusinessSector = false;
				}
			}
		}
	}

	#endregion

	#endregion

	#region 계량기(모선)

	public string MeterUnitCompanyTitle
	{
		get => _meterUnitCompanyTitle;
		set => SetProperty(ref _meterUnitCompanyTitle, value);
	}

	public ObservableCollection<MeterUnitModelInfoDtoViewModel> MeterUnitCompanyList
	{
		get => _meterUnitCompanyList;
		set => SetProperty(ref _meterUnitCompanyList, value);
	}

	public IEnumerable<MeterUnitModelInfoDtoViewModel> SelectedMeterUnitCompanyList
	{
		get => MeterUnitCompanyList.Where(i => i.IsSelected);
	}

	/// <summary>
	/// The placeholder here is detected only by ModelName "-----". There is no dummy or index test,
	/// unlike the business sector.
	/// </summary>
	public MeterUnitModelInfoDtoViewModel SelectedMeterUnitCompany
	{
		get => _selectedMeterUnitCompany;
		set
		{
			if (SetProperty(ref _selectedMeterUnitCompany, value))
			{
				// 모두 체크 해제
				if (_selectedMeterUnitCompany is null || (_selectedMeterUnitCompany is not null && _selectedMeterUnitCompany.ModelName == "-----"))
				{
					MeterUnitCompanyList.ForEach(i => i.IsSelected = false);
					IsDirtyBySelectedMeterUnitCompany = false;
				}
			}

			SelectedMeterUnitCompanyListDisplayNameList.Clear();
			if (SelectedMeterUnitCompanyList is not null)
			{
				// Display names for this filter come from ModelName rather than a display-name
				// field.
				var selectedMeterUnitCompanyListDisplayNames = SelectedMeterUnitCompanyList.Select(i => i.ModelName);
				SelectedMeterUnitCompanyListDisplayNameList.Add(MeterUnitCompanyTitle);
				SelectedMeterUnitCompanyListDisplayNameList.AddRange(selectedMeterUnitCompanyListDisplayNames);

				SelectedMeterUnitCompanyListDisplayName = selectedMeterUnitCompanyListDisplayNames.AggregatedPrint();
				SelectedMeterUnitCompanyListCount = SelectedMeterUnitCompanyList.Count();
				if (SelectedMeterUnitCompanyList.IsNullOrEmpty() is false)
				{
					IsDirtyBySelectedMeterUnitCompany = true;
				}
				else
				{
					IsDirtyBySelectedMeterUnitCompany = false;
				}
			}
			else
			{
				SelectedMeterUnitCompanyListDisplayName = null;
				SelectedMeterUnitCompanyListCount = 0;
				IsDirtyBySelectedMeterUnitCompany = false;
			}
		}
	}

	/// <summary>
	/// Follows the same pattern as the business-sector flag: it sets the badge text to the company
	/// title or null, and reports the change unless IsDirtyUpdateImplicitly is true.
	/// </summary>
	public bool IsDirtyBySelectedMeterUnitCompany
	{
		get => _isDirtyBySelectedMeterUnitCompany;
		set
		{
			if (SetProperty(ref _isDirtyBySelectedMeterUnitCompany, value))
			{
				bool selectedByUser = false;
				if (_isDirtyBySelectedMeterUnitCompany)
				{
					IsDirtyBySelectedMeterUnitCompanyDisplayName = MeterUnitCompanyTitle;
					selectedByUser = true;
				}
				else
				{
					IsDirtyBySelectedMeterUnitCompanyDisplayName = null;
					selectedByUser = false;
				}

				if (IsDirtyUpdateImplicitly is false)
				{
					UpdateFilterItemStatus(selectedByUser, MeterUnitCompanyTitle, 1);
				}
			}
		}
	}

	public string IsDirtyBySelectedMeterUnitCompanyDisplayName
	{
		get => _isDirtyBySelectedMeterUnitCompanyDisplayName;
		set => SetProperty(ref _isDirtyBySelectedMeterUnitCompanyDisplayName, value);
	}

	public List<string> SelectedMeterUnitCompanyListDisplayNameList
	{
		get => _selectedMeterUnitCompanyListDisplayNameList;
		set => SetProperty(ref _selectedMeterUnitCompanyListDisplayNameList, value);
	}
	public string SelectedMeterUnitCompanyListDisplayName
	{
		get => _selectedMeterUnitCompanyListDisplayName;
		set => SetProperty(ref _selectedMeterUnitCompanyListDisplayName, value);
	}
	public int SelectedMeterUnitCompanyListCount
	{
		get => _selectedMeterUnitCompanyListCount;
		set => SetProperty(ref _selectedMeterUnitCompanyListCount, value);
	}
	/// <summary>
	/// A one-shot trigger: it fires only when changing to true, then selects the first checked
	/// company and rebuilds the summary.
	/// </summary>
	public bool IsDirtyUpdateBySelectedMeterUnitCompany
	{
		get => _isDirtyUpdateBySelectedMeterUnitCompany;
		set
		{
			if (SetProperty(ref _isDirtyUpdateBySelectedMeterUnitCompany, value) && _isDirtyUpdateBySelectedMeterUnitCompany)
			{
				if (SelectedMeterUnitCompanyList.IsNullOrEmpty() is false)
				{
					var selectedFirstItem = SelectedMeterUnitCompanyList.FirstOrDefault();
					if (selectedFirstItem != null)
					{
						SelectedMeterUnitCompany = selectedFirstItem;
					}
				}

				SelectedMeterUnitCompanyListDisplayNameList.Clear();
				if (SelectedMeterUnitCompanyList is not null)
				{
					var selectedMeterUnitCompanyListDisplayNames = SelectedMeterUnitCompanyList.Select(i => i.ModelName);
					SelectedMeterUnitCompanyListDisplayNameList.Add(MeterUnitCompanyTitle);
					SelectedMeterUnitCompanyListDisplayNameList.AddRange(selectedMeterUnitCompanyListDisplayNames);

					SelectedMeterUnitCompanyListDisplayName = selectedMeterUnitCompanyListDisplayNames.AggregatedPrint();
					SelectedMeterUnitCompanyListCount = SelectedMeterUnitCompanyList.Count();
					if (SelectedMeterUnitCompanyList.IsNullOrEmpty() is false)
					{
						IsDirtyBySelectedMeterUnitCompany = true;
					}
					else
					{
						IsDirtyBySelectedMeterUnitCompany = false;
					}
				}
				else
				{
					SelectedMeterUnitCompanyListDisplayName = null;
					SelectedMeterUnitCompanyListCount = 0;
					IsDirtyBySelectedMeterUnitCompany = false;
				}
			}
		}
	}

	#endregion

	#region 계량기(서브)

	/// <summary>
	/// Choices offered for the read-failure duration. The value is reset to 1 when the read-failure
	/// filter is switched off.
	/// </summary>
	public IEnumerable<int> MeterUnitGumchimFailDurationList
	{
		get => _meterUnitGumchimFailDurationList;
		set => SetProperty(ref _meterUnitGumchimFailDurationList, value);
	}

	/// <summary>
	/// Plain property with no dirty tracking of its own. It is reported only through the
	/// read-failure flag below.
	/// </summary>
	public int SelectedMeterUnitGumchimFailDuration
	{
		get => _selectedMeterUnitGumchimFailDuration;
		set => SetProperty(ref _selectedMeterUnitGumchimFailDuration, value);
	}

	#endregion

	#region GIS X,Y 좌표 범위

	/// <summary>
	/// The four GIS bounds are plain values with no dirty flag and no check that start and end are
	/// ordered.
	/// </summary>
	public double StartGisX
	{
		get => _startGisX;
		set => SetProperty(ref _startGisX, value);
	}

	public double StartGisY
	{
		get => _startGisY;
		set => SetProperty(ref _startGisY, value);
	}

	public double EndGisX
	{
		get => _endGisX;
		set => SetProperty(ref _endGisX, value);
	}

	public double EndGisY
	{
		get => _endGisY;
		set => SetProperty(ref _endGisY, value);
	}

	#endregion

	#region 저전압 경고여부

	/// <summary>
	/// Copies its value into the dirty flag on each real change, so the two stay equal when set
	/// from here.
	/// </summary>
	public bool IsMeterUnitLowVoltageWarning
	{
		get => _isMeterUnitLowVoltageWarning;
		set
		{
			if (SetProperty(ref _isMeterUnitLowVoltageWarning, value))
			{
				if (_isMeterUnitLowVoltageWarning)
				{
					IsDirtyByIsMeterUnitLowVoltageWarning = true;
				}	
				else
				{
					IsDirtyByIsMeterUnitLowVoltageWarning = false;
				}
			}
		}
	}

	/// <summary>
	/// Reports under the localized Res.common_MeterUnitLowVoltageWarning label. No badge text is
	/// kept for this filter.
	/// </summary>
	public bool IsDirtyByIsMeterUnitLowVoltageWarning
	{
		get => _isDirtyByIsMeterUnitLowVoltageWarning;
		set
		{
			if (SetProperty(ref _isDirtyByIsMeterUnitLowVoltageWarning, value))
			{
				bool selectedByUser = false;
				if (_isDirtyByIsMeterUnitLowVoltageWarning)
				{
					selectedByUser = true;
				}
				else
				{
					selectedByUser = false;
				}

				if (IsDirtyUpdateImplicitly is false)
				{
					UpdateFilterItemStatus(selectedByUser, Res.common_MeterUnitLowVoltageWarning, 1);
				}
			}
		}
	}

	#endregion

	#region 검침실패(모바일 사용 유/무)

	/// <summary>
	/// Copies its value into the dirty flag on each real change, in the same way as the low-voltage
	/// flag.
	/// </summary>
	public bool IsUseMeterUnitGumchimFail
	{
		get => _isUseMeterUnitGumchimFail;
		set
		{
			if (SetProperty(ref _isUseMeterUnitGumchimFail, value))
			{
				if (_isUseMeterUnitGumchimFail)
				{
					IsDirtyByIsUseMeterUnitGumchimFail = true;
				}	
				else
				{
					IsDirtyByIsUseMeterUnitGumchimFail = false;
				}
			}
		}
	}

	/// <summary>
	/// Turning the filter off also puts the duration back to 1 before the change is reported. The
	/// label passed to UpdateFilterItemStatus is a fixed literal rather than a resource string.
	/// </summary>
	public bool IsDirtyByIsUseMeterUnitGumchimFail
	{
		get => _isDirtyByIsUseMeterUnitGumchimFail;
		set
		{
			if (SetProperty(ref _isDirtyByIsUseMeterUnitGumchimFail, value))
			{
				bool selectedByUser = false;
				if (_isDirtyByIsUseMeterUnitGumchimFail)
				{
					selectedByUser = true;
				}
				else
				{
					selectedByUser = false;
					// This reset happens even when IsDirtyUpdateImplicitly is true, since it runs
					// before that check.
					SelectedMeterUnitGumchimFailDuration = 1;
				}

				if (IsDirtyUpdateImplicitly is false)
				{
					UpdateFilterItemStatus(selectedByUser, "검침실패", 1);
				}
			}
		}
	}

	#endregion

	#region 작업자

	/// <summary>
	/// Tree items whose Payload carries the user record. The selection below yields those payloads,
	/// not the tree items themselves.
	/// </summary>
	public ObservableCollection<TreeViewItemByUserInfoViewModel> MeterUnitWorkerList
	{
		get => _meterUnitWorkerList;
		set => SetProperty(ref _meterUnitWorkerList, value);
	}

	public IEnumerable<UserItemInfo> SelectedMeterUnitWorkerList
	{
		// Only checked items are kept, and each is projected to its Payload, so the display uses
		// UserItemInfo.UserName.
		get => MeterUnitWorkerList.Where(i => i.IsSelected).Select(i => i.Payload);
	}

	/// <summary>
	/// Only a dummy item unchecks everything. Null is stored without clearing the checkboxes,
	/// unlike the sector and company filters.
	/// </summary>
	public TreeViewItemByUserInfoViewModel SelectedMeterUnitWorker
	{
		get => _selectedMeterUnitWorker;
		set
		{
			if (SetProperty(ref _selectedMeterUnitWorker, value))
			{
				// 모두 체크 해제
				if (_selectedMeterUnitWorker is not null && _selectedMeterUnitWorker.IsDummy)
				{
					MeterUnitWorkerList.ForEach(i => i.IsSelected = false);
				}

				// The flag is forced off on each real change and then recomputed below from the
				// checked items. With items still checked, it therefore passes through false
				// before returning to true.
				IsDirtyBySelectedMeterUnitWorker = false;
			}

			// This runs on every assignment, even one that repeats the current value, so the
			// summary always matches the current checkboxes.
			SelectedMeterUnitWorkerListDisplayNameList.Clear();
			if (SelectedMeterUnitWorkerList is not null)
			{
				var selectedMeterUnitWorkerListDisplayNames = SelectedMeterUnitWorkerList.Select(i => i.UserName);
				// This section uses a fixed literal title instead of a title property.
				SelectedMeterUnitWorkerListDisplayNameList.Add("작업자");
				SelectedMeterUnitWorkerListDisplayNameList.AddRange(selectedMeterUnitWorkerListDisplayNames);

				SelectedMeterUnitWorkerListDisplayName = selectedMeterUnitWorkerListDisplayNames.AggregatedPrint();
				SelectedMeterUnitWorkerListCount = SelectedMeterUnitWorkerList.Count();
				if (SelectedMeterUnitWorkerList.IsNullOrEmpty() is false)
				{
					IsDirtyBySelectedMeterUnitWorker = true;
				}
				else
				{
					IsDirtyBySelectedMeterUnitWorker = false;
				}
			}
			else
			{
				SelectedMeterUnitWorkerListDisplayName = null;
				SelectedMeterUnitWorkerListCount = 0;
				IsDirtyBySelectedMeterUnitWorker = false;
			}
		}
	}

	public string SelectedMeterUnitWorkerListDisplayName
	{
		get => _selectedMeterUnitWorkerListDisplayName;
		set => SetProperty(ref _selectedMeterUnitWorkerListDisplayName, value);
	}
	public int SelectedMeterUnitWorkerListCount
	{
		get => _selectedMeterUnitWorkerListCount;
		set => SetProperty(ref _selectedMeterUnitWorkerListCount, value);
	}
	public List<string> SelectedMeterUnitWorkerListDisplayNameList
	{
		get => _selectedMeterUnitWorkerListDisplayNameList;
		set => SetProperty(ref _selectedMeterUnitWorkerListDisplayNameList, value);
	}

	#endregion
}
