using LanvoRix;
using FensaTia;
using NorveVio;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    public static partial class ExcelConvertManager
    {
        /// <summary>
        /// Returns the cell values for one export column of one history row. A recognised column
        /// gives exactly two entries: the "기준" entry first, taken from OriginalSuyonggaTotalInfo,
        /// then the "대상" entry, taken from TargetSuyonggaTotalInfo. An unrecognised column gives a
        /// single entry with no prefix. Callers must therefore handle either one or two entries per
        /// column.
        /// </summary>
        public static Dictionary<string, string> CheckColumnByHistoryDic(DataColumnItem column, HistoryByMeterUnitInstallMaintenanceDtoViewModel item, MenuType? menu = null)
        {
            // A new dictionary is built on every call, so the two Add calls in a branch can never
            // collide. Their keys differ only by the "기준" or "대상" prefix.
            var result = new Dictionary<string, string>();

            // Columns are matched by exact, case-sensitive string equality on the display name,
            // not by the enum value. The first branch whose display name matches wins. If two
            // DataColumnType members ever share a display name, every branch after the first match
            // is unreachable for that name.
            if (column.ColumnName == DataColumnType.CustomerNumber.GetDisplayAttributeInfo())
            {
                // Each side reads through a null-conditional chain. A missing total info or
                // sub-info yields a null value rather than an exception. Dictionary.Add accepts
                // null values, so the entry is still present.
                result.Add($@"기준 {DataColumnType.CustomerNumber.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.CustomerNumber);
                result.Add($@"대상 {DataColumnType.CustomerNumber.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.CustomerNumber);
            }
            else if (column.ColumnName == DataColumnType.CityCode.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.CityCode.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.CityCdInfo?.MstDisplayName);
                result.Add($@"대상 {DataColumnType.CityCode.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.CityCdInfo?.MstDisplayName);
            }
            else if (column.ColumnName == DataColumnType.SuyonggaNumber.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.SuyonggaNumber.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.SuyonggaNumber);
                result.Add($@"대상 {DataColumnType.SuyonggaNumber.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.SuyonggaNumber);
            }
            else if (column.ColumnName == DataColumnType.ItemNumber.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.ItemNumber.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.ItemNumber);
                result.Add($@"대상 {DataColumnType.ItemNumber.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.ItemNumber);
            }
            else if (column.ColumnName == DataColumnType.Sequence.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.Sequence.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.SuyonggaNumber);
                result.Add($@"대상 {DataColumnType.Sequence.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.SuyonggaNumber);
            }
            else if (column.ColumnName == DataColumnType.SuyName.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.SuyName.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.SuyName);
                result.Add($@"대상 {DataColumnType.SuyName.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.SuyName);
            }
            else if (column.ColumnName == DataColumnType.LocationAddress.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.LocationAddress.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.SuyAddr2);
                result.Add($@"대상 {DataColumnType.LocationAddress.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.SuyAddr2);
            }
            else if (column.ColumnName == DataColumnType.RoadAddress.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.RoadAddress.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.SuyAddr1);
                result.Add($@"대상 {DataColumnType.RoadAddress.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.SuyAddr1);
            }
            else if (column.ColumnName == DataColumnType.Note.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.Note.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.Note);
                result.Add($@"대상 {DataColumnType.Note.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.Note);
            }
            else if (column.ColumnName == DataColumnType.MeterManName.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.MeterManName.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterManInfo?.MeterManDisplayName);
                result.Add($@"대상 {DataColumnType.MeterManName.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterManInfo?.MeterManDisplayName);
            }
            else if (column.ColumnName == DataColumnType.LocGovCode.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.LocGovCode.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.LocGovCodeInfo?.LocGovName);
                result.Add($@"대상 {DataColumnType.LocGovCode.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.LocGovCodeInfo?.LocGovName);
            }
            else if (column.ColumnName == DataColumnType.BlockId.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.BlockId.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.BlockInfo?.BlockDisplayName);
                result.Add($@"대상 {DataColumnType.BlockId.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.BlockInfo?.BlockDisplayName);
            }
            else if (column.ColumnName == DataColumnType.SmallBlockId.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.SmallBlockId.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SmallBlockInfo?.BlockDisplayName);
                result.Add($@"대상 {DataColumnType.SmallBlockId.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SmallBlockInfo?.BlockDisplayName);
            }
            else if (column.ColumnName == DataColumnType.MeterProjectId.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.MeterProjectId.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.ProjectCompanyInfoByMeterUnit?.ProjectName);
                result.Add($@"대상 {DataColumnType.MeterProjectId.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.ProjectCompanyInfoByMeterUnit?.ProjectName);
            }
            else if (column.ColumnName == DataColumnType.MeterSerialNumber.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.MeterSerialNumber.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.MeterSerialNumber);
                result.Add($@"대상 {DataColumnType.MeterSerialNumber.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.MeterSerialNumber);
            }
            else if (column.ColumnName == DataColumnType.ModelSerialNumber.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.ModelSerialNumber.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.MeterSerialNumber);
                result.Add($@"대상 {DataColumnType.ModelSerialNumber.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.MeterSerialNumber);
            }
            else if (column.ColumnName == DataColumnType.InitialValue.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.InitialValue.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.FaucetNumberDisplay);
                result.Add($@"대상 {DataColumnType.InitialValue.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.FaucetNumberDisplay);
            }
            else if (column.ColumnName == DataColumnType.MeterType.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.MeterType.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.MeterType);
                result.Add($@"대상 {DataColumnType.MeterType.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.MeterType);
            }
            else if (column.ColumnName == DataColumnType.ModelType.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.ModelType.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.MeterType);
                result.Add($@"대상 {DataColumnType.ModelType.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.MeterType);
            }
            else if (column.ColumnName == DataColumnType.BuildingType.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.BuildingType.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.MeterKind);
                result.Add($@"대상 {DataColumnType.BuildingType.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.MeterKind);
            }
            else if (column.ColumnName == DataColumnType.MeterKind.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.MeterKind.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.MeterKind);
                result.Add($@"대상 {DataColumnType.MeterKind.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.MeterKind);
            }
            else if (column.ColumnName == DataColumnType.MeterDiameterCode.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.MeterDiameterCode.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterCaliberInfo?.MeterCaliberName);
                result.Add($@"대상 {DataColumnType.MeterDiameterCode.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterCaliberInfo?.MeterCaliberName);
            }
            else if (column.ColumnName == DataColumnType.CalibrationCode.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.CalibrationCode.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.CalibrationCode);
                result.Add($@"대상 {DataColumnType.CalibrationCode.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.CalibrationCode);
            }
            else if (column.ColumnName == DataColumnType.CalibrationName.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.CalibrationName.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.CalibrationCode);
                result.Add($@"대상 {DataColumnType.CalibrationName.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.CalibrationCode);
            }
            else if (column.ColumnName == DataColumnType.UsageType.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.UsageType.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.BusinessSectorCode);
                result.Add($@"대상 {DataColumnType.UsageType.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.BusinessSectorCode);
            }
            else if (column.ColumnName == DataColumnType.ModelName.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.ModelName.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterModelInfo?.ModelName);
                result.Add($@"대상 {DataColumnType.ModelName.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterModelInfo?.ModelName);
            }
            else if (column.ColumnName == DataColumnType.ModelId.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.ModelId.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterModelInfo?.ModelName);
                result.Add($@"대상 {DataColumnType.ModelId.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterModelInfo?.ModelName);
            }
            else if (column.ColumnName == DataColumnType.MeterAsName.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.MeterAsName.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterUnitAsCompanyInfo?.CompanyName);
                result.Add($@"대상 {DataColumnType.MeterAsName.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterUnitAsCompanyInfo?.CompanyName);
            }
            else if (column.ColumnName == DataColumnType.MeterExpireDate.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.MeterExpireDate.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.MeterExpireDate);
                result.Add($@"대상 {DataColumnType.MeterExpireDate.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.MeterExpireDate);
            }
            else if (column.ColumnName == DataColumnType.MeterInstallMonth.GetDisplayAttributeInfo())
            {
                // Because of ?. the whole ToString call is skipped when the chain breaks, and
                // interpolation turns the null into empty text. The cell then still holds the
                // fixed layout " \n (최초:)". The transfer date is cut to year-month ("yyyy-MM"),
                // and the install date keeps the full day ("yyyy-MM-dd"). The embedded \n places
                // the install date on a second line within the same cell.
                result.Add($@"기준 {DataColumnType.MeterInstallMonth.GetDisplayAttributeInfo()}", $"{item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.MeterTransferDate.ToString("yyyy-MM")} \n (최초:{item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.MeterInstallDate.ToString("yyyy-MM-dd")})");
                result.Add($@"대상 {DataColumnType.MeterInstallMonth.GetDisplayAttributeInfo()}", $"{item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.MeterTransferDate.ToString("yyyy-MM")} \n (최초:{item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.MeterInstallDate.ToString("yyyy-MM-dd")})");
            }
            else if (column.ColumnName == DataColumnType.Note2.GetDisplayAttributeInfo())
            {
                // The note passes through RemovePUA here. The Note column above writes the same
                // field unfiltered, so the two columns can differ for the same record.
                result.Add($@"기준 {DataColumnType.Note2.GetDisplayAttributeInfo()}", RemovePUA(item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.Note));
                result.Add($@"대상 {DataColumnType.Note2.GetDisplayAttributeInfo()}", RemovePUA(item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.Note));
            }
            else if (column.ColumnName == DataColumnType.MeteringDay.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.MeteringDay.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.MeteringDay);
                result.Add($@"대상 {DataColumnType.MeteringDay.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.MeteringDay);
            }
            else if (column.ColumnName == DataColumnType.GumchimPeriod.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.GumchimPeriod.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.MeterPeriod.GetDisplayAttributeInfo());
                result.Add($@"대상 {DataColumnType.GumchimPeriod.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.MeterPeriod.GetDisplayAttributeInfo());
            }
            else if (column.ColumnName == DataColumnType.ProjectId.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.ProjectId.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.ProjectCompanyInfo?.ProjectName);
                result.Add($@"대상 {DataColumnType.ProjectId.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.ProjectCompanyInfo?.ProjectName);
            }
            else if (column.ColumnName == DataColumnType.BuildingPermitDate.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.BuildingPermitDate.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.BuildStatus.GetDisplayAttributeInfo());
                result.Add($@"대상 {DataColumnType.BuildingPermitDate.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.BuildStatus.GetDisplayAttributeInfo());
            }
            else if (column.ColumnName == DataColumnType.BuildingSection.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.BuildingSection.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.ProjectCompanyInfo?.BuildCompanyName);
                result.Add($@"대상 {DataColumnType.BuildingSection.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.ProjectCompanyInfo?.BuildCompanyName);
            }
            else if (column.ColumnName == DataColumnType.BuildName.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.BuildName.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.CompanyTypeDtoInfo?.CompanyName);
                result.Add($@"대상 {DataColumnType.BuildName.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.CompanyTypeDtoInfo?.CompanyName);
            }
            else if (column.ColumnName == DataColumnType.SuyAsName.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.SuyAsName.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.ProjectSuyonggaInfo?.AsCompanyName);
                result.Add($@"대상 {DataColumnType.SuyAsName.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.ProjectSuyonggaInfo?.AsCompanyName);
            }
            else if (column.ColumnName == DataColumnType.DisplayType.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.DisplayType.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.RemoteUnitInfo?.DisplayType.GetDisplayAttributeInfo());
                result.Add($@"대상 {DataColumnType.DisplayType.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.RemoteUnitInfo?.DisplayType.GetDisplayAttributeInfo());
            }
            else if (column.ColumnName == DataColumnType.IspCommType.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.IspCommType.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.CompanyInfoDtoInfo?.IspCommType.GetDisplayAttributeInfo());
                result.Add($@"대상 {DataColumnType.IspCommType.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.CompanyInfoDtoInfo?.IspCommType.GetDisplayAttributeInfo());
            }
            else if (column.ColumnName == DataColumnType.ProtocolType.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.ProtocolType.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.CompanyInfoDtoInfo?.ProtocolType.GetDisplayAttributeInfo());
                result.Add($@"대상 {DataColumnType.ProtocolType.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.CompanyInfoDtoInfo?.ProtocolType.GetDisplayAttributeInfo());
            }
            else if (column.ColumnName == DataColumnType.DeviceId.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.DeviceId.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.RemoteUnitInfo?.SerialNumber);
                result.Add($@"대상 {DataColumnType.DeviceId.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.RemoteUnitInfo?.SerialNumber);
            }
            else if (column.ColumnName == DataColumnType.IMEI.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.IMEI.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.RemoteUnitInfo?.ImeiUuid);
                result.Add($@"대상 {DataColumnType.IMEI.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.RemoteUnitInfo?.ImeiUuid);
            }
            else if (column.ColumnName == DataColumnType.RemoteUnitInstallDate.GetDisplayAttributeInfo())
            {
                // The converter result is wrapped in an interpolated string, so this value is
                // never null: a null result becomes an empty string. A new converter instance is
                // created for each side on every call.
                result.Add($@"기준 {DataColumnType.RemoteUnitInstallDate.GetDisplayAttributeInfo()}", $@"{new DateTimeToStringConverter().Convert(item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.RemoteUnitInstallDate, null, DateTimeType.DaySchedule, null)}");
                result.Add($@"대상 {DataColumnType.RemoteUnitInstallDate.GetDisplayAttributeInfo()}", $@"{new DateTimeToStringConverter().Convert(item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.RemoteUnitInstallDate, null, DateTimeType.DaySchedule, null)}");
            }
            else if (column.ColumnName == DataColumnType.MngNoteIndexDisplayName.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.MngNoteIndexDisplayName.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.HistoryBySuyonggaMaintenance?.MngNoteIndexDisplayName);
                result.Add($@"대상 {DataColumnType.MngNoteIndexDisplayName.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.HistoryBySuyonggaMaintenance?.MngNoteIndexDisplayName);
            }
            else if (column.ColumnName == DataColumnType.MngNote.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.MngNote.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.HistoryBySuyonggaMaintenance?.MngNote);
                result.Add($@"대상 {DataColumnType.MngNote.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.HistoryBySuyonggaMaintenance?.MngNote);
            }
            else if (column.ColumnName == DataColumnType.DeviceLoggerKey.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.DeviceLoggerKey.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.RemoteUnitInfo?.DeviceLoggerKey);
                result.Add($@"대상 {DataColumnType.DeviceLoggerKey.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.RemoteUnitInfo?.DeviceLoggerKey);
            }
            else if (column.ColumnName == DataColumnType.DataAcqMethod.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.DataAcqMethod.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.RemoteUnitInfo?.Ctn);
                result.Add($@"대상 {DataColumnType.DataAcqMethod.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.RemoteUnitInfo?.Ctn);
            }
            else if (column.ColumnName == DataColumnType.RmUnitUserName.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.RmUnitUserName.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.ProjectSuyonggaInfo?.RmUnitUserInfo?.UserName);
                result.Add($@"대상 {DataColumnType.RmUnitUserName.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.ProjectSuyonggaInfo?.RmUnitUserInfo?.UserName);
            }
            else if (column.ColumnName == DataColumnType.HouseholdCount.GetDisplayAttributeInfo())
            {
                // "n0" formats with group separators and no decimals, using the current culture.
                // For example, 1234 becomes "1,234" under an English culture. A broken chain gives
                // null, not "0".
                result.Add($@"기준 {DataColumnType.HouseholdCount.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.HouseholdCount.ToString("n0"));
                result.Add($@"대상 {DataColumnType.HouseholdCount.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.HouseholdCount.ToString("n0"));
            }
            else if (column.ColumnName == DataColumnType.MeterDefectDate.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.MeterDefectDate.GetDisplayAttributeInfo()}", $@"{new DateTimeToStringConverter().Convert(item.OriginalSuyonggaTotalInfo?.MeterUnitInfo?.DefectExpirationDate, null, DateTimeType.DaySchedule, null)}");
                result.Add($@"대상 {DataColumnType.MeterDefectDate.GetDisplayAttributeInfo()}", $@"{new DateTimeToStringConverter().Convert(item.TargetSuyonggaTotalInfo?.MeterUnitInfo?.DefectExpirationDate, null, DateTimeType.DaySchedule, null)}");
            }
            else if (column.ColumnName == DataColumnType.RemoteUnitDefectDate.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.RemoteUnitDefectDate.GetDisplayAttributeInfo()}", $@"{new DateTimeToStringConverter().Convert(item.OriginalSuyonggaTotalInfo?.RemoteUnitInfo?.DefectExpirationDate, null, DateTimeType.DaySchedule, null)}");
                result.Add($@"대상 {DataColumnType.RemoteUnitDefectDate.GetDisplayAttributeInfo()}", $@"{new DateTimeToStringConverter().Convert(item.TargetSuyonggaTotalInfo?.RemoteUnitInfo?.DefectExpirationDate, null, DateTimeType.DaySchedule, null)}");
            }
            else if (column.ColumnName == DataColumnType.ContractDefectDateDisplay.GetDisplayAttributeInfo())
            {
                // The apply type is appended in parentheses after the date. When the remote unit
                // info is missing, both parts render empty and the cell reads "()".
                result.Add($@"기준 {DataColumnType.ContractDefectDateDisplay.GetDisplayAttributeInfo()}", $@"{new DateTimeToStringConverter().Convert(item.OriginalSuyonggaTotalInfo?.RemoteUnitInfo?.DefectExpirationDateByApply, null, DateTimeType.DaySchedule, null)}({item.OriginalSuyonggaTotalInfo?.RemoteUnitInfo?.DefectExpirationDateByApplyType})");
                result.Add($@"대상 {DataColumnType.ContractDefectDateDisplay.GetDisplayAttributeInfo()}", $@"{new DateTimeToStringConverter().Convert(item.TargetSuyonggaTotalInfo?.RemoteUnitInfo?.DefectExpirationDateByApply, null, DateTimeType.DaySchedule, null)}({item.TargetSuyonggaTotalInfo?.RemoteUnitInfo?.DefectExpirationDateByApplyType})");
            }
            else if (column.ColumnName == DataColumnType.StatusPhoneNo.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.StatusPhoneNo.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.SuyTelNoDisplay);
                result.Add($@"대상 {DataColumnType.StatusPhoneNo.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.SuyTelNoDisplay);
            }
            else if (column.ColumnName == DataColumnType.StatusHpNo.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.StatusHpNo.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.SuyonggaInfo?.SuyPhoneNoDisplay);
                result.Add($@"대상 {DataColumnType.StatusHpNo.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.SuyonggaInfo?.SuyPhoneNoDisplay);
            }
            else if (column.ColumnName == DataColumnType.DeviceStatus.GetDisplayAttributeInfo())
            {
                result.Add($@"기준 {DataColumnType.DeviceStatus.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.RemoteUnitInfo?.AssetStatus.GetDisplayAttributeInfo());
                result.Add($@"대상 {DataColumnType.DeviceStatus.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.RemoteUnitInfo?.AssetStatus.GetDisplayAttributeInfo());
            }
            else if (column.ColumnName == DataColumnType.MeterStatus.GetDisplayAttributeInfo())
            {
                // Unlike the other branches, a missing side here becomes an empty string through
                // ?? "" instead of null. Code reading these values sees "" for this column only.
                result.Add($@"기준 {DataColumnType.MeterStatus.GetDisplayAttributeInfo()}", item.OriginalSuyonggaTotalInfo?.HistoryByMeterUnitMaintenance?.MeterStatus.GetDisplayAttributeInfo() ?? "");
                result.Add($@"대상 {DataColumnType.MeterStatus.GetDisplayAttributeInfo()}", item.TargetSuyonggaTotalInfo?.HistoryByMeterUnitMaintenance?.MeterStatus.GetDisplayAttributeInfo() ?? "");
            }
            else
            {
                // The raw column name is used as the key, without a "기준" or "대상" prefix. This
                // single entry has an empty value.
                result.Add(column.ColumnName, string.Empty);
            }


            return result;
        }
    }
}
