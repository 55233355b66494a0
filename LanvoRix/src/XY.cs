namespace LanvoRix
{
    /// <summary>
    /// X, Y 두 값을 담는 쌍
    /// </summary>
    public class XY<T, U>
    {
        // -- Record 기능 비슷
        public XY(T x, U y)
        {
            // The values are set once here; init-only setters keep them fixed afterwards apart
            // from object initializers.
            X = x;  
            Y = y;
        }

        /// <summary>
        /// X, Y 값으로 분해
        /// </summary>
        /// <param name="x">X 값</param>
        /// <param name="y">Y 값</param>
        public void Deconstruct(out T x, out U y)
        {
            // 결과
            var x_d = X;
            // The values are read into locals before they are assigned to the out parameters.
            var y_d = Y;

            x = x_d;
            y = y_d;


        }

        /// <summary>
        /// init-only, so it cannot be changed after the object is built.
        /// </summary>
        public T X { get; init; }
        public U Y { get; init; }

        public override string ToString()
        {
            // Note the two spaces before "Y:" if the text is parsed.
            return $"X: {X} /  Y: {Y}";
        }
    }
}
