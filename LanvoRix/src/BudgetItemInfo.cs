/*
 * Holds one budget line: item name, cost as a double, description, unit and audit data. Clone
 * returns DeepCopy, which is a plain memberwise copy.
 */
using System;

namespace LanvoRix
{
    public class BudgetItemInfo : ICloneable
    {
        public BudgetItemInfo()
        {
        }

        /// <summary>
        /// 예산항목명
        /// </summary>
        public string BudgetItem { get; set; }

        /// <summary>
        /// 소요비용
        /// </summary>
        public double BudgetCost { get; set; }

        /// <summary>
        /// 비고
        /// </summary>
        public string BudgetkDesc { get; set; }

        /// <summary>
        /// 단위
        /// </summary>
        public string BudgetUnit { get; set; }

        //-- 최초저장정보
        public DateTime SaveTime { get; set; }
        public string SaveUserID { get; set; }
        public int SaveUserSequenceID { get; set; }


        //-- 마지막 수정 정보
        public DateTime ModifyTime { get; set; }
        public string ModifyUserID { get; set; }
        public int ModifyUserSequenceID { get; set; }


        public override string ToString()
        {
            // BudgetCost is formatted with the current culture, so its decimal separator depends
            // on the thread's culture.
            return $"BudgetItem: {BudgetItem} / BudgetCost: {BudgetCost} / BudgetkDesc: {BudgetkDesc} / BudgetUnit: {BudgetUnit}";
        }

        //-- ICloneable Interface 구현 ------------------------------
        protected virtual BudgetItemInfo ShallowCopy()
        {
            return (BudgetItemInfo)MemberwiseClone();
        }

        public virtual BudgetItemInfo DeepCopy()
        {
            // All fields are value types or immutable strings, so this memberwise copy already
            // shares nothing mutable with the source and needs no extra steps.
            var clone = (BudgetItemInfo)MemberwiseClone();

            return clone;
        }

        //Interface을 구현하므로 Clone()도 구현한다.
        public object Clone()
        {
            return DeepCopy();
        }
    }
}
