/*
 * Builds seeded or random sample license rows and a matching status summary for the license
 * screens, so they can be shown without server data. Create cycles through the item table and sets
 * each row's free-period flag, maintenance text and months from its index. It draws the year,
 * month and quantity from the random source. CreateStatusInfo totals the rows it is given into
 * holding counts, and adds random device and account figures. Passing the same seed to either
 * method gives the same output again.
 */
using LanvoRix;

namespace NorveVio
{
    public static class LicenseInfoDummyFactory
    {
        private const string kVendor = "가나다소프트";
        private const string kGoodsLinkPrefix = "https://digitalmall.g2b.go.kr/link/GDSF001_01/?ctrtItemMngNo=002360976_";
        private const string kGoodsIdentNoQueryLinkAddress = kGoodsLinkPrefix + "1030000001";
        private const int kMaxQuantity = 500000;
        private const int kMinBizYear = 2018;
        private const int kMaxBizYear = 2026;
        /// <summary>
        /// Devices per license; this sets the count in the asset-module item text and converts
        /// license counts to device counts.
        /// </summary>
        private const int kDevicePerLicense = 1000;

        /// <summary>
        /// Rows take item entries in turn by index. The bases are all different and lie within 7 of
        /// each other, so adding index*10 never gives two rows of one call the same goods number.
        /// The null and whitespace links make HasGoodsIdentNoQueryLink false.
        /// </summary>
        private static readonly (LicenseItemType ItemType, string ItemName, int ProductIdBase, string? QueryLink)[] kItems =
        {
            (LicenseItemType.메인모듈, "메인모듈", 24923352, kGoodsIdentNoQueryLinkAddress),
            (LicenseItemType.원격모듈, "원격모듈", 24923350, kGoodsLinkPrefix + "1030000003"),
            (LicenseItemType.빌더모듈, "빌더모듈", 24923351, kGoodsLinkPrefix + "1030000002"),
            (LicenseItemType.확장모듈, "확장모듈", 24923348, kGoodsLinkPrefix + "1030000005"),
            (LicenseItemType.기물관리모듈, "기물관리모듈", 24923347, kGoodsLinkPrefix + "1030000006"),
            (LicenseItemType.MobileApp, "Mobile App", 24923345, kGoodsLinkPrefix + "1030000008"),
            (LicenseItemType.복지모듈, "복지모듈", 24923346, null),
            (LicenseItemType.Client, "Client", 24923349, "  ")
        };

        private static readonly string[] kProjectNames =
        {
            "스마트 원격 수도검침 운영시스템",
            "스마트 원격 수도검침 운영시스템 서버 및 보안장비 등 구입",
            "수도미터 관리행정 혁신사업",
            "원격검침 운영시스템 SW 구매",
            "원격검침 운영시스템 소프트웨어 구매",
            "원격검침 운영시스템 고도화 사업",
            "스마트미터링 확대 보급 사업"
        };

        private static readonly string[] kMaintenanceTypes = { "A", "B", "C" };

