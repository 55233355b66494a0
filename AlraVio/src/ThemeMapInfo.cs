/*
 * A plain pair of a WMS name and a count, with no change notification.
 */
namespace AlraVio
{
    public class ThemeMapInfo
    {
        public int Count { get; set; }
        public string WmsName { get; set; }
    }
}
