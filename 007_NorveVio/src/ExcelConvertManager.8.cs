using System.Collections.Generic;

using LanvoRix;
using PellaRen;

namespace NorveVio
{
    public static partial class ExcelConvertManager
    {

        public static void FixColumnAdd(Dictionary<string, string> dic, RmUnitUploadRowInfo row, SuyonggaTotalInfoDtoViewModel item)
        {
            
            switch (item.CompanyTypeDtoInfo.CommType)
            {
                case CommType.BASE: // 유선
                    dic.Add(RmUnitExcelUploadHeader.Index.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.SerialNo);
                    dic.Add(RmUnitExcelUploadHeader.BaseCommResId1.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.CommResId1);
                    dic.Add(RmUnitExcelUploadHeader.ImeiOrDeviceUuid.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.ImeiUuid);
                    dic.Add(RmUnitExcelUploadHeader.BaseCommResKey1.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.CommResKey1);
                    dic.Add("검증결과", row.ValidStatusMemo);
                    break;
                case CommType.NETWORK: // 네트워크
                    if (item.CompanyTypeDtoInfo.IspType == IspType.SKT_NB)
                    {
                        dic.Add(RmUnitExcelUploadHeader.Index.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.SerialNo);
                        dic.Add(RmUnitExcelUploadHeader.SktApiUrl.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.CommResId1);
                        dic.Add(RmUnitExcelUploadHeader.SktApiPassword.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.CommResPw1);
                        dic.Add(RmUnitExcelUploadHeader.SktDeviceCompanyCode.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.DeviceCompanyCode);
                        dic.Add(RmUnitExcelUploadHeader.DeviceApiKey.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.CommResKey1);
                        dic.Add(RmUnitExcelUploadHeader.ConnectionInfo.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", "");
                        dic.Add(RmUnitExcelUploadHeader.SktConnectionInfo3.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.DeviceLoggerKey);
                        dic.Add(RmUnitExcelUploadHeader.SktConnectionInfo1.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.ImeiUuid);
                        dic.Add(RmUnitExcelUploadHeader.ConnectionInfo2.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.Ctn);
                        dic.Add("검증결과", row.ValidStatusMemo);
                    }
                    else
                    {
                        dic.Add(RmUnitExcelUploadHeader.Index.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.SerialNo);
                        dic.Add(RmUnitExcelUploadHeader.ConnectionInfo1.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.ImeiUuid);
                        dic.Add(RmUnitExcelUploadHeader.ConnectionInfo3.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.DeviceLoggerKey);
                        dic.Add(RmUnitExcelUploadHeader.DeviceCompanyCode.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.DeviceCompanyCode);
                        dic.Add(RmUnitExcelUploadHeader.CommResId1.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.CommResId1);
                        dic.Add(RmUnitExcelUploadHeader.CommResKey2.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.CommResKey2);
                        dic.Add(RmUnitExcelUploadHeader.CommResKey1.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.CommResKey1);
                        dic.Add(RmUnitExcelUploadHeader.CommResId2.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.CommResId2);
                        dic.Add(RmUnitExcelUploadHeader.ConnectionInfo2.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.Ctn);
                        dic.Add("검증결과", row.ValidStatusMemo);
                    }
                    break;
                case CommType.MOBILE: // 무선
                    dic.Add(RmUnitExcelUploadHeader.Index.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.SerialNo);
                    dic.Add(RmUnitExcelUploadHeader.ConnectionInfo1.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.ImeiUuid);
                    dic.Add(RmUnitExcelUploadHeader.ConnectionInfo3.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.DeviceLoggerKey);
                    dic.Add(RmUnitExcelUploadHeader.DeviceCompanyCode.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.DeviceCompanyCode);
                    dic.Add(RmUnitExcelUploadHeader.CommResId1.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.CommResId1);
                    dic.Add(RmUnitExcelUploadHeader.CommResKey2.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.CommResKey2);
                    dic.Add(RmUnitExcelUploadHeader.CommResKey1.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.CommResKey1);
                    dic.Add(RmUnitExcelUploadHeader.CommResId2.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.CommResId2);
                    dic.Add(RmUnitExcelUploadHeader.ConnectionInfo2.GetDisplayAttributeInfo<RmUnitExcelUploadHeader>(DisplayAttrType.Name) ?? "", row.Ctn);
                    dic.Add("검증결과", row.ValidStatusMemo);
                    break;
            }


        }
    }
}
