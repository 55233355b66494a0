/*
 * Lazily builds and wires the main window's child view models: the paged notice message list,
 * login, product info, hierarchical customer info and interest group management. Each creator uses
 * ??= so the instance is built only on its first call, yet InitiaizeVM runs on every call. The
 * notice list gets a keyword filter plus handlers that keep NoticeMessageSelected and the
 * PaginationInfo text in step with loading, selection and checking. Every creator catches any
 * exception and logs it as an error instead of passing it up. LoginVM copies ProductInfoVM and
 * CustomerSupportVM at the moment it is built.
 */
using Grpc.Core;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using BelraRia;
using JalbeNex;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using DevExpress.Xpf.Map;
using Google.Protobuf.WellKnownTypes;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.Wpf;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.RenderableSeries;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Text.Json;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        #region Private Methods - OverallVM

        // CreateOverallVM(PanelViewModel): the copy built is in ViewModelMain.Functions.cs (PanelViewModel stands nowhere)
        #endregion

        #region Private Methods - Sidepanels

        // CreateMaintenanceManagementSidePanelVM(PanelViewModel): the copy built is in ViewModelMain.Functions.cs (PanelViewModel stands nowhere)

        // CreateMeterManagementSidePanelVM(PanelViewModel): the copy built is in ViewModelMain.Functions.cs (PanelViewModel stands nowhere)

        // CreateMeterUnitManagementSidePanelVM(PanelViewModel): the copy built is in ViewModelMain.Functions.cs (PanelViewModel stands nowhere)
        #endregion

        // CreateProjectManagementSidePanelVM(PanelViewModel): the copy built is in ViewModelMain.Functions.SidePanelViewModels.cs (PanelViewModel stands nowhere)

        #region noti
        private async void CreateNoticeMessagesViewModel()
        {
            try
            {
                // Built only once; each page of notices is fetched through DataQuerySystemNotice,
                // and an item's category is shown as the display-name attribute of its Category
                // value.
                NoticeMessagesVM ??= new ItemsControlViewModel<QueryFilterByDateTimeBeginEndWithSystemNoticeDtoViewModel, SystemMessageItemViewModel>(this) {
                    IsTitleVisible = true,
                    Title = Res.common_Notice,
                    IsPaginationEnabled = true,
                    GetItemDisplayNameDelegate = item => item.DisplayName,
                    GetItemCategoryDelegate = item => item.MessageItem.Category.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                    PageQueryDelegate = DataQuerySystemNotice
                };

                // Objects that are not SystemMessageItemViewModel always pass, as does every item
                // when the keyword is blank. Matching lowercases both sides, so the keyword "Err"
                // becomes "err" and matches a title of "Error log".
                NoticeMessagesVM.Filter = obj => {                    
                    if (obj is SystemMessageItemViewModel item)
                    {                       
                        bool visible = true;
                        string searchKeyword = NoticeMessagesVM.SearchKeyword;

                        if (string.IsNullOrWhiteSpace(searchKeyword)) return true;


                        // 필터링 로직
                        searchKeyword = searchKeyword.ToLower();

                        // An item without a MessageItem is matched on DisplayName alone, and a
                        // blank DisplayName keeps it visible.
                        if (item.MessageItem == null)
                        {
                            if (string.IsNullOrWhiteSpace(item.DisplayName)) return true;
                            visible = item.DisplayName.ToLower().Contains(searchKeyword);
                        }
                        else
                        {
                            // With a MessageItem, the item is visible if any one of title, author,
                            // message text, level display name or category display name contains
                            // the keyword.
                            visible = item.MessageItem.Title.ToLower().Contains(searchKeyword)
                                   || item.MessageItem.Author.ToLower().Contains(searchKeyword)
                                   || item.MessageItem.Message.ToLower().Contains(searchKeyword)
                                   || item.MessageItem.MessageLevel.GetDisplayAttributeInfo(DisplayAttrType.NAME).ToLower().Contains(searchKeyword)
                                   || item.MessageItem.Category.GetDisplayAttributeInfo(DisplayAttrType.NAME).ToLower().Contains(searchKeyword);
                            
                        }

                        return visible;
                    }

                    return true;
                };

                // The name of this method is passed as the argument.
                NoticeMessagesVM.InitiaizeVM(nameof(CreateNoticeMessagesViewModel));
                // After a load, the first loaded item becomes the selected notice, and the
                // pagination text reports how many items came in and whether AttachedData is set.
                NoticeMessagesVM.ItemsLoaded += (sender, e) =>
                {
                    LogUtil.AddLog($"ItemsLoaded / {NoticeMessagesVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

                    if (NoticeMessagesVM != null)
                    {
                        var itemsCount = NoticeMessagesVM.ItemsCount;

                        // With zero items, NoticeMessageSelected keeps whatever value it already
                        // had.
                        if (itemsCount > 0)
                        {
                            NoticeMessageSelected = NoticeMessagesVM.Items.FirstOrDefault()?.Payload;
                        }

                        NoticeMessagesVM.PaginationInfo = $"신규 데이터 로드: {itemsCount}항목 / {(NoticeMessagesVM.AttachedData != null ? "AttachedData" : null)} ";
                    }
                };
                // Only the first selected item is used. An empty selection leaves both the
                // pagination text and NoticeMessageSelected unchanged.
                NoticeMessagesVM.ItemSelectionChanged += (sender, e) =>
                {
                    LogUtil.AddLog($"ItemSelectionChanged / {NoticeMessagesVM.SelectionMode} / {e.Items.Count()}");
                    var firstSelectedItem = e.Items.FirstOrDefault();
                    if (firstSelectedItem != null)
                    {
                        NoticeMessagesVM.PaginationInfo = firstSelectedItem.Payload.DisplayName;
                        NoticeMessageSelected = firstSelectedItem.Payload;
                    }
                };
                NoticeMessagesVM.ItemCheckedChanged += (sender, e) =>
                {
                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()}");
                    // The pagination text becomes the message-level display names of all checked
                    // items, combined by AggregatedPrint.
                    NoticeMessagesVM.PaginationInfo = NoticeMessagesVM.CheckedItems.Select(i => i.Payload.MessageItem.MessageLevel.GetDisplayAttributeInfo(DisplayAttrType.NAME)).AggregatedPrint(false, ",", 1, "항목");
                };
                // This handler only logs and changes no state.
                NoticeMessagesVM.SelectedCellCollectionChanged += (sender, e) =>
                {
                    LogUtil.AddLog($"SelectedCellCollectionChanged / {NoticeMessagesVM.SelectionMode} / {e.Cells.Count()}");
                };
            }
            catch (Exception ex)
            {
                // The exception's type, message and stack trace are logged as an error. The method
                // then returns normally, so the caller never sees the failure.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }
        #endregion

        #region LoginViewModel

        public async void CreateLoginViewModel()
        {
            try
            {
                // The login VM receives whatever CustomerSupportVM, ProductInfoVM and
                // CustomerInfoList hold at the moment it is first built. ProductInfoVM is
                // therefore null here unless CreateProductInfoViewModel ran earlier, and later
                // changes to these properties are not picked up because the object is not rebuilt.
                LoginVM ??= new LoginViewModel(this) {
                    OkContents = Res.common_Login,
                    CancelContents = Res.common_Cancel,
                    CustomerSupportInfo = CustomerSupportVM,
                    ProductInfo = ProductInfoVM,
                    CustomerInfoList = CustomerInfoList
                };

                // This runs on every call, including calls where LoginVM already existed, so a
                // repeat call re-initialises the existing instance.
                LoginVM.InitiaizeVM(nameof(CreateLoginViewModel));
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }
        #endregion

        #region ProductInfoViewModel

        public async void CreateProductInfoViewModel()
        {
            try
            {
                // The version comes from SwVer, and the support info shares the CustomerSupportVM
                // reference held at creation time.
                ProductInfoVM ??= new ProductInfoViewModel(this)
                {
                    ProductVersion = SwVer,
                    CustomerSupportInfo = CustomerSupportVM
                };

                ProductInfoVM.InitiaizeVM(nameof(CreateProductInfoViewModel));
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }       
        #endregion

        #region CreateHierarchicalCustomerInfoViewModel
        
        public async void CreateHierarchicalCustomerInfoViewModel()
        {
            try
            {
                // Created once and then re-initialised on every later call, like the other
                // creators.
                HierarchicalCustomerInfoVM ??= new HierarchicalCustomerInfoDtoViewModel(this);                
                HierarchicalCustomerInfoVM.InitiaizeVM(nameof(CreateHierarchicalCustomerInfoViewModel));
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }

        #endregion

        #region CreateInterestGroupManagementViewModel

        public async void CreateInterestGroupManagementViewModel()
        {
            try
            {
                // Uses the same create-once, initialise-every-time pattern, and any failure is
                // only logged.
                InterestGroupManagementVM ??= new InterestGroupManagementViewModel(this);
                InterestGroupManagementVM.InitiaizeVM(nameof(CreateInterestGroupManagementViewModel));
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }
        #endregion
    }
}