        public static IList<LicenseInfoDtoViewModel> Create(
            int count = 100,
            ServerCode customerSite = ServerCode.시연,
            int? seed = null)
        {
            // With no seed the shared Random is used, so the output differs on every call.
            Random random = CreateRandom(seed);
            List<LicenseInfoDtoViewModel> items = new List<LicenseInfoDtoViewModel>(count);
            // HashSet.Add returns false for a value already drawn, which makes the do-while below
            // draw again, so no two rows of one call share a project quantity.
            HashSet<int> usedQuantities = new HashSet<int>();
            // One random offset is used for every row of the call, which shifts all goods numbers
            // together.
            int productIdOffset = random.Next(0, 1000000);

            for (int index = 0; index < count; index++)
            {
                // 항목 유형은 적더라도 수량, 물품식별번호가 겹치지 않게 목록에 표시될 행을 만든다.
                (LicenseItemType itemType, string itemName, int productIdBase, string? queryLink) = kItems[index % kItems.Length];
                // Every seventh row (index 6, 13, 20, …) is a free-period row.
                bool isFreePeriod = index % 7 == 6;
                // Picks between three free-period label styles. Index 6 gives mode 0 (item "무상기간",
                // name null), 13 gives mode 1 (both "무상기간"), and 20 gives mode 2 (item null, name
                // "무 상 기 간").
                int maintenanceMode = (index / 7) % 3;
                // Random.Next's upper bound is exclusive, hence the +1 that allows the year
                // kMaxBizYear.
                int bizYear = random.Next(kMinBizYear, kMaxBizYear + 1);
                DateTime completionMonth = new DateTime(bizYear, random.Next(1, 13), 1);

                int projectQuantity;
                do
                {
                    projectQuantity = random.Next(1, kMaxQuantity + 1);
                }
                while (!usedQuantities.Add(projectQuantity));

                // A paid row completed in 2020-03 starts maintenance in 2021-04 and ends in
                // 2021-12. A free row runs from 2020-03 to 2021-03.
                DateTime maintenanceStartMonth = isFreePeriod ? completionMonth : completionMonth.AddMonths(13);
                DateTime maintenanceEndMonth = isFreePeriod
                    ? completionMonth.AddMonths(12)
                    : new DateTime(maintenanceStartMonth.Year, 12, 1);
                string projectItem = itemType == LicenseItemType.기물관리모듈
                    ? $"{kDevicePerLicense}Device, {itemName}"
                    : itemName;
                // Rows with a business year of 2022 or earlier get a second line appended to the
                // project item text.
                string legacyNote = bizYear <= 2022
                    ? "\r\n(구.Su-WIN System)"
                    : string.Empty;

                // Each row is marked IsDummy. Setting CustomerSite also fills CustomerSiteName
                // through the property setter.
                items.Add(new LicenseInfoDtoViewModel(null)
                {
                    IsDummy = true,
                    CustomerSite = customerSite,
                    RowNo = index + 1,
                    BizYear = bizYear.ToString(),
                    ProjectName = $"{bizYear}년 {kProjectNames[index % kProjectNames.Length]} ({index + 1:000})",
                    ProjectItem = $"{kVendor}, 관망천하-스마트 미터링 시스템 v1.0, 상수도원격검침솔루션, {projectItem}{legacyNote}",
                    ProjectItemName = itemName,
                    ProjectItemType = itemType,
                    ProjectQuantity = projectQuantity,
                    CompletionMonth = FormatMonth(completionMonth, index),
                    MaintenanceItem = isFreePeriod
                        ? (maintenanceMode == 2 ? null : "무상기간")
                        : $"{kVendor}, 관망천하-스마트미터링시스템 v1.0/{itemName}/유지관리-{kMaintenanceTypes[index % kMaintenanceTypes.Length]} Type",
                    MaintenanceItemName = isFreePeriod
                        ? maintenanceMode switch
                        {
                            1 => "무상기간",
                            2 => "무 상 기 간",
                            _ => null
                        }
                        : itemName,
                    MaintenanceItemType = isFreePeriod ? LicenseItemType.무상기간 : itemType,
                    IsFreePeriod = isFreePeriod,
                    MaintenanceQuantity = isFreePeriod ? null : Math.Max(1, projectQuantity - random.Next(0, 3)),
                    GoodsIdentNo = (productIdBase + productIdOffset + (index * 10)).ToString(),
                    GoodsIdentNoQueryLinkAddress = queryLink,
                    MaintenanceStartMonth = FormatMonth(maintenanceStartMonth, index),
                    MaintenanceEndMonth = FormatMonth(maintenanceEndMonth, index),
                    Note = $"[더미] {index + 1:000} {itemName}{(isFreePeriod ? " 무상기간" : string.Empty)}"
                });
            }

            return items;
        }

