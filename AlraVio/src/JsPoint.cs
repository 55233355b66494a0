/*
 * A mutable pair of double coordinates, X and Y, with an empty constructor and a two-value
 * constructor.
 */
namespace AlraVio
{
    public class JsPoint
    {
        public JsPoint() { }
        public JsPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
    }
}
