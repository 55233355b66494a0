/*
 * Holds one device upload record as a flat set of string properties, with no parsing, validation
 * or behaviour of its own, grouping device identifiers, service and entity identifiers, enrollment
 * and token values, IoTMaker credentials, sequence values and a CTN.
 */
namespace ObvoTo
{
    /// <summary>
    /// 장비 업로드 서식 (7.9배수)
    /// </summary>
    public class RmUnitUploadData
    {
        /// <summary>
        /// Leaves every property null, so each value has to be assigned individually after
        /// construction.
        /// </summary>
        public RmUnitUploadData() { }

        public string SerialNo { get; set; }

        public string AppID { get; set; }

        public string UUID { get; set; }

        public string Ukey { get; set; }

        public string IMEI { get; set; }

        public string EntityID { get; set; }

        public string ServiceSeq { get; set; }

        public string ServiceCode { get; set; }

        public string ServiceNum { get; set; }

        public string ServerEntityID { get; set; }

        public string EnrmtKey { get; set; }

        public string Token { get; set; }

        public string EkId { get; set; }

        public string IoTMakerID { get; set; }

        public string IoTMakerPW { get; set; }

        public string TargetSequence { get; set; }

        public string Basic { get; set; }

        public string DeviceSequence { get; set; }

        public string DeviceIoTMakerID { get; set; }

        public string CTN { get; set; }
    }
}
