using EldaVio;
using System.Text;

namespace FenteTro.DAO
{
    /// <summary>
    /// A write request: one or more items for the same SetType, plus flags that control how results
    /// are collected.
    /// </summary>
    public class SetRequestDB<T>
    {
        public SetType SetType { get; set; }
        public List<T> DataList { get; set; } = new List<T>();
        public bool AllSuccess { get; set; } = false;
        public bool ContainsData { get; set; } = false;
        
        public SetRequestDB(SetType setType, T t, bool allSuccess = false, bool containsData = false)
        {
            this.SetType = setType;
            // A null single item leaves DataList empty rather than adding a null entry.
            if (t != null)
            {
                DataList.Add(t);
            }
            this.AllSuccess = allSuccess;
            this.ContainsData = containsData;
        }

        public SetRequestDB(SetType setType, IEnumerable<T> t, bool allSuccess = false, bool containsData = false)
        {
            this.SetType = setType;
            if (t != null)
            {
                DataList.AddRange(t);
            }
            this.AllSuccess = allSuccess;
            this.ContainsData = containsData;
        }
    }

    public class SetResponseDB<T>
    {
        public List<T> SuccessList { get; set; } = new List<T>();
        public List<T> FailList { get; set; } = new List<T>();
        public int SuccessCount { get; set; } = 0;
        public int FailCount { get; set; } = 0;

        /// <summary>
        /// Any positive row count counts as success and zero or less as failure. Items are kept in
        /// the lists only when ContainsData is set; the counts are always updated.
        /// </summary>
        public void Add(int retCnt, T item, SetRequestDB<T> setInfo)
        {
            if (retCnt > 0)
            {
                this.SuccessCount += 1;
                if (setInfo.ContainsData && item != null)
                {
                    SuccessList.Add(item);
                }
            }
            else
            {
                this.FailCount += 1;
                if (setInfo.ContainsData && item != null)
                {
                    FailList.Add(item);
                }
            }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append($"SuccessCount:{SuccessCount}, FailCount:{FailCount}");

            return sb.ToString();
        }
    }
}
