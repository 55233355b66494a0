/*
 * Adds one upload row's values to a caller-owned dictionary that maps column name to cell text,
 * with the set of columns chosen by the item's communication type. Each column name is the display
 * name of an RmUnitExcelUploadHeader value, or an empty string when that name is missing. Every
 * branch ends with a fixed result column holding the row's validation memo. LoRa writes five
 * columns and NB_IoT splits on whether the ISP is SKT. LTE_CAT_M1 writes the same ten columns, in
 * the same order, as the non-SKT NB_IoT branch.
 */
using System.Collections.Generic;

using LanvoRix;
using PellaRen;

namespace NorveVio
{
    public static partial class ExcelConvertManager
    {

        /// <summary>
        /// Changes dic in place and returns nothing, so dic must not already hold any of the keys
        /// this branch adds.
        /// </summary>
        public static void FixColumnAdd(Dictionary<string, string> dic, RmUnitUploadRowInfo row, SuyonggaTotalInfoDtoViewModel item)
        {
            
            // Only the three listed communication types add entries; any other value leaves dic
            // unchanged.
            switch (item.CompanyTypeDtoInfo.CommType)
            {
                case CommType.LoRa: // 유선
                    // Dictionary.Add throws ArgumentException on a repeated key. If two headers
                    // both lack a display name, both map to the empty-string key and the second
                    // Add throws. A null key cannot occur because of the ?? fallback.
                    dic.Add(RmUnitExcelUploadHeader.단말기일련번호.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.SerialNo);
                    dic.Add(RmUnitExcelUploadHeader.AppID.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.CommResId1);
                    dic.Add(RmUnitExcelUploadHeader.단말기IMEI.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.ImeiUuid);
                    dic.Add(RmUnitExcelUploadHeader.Ukey.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.CommResKey1);
                    // The result column uses a literal key rather than a header display name. If a
                    // header's display name ever equals this literal, the Add throws.
                    dic.Add("검증결과", row.ValidStatusMemo);
                    break;
                case CommType.NB_IoT: // 네트워크
                    // Within NB_IoT, SKT rows get a token-password column from CommResPw1 and a
                    // UUID column. Other ISPs get Token and EkId columns from CommResKey2 and
                    // CommResId2 instead.
                    if (item.CompanyTypeDtoInfo.IspType == IspType.SKT)
                    {
                        dic.Add(RmUnitExcelUploadHeader.단말기일련번호.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.SerialNo);
                        dic.Add(RmUnitExcelUploadHeader.AppID.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.CommResId1);
                        dic.Add(RmUnitExcelUploadHeader.TokenIoTMakerPW.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.CommResPw1);
                        dic.Add(RmUnitExcelUploadHeader.서비스CODE.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.DeviceCompanyCode);
                        dic.Add(RmUnitExcelUploadHeader.Ukey.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.CommResKey1);
                        // The UUID cell is always written as an empty string; the row's ImeiUuid
                        // value goes to the IMEI column two entries later.
                        dic.Add(RmUnitExcelUploadHeader.UUID.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", "");
                        dic.Add(RmUnitExcelUploadHeader.DeviceLoggerKey.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.DeviceLoggerKey);
                        dic.Add(RmUnitExcelUploadHeader.IMEI.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.ImeiUuid);
                        dic.Add(RmUnitExcelUploadHeader.CTN.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.Ctn);
                        dic.Add("검증결과", row.ValidStatusMemo);
                    }
                    else
                    {
                        // Keys and order here match the LTE_CAT_M1 case exactly, but the two lists
                        // are separate, so editing one does not change the other.
                        dic.Add(RmUnitExcelUploadHeader.단말기일련번호.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.SerialNo);
                        dic.Add(RmUnitExcelUploadHeader.IMEI.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.ImeiUuid);
                        dic.Add(RmUnitExcelUploadHeader.DeviceLoggerKey.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.DeviceLoggerKey);
                        dic.Add(RmUnitExcelUploadHeader.서비스CODE.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.DeviceCompanyCode);
                        dic.Add(RmUnitExcelUploadHeader.AppID.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.CommResId1);
                        dic.Add(RmUnitExcelUploadHeader.Token.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.CommResKey2);
                        dic.Add(RmUnitExcelUploadHeader.Ukey.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.CommResKey1);
                        dic.Add(RmUnitExcelUploadHeader.EkId.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.CommResId2);
                        dic.Add(RmUnitExcelUploadHeader.CTN.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.Ctn);
                        dic.Add("검증결과", row.ValidStatusMemo);
                    }
                    break;
                case CommType.LTE_CAT_M1: // 무선
                    dic.Add(RmUnitExcelUploadHeader.단말기일련번호.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.SerialNo);
                    dic.Add(RmUnitExcelUploadHeader.IMEI.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.ImeiUuid);
                    dic.Add(RmUnitExcelUploadHeader.DeviceLoggerKey.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.DeviceLoggerKey);
                    dic.Add(RmUnitExcelUploadHeader.서비스CODE.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.DeviceCompanyCode);
                    dic.Add(RmUnitExcelUploadHeader.AppID.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.CommResId1);
                    dic.Add(RmUnitExcelUploadHeader.Token.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.CommResKey2);
                    dic.Add(RmUnitExcelUploadHeader.Ukey.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.CommResKey1);
                    dic.Add(RmUnitExcelUploadHeader.EkId.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.CommResId2);
                    dic.Add(RmUnitExcelUploadHeader.CTN.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.NAME) ?? "", row.Ctn);
                    dic.Add("검증결과", row.ValidStatusMemo);
                    break;
            }


        }
    }
}
