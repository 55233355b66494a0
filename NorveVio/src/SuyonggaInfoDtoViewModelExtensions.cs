/*
 * Marks which fields of a suyongga view model differ from an earlier snapshot. IsDataChangedFrom
 * compares self with from field by field and writes each result into self's matching IsChangedBy
 * flag. The two memo members are compared through their Note text alone, and a null on exactly one
 * side counts as a change. Every flag is recomputed on each call, overwriting what an earlier call
 * left, and the method hands back self so the call can be chained.
 */
using System.Linq;
using LanvoRix;
using JalbeNex;
using FensaTia;
using System.Windows;

namespace NorveVio
{
    public static class SuyonggaInfoDtoViewModelExtensions
    {
        /// <summary>
        /// Mutates self in place and returns the same instance, not a copy. Example: if only
        /// SuyTelNo differs between the two, IsChangedBySuyTelNo becomes true and every other flag
        /// assigned below becomes false.
        /// </summary>
        public static SuyonggaInfoDtoViewModel IsDataChangedFrom(this SuyonggaInfoDtoViewModel self, SuyonggaInfoDtoViewModel from)
        {

            // With no snapshot to compare against, no flag is touched, so self keeps whatever
            // change flags it already had.
            if (from == null)
            {
                return self;
            }
            
            // Each line is a plain != between the two values; for string members that is an
            // ordinal value comparison, so a null on one side and an empty string on the other
            // count as different.
            self.IsChangedBySuyonggaNumber = self.SuyonggaNumber != from.SuyonggaNumber;
            self.IsChangedByCustomerNumber = self.CustomerNumber != from.CustomerNumber;
            self.IsChangedByThingNumber = self.ThingNumber != from.ThingNumber;
            self.IsChangedByFaucetNumber = self.FaucetNumber != from.FaucetNumber;
            self.IsChangedBySuyPkMain = self.SuyPkMain != from.SuyPkMain;
            self.IsChangedBySuyPkRm = self.SuyPkRm != from.SuyPkRm;
            self.IsChangedBySuyPk1 = self.SuyPk1 != from.SuyPk1;
            self.IsChangedBySuyPk2 = self.SuyPk2 != from.SuyPk2;
            self.IsChangedBySuyPk3 = self.SuyPk3 != from.SuyPk3;
            self.IsChangedBySuyPk4 = self.SuyPk4 != from.SuyPk4;
            self.IsChangedBySuyPk5 = self.SuyPk5 != from.SuyPk5;
            self.IsChangedByBunGu = self.BunGu != from.BunGu;
            self.IsChangedBySuyPkFull = self.SuyPkFull != from.SuyPkFull;
            self.IsChangedBySuyNoCommon = self.SuyNoCommon != from.SuyNoCommon;
            self.IsChangedBySuyMngNo = self.SuyMngNo != from.SuyMngNo;
            self.IsChangedByEmdLocGovId = self.EmdLocGovId != from.EmdLocGovId;
            self.IsChangedByBEmdLocGovId = self.BEmdLocGovId != from.BEmdLocGovId;
            self.IsChangedByEmdCode = self.EmdCode != from.EmdCode;
            self.IsChangedByBEmdCode = self.BEmdCode != from.BEmdCode;
            self.IsChangedByBlockId = self.BlockId != from.BlockId;
            self.IsChangedByBlock1Code = self.Block1Code != from.Block1Code;
            self.IsChangedByBlock2Code = self.Block2Code != from.Block2Code;
            self.IsChangedByBlock3Code = self.Block3Code != from.Block3Code;
            self.IsChangedBySuyName = self.SuyName != from.SuyName;
            self.IsChangedBySuySangHo = self.SuySangHo != from.SuySangHo;
            self.IsChangedBySuyAddr1 = self.SuyAddr1 != from.SuyAddr1;
            self.IsChangedBySuyAddr2 = self.SuyAddr2 != from.SuyAddr2;
            self.IsChangedBySuyAddrDetail = self.SuyAddrDetail != from.SuyAddrDetail;
            self.IsChangedBySearchedBlockId = self.SearchedBlockId != from.SearchedBlockId;
            self.IsChangedBySuyTelNo = self.SuyTelNo != from.SuyTelNo;
            self.IsChangedBySuyPhoneNo = self.SuyPhoneNo != from.SuyPhoneNo;
            self.IsChangedByHouseholdCount = self.HouseholdCount != from.HouseholdCount;
            self.IsChangedByMeteringDay = self.MeteringDay != from.MeteringDay;
            self.IsChangedByMeteringPeriod = self.MeteringPeriod != from.MeteringPeriod;
            self.IsChangedByMeteringOddEven = self.MeteringOddEven != from.MeteringOddEven;
            self.IsChangedByMeterManId = self.MeterManId != from.MeterManId;
            self.IsChangedByMeterManCode = self.MeterManCode != from.MeterManCode;
            self.IsChangedByRemoteUnitInstallDate = self.RemoteUnitInstallDate != from.RemoteUnitInstallDate;
            self.IsChangedByRemoteUnitTransferDate = self.RemoteUnitTransferDate != from.RemoteUnitTransferDate;
            self.IsChangedByLastReceiveDate = self.LastReceiveDate != from.LastReceiveDate;
            self.IsChangedByLastMeterDate = self.LastMeterDate != from.LastMeterDate;
            self.IsChangedByLastMeterValue = self.LastMeterValue != from.LastMeterValue;
            self.IsChangedByRecentMaintenanceKey = self.RecentMaintenanceKey != from.RecentMaintenanceKey;
            self.IsChangedByRecentRemoteUnitJobKey = self.RecentRemoteUnitJobKey != from.RecentRemoteUnitJobKey;
            self.IsChangedByRecentMeterJobKey = self.RecentMeterJobKey != from.RecentMeterJobKey;
            self.IsChangedByRecentSuyonggaNoteKey = self.RecentSuyonggaNoteKey != from.RecentSuyonggaNoteKey;
            self.IsChangedByMeterUnitKey = self.MeterUnitKey != from.MeterUnitKey;
            self.IsChangedByRemoteUnitKey = self.RemoteUnitKey != from.RemoteUnitKey;

            self.IsChangedByNote = self.Note != from.Note;

            // A memo counts as unchanged when both sides lack one and changed when only one side
            // has one. When both exist, it is changed only if the Note texts differ; nothing else
            // on the memo is compared.
            if (self.SuyonggaMemo == null && from.SuyonggaMemo == null)
            {
                self.IsChangedBySuyonggaMemo = false;
            }
            else if (self.SuyonggaMemo != null && from.SuyonggaMemo != null)
            {
                // Both memos are known non-null here, so the ?. operators never short-circuit; two
                // distinct memo objects with equal Note text give false.
                self.IsChangedBySuyonggaMemo = self.SuyonggaMemo?.Note != from.SuyonggaMemo?.Note;
            }
            else
            {
                self.IsChangedBySuyonggaMemo = true;
            }

            // Same three-way rule as the memo above, applied to the history memo.
            if (self.SuyonggaMemoAsHistory == null && from.SuyonggaMemoAsHistory == null)
            {
                self.IsChangedBySuyonggaMemoAsHistory = false;
            }
            else if (self.SuyonggaMemoAsHistory != null && from.SuyonggaMemoAsHistory != null)
            {
                self.IsChangedBySuyonggaMemoAsHistory = self.SuyonggaMemoAsHistory?.Note != from.SuyonggaMemoAsHistory?.Note;
            }
            else
            {
                self.IsChangedBySuyonggaMemoAsHistory = true;
            }

            self.IsChangedByMeterPeriod = self.MeterPeriod != from.MeterPeriod;

            self.IsChangedByUpdateSkipReleaseDt = self.UpdateSkipReleaseDt != from.UpdateSkipReleaseDt;
            self.IsChangedByIsUpdSkip = self.IsUpdSkip != from.IsUpdSkip;
            self.IsChangedByIsTaxSkip = self.IsTaxSkip != from.IsTaxSkip;

            self.IsChangedByMeterAsCompanyId = self.MeterAsCompanyId != from.MeterAsCompanyId;
            self.IsChangedByMeterAsCompanyName = self.MeterAsCompanyName != from.MeterAsCompanyName;
            self.IsChangedByIsTemp = self.IsTemp != from.IsTemp;
            self.IsChangedBySuyonggaNumberTemp = self.SuyonggaNumberTemp != from.SuyonggaNumberTemp;
            self.IsChangedByBuildStatus = self.BuildStatus != from.BuildStatus;
            // Returning self lets a caller use vm.IsDataChangedFrom(snapshot) inline, as an
            // argument or in a chain.
            return self;
        }

    }
}
