/*
 * Builds the display strings for one grid row of install progress: a per-type daily summary, and a
 * running total with its percentage.
 */
using PellaRen;

namespace NorveVio
{
    public class InstallProgressTrendByGridData
    {
        public InstallProgressTrendByGridData(List<StatusInfoPerIspCommType> days, int stackCount, double stackPer)
        {
            // The query is lazy and is enumerated twice below, once by Count and once by Join.
            // With Cnt 5 and 3 for types A and B, the parts are "5 / (A)" and "3 / (B)", joined
            // into "5 / (A) / 3 / (B)". An empty list shows "0전".
            var installCompleteByDays = days.Select(c => IsptypeDisplayConvert(c.Cnt, c.IspCommType));

            InstallCompleteByDay = installCompleteByDays.Count() == 0 ? "0전" : string.Join(" / ", installCompleteByDays);
            // stackPer is formatted with one decimal under the current culture, so 37.25 shows as
            // roughly "37.3"; stackCount 120 gives "120전 (37.3%)".
            InstallCompleteByStack = $"{stackCount}전 ({stackPer.ToString("n1")}%)";
        }

        /// <summary>
        /// Not set by the constructor, so it keeps its default until assigned.
        /// </summary>
        public DateTime BaseDate { get; set; }
        public string InstallCompleteByDay { get; set; }
        public string InstallCompleteByStack { get; set; }
        public int InstallPossibleCount { get; set; }
        public int InstallHoldCount { get; set; }
        public int HeadCount { get; set; }

        public string IsptypeDisplayConvert(object a, object b)
        {
            return $"{a} / ({b})";
        }

        public string StackDisplayConvert(object a, object b)
        {
            return $"{a}전" +
                " / " +
                $"({b}%)";
        }
    }
}
