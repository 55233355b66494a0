/*
 * Turns a batch of alarm status records into the badge counts, tooltip texts and drill-down item
 * lists of a compact alarm view, and handles clicks on those badges by asking the main view model
 * to open a menu. Assigning AlarmStatusInfoList drives everything: each record's ItemId selects at
 * most one badge, whose label view model is replaced. Its tooltip is either rebuilt in the badge
 * setter or composed from the expiry and sudden-drop lists, which callers must assign beforehand.
 * The click commands read the item lists built there, copy them into the shared NotiItemsDelivery
 * list, and then open a popup list or navigate straight to one target. Hover flags and commands
 * keep the sudden-drop tooltip popup open while the pointer is over its badge or over the popup
 * itself.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.ComponentModel;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// Every badge follows the same pattern: a LabelValueItemViewModel field seeded with a
    /// placeholder label, a string tooltip property, and a RelayCommand whose handler checks the
    /// user's role or authority before calling MainVM.RequestMenu. Field initializers bypass the
    /// setters, so every tooltip starts out null until its badge is assigned for the first time.
    /// </summary>
    public class CommonMiniViewAlarmDtoViewModel : ServiceBaseViewModel
    {
        #region 생성자/소멸자
        /// <summary>
        /// The parent view model is only handed to the base class; no alarm data is loaded here,
        /// and every badge keeps its placeholder until AlarmStatusInfoList is assigned.
        /// </summary>
        public CommonMiniViewAlarmDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // WhoAmI is a fixed description string for this view model instance.
            WhoAmI = "공용 미니뷰 알람 정보  DTO VM";

            // MainVM is init-only, so the constructor is where the shared singleton gets bound;
            // every navigation command below goes through it.
            this.MainVM = ViewModelMain.Instance;
            // Read once at construction, so if AppConfig.UserInfo is later replaced by a different
            // value this property keeps the old one until UserInfo is assigned again; all
            // authority checks in the commands read it.
            this.UserInfo = MainVM.AppConfig.UserInfo;
        }
        #endregion //생성자/소멸자

        #region 바인딩 속성
        public ViewModelMain MainVM { get; init; }

        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// Backing store for the incoming status records, stored as given through SetProperty.
        /// </summary>
        IEnumerable<FilterStatusInfo> _alarmStatusInfoList;
        /// <summary>
        /// 알람 현황정보
        /// </summary>
        public IEnumerable<FilterStatusInfo> AlarmStatusInfoList
        {
            get => _alarmStatusInfoList;
            // Rebuilds the badges only when SetProperty reports a change, so assigning the same
            // enumerable instance again does nothing even if its contents changed; assign a new
            // instance to refresh. Null or empty input updates the property but leaves every badge
            // and tooltip as they were. The expiry and sudden-drop lists are read in here, so they
            // must already hold the current data before this property is set.
            set
            {
                if (SetProperty(ref _alarmStatusInfoList, value) && !_alarmStatusInfoList.IsNullOrEmpty())
                {
                    // Records are handled in input order; if two records carry the same ItemId,
                    // the later one replaces the badge and tooltip built from the earlier one.
                    foreach (FilterStatusInfo itemStatusInfo in _alarmStatusInfoList)
                    {
                        // Only enum-typed records are accepted. The throw leaves the loop midway:
                        // badges from earlier records stay applied, later records are skipped, and
                        // the exception reaches whoever set the property.
                        if (itemStatusInfo.ItemType != ItemType.Enum) throw new ArgumentException("ItemType is not Enum!");

                        int cnt = 0;
                        // ItemId is cast straight to AlarmCategory; an id with no matching case
                        // goes to the default branch and is only logged.
                        AlarmCategory lookupType = (AlarmCategory)itemStatusInfo.ItemId;
                        switch (lookupType)
                        {
                            case AlarmCategory.SYSTEM_ALARM: //시스템 
                                cnt = itemStatusInfo.Cnt1;
                                // The system badge value is Cnt1, while the AS-expiry and
                                // contract-expiry headers below print Cnt2 and Cnt3 of the same
                                // record. The badge is replaced before the tooltip is assigned, so
                                // the setter's clearing branch cannot wipe the text built here.
                                SystemStatNotiVM = new LabelValueItemViewModel<FilterStatusInfo>(itemStatusInfo, label: lookupType.GetDisplayAttributeInfo(), value: "", valueNumeric: cnt, hasNew: itemStatusInfo.IsNew); //"시스템" >> 시스템 알람

                                //현황 Tooltip 표시기준
                                bool isSystemAlarmTooltipEnabled = !ThreeMonthMaintenances.IsNullOrEmpty() || !OneMonthMaintenances.IsNullOrEmpty() || !OneWeekMaintenances.IsNullOrEmpty() || !ExpireMaintenances.IsNullOrEmpty();
                                // Each header flag is true when any of its four lists holds at
                                // least one entry, so a header is written only if at least one
                                // section follows it.
                                bool isRmExpireAlarmTooltipEnabled = !ThreeMonthRmExpireInfos.IsNullOrEmpty() || !OneMonthRmExpireInfos.IsNullOrEmpty() || !OneWeekRmExpireInfos.IsNullOrEmpty() || !ExpireRmExpireInfos.IsNullOrEmpty();

                                // Fresh lists on every rebuild, so items from an earlier status
                                // batch never carry over; a section whose source list is empty
                                // adds nothing to them.
                                List<CommonMiniViewAlarmItemViewModel<ProjectCompanyInfoDtoViewModel>> systemStatByMaintenanceNotiItemList = new();
                                List<CommonMiniViewAlarmItemViewModel<RemoteUnitContractExpirationInfoDtoViewModel>> systemStatByExpireNotiItemList = new();

                                #region AS, 약정만료 알림 Tooltip 문구생성
                                // Starts null. When only contract expiries exist, the first +=
                                // treats null as an empty string, so the text begins at the
                                // contract header; with no entries in any of the eight lists the
                                // tooltip stays null.
                                string systemAlarmTooltip = null;
                                if (isSystemAlarmTooltipEnabled) //AS기간만료 알림 Tooltip 표시기준
                                {
                                    // The header count comes from Cnt2 of the status record, not
                                    // from the number of list entries, so the printed number and
                                    // the listed names can differ.
                                    systemAlarmTooltip = $"****************************** [AS기간 만료 알림: {itemStatusInfo.Cnt2:N0}건] ******************************{Environment.NewLine}";
                                }

                                // Sections run from already expired to the widest window (expired,
                                // one week, one month, three months), and the contract sections
                                // use the same order; items are appended in this order too, which
                                // is the order they are later copied into NotiItemsDelivery.
                                if (!ExpireMaintenances.IsNullOrEmpty())
                                {
                                    systemAlarmTooltip += "<만료>" + Environment.NewLine;
                                    // items is a deferred Select: AddRange below enumerates it and
                                    // creates the item view models kept in the list, and the
                                    // listPrint line enumerates it again, creating a second set
                                    // used only for DisplayName. Each item carries its source DTO
                                    // as payload so a click can navigate from it.
                                    var items = ExpireMaintenances.Select(i => new CommonMiniViewAlarmItemViewModel<ProjectCompanyInfoDtoViewModel>($"{i.ProjectName}/{i.CompanyName} - AS기간 만료 알림({i.EndDate:yyyy-MM-dd})", payload: i)
                                    {
                                        AlarmLevel = NotiLevel.NORMAL,
                                        AlarmCategory = MiniViewAlarmNotiCategory.AS기간만료,
                                    });

                                    systemStatByMaintenanceNotiItemList.AddRange(items);

                                    // printAll is false and displayItemCount is 3, which leaves it
                                    // to AggregatedPrint how many of the names appear; each
                                    // section is followed by a blank line so the next heading
                                    // stands apart.
                                    string listPrint = items.Select(i => i.DisplayName).AggregatedPrint(printAll: false, separator: Environment.NewLine, displayItemCount: 3, unit: "항목");
                                    systemAlarmTooltip += $"{listPrint}{Environment.NewLine}{Environment.NewLine}";
                                }

                                // One-week section; item text and category are the same as in the
                                // expired section, only the heading differs.
                                if (!OneWeekMaintenances.IsNullOrEmpty())
                                {
                                    systemAlarmTooltip += "<1주 내 만료>" + Environment.NewLine;
                                    var items = OneWeekMaintenances.Select(i => new CommonMiniViewAlarmItemViewModel<ProjectCompanyInfoDtoViewModel>($"{i.ProjectName}/{i.CompanyName} - AS기간 만료 알림({i.EndDate:yyyy-MM-dd})", payload: i)
                                    {
                                        AlarmLevel = NotiLevel.NORMAL,
                                        AlarmCategory = MiniViewAlarmNotiCategory.AS기간만료,
                                    });

                                    systemStatByMaintenanceNotiItemList.AddRange(items);

                                    string listPrint = items.Select(i => i.DisplayName).AggregatedPrint(printAll: false, separator: Environment.NewLine, displayItemCount: 3, unit: "항목");
                                    systemAlarmTooltip += $"{listPrint}{Environment.NewLine}{Environment.NewLine}";
                                }

                                // One-month section, built the same way and appended after the
                                // one-week items.
                                if (!OneMonthMaintenances.IsNullOrEmpty())
                                {
                                    systemAlarmTooltip += "<1개월 내 만료>" + Environment.NewLine;
                                    var items = OneMonthMaintenances.Select(i => new CommonMiniViewAlarmItemViewModel<ProjectCompanyInfoDtoViewModel>($"{i.ProjectName}/{i.CompanyName} - AS기간 만료 알림({i.EndDate:yyyy-MM-dd})", payload: i)
                                    {
                                        AlarmLevel = NotiLevel.NORMAL,
                                        AlarmCategory = MiniViewAlarmNotiCategory.AS기간만료,
                                    });

                                    systemStatByMaintenanceNotiItemList.AddRange(items);

                                    string listPrint = items.Select(i => i.DisplayName).AggregatedPrint(printAll: false, separator: Environment.NewLine, displayItemCount: 3, unit: "항목");
                                    systemAlarmTooltip += $"{listPrint}{Environment.NewLine}{Environment.NewLine}";
                                }

                                // Three-month section, the last of the AS part, so its items close
                                // the maintenance list.
                                if (!ThreeMonthMaintenances.IsNullOrEmpty())
                                {
                                    systemAlarmTooltip += "<3개월 내 만료>" + Environment.NewLine;
                                    var items = ThreeMonthMaintenances.Select(i => new CommonMiniViewAlarmItemViewModel<ProjectCompanyInfoDtoViewModel>($"{i.ProjectName}/{i.CompanyName} - AS기간 만료 알림({i.EndDate:yyyy-MM-dd})", payload: i)
                                    {
                                        AlarmLevel = NotiLevel.NORMAL,
                                        AlarmCategory = MiniViewAlarmNotiCategory.AS기간만료,
                                    });

                                    systemStatByMaintenanceNotiItemList.AddRange(items);

                                    string listPrint = items.Select(i => i.DisplayName).AggregatedPrint(printAll: false, separator: Environment.NewLine, displayItemCount: 3, unit: "항목");
                                    systemAlarmTooltip += $"{listPrint}{Environment.NewLine}{Environment.NewLine}";
                                }

                                // Appended with +=, so the contract header follows any AS
                                // sections, or starts the text when there were none. Its count is
                                // Cnt3 of the record, again independent of the listed entries.
                                if (isRmExpireAlarmTooltipEnabled) //단말기약정만료 알림 Tooltip 표시기준
                                {
                                    systemAlarmTooltip += $"******************************* [약정 만료 알림: {itemStatusInfo.Cnt3:N0}건] *******************************{Environment.NewLine}";
                                }

                                // Contract sections use the contract category, which is the one
                                // OnSystemAlarm can navigate from when it is the only item.
                                if (!ExpireRmExpireInfos.IsNullOrEmpty())
                                {
                                    systemAlarmTooltip += "<만료>" + Environment.NewLine;
                                    // CommCharge?. yields null when the contract charge is
                                    // missing, and null interpolates as nothing, so the text then
                                    // begins with the count, e.g. "(12EA) - ...". RmCount and the
                                    // header counts use N0, so 1500 prints as 1,500 under a
                                    // culture that groups with commas.
                                    var items = ExpireRmExpireInfos.Select(i => new CommonMiniViewAlarmItemViewModel<RemoteUnitContractExpirationInfoDtoViewModel>($"{i.CommCharge?.ContractName}({i.RmCount:N0}EA) - 약정 만료 알림({i.ContractEndDt:yyyy-MM-dd})", payload: i)
                                    {
                                        AlarmLevel = NotiLevel.NORMAL,
                                        AlarmCategory = MiniViewAlarmNotiCategory.단말기약정만료,
                                    });

                                    systemStatByExpireNotiItemList.AddRange(items);

                                    string listPrint = items.Select(i => i.DisplayName).AggregatedPrint(printAll: false, separator: Environment.NewLine, displayItemCount: 3, unit: "항목");
                                    systemAlarmTooltip += $"{listPrint}{Environment.NewLine}{Environment.NewLine}";
                                }

                                if (!OneWeekRmExpireInfos.IsNullOrEmpty())
                                {
                                    systemAlarmTooltip += "<1주 내 만료>" + Environment.NewLine;
                                    var items = OneWeekRmExpireInfos.Select(i => new CommonMiniViewAlarmItemViewModel<RemoteUnitContractExpirationInfoDtoViewModel>($"{i.CommCharge?.ContractName}({i.RmCount:N0}EA) - 약정 만료 알림({i.ContractEndDt:yyyy-MM-dd})", payload: i)
                                    {
                                        AlarmLevel = NotiLevel.NORMAL,
                                        AlarmCategory = MiniViewAlarmNotiCategory.단말기약정만료,
                                    });

                                    systemStatByExpireNotiItemList.AddRange(items);

                                    string listPrint = items.Select(i => i.DisplayName).AggregatedPrint(printAll: false, separator: Environment.NewLine, displayItemCount: 3, unit: "항목");
                                    systemAlarmTooltip += $"{listPrint}{Environment.NewLine}{Environment.NewLine}";
                                }

                                if (!OneMonthRmExpireInfos.IsNullOrEmpty())
                                {
                                    systemAlarmTooltip += "<1개월 내 만료>" + Environment.NewLine;
                                    var items = OneMonthRmExpireInfos.Select(i => new CommonMiniViewAlarmItemViewModel<RemoteUnitContractExpirationInfoDtoViewModel>($"{i.CommCharge?.ContractName}({i.RmCount:N0}EA) - 약정 만료 알림({i.ContractEndDt:yyyy-MM-dd})", payload: i)
                                    {
                                        AlarmLevel = NotiLevel.NORMAL,
                                        AlarmCategory = MiniViewAlarmNotiCategory.단말기약정만료,
                                    });

                                    systemStatByExpireNotiItemList.AddRange(items);

                                    string listPrint = items.Select(i => i.DisplayName).AggregatedPrint(printAll: false, separator: Environment.NewLine, displayItemCount: 3, unit: "항목");
                                    systemAlarmTooltip += $"{listPrint}{Environment.NewLine}{Environment.NewLine}";
                                }

                                if (!ThreeMonthRmExpireInfos.IsNullOrEmpty())
                                {
                                    systemAlarmTooltip += "<3개월 내 만료>" + Environment.NewLine;
                                    var items = ThreeMonthRmExpireInfos.Select(i => new CommonMiniViewAlarmItemViewModel<RemoteUnitContractExpirationInfoDtoViewModel>($"{i.CommCharge?.ContractName}({i.RmCount:N0}EA) - 약정 만료 알림({i.ContractEndDt:yyyy-MM-dd})", payload: i)
                                    {
                                        AlarmLevel = NotiLevel.NORMAL,
                                        AlarmCategory = MiniViewAlarmNotiCategory.단말기약정만료,
                                    });

                                    systemStatByExpireNotiItemList.AddRange(items);

                                    string listPrint = items.Select(i => i.DisplayName).AggregatedPrint(printAll: false, separator: Environment.NewLine, displayItemCount: 3, unit: "항목");
                                    systemAlarmTooltip += $"{listPrint}{Environment.NewLine}{Environment.NewLine}";
                                }
                                #endregion //AS, 약정만료 알림 Tooltip 문구생성

                                // The two item lists are published before the list flag, and the
                                // flag is computed from these properties rather than from the
                                // locals.
                                SystemStatByMaintenanceNotiItems = systemStatByMaintenanceNotiItemList;
                                SystemStatByExpireNotiItems = systemStatByExpireNotiItemList;
                                // True only when more than one item exists across both lists: one
                                // AS item and no contract items gives 1 + 0 = 1, false, so a click
                                // acts on that single item; one of each gives 2, true, so a click
                                // opens the popup list. The null guards count a null property as
                                // 0.
                                IsSystemStatNotiTooltipList = (SystemStatByMaintenanceNotiItems?.Count() ?? 0) + (SystemStatByExpireNotiItems?.Count() ?? 0) > 1;

                                // Null when all eight expiry lists are empty, leaving the badge
                                // without tooltip text.
                                SystemStatNotiTooltip = systemAlarmTooltip;
                                break;
                            case AlarmCategory.WORK_BOARD: //업무요청
                                cnt = itemStatusInfo.Cnt1;
                                // Work-request badge shows Cnt1; its tooltip is derived from Cnt3
                                // and Cnt4 inside the JobRequestStatNotiVM setter, not here.
                                JobRequestStatNotiVM = new LabelValueItemViewModel<FilterStatusInfo>(itemStatusInfo, label: lookupType.GetDisplayAttributeInfo(), value: "", valueNumeric: cnt, hasNew: itemStatusInfo.IsNew);
                                break;
                            case AlarmCategory.AS_BOARD: //AS요청
                                cnt = itemStatusInfo.Cnt1;
                                // AS-request badge shows Cnt1; the setter writes the tooltip from
                                // Cnt2 and Cnt1.
                                AfterServiceRequestStatNotiVM = new LabelValueItemViewModel<FilterStatusInfo>(itemStatusInfo, label: lookupType.GetDisplayAttributeInfo(), value: "", valueNumeric: cnt, hasNew: itemStatusInfo.IsNew);
                                break;
                            case AlarmCategory.COMM_SUDDEN_DROP: //통신급등락 Cnt1 : 일별 건수, Cnt2 : 시별 건수
                                // Example: Cnt1 = 2 and Cnt2 = 5 give a badge value of 7, while
                                // the two tooltip headers below print 2 and 5 separately.
                                cnt = itemStatusInfo.Cnt1 + itemStatusInfo.Cnt2;
                                CommDownStatNotiVM = new LabelValueItemViewModel<FilterStatusInfo>(itemStatusInfo, label: lookupType.GetDisplayAttributeInfo(), value: "", valueNumeric: cnt, hasNew: itemStatusInfo.IsNew);


                                //현황 Tooltip 표시기준
                                bool isCommDownByDayAlarmTooltipEnabled = !DailyProjectCompanySuddendDrops.IsNullOrEmpty();
                                // Header flags mirror the emptiness of the daily and hourly lists,
                                // so each header appears exactly when its section follows it.
                                bool isCommDownByHourAlarmTooltipEnabled = !HourlyProjectCompanySuddendDrops.IsNullOrEmpty();

                                // Rebuilt per batch like the system lists; both hold the same
                                // payload type and are told apart only by AlarmCategory.
                                List<CommonMiniViewAlarmItemViewModel<ProjectCompanySuddenDropAlarmDtoViewModel>> commDownByDayStatNotiItemList = new();
                                List<CommonMiniViewAlarmItemViewModel<ProjectCompanySuddenDropAlarmDtoViewModel>> commDownByHourStatNotiItemList = new();

                                #region 통신급등락 알림 Tooltip 문구생성
                                // Starts null; if only hourly drops exist, the hourly header's +=
                                // starts the text from empty, and with neither list populated the
                                // tooltip stays null.
                                string commDownAlarmTooltip = null;
                                if (isCommDownByDayAlarmTooltipEnabled) //일단위 통신급등락 알림 Tooltip 표시기준
                                {
                                    // The daily header count is Cnt1 of the record, independent of
                                    // how many daily entries are listed.
                                    commDownAlarmTooltip = $"****************************** [일단위 통신급등락: {itemStatusInfo.Cnt1:N0}건] ******************************{Environment.NewLine}";
                                }

                                if (!DailyProjectCompanySuddendDrops.IsNullOrEmpty())
                                {
                                    // Item text is the payload's AlarmMessage alone. The daily
                                    // category set here is what OnCommDrop switches on when it has
                                    // a single item.
                                    var items = DailyProjectCompanySuddendDrops.Select(i => new CommonMiniViewAlarmItemViewModel<ProjectCompanySuddenDropAlarmDtoViewModel>($"{i.AlarmMessage}", payload: i)
                                    {
                                        AlarmLevel = NotiLevel.NORMAL,
                                        AlarmCategory = MiniViewAlarmNotiCategory.통신관리_통신급등락_일별,
                                    });

                                    commDownByDayStatNotiItemList.AddRange(items);

                                    string listPrint = items.Select(i => i.DisplayName).AggregatedPrint(printAll: false, separator: Environment.NewLine, displayItemCount: 3, unit: "항목");
                                    commDownAlarmTooltip += $"{listPrint}{Environment.NewLine}{Environment.NewLine}";
                                }

                                if (isCommDownByHourAlarmTooltipEnabled) //시단위 통신급등락 알림 Tooltip 표시기준
                                {
                                    // Hourly header count is Cnt2; it uses += so it appends after
                                    // a daily section or begins the text.
                                    commDownAlarmTooltip += $"****************************** [시단위 통신급등락: {itemStatusInfo.Cnt2:N0}건] ******************************{Environment.NewLine}";
                                }

                                if (!HourlyProjectCompanySuddendDrops.IsNullOrEmpty())
                                {
                                    // Same construction as the daily items, differing only in the
                                    // hourly category.
                                    var items = HourlyProjectCompanySuddendDrops.Select(i => new CommonMiniViewAlarmItemViewModel<ProjectCompanySuddenDropAlarmDtoViewModel>($"{i.AlarmMessage}", payload: i)
                                    {
                                        AlarmLevel = NotiLevel.NORMAL,
                                        AlarmCategory = MiniViewAlarmNotiCategory.통신관리_통신급등락_시별,
                                    });

                                    commDownByHourStatNotiItemList.AddRange(items);

                                    string listPrint = items.Select(i => i.DisplayName).AggregatedPrint(printAll: false, separator: Environment.NewLine, displayItemCount: 3, unit: "항목");
                                    commDownAlarmTooltip += $"{listPrint}{Environment.NewLine}{Environment.NewLine}";
                                }

                                // Published before the list flag is computed from them; only the
                                // combined tooltip is written here, the per-day and per-hour
                                // tooltip properties are left untouched.
                                CommDownByDayStatNotiItems = commDownByDayStatNotiItemList;
                                CommDownByHourStatNotiItems = commDownByHourStatNotiItemList;
                                // Same more-than-one rule as the system badge: a single drop in
                                // either list gives false, so a click opens the communications
                                // menu for that one item's project company.
                                IsCommDownStatNotiTooltipList = (CommDownByDayStatNotiItems?.Count() ?? 0) + (CommDownByHourStatNotiItems?.Count() ?? 0) > 1;

                                // Null when neither sudden-drop list has entries; assigned after
                                // CommDownStatNotiVM, so that setter's clearing branch does not
                                // overwrite it.
                                CommDownStatNotiTooltip = commDownAlarmTooltip;
                                #endregion //통신급등락 알림 Tooltip 문구생성
                                break;
                            case AlarmCategory.OPERATION_ABNORMAL: //운영이상
                                // Badge value is the sum of both kinds, e.g. Cnt1 = 4 and Cnt2 = 1
                                // give 5; the setter's tooltip lists them separately.
                                cnt = itemStatusInfo.Cnt1 + itemStatusInfo.Cnt2;
                                OperationAbnormalStatNotiVM = new LabelValueItemViewModel<FilterStatusInfo>(itemStatusInfo, label: lookupType.GetDisplayAttributeInfo(), value: "", valueNumeric: cnt, hasNew: itemStatusInfo.IsNew);
                                break;
                            case AlarmCategory.ABNORMAL_DATA: //이상사용
                                cnt = itemStatusInfo.Cnt1;
                                // Abnormal-usage badge shows Cnt1; its tooltip uses Cnt2 and is an
                                // empty string when Cnt2 is zero or less.
                                AbnormalUsageStatNotiVM = new LabelValueItemViewModel<FilterStatusInfo>(itemStatusInfo, label: lookupType.GetDisplayAttributeInfo(), value: "", valueNumeric: cnt, hasNew: itemStatusInfo.IsNew);
                                break;
                            default:
                                // Unknown categories are logged and skipped, so the remaining
                                // records are still processed.
                                LogUtil.AddLog($"AlarmCategory Error -> {lookupType}", LogType.ERROR);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shared scratch list for the system and sudden-drop click handlers: each click clears and
        /// refills this same instance and passes it to RequestMenu. Clear and AddRange change its
        /// contents without raising a property change; only assigning a new list notifies bindings.
        /// </summary>
        List<CommonMiniViewAlarmItemViewModel> _notiItemsDelivery = new();
        public List<CommonMiniViewAlarmItemViewModel> NotiItemsDelivery
        {
            get => _notiItemsDelivery;
            set { SetProperty(ref _notiItemsDelivery, value); }
        }

        #region 시스템 알람
        /// <summary>
        /// Placeholder badge with an empty status record, shown until the first system status
        /// arrives; the initializer bypasses the setter, so the tooltip starts null.
        /// </summary>
        LabelValueItemViewModel<FilterStatusInfo> _systemStatNotiVM = new(new FilterStatusInfo(), label: "시스템 알람", value: "");
        public LabelValueItemViewModel<FilterStatusInfo> SystemStatNotiVM
        {
            get => _systemStatNotiVM;
            set
            {
                // Only clears the tooltip on a null badge or payload. A badge with data leaves the
                // tooltip alone because the system tooltip is composed in AlarmStatusInfoList, not
                // from the payload.
                if (SetProperty(ref _systemStatNotiVM, value))
                {
                    if (_systemStatNotiVM == null || _systemStatNotiVM.Payload == null)
                    {
                        SystemStatNotiTooltip = null;
                    }
                }
            }
        }

        /// <summary>
        /// 시스템 알람 Tooltip 정보
        /// </summary>
        string _systemStatNotiTooltip;
        /// <summary>
        /// Holds the multi-section text built from the maintenance and contract lists; null when
        /// none of those lists has entries.
        /// </summary>
        public string SystemStatNotiTooltip
        {
            get => _systemStatNotiTooltip;
            set { SetProperty(ref _systemStatNotiTooltip, value); }
        }

        /// <summary>
        /// 시스템 알림 리스트 전시여부
        /// </summary>
        bool _isSystemStatNotiTooltipList = false;
        /// <summary>
        /// Decides whether a click on the system badge opens the popup list (true) or acts on the
        /// single item (false); within this class it is set only from AlarmStatusInfoList.
        /// </summary>
        public bool IsSystemStatNotiTooltipList
        {
            get => _isSystemStatNotiTooltipList;
            set { SetProperty(ref _isSystemStatNotiTooltipList, value); }
        }

        /// <summary>
        /// Items built from the four maintenance lists, expired first; OnSystemAlarm copies them
        /// into NotiItemsDelivery ahead of the contract items.
        /// </summary>
        private IEnumerable<CommonMiniViewAlarmItemViewModel<ProjectCompanyInfoDtoViewModel>> _systemStatByMaintenanceNotiItems;
        /// <summary>
        /// 시스템 알림(유지보수 사이트)
        /// </summary>
        public IEnumerable<CommonMiniViewAlarmItemViewModel<ProjectCompanyInfoDtoViewModel>> SystemStatByMaintenanceNotiItems
        {
            get => _systemStatByMaintenanceNotiItems;
            set => SetProperty(ref _systemStatByMaintenanceNotiItems, value);
        }

        /// <summary>
        /// Items built from the four contract-expiry lists in the same order; their payloads carry
        /// the contract charge used for the ISP type preselection on a click.
        /// </summary>
        IEnumerable<CommonMiniViewAlarmItemViewModel<RemoteUnitContractExpirationInfoDtoViewModel>> _systemStatByExpireNotiItems;
        /// <summary>
        /// 시스템 알림(단말기 약정만료)
        /// </summary>
        public IEnumerable<CommonMiniViewAlarmItemViewModel<RemoteUnitContractExpirationInfoDtoViewModel>> SystemStatByExpireNotiItems
        {
            get => _systemStatByExpireNotiItems;
            set => SetProperty(ref _systemStatByExpireNotiItems, value);
        }

        /// <summary>
        /// 유지보수 만료 3개월 뮨 사이트 목록
        /// </summary>
        IEnumerable<ProjectCompanyInfoDtoViewModel> _threeMonthMaintenances;
        /// <summary>
        /// Plain property with no side effects: assigning any of the eight expiry lists does not
        /// rebuild the tooltip or items, which happens only on the next successful
        /// AlarmStatusInfoList assignment.
        /// </summary>
        public IEnumerable<ProjectCompanyInfoDtoViewModel> ThreeMonthMaintenances
        {
            get => _threeMonthMaintenances;
            set { SetProperty(ref _threeMonthMaintenances, value); }
        }

        /// <summary>
        /// 유지보수 만료 1개월 뮨 사이트 목록
        /// </summary>
        IEnumerable<ProjectCompanyInfoDtoViewModel> _oneMonthMaintenances;
        public IEnumerable<ProjectCompanyInfoDtoViewModel> OneMonthMaintenances
        {
            get => _oneMonthMaintenances;
            set { SetProperty(ref _oneMonthMaintenances, value); }
        }

        /// <summary>
        /// 유지보수 만료 1주 뮨 사이트 목록
        /// </summary>
        IEnumerable<ProjectCompanyInfoDtoViewModel> _oneWeekMaintenances;
        public IEnumerable<ProjectCompanyInfoDtoViewModel> OneWeekMaintenances
        {
            get => _oneWeekMaintenances;
            set { SetProperty(ref _oneWeekMaintenances, value); }
        }

        /// <summary>
        /// 유지보수 만료 사이트 목록
        /// </summary>
        IEnumerable<ProjectCompanyInfoDtoViewModel> _expireMaintenances;
        /// <summary>
        /// Feeds the first, already-expired section of the AS part of the tooltip.
        /// </summary>
        public IEnumerable<ProjectCompanyInfoDtoViewModel> ExpireMaintenances
        {
            get => _expireMaintenances;
            set { SetProperty(ref _expireMaintenances, value); }
        }

        /// <summary>
        /// 단말기 약정만료 3개월 뮨 항목 목록
        /// </summary>
        IEnumerable<RemoteUnitContractExpirationInfoDtoViewModel> _threeMonthRmExpireInfos;
        public IEnumerable<RemoteUnitContractExpirationInfoDtoViewModel> ThreeMonthRmExpireInfos
        {
            get => _threeMonthRmExpireInfos;
            set { SetProperty(ref _threeMonthRmExpireInfos, value); }
        }

        /// <summary>
        /// 단말기 약정만료 1개월 뮨 항목 목록
        /// </summary>
        IEnumerable<RemoteUnitContractExpirationInfoDtoViewModel> _oneMonthRmExpireInfos;
        public IEnumerable<RemoteUnitContractExpirationInfoDtoViewModel> OneMonthRmExpireInfos
        {
            get => _oneMonthRmExpireInfos;
            set { SetProperty(ref _oneMonthRmExpireInfos, value); }
        }

        /// <summary>
        /// 단말기 약정만료 1주 뮨 항목 목록
        /// </summary>
        IEnumerable<RemoteUnitContractExpirationInfoDtoViewModel> _oneWeekRmExpireInfos;
        public IEnumerable<RemoteUnitContractExpirationInfoDtoViewModel> OneWeekRmExpireInfos
        {
            get => _oneWeekRmExpireInfos;
            set { SetProperty(ref _oneWeekRmExpireInfos, value); }
        }

        /// <summary>
        /// 단말기 약정만료 항목 목록
        /// </summary>
        IEnumerable<RemoteUnitContractExpirationInfoDtoViewModel> _expireRmExpireInfos;
        /// <summary>
        /// Feeds the first, already-expired section of the contract part; an entry without
        /// CommCharge still becomes an item, but a single-item click on it only logs a warning.
        /// </summary>
        public IEnumerable<RemoteUnitContractExpirationInfoDtoViewModel> ExpireRmExpireInfos
        {
            get => _expireRmExpireInfos;
            set { SetProperty(ref _expireRmExpireInfos, value); }
        }
        #endregion //시스템 알람

        #region 업무요청
        LabelValueItemViewModel<FilterStatusInfo> _jobRequestStatNotiVM = new(new FilterStatusInfo(), label: "업무요청", value: "");
        public LabelValueItemViewModel<FilterStatusInfo> JobRequestStatNotiVM
        {
            get => _jobRequestStatNotiVM;
            set
            {
                // Derives the tooltip from the new payload each time the badge changes, unlike the
                // system and sudden-drop badges.
                if (SetProperty(ref _jobRequestStatNotiVM, value))
                {
                    if (_jobRequestStatNotiVM == null || _jobRequestStatNotiVM.Payload == null)
                    {
                        JobRequestStatNotiTooltip = null;
                    }
                    else
                    {
                        FilterStatusInfo statusInfo = _jobRequestStatNotiVM.Payload;
                        // Cnt3 and Cnt4 feed the tooltip while the badge value is Cnt1; e.g. Cnt3
                        // = 1200 and Cnt4 = 3 print 1,200건 and 3건 under a culture that groups with
                        // commas.
                        JobRequestStatNotiTooltip = $"소속공통: {statusInfo.Cnt3:N0}건 / 나에게: {statusInfo.Cnt4:N0}건";
                    }
                }
            }
        }

        /// <summary>
        /// 업무요청 알람 Tooltip 정보
        /// </summary>
        string _jobRequestStatNotiTooltip;
        public string JobRequestStatNotiTooltip
        {
            get => _jobRequestStatNotiTooltip;
            set { SetProperty(ref _jobRequestStatNotiTooltip, value); }
        }
        #endregion //업무요청

        #region AS요청
        /// <summary>
        /// Placeholder badge until the first AS status record arrives.
        /// </summary>
        LabelValueItemViewModel<FilterStatusInfo> _afterServiceRequestStatNotiVM = new(new FilterStatusInfo(), label: "AS요청", value: "");
        public LabelValueItemViewModel<FilterStatusInfo> AfterServiceRequestStatNotiVM
        {
            get => _afterServiceRequestStatNotiVM;
            set
            {
                if (SetProperty(ref _afterServiceRequestStatNotiVM, value))
                {
                    if (_afterServiceRequestStatNotiVM == null || _afterServiceRequestStatNotiVM.Payload == null)
                    {
                        AfterServiceRequestStatNotiTooltip = null;
                    }
                    else
                    {
                        FilterStatusInfo statusInfo = _afterServiceRequestStatNotiVM.Payload;
                        // Cnt2 is written first and Cnt1, which is also the badge value, second;
                        // e.g. Cnt2 = 2 and Cnt1 = 15 produce 2건 followed by 15건.
                        AfterServiceRequestStatNotiTooltip = $"금일신규: {statusInfo.Cnt2:N0}건 / 미완료 전체: {statusInfo.Cnt1:N0}건";
                    }
                }
            }
        }

        /// <summary>
        /// AS요청 알람 Tooltip 정보
        /// </summary>
        string _afterServiceRequestStatNotiTooltip;
        public string AfterServiceRequestStatNotiTooltip
        {
            get => _afterServiceRequestStatNotiTooltip;
            set { SetProperty(ref _afterServiceRequestStatNotiTooltip, value); }
        }
        #endregion //AS요청

        #region 통신급등락
        /// <summary>
        /// Placeholder badge until the first sudden-drop status record arrives.
        /// </summary>
        LabelValueItemViewModel<FilterStatusInfo> _commDownStatNotiVM = new(new FilterStatusInfo(), label: "통신급등락", value: "");
        public LabelValueItemViewModel<FilterStatusInfo> CommDownStatNotiVM
        {
            get => _commDownStatNotiVM;
            set
            {
                if (SetProperty(ref _commDownStatNotiVM, value))
                {
                    // Like the system badge, only the clearing case is handled here because the
                    // sudden-drop tooltip is composed in AlarmStatusInfoList.
                    if (_commDownStatNotiVM == null || _commDownStatNotiVM.Payload == null)
                    {
                        CommDownStatNotiTooltip = null;
                    }
                }
            }
        }

        /// <summary>
        /// 통신급등락 알람 Tooltip 정보
        /// </summary>
        string _commDownStatNotiTooltip;
        /// <summary>
        /// Combined daily and hourly text; null when both sudden-drop lists are empty.
        /// </summary>
        public string CommDownStatNotiTooltip
        {
            get => _commDownStatNotiTooltip;
            set { SetProperty(ref _commDownStatNotiTooltip, value); }
        }

        /// <summary>
        /// 통신급등락 알림 리스트 전시여부
        /// </summary>
        bool _isCommDownStatNotiTooltipList = false;
        /// <summary>
        /// Chooses popup list versus single-item navigation for OnCommDrop; set from the total item
        /// count in AlarmStatusInfoList.
        /// </summary>
        public bool IsCommDownStatNotiTooltipList
        {
            get => _isCommDownStatNotiTooltipList;
            set { SetProperty(ref _isCommDownStatNotiTooltipList, value); }
        }

        /// <summary>
        /// 통신급등락 알림(일별)
        /// </summary>
        public string CommDownByDayStatNotiTooltip
        {
            // Set to null by DailyProjectCompanySuddendDrops when that list becomes null or empty.
            get => _commDownByDayStatNotiTooltip;
            set { SetProperty(ref _commDownByDayStatNotiTooltip, value); }
        }
        string _commDownByDayStatNotiTooltip;

        /// <summary>
        /// Counterpart for hourly drops, set to null by HourlyProjectCompanySuddendDrops when that
        /// list becomes null or empty.
        /// </summary>
        public string CommDownByHourStatNotiTooltip
        {
            get => _commDownByHourStatNotiTooltip;
            set { SetProperty(ref _commDownByHourStatNotiTooltip, value); }
        }
        string _commDownByHourStatNotiTooltip;

        /// <summary>
        /// 통신급등락 알림(일별)
        /// </summary>
        public IEnumerable<CommonMiniViewAlarmItemViewModel<ProjectCompanySuddenDropAlarmDtoViewModel>> CommDownByDayStatNotiItems
        {
            // Daily sudden-drop items built in AlarmStatusInfoList and copied into
            // NotiItemsDelivery by OnCommDrop before the hourly ones.
            get => _commDownByDayStatNotiItems;
            set => SetProperty(ref _commDownByDayStatNotiItems, value);
        }
        IEnumerable<CommonMiniViewAlarmItemViewModel<ProjectCompanySuddenDropAlarmDtoViewModel>> _commDownByDayStatNotiItems;

        /// <summary>
        /// Hourly sudden-drop items; appended after the daily items when a click fills
        /// NotiItemsDelivery.
        /// </summary>
        public IEnumerable<CommonMiniViewAlarmItemViewModel<ProjectCompanySuddenDropAlarmDtoViewModel>> CommDownByHourStatNotiItems
        {
            get => _commDownByHourStatNotiItems;
            set => SetProperty(ref _commDownByHourStatNotiItems, value);
        }
        IEnumerable<CommonMiniViewAlarmItemViewModel<ProjectCompanySuddenDropAlarmDtoViewModel>> _commDownByHourStatNotiItems;

        /// <summary>
        /// 당일 통신급등락 온사이트 항목 목록
        /// </summary>
        public IEnumerable<ProjectCompanySuddenDropAlarmDtoViewModel> DailyProjectCompanySuddendDrops
        {
            get => _dailyProjectCompanySuddendDrops;
            set
            {
                // Clears only the per-day tooltip on a null or empty list; the combined
                // CommDownStatNotiTooltip and the item lists keep their old content until
                // AlarmStatusInfoList is reassigned.
                if (SetProperty(ref _dailyProjectCompanySuddendDrops, value) && _dailyProjectCompanySuddendDrops.IsNullOrEmpty())
                {
                    CommDownByDayStatNotiTooltip = null;
                }
            }
        }
        IEnumerable<ProjectCompanySuddenDropAlarmDtoViewModel> _dailyProjectCompanySuddendDrops;

        /// <summary>
        /// 당일 통신급등락 온사이트 항목 목록
        /// </summary>
        public IEnumerable<ProjectCompanySuddenDropAlarmDtoViewModel> HourlyProjectCompanySuddendDrops
        {
            get => _hourlyProjectCompanySuddendDrops;
            set
            {
                // Same rule as the daily list, applied to the per-hour tooltip.
                if (SetProperty(ref _hourlyProjectCompanySuddendDrops, value) && _hourlyProjectCompanySuddendDrops.IsNullOrEmpty())
                {
                    CommDownByHourStatNotiTooltip = null;
                }
            }
        }
        IEnumerable<ProjectCompanySuddenDropAlarmDtoViewModel> _hourlyProjectCompanySuddendDrops;
        #endregion //통신급등락

        #region 통신급등락 알림 Tooltip 관련
        /// <summary>
        /// Bound to the popup's open state; written by the hover handlers, the explicit show
        /// command and the tooltip click, with the last writer winning.
        /// </summary>
        public bool IsCommDownTooltipPopupOpen
        {
            get => _isCommDownTooltipPopupOpen;
            set => SetProperty(ref _isCommDownTooltipPopupOpen, value);
        }
        bool _isCommDownTooltipPopupOpen = false;

        public bool IsMouseInCommDownTooltipPopup
        {
            get => _isMouseInCommDownTooltipPopup;
            set => SetProperty(ref _isMouseInCommDownTooltipPopup, value);
        }
        bool _isMouseInCommDownTooltipPopup = false;

        /// <summary>
        /// True while the pointer is over the sudden-drop badge; set by
        /// CommDropMouseEnterLeaveCommand.
        /// </summary>
        public bool IsMouseOverCommDown
        {
            get => _isMouseOverCommDown;
            set => SetProperty(ref _isMouseOverCommDown, value);
        }
        bool _isMouseOverCommDown = false;

        /// <summary>
        /// True while the pointer is over the popup; set by
        /// CommDropTooltipPopupMouseEnterLeaveCommand. Together with IsMouseOverCommDown it decides
        /// whether the popup stays open.
        /// </summary>
        public bool IsMouseOverCommDownTooltipPopup
        {
            get => _isMouseOverCommDownTooltipPopup;
            set => SetProperty(ref _isMouseOverCommDownTooltipPopup, value);
        }
        bool _isMouseOverCommDownTooltipPopup = false;
        #endregion //통신급등락 알림 Tooltip 관련

        #region 운영이상
        /// <summary>
        /// Placeholder label shown before the first abnormal-operation record; later badges take
        /// their label from the category's display attribute.
        /// </summary>
        LabelValueItemViewModel<FilterStatusInfo> _operationAbnormalStatNotiVM = new(new FilterStatusInfo(), label: "운영불가", value: "");
        public LabelValueItemViewModel<FilterStatusInfo> OperationAbnormalStatNotiVM
        {
            get => _operationAbnormalStatNotiVM;
            set
            {
                if (SetProperty(ref _operationAbnormalStatNotiVM, value))
                {
                    if (_operationAbnormalStatNotiVM == null || _operationAbnormalStatNotiVM.Payload == null)
                    {
                        OperationAbnormalStatNotiTooltip = null;
                    }
                    else
                    {
                        FilterStatusInfo statusInfo = _operationAbnormalStatNotiVM.Payload;
                        // Cnt1 and Cnt2 are listed separately here while the badge shows their
                        // sum.
                        OperationAbnormalStatNotiTooltip = $"계량기 형식 이상: {statusInfo.Cnt1:N0}전 / 조정코드 이상: {statusInfo.Cnt2:N0}전";
                    }
                }
            }
        }

        /// <summary>
        /// 운영이상 알람 Tooltip 정보
        /// </summary>
        string _operationAbnormalStatNotiTooltip;
        public string OperationAbnormalStatNotiTooltip
        {
            get => _operationAbnormalStatNotiTooltip;
            set { SetProperty(ref _operationAbnormalStatNotiTooltip, value); }
        }
        #endregion //운영이상

        #region 이상감지
        /// <summary>
        /// Placeholder label until the first abnormal-usage record replaces the badge.
        /// </summary>
        LabelValueItemViewModel<FilterStatusInfo> _abnormalUsageStatNotiVM = new(new FilterStatusInfo(), label: "누수 추정", value: "");
        public LabelValueItemViewModel<FilterStatusInfo> AbnormalUsageStatNotiVM
        {
            get => _abnormalUsageStatNotiVM;
            set
            {
                if (SetProperty(ref _abnormalUsageStatNotiVM, value))
                {
                    if (_abnormalUsageStatNotiVM == null || _abnormalUsageStatNotiVM.Payload == null)
                    {
                        AbnormalUsageStatNotiTooltip = null;
                    }
                    else
                    {
                        FilterStatusInfo statusInfo = _abnormalUsageStatNotiVM.Payload;
                        // A non-positive Cnt2 yields an empty string rather than null, so only a
                        // null badge or payload produces a null tooltip.
                        if (statusInfo.Cnt2 <= 0)
                        {
                            AbnormalUsageStatNotiTooltip = "";
                        }
                        else
                        {
                            AbnormalUsageStatNotiTooltip = $"누수 감지 항목: {statusInfo.Cnt2:N0} 종";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 이상사용 알람 Tooltip 정보
        /// </summary>
        string _abnormalUsageStatNotiTooltip;
        public string AbnormalUsageStatNotiTooltip
        {
            get => _abnormalUsageStatNotiTooltip;
            set { SetProperty(ref _abnormalUsageStatNotiTooltip, value); }
        }
        #endregion //이상사용
        #endregion //바인딩 속성

        #region 커멘드 '시스템'
        ICommand _onSystemAlarmCommand = null;
        /// <summary>
        /// Created on first read and cached in the field, so the view binds to the same command
        /// instance every time.
        /// </summary>
        public ICommand OnSystemAlarmCommand { get => _onSystemAlarmCommand ??= new RelayCommand<object>(OnSystemAlarm, CanSystemAlarm); }

        /// <summary>
        /// Always true, so the command is never disabled and the guard at the top of OnSystemAlarm
        /// never returns early.
        /// </summary>
        bool CanSystemAlarm(object obj)
        {
            return true;
        }

        /// <summary>
        /// async void so it fits RelayCommand's Action&lt;object&gt;; the try/catch turns any
        /// failure, including one from the awaited navigation, into an error log instead of an
        /// unhandled exception.
        /// </summary>
        async void OnSystemAlarm(object obj)
        {
            try
            {
                if (!CanSystemAlarm(obj)) return;

                LogUtil.AddLog($"시스템 알람: obj={obj}", logType: LogType.INFO);

                // Users without AsHighCouncil authority get nothing beyond the log line.
                if (UserInfo.AuthorityItemInfo.AsHighCouncil)
                {
                    // Rebuilt from the current item lists on every click, maintenance items first,
                    // then contract items; the generic items go into the non-generic list through
                    // IEnumerable covariance.
                    NotiItemsDelivery.Clear();
                    if (!SystemStatByMaintenanceNotiItems.IsNullOrEmpty())
                    {
                        NotiItemsDelivery.AddRange(SystemStatByMaintenanceNotiItems);
                    }
                    if (!SystemStatByExpireNotiItems.IsNullOrEmpty())
                    {
                        NotiItemsDelivery.AddRange(SystemStatByExpireNotiItems);
                    }

                    // When both lists are empty nothing is opened.
                    if (!NotiItemsDelivery.IsNullOrEmpty())
                    {
                        // More than one item: hand the whole list to the popup menu. The flag and
                        // the list come from the same two properties, so as long as those were
                        // last set by AlarmStatusInfoList, a false flag means the list holds one
                        // item.
                        if (IsSystemStatNotiTooltipList)
                        {
                            await MainVM.RequestMenu(MenuType.미니뷰알람공지팝업, loadParam: NotiItemsDelivery);
                        }
                        else
                        {
                            // The single item's category selects what happens next.
                            var notiItem = NotiItemsDelivery.FirstOrDefault();
                            var systemAlarmNotiCategory = notiItem.AlarmCategory;
                            LogUtil.AddLog($"AlarmCategory: {systemAlarmNotiCategory}");
                            switch (systemAlarmNotiCategory)
                            {
                                // AS-expiry items have no navigation target here; the click ends
                                // with the log line above.
                                case MiniViewAlarmNotiCategory.AS기간만료:
                                    break;

                                case MiniViewAlarmNotiCategory.단말기약정만료:
                                    // The pattern match recovers the typed payload; an item of
                                    // another type falls through without any action.
                                    if (notiItem is CommonMiniViewAlarmItemViewModel<RemoteUnitContractExpirationInfoDtoViewModel> rcitem)
                                    {
                                        if (rcitem.Payload != null && rcitem.Payload.CommCharge is not null)
                                        {
                                            // A fresh query parameter is built on each click; its
                                            // first filter item must be the remote-unit
                                            // registration filter, otherwise only an error is
                                            // logged and no menu opens.
                                            RemoteUnitRegistManagementQueryParameterDtoViewModel queryParamVM = new();
                                            if (queryParamVM.QueryFilterVM.QueryFilterItems.FirstOrDefault() is QueryFilterByRemoteUnitRegistManagementDtoViewModel filterItem)
                                            {
                                                var commCharge = rcitem.Payload.CommCharge;
                                                // Picks the ISP communication type entry whose
                                                // payload matches the contract charge's IspCommType;
                                                // with no match, or only entries without payload,
                                                // the first entry is used, and with an empty list
                                                // SelectedIspCommType becomes null.
                                                var defaultIspCommType = filterItem.IspCommTypeList.Where(i => i.Payload != null && i.Payload.IspCommType == commCharge.IspCommType).FirstOrDefault();
                                                filterItem.SelectedIspCommType = defaultIspCommType ?? filterItem.IspCommTypeList.FirstOrDefault();
                                                // Navigation happens only after the filter is
                                                // primed, so the query parameter carries the
                                                // selected type when it is handed over.
                                                await MainVM.RequestMenu(targetMenu: MenuType.원격단말기등록관리, loadParam: queryParamVM);
                                            }
                                            else
                                            {
                                                LogUtil.AddLog($"filterItem is NULL(QueryFilterByRemoteUnitRegistManagementDtoViewModel)", logType: LogType.ERROR);
                                            }
                                        }
                                        else
                                        {
                                            // A missing payload or contract charge only logs a
                                            // warning; no menu opens.
                                            LogUtil.AddLog($"payload is NULL(RemoteUnitContractExpirationInfoDtoViewModel or CommChargeInfoDtoViewModel)", logType: LogType.WARN);
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure in this handler, including those from the awaited RequestMenu
                // calls, ends in this error log.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }
        #endregion //커멘드 '시스템'

        #region 커멘드 '업무요청'
        ICommand _onWorkBoardCommand = null;
        /// <summary>
        /// Cached on first read like the other commands; its guard also always returns true.
        /// </summary>
        public ICommand OnWorkBoardCommand { get => _onWorkBoardCommand ??= new RelayCommand<object>(OnWorkBoard, CanWorkBoard); }

        bool CanWorkBoard(object obj)
        {
            return true;
        }

        /// <summary>
        /// Navigates to the work board without a parameter; no item list is involved for this
        /// badge.
        /// </summary>
        async void OnWorkBoard(object obj)
        {
            try
            {
                if (!CanWorkBoard(obj)) return;

                LogUtil.AddLog($"업무요청 알람: obj={obj}", logType: LogType.INFO);

                // Company-role users get the work board no matter what their authority is. The
                // AsHighCouncil check applies only to everyone else.
                if (UserInfo.AsCompanyRole)
                {
                    await MainVM.RequestMenu(MenuType.유지관리종합정보_업무관리게시판);
                }
                else
                {
                    if (UserInfo.AuthorityItemInfo.AsHighCouncil)
                    {
                        await MainVM.RequestMenu(MenuType.유지관리종합정보_업무관리게시판);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }
        #endregion //커멘드 '업무요청'

        #region 커멘드 'AS요청'
        ICommand _onASCommand = null;
        public ICommand OnASCommand { get => _onASCommand ??= new RelayCommand<object>(OnAS, CanAS); }

        bool CanAS(object obj)
        {
            return true;
        }

        /// <summary>
        /// Only AsHighCouncil users are sent to the AS request board, and the badge's counts are
        /// not passed along.
        /// </summary>
        async void OnAS(object obj)
        {
            try
            {
                if (!CanAS(obj)) return;

                LogUtil.AddLog($"AS요청 알람: obj={obj}", logType: LogType.INFO);

                if (UserInfo.AuthorityItemInfo.AsHighCouncil)
                {
                    await MainVM.RequestMenu(MenuType.유지관리종합정보_AS요청게시판);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }
        #endregion //커멘드 'AS요청'

        #region 커멘드 '통신급등락'
        ICommand _onCommDropCommand = null;
        public ICommand OnCommDropCommand { get => _onCommDropCommand ??= new RelayCommand<object>(OnCommDrop, CanCommDrop); }

        bool CanCommDrop(object obj)
        {
            return true;
        }

        /// <summary>
        /// Mirrors OnSystemAlarm for sudden drops: same authority check, same reuse of
        /// NotiItemsDelivery, daily items copied before hourly ones.
        /// </summary>
        async void OnCommDrop(object obj)
        {
            try
            {
                if (!CanCommDrop(obj)) return;

                LogUtil.AddLog($"통신급등락 알람: obj={obj}", logType: LogType.INFO);

                if (UserInfo.AuthorityItemInfo.AsHighCouncil)
                {
                    // Clearing first keeps items from an earlier system-badge click out of this
                    // list, since both handlers share it.
                    NotiItemsDelivery.Clear();
                    if (!CommDownByDayStatNotiItems.IsNullOrEmpty())
                    {
                        NotiItemsDelivery.AddRange(CommDownByDayStatNotiItems);
                    }
                    if (!CommDownByHourStatNotiItems.IsNullOrEmpty())
                    {
                        NotiItemsDelivery.AddRange(CommDownByHourStatNotiItems);
                    }

                    if (!NotiItemsDelivery.IsNullOrEmpty())
                    {
                        // Popup for more than one item; otherwise the single item's category picks
                        // one of the two branches below.
                        if (IsCommDownStatNotiTooltipList)
                        {
                            await MainVM.RequestMenu(MenuType.미니뷰알람공지팝업, loadParam: NotiItemsDelivery);
                        }
                        else
                        {
                            var notiItem = NotiItemsDelivery.FirstOrDefault();
                            var systemAlarmNotiCategory = notiItem.AlarmCategory;
                            switch (systemAlarmNotiCategory)
                            {
                                // The daily and hourly branches do the same work and differ only
                                // in the category they match.
                                case MiniViewAlarmNotiCategory.통신관리_통신급등락_일별:
                                    if (notiItem is CommonMiniViewAlarmItemViewModel<ProjectCompanySuddenDropAlarmDtoViewModel> propsduitem)
                                    {
                                        if (propsduitem.Payload is not null)
                                        {
                                            // The single drop's ProjectCompanyMapId becomes a
                                            // one-element target id list, e.g. an id of 42 yields
                                            // TargetIdList = [42]; the project company DTO is
                                            // added only when present, so the info list may be
                                            // empty.
                                            var projectCompanyMapId = propsduitem.Payload.ProjectCompanyMapId;
                                            var companyIdList = new List<int> { projectCompanyMapId };
                                            var projcompanyitem = propsduitem.Payload.ProjectCompany;
                                            var projectCompanyInfoList = new List<ProjectCompanyInfoDtoViewModel>();
                                            if (projcompanyitem is not null)
                                            {
                                                projectCompanyInfoList.Add(projcompanyitem);
                                            }

                                            // Opens the communications overview with
                                            // TargetFilterType.사업_단말기업체 and the id and company
                                            // lists built above.
                                            var queryParamVM = new CommunicationManagementOverallQueryParameterDtoViewModel()
                                            {
                                                TargetFilter = TargetFilterType.사업_단말기업체,
                                                TargetIdList = companyIdList,
                                                ProjectCompanyInfoList = projectCompanyInfoList,
                                            };
                                            await MainVM.RequestMenu(targetMenu: MenuType.통신관리종합정보, loadParam: queryParamVM);
                                        }
                                        else
                                        {
                                            // A drop without payload only logs a warning; no menu
                                            // opens.
                                            LogUtil.AddLog($"payload is NULL(ProjectCompanySuddenDropAlarmDtoViewModel)", logType: LogType.WARN);
                                        }
                                    }
                                    break;

                                // Hourly counterpart of the daily branch, building the same query
                                // parameter from the hourly item's payload.
                                case MiniViewAlarmNotiCategory.통신관리_통신급등락_시별:
                                    if (notiItem is CommonMiniViewAlarmItemViewModel<ProjectCompanySuddenDropAlarmDtoViewModel> psdhitem)
                                    {
                                        if (psdhitem.Payload is not null)
                                        {
                                            var projectCompanyMapId = psdhitem.Payload.ProjectCompanyMapId;
                                            var companyIdList = new List<int> { projectCompanyMapId };
                                            var projcompanyitem = psdhitem.Payload.ProjectCompany;
                                            var projectCompanyInfoList = new List<ProjectCompanyInfoDtoViewModel>();
                                            if (projcompanyitem is not null)
                                            {
                                                projectCompanyInfoList.Add(projcompanyitem);
                                            }

                                            var queryParamVM = new CommunicationManagementOverallQueryParameterDtoViewModel()
                                            {
                                                TargetFilter = TargetFilterType.사업_단말기업체,
                                                TargetIdList = companyIdList,
                                                ProjectCompanyInfoList = projectCompanyInfoList,
                                            };
                                            await MainVM.RequestMenu(targetMenu: MenuType.통신관리종합정보, loadParam: queryParamVM);
                                        }
                                        else
                                        {
                                            LogUtil.AddLog($"payload is NULL(ProjectCompanySuddenDropAlarmDtoViewModel)", logType: LogType.WARN);
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }
        #endregion //커멘드 '통신급등락'

        #region 커멘드 '통신급등락 Tooltip'
        ICommand _onCommDropTooltipCommand = null;
        public ICommand OnCommDropTooltipCommand { get => _onCommDropTooltipCommand ??= new RelayCommand<object>(OnCommDropTooltip, CanCommDropTooltip); }

        bool CanCommDropTooltip(object obj)
        {
            return true;
        }

        /// <summary>
        /// Runs when the tooltip itself is clicked; it closes the popup first, then navigates by
        /// role.
        /// </summary>
        async void OnCommDropTooltip(object obj)
        {
            try
            {
                if (!CanCommDropTooltip(obj)) return;

                LogUtil.AddLog($"통신급등락 알람 툴팁: obj={obj}", logType: LogType.INFO);
                MainVM.ToastAsync($"통신급등락 알람 툴팁: obj={obj}");

                // Cleared here regardless of the hover flags; the next hover event recomputes it
                // from IsMouseOverCommDown and IsMouseOverCommDownTooltipPopup.
                IsCommDownTooltipPopupOpen = false;

                // Company-role users go to the communication status analysis with a per-day query
                // parameter; everyone else goes to the communications overview.
                if (UserInfo.AsCompanyRole)
                {
                    var queryParamVM = new CommunicationStatusAnalysisOverallByDayQueryParameterDtoViewModel()
                    {
                        TargetFilter = TargetFilterType.사업_단말기업체,
                    };
                    await MainVM.RequestMenu(targetMenu: MenuType.통신현황분석, loadParam: queryParamVM);
                }
                else
                {
                    var projectCompanyInfoList = new List<ProjectCompanyInfoDtoViewModel>();
                    var queryParamVM = new CommunicationManagementOverallQueryParameterDtoViewModel()
                    {
                        TargetFilter = TargetFilterType.사업_단말기업체,
                        TargetIdList = new List<int> { 7, 3 }, //공사, 지역
                        ProjectCompanyInfoList = projectCompanyInfoList,
                    };
                    await MainVM.RequestMenu(targetMenu: MenuType.통신관리종합정보, loadParam: null);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }

        ICommand _showCommDropTooltipPopupCommand = null;
        /// <summary>
        /// Lets the view open or close the popup explicitly instead of through hover tracking.
        /// </summary>
        public ICommand ShowCommDropTooltipPopupCommand { get => _showCommDropTooltipPopupCommand ??= new RelayCommand<object>(OnShowCommDropTooltipPopup, CanShowCommDropTooltipPopup); }

        bool CanShowCommDropTooltipPopup(object obj)
        {
            return true;
        }

        /// <summary>
        /// Sets the open state directly from a bool parameter, bypassing the hover flags, so the
        /// next hover event overwrites it. Non-bool parameters are ignored.
        /// </summary>
        async void OnShowCommDropTooltipPopup(object obj)
        {
            try
            {
                if (!CanShowCommDropTooltipPopup(obj)) return;

                if (obj is bool result)
                {
                    IsCommDownTooltipPopupOpen = result;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }

        ICommand _commDropMouseEnterLeaveCommand = null;
        public ICommand CommDropMouseEnterLeaveCommand { get => _commDropMouseEnterLeaveCommand ??= new RelayCommand<object>(OnCommDropMouseEnterLeave, CanCommDropMouseEnterLeave); }

        bool CanCommDropMouseEnterLeave(object obj)
        {
            return true;
        }

        /// <summary>
        /// Expects true on mouse enter and false on mouse leave for the badge, then recomputes the
        /// popup state; non-bool parameters change nothing.
        /// </summary>
        async void OnCommDropMouseEnterLeave(object obj)
        {
            try
            {
                if (!CanCommDropMouseEnterLeave(obj)) return;

                if (obj is bool result)
                {
                    IsMouseOverCommDown = result;
                    UpdateCommDropTooltipPopupState();
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }

        ICommand _commDropTooltipPopupMouseEnterLeaveCommand = null;
        public ICommand CommDropTooltipPopupMouseEnterLeaveCommand { get => _commDropTooltipPopupMouseEnterLeaveCommand ??= new RelayCommand<object>(OnCommDropTooltipPopupMouseEnterLeave, CanCommDropTooltipPopupMouseEnterLeave); }

        bool CanCommDropTooltipPopupMouseEnterLeave(object obj)
        {
            return true;
        }

        /// <summary>
        /// Same handling for the popup itself, so the popup stays open while the pointer is over
        /// either element.
        /// </summary>
        async void OnCommDropTooltipPopupMouseEnterLeave(object obj)
        {
            try
            {
                if (!CanCommDropTooltipPopupMouseEnterLeave(obj)) return;

                if (obj is bool result)
                {
                    IsMouseOverCommDownTooltipPopup = result;
                    UpdateCommDropTooltipPopupState();
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }

        /// <summary>
        /// The popup stays open while the pointer is over the badge or the popup: leaving the badge
        /// (false) while over the popup (true) gives false || true = true; leaving both gives false
        /// and closes it.
        /// </summary>
        void UpdateCommDropTooltipPopupState()
        {
            IsCommDownTooltipPopupOpen = IsMouseOverCommDown || IsMouseOverCommDownTooltipPopup;
            LogUtil.AddLog($"IsCommDownTooltipPopupOpen={IsCommDownTooltipPopupOpen} / IsMouseOverCommDown={IsMouseOverCommDown} / IsMouseOverCommDownTooltipPopup={IsMouseOverCommDownTooltipPopup}", logType: LogType.DEBUG);
        }
        #endregion //커멘드 '통신급등락 Tooltip'

        #region 커멘드 '운영이상'
        ICommand _onOperationAbnormalCommand = null;
        public ICommand OnOperationAbnormalCommand { get => _onOperationAbnormalCommand ??= new RelayCommand<object>(OnOperationAbnormal, CanOperationAbnormal); }

        bool CanOperationAbnormal(object obj)
        {
            return true;
        }

        /// <summary>
        /// Sends AsHighCouncil users to the remote-unit asset management menu without a parameter.
        /// </summary>
        async void OnOperationAbnormal(object obj)
        {
            try
            {
                if (!CanOperationAbnormal(obj)) return;

                LogUtil.AddLog($"운영불가 알람: obj={obj}", logType: LogType.INFO);

                if (UserInfo.AuthorityItemInfo.AsHighCouncil)
                {
                    await MainVM.RequestMenu(MenuType.원격단말기자산관리);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }
        #endregion //커멘드 '운영이상'

        #region 커멘드 '이상사용량'
        ICommand _onAbnormalUsageCommand = null;
        public ICommand OnAbnormalUsageCommand { get => _onAbnormalUsageCommand ??= new RelayCommand<object>(OnAbnormalUsage, CanAbnormalUsage); }

        bool CanAbnormalUsage(object obj)
        {
            return true;
        }

        /// <summary>
        /// Sends AsHighCouncil users to the alarm analysis menu; the badge's counts are not passed
        /// along.
        /// </summary>
        async void OnAbnormalUsage(object obj)
        {
            try
            {
                if (!CanAbnormalUsage(obj)) return;

                LogUtil.AddLog($"이상사용량 알람: obj={obj}", logType: LogType.INFO);

                if (UserInfo.AuthorityItemInfo.AsHighCouncil)
                {
                    // MenuType.MAIN is passed as the load parameter and is handed to the target
                    // menu as is.
                    await MainVM.RequestMenu(targetMenu: MenuType.검침관리종합정보_경보이상알람분석현황, loadParam: MenuType.MAIN);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }
        #endregion //커멘드 '이상사용량'

        #region public
        /// <summary>
        /// Adds nothing to the base; caller is forwarded explicitly, so the base receives the name
        /// captured at this override's call site rather than this method's own name.
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Also forwards caller explicitly; this override does no alarm work of its own, since the
        /// status data arrives through AlarmStatusInfoList and the list properties.
        /// </summary>
        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
        #endregion //public
    }
}
