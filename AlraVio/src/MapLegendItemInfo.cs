namespace AlraVio
{
    /// <summary>
    /// A plain legend entry with no change notice; set properties before it is bound.
    /// </summary>
    public class MapLegendItemInfo
    {
        /// <summary>
        /// Item Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 선택
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// 시퀀스 정보
        /// </summary>
        public int KeyID { get; set; }

        /// <summary>
        /// objecct 형
        /// </summary>
        public object ItemInfo { get; set; }

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="name">Item Name</param>
        /// <param name="id">시퀀스 정보</param>
        public MapLegendItemInfo(string name, int id)
        {
            this.Name = name;
            this.KeyID = id;
        }
    }
}
