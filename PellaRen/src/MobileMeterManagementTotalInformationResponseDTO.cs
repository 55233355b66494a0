/*
 * Summary numbers for a meter management project and company mapping. Registration, completion,
 * ready, unable-to-work and work-complete each carry an int count paired with a double rate. The
 * three MyJob counts have no matching rate field.
 */
namespace PellaRen
{
    public class MobileMeterManagementTotalInformationResponseDTO
    {
        public MobileProjectCompanyMap ProjectCompanyMap { get; set; }

        public int RegistCnt { get; set; }

        public double RegistRate { get; set; }

        public int CompleteCnt { get; set; }

        public double CompleteRate { get; set; }

        public int ReadyCnt { get; set; }

        public double ReadyRate { get; set; }

        public int ReadyMyJobCnt { get; set; }

        public int UnableWorkCnt { get; set; }

        public double UnableWorkRate { get; set; }

        public int UnableWorkMyJobCnt { get; set; }

        public int WorkCompleteCnt { get; set; }

        public double WorkCompleteRate { get; set; }

        public int WorkCompleteMyJobCnt { get; set; }
    }
}
