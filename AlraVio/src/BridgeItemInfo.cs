/*
 * Holds an X/Y coordinate pair that can be changed after construction.
 */
namespace AlraVio
{
	public class BridgeItemInfo
	{
		public BridgeItemInfo(double x, double y)
		{
			X = x;
			Y = y;
		}

		public double X { get; set; }
		public double Y { get; set; }
	}
}
