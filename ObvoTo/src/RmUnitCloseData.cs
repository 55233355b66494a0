namespace ObvoTo
{
    /// <summary>
    /// IHD(Realime Monitor Unit) 개통 완료
    /// 서식 : CTN(폰번호) | UUID
    /// </summary>
    public class RmUnitCloseData
    {
        public RmUnitCloseData() { }

        public string CompanyName { get; set; }

        public string CTN { get; set; }

        public string UUID { get; set; }
    }
}
