/*
 * Compares each original ("Ori") field of a re-registration site item with its target ("Tgt")
 * counterpart. IsDataChangedFrom writes one change flag per field onto the same view model and
 * returns it for chaining. DataChangeInfoNote works out a subset of those comparisons on its own
 * and turns them into a short summary string. The two methods share only the view model's
 * properties, so they can be called in any order. In both methods, dates at or before
 * DateTime.UnixEpoch count as unset.
 */
using LanvoRix;
using PellaRen;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorveVio
{
    public static class ReRegistSiteInfoItemDtoViewModelExtensions
    {
        /// <summary>
        /// 원본데이터 기준으로 변경여부 판단
        /// ID가 없으면 총괄계량기정보 변경사항으로 내부항목들 모두 처리
        /// </summary>
        public static ReRegistSiteInfoItemDtoViewModel IsDataChangedFrom(this ReRegistSiteInfoItemDtoViewModel self)
        {
            // A blank or whitespace ReRegistKey sets IsChangedByTotalInfo to true, and any other
            // key clears it.
            if (string.IsNullOrWhiteSpace(self.ReRegistKey))
            {
                self.IsChangedByTotalInfo = true;
            }
            else
            {
                self.IsChangedByTotalInfo = false;
            }
            // These flags are always reset to false instead of being compared, so this method
            // never reports a change for them.
            self.IsChangedBySuyonggaNumber = false;
            self.IsChangedByCustomerNumber = false;

            self.IsChangedBySuyName = self.OriSuyName != self.TgtSuyName;

            self.IsChangedBySuyAddr1 = self.OriSuyAddr1 != self.TgtSuyAddr1;
            self.IsChangedBySuyAddr2 = self.OriSuyAddr2 != self.TgtSuyAddr2;
            self.IsChangedBySuyAddrDetail = self.OriSuyAddrDetail != self.TgtSuyAddrDetail;

            self.IsChangedBySuyTelNo = self.OriSuyTelNo != self.TgtSuyTelNo;
            self.IsChangedBySuyPhoneNo = self.OriSuyPhoneNo != self.TgtSuyPhoneNo;


            self.IsChangedByBuildUse = false;
            self.IsChangedByMeterManId = false;
            self.IsChangedByBuildCompanyName = false;

            self.IsChangedByMeterSerialNumber = self.OriMeterSerialNumber != self.TgtMeterSerialNumber;
            self.IsChangedByBusinessSectorCode = self.OriBusinessSectorCode != self.TgtBusinessSectorCode;
            self.IsChangedByModelId = self.OriModelId != self.TgtModelId;
            self.IsChangedByMeterType = self.OriMeterType != self.TgtMeterType;
            self.IsChangedByCaliber = self.OriCaliber != self.TgtCaliber;
            // The flag is true only when at least one side is non-null and the two values differ,
            // so null vs null gives false and null vs 5 gives true.
            self.IsChangedByInstallMeterValue = (self.OriInstallMeterValue is not null || self.TgtInstallMeterValue is not null) && self.OriInstallMeterValue != self.TgtInstallMeterValue;

            // When both dates are at or before the epoch, the flag is false even if the values
            // differ, for example DateTime.MinValue vs DateTime.UnixEpoch.
            self.IsChangedByMeterExpireDate = (self.OriMeterExpireDate > DateTime.UnixEpoch || self.TgtMeterExpireDate > DateTime.UnixEpoch)
                                           && self.OriMeterExpireDate != self.TgtMeterExpireDate;
            self.IsChangedByDefectExpireDate = (self.OriDefectExpirationDateTime > DateTime.UnixEpoch || self.TgtDefectExpirationDateTime > DateTime.UnixEpoch)
                                              && self.OriDefectExpirationDateTime != self.TgtDefectExpirationDateTime;

            return self;
        }

        /// <summary>
        /// 원본데이터 기준으로 변경된 항목의 요약 문구 생성
        /// </summary>
        public static string DataChangeInfoNote(this ReRegistSiteInfoItemDtoViewModel self)
        {
            // The keys are the display names of the DataColumnType entries, with an empty string
            // when no name is found. If two entries resolve to the same key, the Dictionary
            // initializer throws ArgumentException. Unlike IsDataChangedFrom, the meter value here
            // is compared with != alone.
            var dataChangedMap = new Dictionary<string, bool>
            {
                { DataColumnType.수용가명.GetDisplayAttributeInfo(DisplayAttrType.NAME) ?? "", self.OriSuyName != self.TgtSuyName },
                { DataColumnType.업종.GetDisplayAttributeInfo(DisplayAttrType.NAME) ?? "", self.OriBusinessSectorCode != self.TgtBusinessSectorCode },
                { DataColumnType.계량기번호.GetDisplayAttributeInfo(DisplayAttrType.NAME) ?? "", self.OriMeterSerialNumber != self.TgtMeterSerialNumber },
                { DataColumnType.제조사.GetDisplayAttributeInfo(DisplayAttrType.NAME) ?? "", self.OriModelId != self.TgtModelId },
                { DataColumnType.형식.GetDisplayAttributeInfo(DisplayAttrType.NAME) ?? "", self.OriMeterType != self.TgtMeterType },
                { DataColumnType.구경.GetDisplayAttributeInfo(DisplayAttrType.NAME) ?? "", self.OriCaliber != self.TgtCaliber },
                { DataColumnType.현장지침.GetDisplayAttributeInfo(DisplayAttrType.NAME) ?? "", self.OriInstallMeterValue != self.TgtInstallMeterValue },
                { DataColumnType.유효년월.GetDisplayAttributeInfo(DisplayAttrType.NAME) ?? "",
                    (self.OriMeterExpireDate <= DateTime.UnixEpoch && self.TgtMeterExpireDate <= DateTime.UnixEpoch) ? false : (self.OriMeterExpireDate != self.TgtMeterExpireDate)
                },
                { DataColumnType.하자만료일시_계량기.GetDisplayAttributeInfo(DisplayAttrType.NAME) ?? "",
                    (self.OriDefectExpirationDateTime <= DateTime.UnixEpoch && self.TgtDefectExpirationDateTime <= DateTime.UnixEpoch) ? false : (self.OriDefectExpirationDateTime != self.TgtDefectExpirationDateTime)
                },
            };

            // Where is lazy, so Count, Any and First each enumerate the map again.
            var changedItems = dataChangedMap.Where(kv => kv.Value);
            var charedItemCount = changedItems.Count();

            if (!changedItems.Any())
                return "";

            // With exactly one change, the note is that column's name followed by 변경.
            if (changedItems.Count() == 1)
            {
                var chgItem = changedItems.First();
                return $"{chgItem.Key} 변경";
            }

            // With three changes (customer name, meter number and caliber), this returns the first
            // changed name found in enumeration, then 외 2건 변경.
            return $"{changedItems.First().Key} 외 {charedItemCount - 1}건 변경";
        }
    }

}
