/*
 * A rectangle given by four integer edges, printed as left, top, right and bottom.
 */
namespace FensaTia {
    public struct RECT {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
        public override string ToString() {
            return $"L/T/R/B: {Left} / {Top} / {Right} / {Bottom}";
        }
    }
}
