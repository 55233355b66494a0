/*
 * Bundles a header with a data part; both stay null until assigned.
 */
namespace LanvoRix
{
    public class CommonDtoMessage
    {
        public CommonDtoMessage()
        {
        }

        public CommonDtoHeader Header { get; set; }

        public CommonDtoData Data { get; set; }
    }
}
