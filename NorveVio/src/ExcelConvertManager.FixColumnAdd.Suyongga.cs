using LanvoRix;
using FensaTia;

namespace NorveVio
{
    public static partial class ExcelConvertManager
    {
        /// <summary>
        ///     MenuType 에 따라 handling 되는게 다르기 때문에 처리
        ///     수용가 목록의 고정 컬럼은 컬럼 선택(수용가번호 등)이 넣으므로, 메뉴별로 더하는 컬럼만 처리 (이미 있는 키는 다시 넣지 않음)
        /// </summary>
        public static void FixColumnAdd(MenuType menu, Dictionary<string, string> dic, SuyonggaTotalInfoDtoViewModel item, DateTime? dt = null, bool IsUseWorkTypeBySpaceInfo = false)
        {
            // 수용가별종합정보: 한 수용가의 이력 행들 (수용가는 시트 머리에 표시), 첫 컬럼은 행의 일시
            if (menu == MenuType.수용가별종합정보_통신현황)
            {
                if (item?.CommHistory != null)
                    FixColumnAdd(MenuType.통신현황분석_일_표보기, dic, item.CommHistory);
                return;
            }
            if (menu == MenuType.수용가별종합정보_월과금연계이력)
            {
                dic.TryAdd("기준일시", $"{item?.MonthlyChargeLinkHistoryItem?.BaseDateTime:yyyy-MM-dd HH:mm}");
                dic.TryAdd("상태", item?.MonthlyChargeLinkHistoryItem?.AbnormalStatus ?? "");
                return;
            }
            if (menu == MenuType.수용가별종합정보_경보_이상_알람)
            {
                dic.TryAdd("일시", $"{item?.AlertAbnormalAlarmStatusDateTime:yyyy-MM-dd HH:mm}");
                dic.TryAdd("구분", item?.AlertAbnormalAlarmStatusType ?? "");
                dic.TryAdd("감지기준", item?.AlertAbnormalAlarmStatusDetectionThreshold ?? "");
                dic.TryAdd("감지내용", item?.AlertAbnormalAlarmStatusDetectionMessage ?? "");
                dic.TryAdd("조치내용", item?.AlertAbnormalAlarmStatusActionMessage ?? "");
                return;
            }

            // 게시판: 고정 컬럼 맨 앞에 게시물 번호
            if (menu == MenuType.유지관리종합정보_업무관리게시판)
            {
                dic.TryAdd("No", $"{item?.WorkBoardItem?.WorkBoardId}");
            }


            // 계량기 작업결과이력: 작업구분/작업사유 (공간정보 작업타입 사용 사이트는 MeterDeviceExportResultTempBySpaceInfo 와 같은 코드)
            if (menu == MenuType.계량기작업결과이력)
            {
                if (IsUseWorkTypeBySpaceInfo)
                {
                    dic.TryAdd("작업구분", item?.HistoryByMeterUnitMaintenance?.WorkDivisionCodeInfo?.MstDisplayName ?? "");
                    dic.TryAdd("작업사유", item?.HistoryByMeterUnitMaintenance?.WorkReason2CodeInfo?.MstDisplayName ?? "");
                }
                else
                {
                    dic.TryAdd("작업사유", item?.HistoryByMeterUnitMaintenance?.WorkReasonCodeInfo?.MstDisplayName ?? "");
                }
            }

            // 시단위 이력: 선택한 일자의 시간별 검침값 (화면의 시단위 하위 그리드)
            if (dt.HasValue)
            {
                var day = item?.MeteringResultInfo?.MeteringResultItemList?
                    .FirstOrDefault(i => i.MeteringDateTime?.Date == dt.Value.Date);
                foreach (var hour in day?.DataByHour ?? [])
                {
                    dic.TryAdd($"{hour.MeteringDateTime:HH}시", hour.MeteringValue?.ToString("N3"));
                }
            }
        }
    }
}
