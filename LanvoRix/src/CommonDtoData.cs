/*
 * Carries one message body: an action type, a data type, and the payload as raw bytes.
 */
namespace LanvoRix
{
    // Object Message 1.0
    public class CommonDtoData
    {
        public CommonDtoData()
        {
            
        }


        // Action
        public DtoActionType MessageActionType { get; set; }

        // Data 
        public DtoDataType MessageDataType { get; set; }
        public byte[] DataContent { get; set; }
    }
}