        public static SystemConfigLicenseInfoResultDtoViewModel CreateStatusInfo(
            IEnumerable<LicenseInfoDtoViewModel> items,
            ServerCode customerSite = ServerCode.시연,
            int? seed = null)
        {
            // This Random is separate from the one in Create, so passing the same seed to both
            // methods restarts the sequence.
            Random random = CreateRandom(seed);
            // A null item list is treated as empty, which makes all holding counts zero.
            List<LicenseInfoDtoViewModel> source = items?.ToList() ?? new List<LicenseInfoDtoViewModel>();
            int projectCount = source.Sum(i => i.ProjectQuantity ?? 0);
            // Free rows count only toward FreePeriodCount, through their project quantity. They
            // are left out of the maintenance count, so TotalCount is project plus paid
            // maintenance.
            int maintenanceCount = source.Where(i => !i.IsFreePeriod).Sum(i => i.MaintenanceQuantity ?? 0);
            int freePeriodCount = source.Where(i => i.IsFreePeriod).Sum(i => i.ProjectQuantity ?? 0);

            LicenseHoldingStatusDtoViewModel holdingStatus = new LicenseHoldingStatusDtoViewModel(null)
            {
                IsDummy = true,
                CustomerSite = customerSite,
                ProjectCount = projectCount,
                MaintenanceCount = maintenanceCount,
                FreePeriodCount = freePeriodCount,
                TotalCount = projectCount + maintenanceCount
            };

            int availableLicenseCount = random.Next(5, 151);
            int availableDeviceCount = availableLicenseCount * kDevicePerLicense;
            // The usage range is 60% to 120% of capacity. With 10 licenses, 10000 devices are
            // available and 6000 to 12000 are in use, so DiffLicenseCount can be negative and
            // UsageRate can exceed 100.
            int usingDeviceCount = random.Next(
                availableDeviceCount * 6 / 10,
                (availableDeviceCount * 12 / 10) + 1);
            // Rounds up to whole licenses: 2501 devices need (2501+999)/1000 = 3 licenses.
            int usingLicenseCount = (usingDeviceCount + kDevicePerLicense - 1) / kDevicePerLicense;
            int diffLicenseCount = availableLicenseCount - usingLicenseCount;

            LicenseDeviceStatusDtoViewModel deviceStatus = new LicenseDeviceStatusDtoViewModel(null)
            {
                IsDummy = true,
                CustomerSite = customerSite,
                AvailableLicenseCount = availableLicenseCount,
                AvailableDeviceCount = availableDeviceCount,
                UsingLicenseCount = usingLicenseCount,
                UsingDeviceCount = usingDeviceCount,
                DiffLicenseCount = diffLicenseCount,
                DiffDeviceCount = diffLicenseCount * kDevicePerLicense,
                UsageRate = usingLicenseCount * 100.0 / availableLicenseCount
            };

            List<LicenseAccountStatusDtoViewModel> accountStatusList =
            [
                CreateAccountStatus(LicenseAccountType.MobileApp, random, customerSite),
                CreateAccountStatus(LicenseAccountType.Client, random, customerSite)
            ];

            return new SystemConfigLicenseInfoResultDtoViewModel(null)
            {
                IsDummy = true,
                HoldingStatus = holdingStatus,
                DeviceStatus = deviceStatus,
                AccountStatusList = accountStatusList,
                IsUploadable = true
            };
        }

        private static LicenseAccountStatusDtoViewModel CreateAccountStatus(
            LicenseAccountType accountType,
            Random random,
            ServerCode customerSite)
        {
            // availableCount is at least 5, so the UsageRate division never divides by zero. With
            // 5 available, usingCount falls between 3 and 6.
            int availableCount = random.Next(5, 101);
            int usingCount = random.Next(
                availableCount * 6 / 10,
                (availableCount * 12 / 10) + 1);

            return new LicenseAccountStatusDtoViewModel(null)
            {
                IsDummy = true,
                CustomerSite = customerSite,
                LicenseAccountType = accountType,
                AvailableCount = availableCount,
                UsingCount = usingCount,
                DiffCount = availableCount - usingCount,
                UsageRate = usingCount * 100.0 / availableCount
            };
        }

        private static Random CreateRandom(int? seed)
            => seed.HasValue ? new Random(seed.Value) : Random.Shared;

        /// <summary>
        /// For index 9 and a March date this gives "2021년3월"; any other index gives "2021년03월".
        /// </summary>
        private static string FormatMonth(DateTime month, int index)
        {
            // 화면 표시 형식을 검증하기 위해 10행에 한 번씩 월 숫자를 한 자리로 표시한다.
            string monthText = index % 10 == 9
                ? month.Month.ToString()
                : month.Month.ToString("00");
            return $"{month.Year}년{monthText}월";
        }
    }
}
