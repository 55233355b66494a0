/*
 * Builds and wires up the child view models that the main view model holds. Each Create method
 * stores either the instance passed in or a newly built one in a property, calls InitiaizeVM with
 * a tag string, and logs any exception as an error instead of rethrowing it.
 * CreateCommonViewModels runs most of these creators in a fixed order. The column-filter list is
 * restored from the saved selection in AppConfig.
 */
using AutoUpdaterDotNET;
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using ObvoTo;
using AlraVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using DevExpress.Map;
using DevExpress.Xpf.Map;
using SciChart.Charting.Model.ChartSeries;
using System.Net.Http;
using System.Net.Http.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

namespace NorveVio
{
	public sealed partial class ViewModelMain : WindowViewModel
	{
		public async void CreateCaptureQueryViewModel(CaptureQueryViewModel? captureQueryVM = null)
		{
			try
			{
				// Save/Cancel captions are set only on a newly built instance; a view model passed
				// in keeps its own captions.
				CaptureQueryVM = captureQueryVM ?? new(this)
				{
					OkContents = Res.common_Save,
					CancelContents = Res.common_Cancel
				};
				CaptureQueryVM.InitiaizeVM("CreateCaptureQueryViewModel");
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"CreateCaptureQueryViewModel: {ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}


		public async void CreateCommonViewModels()
		{
			try
			{
				// Logs the calling thread's id and background flag, which shows which thread set
				// up these view models.
				LogUtil.AddLog($"ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

				// The creators shown in this file catch and log their own exceptions, so a failure
				// in one of them does not stop the later ones.
				CreateSystemMessagesViewModel(null);
				CreateNoticeMessagesViewModel();
				CreateCaptureQueryViewModel();
				MapVM = CreateMapViewModel();
				CreateCustomerSupportViewModel();
				CreateProductInfoViewModel();
				CreateCustomerInfoViewModel();
				CreateHierarchicalCustomerInfoViewModel();
				CreateAuthenticationViewModel(null);
				CreateDataGridColumnFilterListViewModel();
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"CreateCommonViewModels: {ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}


		public async void CreateCommunicationManagementSidePanelViewModel(CommunicationManagementSidePanelViewModel? communicationManagementSidePanelVM = null)
		{
			try
			{
				var categoryList = new List<ManagementCategoryFilterViewModel>()
				{
					new(ManagementCategoryFillter.ByProgress, true),
					new(ManagementCategoryFillter.ByProtocol, true),
					new(ManagementCategoryFillter.ByProject, true),
					new(ManagementCategoryFillter.ByCommunicationType, true),
					new(ManagementCategoryFillter.ByProjectStatus, true),
				};

				// TargetFilterVM takes whatever HierarchicalCustomerInfoVM holds at this moment,
				// so that view model should already be created.
				CommunicationManagementSidePanelVM =
					communicationManagementSidePanelVM ??
						new(categoryList, this)
						{
							TargetFilterVM = HierarchicalCustomerInfoVM
						};

				CommunicationManagementSidePanelVM.InitiaizeVM("CreateCommunicationManagementSidePanelVM");

				// If CommunicationManagementOverallVM is null, this throws and the error is
				// logged, but the side panel property is already assigned.
				CommunicationManagementOverallVM.SidePanelVM = CommunicationManagementSidePanelVM;
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"CreateCommunicationManagementSidePanelVM: {ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}


		public async void CreateCustomerInfoViewModel(CustomerInfoViewModel? customerVM = null)
		{
			try
			{
				// The list is replaced with a new empty collection, so the synchronization below
				// is registered on this new instance; code on other threads that changes it must
				// lock _customerInfoListLock.
				CustomerInfoList = [];

				CustomerInfoVM = customerVM ?? new(this);
				CustomerInfoVM.InitiaizeVM("CreateCustomerInfoViewModel");

				// ObservableCollection을 복수의 스레드에서 동시에 수정할 수 있도록 설정 ↓
				BindingOperations.EnableCollectionSynchronization(CustomerInfoList, _customerInfoListLock);
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"CreateCustomerInfoViewModel: {ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}


		public async void CreateCustomerSupportViewModel(CustomerSupportViewModel? supportVM = null)
		{
			try
			{
				CustomerSupportVM = supportVM ?? new(this);
				CustomerSupportVM.InitiaizeVM("CreateCustomerSupportViewModel");
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"CreateCustomerSupportViewModel: {ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}


		public async void CreateDataGridColumnFilterListViewModel(ItemsControlViewModel<object, DataColumnItem>? dataGridColumnFilterListVM = null)
		{
			try
			{
				DataGridColumnFilterListVM = dataGridColumnFilterListVM ?? new(this)
				{
					GetItemDisplayNameDelegate = (DataColumnItem item) => item.ColumnName,
					GetItemCategoryDelegate = (DataColumnItem item) => item.ColumnGroup
				};

				// The filter reads SearchKeyword on each call, so it follows the current search
				// text. Null items and a blank keyword pass; otherwise only ColumnName is matched,
				// ignoring case, so the keyword "name" matches "CustomerName".
				DataGridColumnFilterListVM.Filter = (DataColumnItem? obj) =>
				{
					if (obj is not null)
					{
						var keyword = DataGridColumnFilterListVM.SearchKeyword;
						if (string.IsNullOrWhiteSpace(keyword))
						{
							return true;
						}

						keyword = keyword.ToLower();
						var itemName = obj.ColumnName.ToLower();
						var itemGroupName = obj.ColumnGroup.ToLower();

						return itemName.Contains(keyword);
					}
					else
					{
						return true;
					}
				};


				DataGridColumnFilterListVM.InitiaizeVM("CreateDataGridColumnFilterListViewModel");
				// The handler is attached after InitiaizeVM and before the saved data is loaded
				// below.
				DataGridColumnFilterListVM.ItemCheckedChanged += OnDataGridColumnFilterItemCheckedChanged;


				#region # DataGridColumnFilterListVM Load Data...
				// The indexer needs a MAIN entry in the dictionary; a missing key throws and is
				// logged by the catch block.
				var lastSaveColumnList = AppConfig.DataGridColumnFilteListDict[DataGridColumnFilterTarget.MAIN];
				if (!lastSaveColumnList.IsNullOrEmpty())
				{
					DataGridColumnFilterListVM.LoadData(lastSaveColumnList);

					// Copies each saved IsSelected onto both the item and its payload, matched by
					// ColumnType. If two saved entries share a type, the later one wins. Items
					// with no match keep their current state.
					foreach (var itemM in DataGridColumnFilterListVM.Items)
					{
						foreach (var itemL in lastSaveColumnList)
						{
							if (itemL.ColumnType == itemM.Payload.ColumnType)
							{
								itemM.Payload.IsSelected = itemM.IsSelected = itemL.IsSelected;
							}
						}
					}
				}
				else
				{
					LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY");
				}
				#endregion
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"CreateDataGridColumnFilterListViewModel: {ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}
	}
}
