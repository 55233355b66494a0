using System.Collections.Generic;
using LanvoRix;
using FensaTia;

namespace NorveVio;

public static partial class ExcelConvertManager
{
    /// <summary>
    /// Returns a one-entry dictionary for the given column: the key is the column's display name
    /// and the value is the formatted field for this row. A column name that matches no branch
    /// still gets an entry, so every selected column yields exactly one cell. The menu argument is
    /// not read here.
    /// </summary>
    public static Dictionary<string, string> CheckColumnByDic(DataColumnItem column, SuyonggaTotalInfoDtoViewModel item, MenuType? menu = null)
    {
        Dictionary<string, string> data = new Dictionary<string, string>();
        // Branches compare the column name against each DataColumnType display name in order, and
        // the first match wins. If two enum members ever share a display name, only the earlier
        // branch is reachable for that name.
        if (column.ColumnName ==
            DataColumnType.SuyonggaNo.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            // Values may be null when the related info object or the property is missing, because
            // every access uses ?. and the null is stored as is. Callers writing cells must accept
            // null values.
            data.Add(DataColumnType.SuyonggaNo.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.SuyonggaInfo?.CustomerNumber);
        }
        else if (column.ColumnName ==
                 DataColumnType.ZiTaeBunHo.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.ZiTaeBunHo.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.CityCdInfo?.MstDisplayName);
        }
        else if (column.ColumnName ==
                 DataColumnType.DongHos.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            // This branch and JiBunNo both export SuyonggaNumber, so both columns show the same
            // value.
            data.Add(DataColumnType.DongHos.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.SuyonggaInfo?.SuyonggaNumber);
        }
        else if (column.ColumnName ==
                 DataColumnType.JiBunMokName.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.JiBunMokName.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.MeterUnitInfo?.ItemNumber);
        }
        else if (column.ColumnName ==
                 DataColumnType.JiBunNo.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.JiBunNo.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.SuyonggaInfo?.SuyonggaNumber);
        }
        else if (column.ColumnName ==
                 DataColumnType.SuyonggaName.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.SuyonggaName.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.SuyonggaInfo?.SuyName);
        }
        else if (column.ColumnName ==
                 DataColumnType.Nanbeonji.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.Nanbeonji.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.SuyonggaInfo?.SuyAddr2);
        }
        else if (column.ColumnName ==
                 DataColumnType.SuyonggaAddr.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.SuyonggaAddr.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.SuyonggaInfo?.SuyAddr1);
        }
        else if (column.ColumnName ==
                 DataColumnType.PhoneNo1.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.PhoneNo1.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.SuyonggaInfo?.SuyTelNoDisplay);
        }
        else if (column.ColumnName ==
                 DataColumnType.MobileNo.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.MobileNo.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.SuyonggaInfo?.SuyPhoneNoDisplay);
        }
        else if (column.ColumnName ==
                 DataColumnType.Memo.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.Memo.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.SuyonggaInfo?.SuyonggaMemo?.Note);
        }
        else if (column.ColumnName ==
                 DataColumnType.Gumchaen.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.Gumchaen.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.MeterManInfo?.MeterManDisplayName);
        }
        else if (column.ColumnName ==
                 DataColumnType.SiguGunHoengJung.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.SiguGunHoengJung.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.LocGovCodeInfo?.LocGovName);
        }
        else if (column.ColumnName ==
                 DataColumnType.BlockBunHo.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.BlockBunHo.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.BlockInfo?.BlockDisplayName);
        }
        else if (column.ColumnName ==
                 DataColumnType.SmallBlockBunHo.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.SmallBlockBunHo.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.SmallBlockInfo?.BlockDisplayName);
        }
        else if (column.ColumnName ==
                 DataColumnType.MeterSaupMyoung.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.MeterSaupMyoung.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.ProjectCompanyInfoByMeterUnit?.ProjectName);
        }
        else if (column.ColumnName ==
                 DataColumnType.JungBunHo.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            // JungBunHo and SeireNo both map to MeterSerialNumber.
            data.Add(DataColumnType.JungBunHo.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.MeterUnitInfo?.MeterSerialNumber);
        }
        else if (column.ColumnName ==
                 DataColumnType.SeireNo.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.SeireNo.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.MeterUnitInfo?.MeterSerialNumber);
        }
        else if (column.ColumnName ==
                 DataColumnType.MyeonBun.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.MyeonBun.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.MeterUnitInfo?.FaucetNumberDisplay);
        }
        else if (column.ColumnName ==
                 DataColumnType.MaeuJongRyeo.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            // MaeuJongRyeo and QuJongRyu both export MeterType, and GyehyangJongRyo and JongRyu
            // below both export MeterKind.
            data.Add(DataColumnType.MaeuJongRyeo.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.MeterUnitInfo?.MeterType);
        }
        else if (column.ColumnName ==
                 DataColumnType.QuJongRyu.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.QuJongRyu.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.MeterUnitInfo?.MeterType);
        }
        else if (column.ColumnName ==
                 DataColumnType.GyehyangJongRyo.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.GyehyangJongRyo.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.MeterUnitInfo?.MeterKind);
        }
        else if (column.ColumnName ==
                 DataColumnType.JongRyu.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.JongRyu.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.MeterUnitInfo?.MeterKind);
        }
        else if (column.ColumnName ==
                 DataColumnType.GuGyeKo.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.GuGyeKo.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.MeterCaliberInfo?.MeterCaliberName);
        }
        else if (column.ColumnName ==
                 DataColumnType.GyeYongCode.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            // GyeYongCode and NanHyangJeJouWan both export CalibrationCode.
            data.Add(DataColumnType.GyeYongCode.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.MeterUnitInfo?.CalibrationCode);
        }
        else if (column.ColumnName ==
                 DataColumnType.NanHyangJeJouWan.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.NanHyangJeJouWan.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.MeterUnitInfo?.CalibrationCode);
        }
        else if (column.ColumnName ==
                 DataColumnType.CodeB.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.CodeB.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.MeterUnitInfo?.BusinessSectorCode);
        }
        else if (column.ColumnName ==
                 DataColumnType.MeterUintModel.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            // MeterUintModel and MeterUintModelName both export ModelName.
            data.Add(DataColumnType.MeterUintModel.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.MeterModelInfo?.ModelName);
        }
        else if (column.ColumnName ==
                 DataColumnType.MeterUintModelName.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.MeterUintModelName.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.MeterModelInfo?.ModelName);
        }
        else if (column.ColumnName ==
                 DataColumnType.MeterUnitInstaller.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.MeterUnitInstaller.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.MeterUnitAsCompanyInfo?.CompanyName);
        }
        else if (column.ColumnName ==
                 DataColumnType.YakBohumGigan.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            // MeterExpireDate is passed straight through, without the date-only formatting that
            // the other date columns use.
            data.Add(DataColumnType.YakBohumGigan.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.MeterUnitInfo?.MeterExpireDate);
        }
        else if (column.ColumnName == DataColumnType.JoejongKyosaekijoomoonilja.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            // The interpolated string turns a null converter result into an empty string, so a
            // missing date becomes "" and not null.
            string TransferDate =
                $"{new DateTimeToStringConverter().Convert(item.MeterUnitInfo?.MeterTransferDate, null, DateTimeType.DateOnly, null)}";
            string InstallDate =
                $"{new DateTimeToStringConverter().Convert(item.MeterUnitInfo?.MeterInstallDate, null, DateTimeType.DateOnly, null)}";
            // The cell holds two lines, the latest transfer date and then the first install date
            // in parentheses, for example "2024-03-01 \n (최초:2019-05-10)". If both dates are
            // missing, the cell is " \n (최초:)".
            data.Add(
                DataColumnType.JoejongKyosaekijoomoonilja.GetDisplayAttributeInfo(DisplayAttrType.Name),
                TransferDate + " \n (최초:" + InstallDate + ")");
        }
        else if (column.ColumnName == DataColumnType.SuyonggaYoakseol.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            // RemovePUA is applied only to the customer note column. Other free-text fields, such
            // as Memo and ManageContents, are exported unfiltered.
            data.Add(
                DataColumnType.SuyonggaYoakseol.GetDisplayAttributeInfo(DisplayAttrType.Name),
                RemovePUA(item.SuyonggaInfo?.Note));
        }
        else if (column.ColumnName == DataColumnType.IngeonmurilgeomilIl.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.IngeonmurilgeomilIl.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.SuyonggaInfo?.MeteringDay);
        }
        else if (column.ColumnName == DataColumnType.GyemyangCycle.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            // The enum's display name is read through ?. on SuyonggaInfo, so a missing
            // SuyonggaInfo gives null for the cell.
            data.Add(DataColumnType.GyemyangCycle.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.SuyonggaInfo?.MeterPeriod
                    .GetDisplayAttributeInfo(DisplayAttrType.Name));
        }
        else if (column.ColumnName == DataColumnType.SaupMyoung.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            // SaupMyoung uses ProjectCompanyInfo, while MeterSaupMyoung above uses
            // ProjectCompanyInfoByMeterUnit. These are two separate project sources.
            data.Add(DataColumnType.SaupMyoung.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.ProjectCompanyInfo?.ProjectName);
        }
        else if (column.ColumnName == DataColumnType.SuyonggaJungnagBuldong.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.SuyonggaJungnagBuldong.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.SuyonggaInfo?.BuildStatus
                    .GetDisplayAttributeInfo(DisplayAttrType.Name));
        }
        else if (column.ColumnName == DataColumnType.SiGongSa.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.SiGongSa.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.ProjectCompanyInfo?.BuildCompanyName);
        }
        else if (column.ColumnName == DataColumnType.GonggeupBubPL.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.GonggeupBubPL.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.CompanyTypeDtoInfo?.CompanyName);
        }
        else if (column.ColumnName ==
                 DataColumnType.SaeobserJIB.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.SaeobserJIB.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.ProjectSuyonggaInfo?.AsCompanyName);
        }
        else if (column.ColumnName == DataColumnType.Womssmth.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.Womssmth.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.RemoteUnitInfo?.DisplayType
                    .GetDisplayAttributeInfo(DisplayAttrType.Name));
        }
        else if (column.ColumnName == DataColumnType.TongsinBub.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            // The communication method and protocol come from CompanyInfoDtoInfo, not from
            // RemoteUnitInfo.
            data.Add(DataColumnType.TongsinBub.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.CompanyInfoDtoInfo?.IspCommType
                    .GetDisplayAttributeInfo(DisplayAttrType.Name));
        }
        else if (column.ColumnName == DataColumnType.B2BSerial.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.B2BSerial.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.RemoteUnitInfo?.SerialNumber);
        }
        else if (column.ColumnName == DataColumnType.TongsinJeongjo.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.TongsinJeongjo.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.CompanyInfoDtoInfo?.ProtocolType
                    .GetDisplayAttributeInfo(DisplayAttrType.Name));
        }
        else if (column.ColumnName == DataColumnType.B2BIMEI.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.B2BIMEI.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.RemoteUnitInfo?.ImeiUuid);
        }
        else if (column.ColumnName == DataColumnType.TongsinGyochee.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            // This date comes from the customer record (SuyonggaInfo), not from the remote unit
            // itself. A missing date gives an empty string.
            data.Add(DataColumnType.TongsinGyochee.GetDisplayAttributeInfo(DisplayAttrType.Name),
                $"{new DateTimeToStringConverter().Convert(item.SuyonggaInfo?.RemoteUnitTransferDate, null, DateTimeType.DateOnly, null)}");
        }
        else if (column.ColumnName == DataColumnType.SongGilseoGyejil.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.SongGilseoGyejil.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.HistoryBySuyonggaMaintenance?.MngNoteIndexDisplayName);
        }
        else if (column.ColumnName == DataColumnType.ManageContents.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.ManageContents.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.HistoryBySuyonggaMaintenance?.MngNote);
        }
        else if (column.ColumnName == DataColumnType.SILL.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.SILL.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.RemoteUnitInfo?.DeviceLoggerKey);
        }
        else if (column.ColumnName == DataColumnType.SIM.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.SIM.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.RemoteUnitInfo?.Ctn);
        }
        else if (column.ColumnName == DataColumnType.SAEOB.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.SAEOB.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.ProjectSuyonggaInfo?.RmUnitUserInfo?.UserName);
        }
        else if (column.ColumnName == DataColumnType.Gazoongaeosuyakang.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            // The "n0" format adds group separators and no decimals, so 1234 becomes "1,234" in
            // the current culture. If SuyonggaInfo is null, the whole expression is null.
            data.Add(DataColumnType.Gazoongaeosuyakang.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.SuyonggaInfo?.HouseholdCount
                    .ToString("n0"));
        }
        else if (column.ColumnName == DataColumnType.MeoteoyakexpireDate.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.MeoteoyakexpireDate.GetDisplayAttributeInfo(DisplayAttrType.Name),
                $"{new DateTimeToStringConverter().Convert(item.MeterUnitInfo?.DefectExpirationDate, null, DateTimeType.DateOnly, null)}");
        }
        else if (column.ColumnName == DataColumnType.TongsinmoduleyakexpireDate.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.TongsinmoduleyakexpireDate.GetDisplayAttributeInfo(DisplayAttrType.Name),
                $"{new DateTimeToStringConverter().Convert(item.RemoteUnitInfo?.DefectExpirationDate, null, DateTimeType.DateOnly, null)}");
        }
        else if (column.ColumnName == DataColumnType.B2BYakbosinchungil.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            // The parentheses are always appended, so a missing date and type still produce "()".
            // A present pair renders like "2025-01-31(TypeName)".
            data.Add(DataColumnType.B2BYakbosinchungil.GetDisplayAttributeInfo(DisplayAttrType.Name),
                $"{new DateTimeToStringConverter().Convert(item.RemoteUnitInfo?.DefectExpirationDateByApply, null, DateTimeType.DateOnly, null)}({item.RemoteUnitInfo?.DefectExpirationDateByApplyType})");
        }
        else if (column.ColumnName == DataColumnType.Gukopjaegojejouhoe.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            // Unlike most enum columns, this one and the next coalesce to "", so a missing remote
            // unit or maintenance history writes an empty cell instead of null.
            data.Add(DataColumnType.Gukopjaegojejouhoe.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.RemoteUnitInfo?.AssetStatus
                    .GetDisplayAttributeInfo(DisplayAttrType.Name) ?? "");
        }
        else if (column.ColumnName == DataColumnType.MalsomalyeoKeukjeongKeukjungKeu.GetDisplayAttributeInfo(DisplayAttrType.Name))
        {
            data.Add(DataColumnType.MalsomalyeoKeukjeongKeukjungKeu.GetDisplayAttributeInfo(DisplayAttrType.Name),
                item.HistoryByMeterUnitMaintenance?.MeterStatus
                    .GetDisplayAttributeInfo(DisplayAttrType.Name) ?? "");
        }
        else
        {
            // Unknown columns are kept with an empty value so the exported row stays aligned with
            // the header.
            data.Add(column.ColumnName, string.Empty);
        }

        // The dictionary never holds more than one entry. Callers merging rows rely on the key
        // being the column's display name.
        return data;
    }
}
