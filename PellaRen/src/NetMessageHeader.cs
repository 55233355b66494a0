/*
 * Wraps a payload of any type T with a sample id, name and description, all set once in the
 * constructor. Deconstruct returns only the three header values and leaves InnerDto out.
 * Sample7RequestInfo and Sample7ResponseInfo are empty classes.
 */
namespace PellaRen
{
    public class Sample7RequestInfo
    {

    }

    public class Sample7ResponseInfo
    {

    }

    public class NetMessageHeader<T>
    {
        public NetMessageHeader(int sampleID, string sampleName, string sampleDescription, T innerDto)
        {
            SampleID = sampleID;
            SampleName = sampleName;
            SampleDescription = sampleDescription;
            InnerDto = innerDto;
        }

        public int SampleID { get; init; }

        public string SampleName { get; private set; }

        public string SampleDescription { get; }

        public T InnerDto { get; init; }

        public void Deconstruct(out int sampleID, out string sampleName, out string sampleDescription)
        {
            sampleID = SampleID;
            sampleName = SampleName;
            sampleDescription = SampleDescription;
        }
    }
}
