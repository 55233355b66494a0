/*
 * Holds a version number and converts between it and text. ToString writes Major.Minor.Patch, adds
 * .Revision unless the version is marked SemVer, and appends -Option when an option is present.
 * ToVersionInfo parses the same shapes back, treating a missing fourth number as SemVer.
 */
namespace LanvoRix
{
    public class VersionInfo
    {
        public VersionInfo(int major, int minor, int patch, int revision, string option, bool isSemVer = false)
            => (Major, Minor, Patch, Revision, Option, IsSemVer) = (major, minor, patch, revision, option, isSemVer);

        public void Deconstruct(out int major,  out int minor, out int patch, out int revision, out string option)
            => (major, minor, patch, revision, option) = (Major, Minor, Patch, Revision, Option);

        public int Major { get; init; }
        public int Minor { get; init; }
        public int Patch { get; init; }
        public int Revision { get; init; }
        public string Option { get; set; }
        public bool IsSemVer { get; init; }

        public override string ToString()
        {
            var verSimple = $"{Major}.{Minor}.{Patch}";

            if (!IsSemVer)
                verSimple += $".{Revision}";

            if(string.IsNullOrWhiteSpace(Option) == false)
                verSimple += ("-" + Option);

            return verSimple;
        }
    }

    public static class VersionInfoExtension
    {
        public static VersionInfo ToVersionInfo(this string self)
        {
            if (string.IsNullOrWhiteSpace(self))
            {
                throw new ArgumentNullException("string is Null or Whitespace");
            }

            // Only the first two '-' pieces are used, so 1.2.3-rc-1 keeps rc as the option and
            // drops 1. Empty pieces are removed, so a trailing '-' adds no option.
            var verAll = self.Trim().Split('-', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            if (verAll == null || verAll.Length <= 0)
            {
                throw new ArgumentNullException("split reult is Null or Empty");
            }

            string optionStr = verAll.Length > 1 ? verAll[1] : null;

            var verNums = verAll.FirstOrDefault()?.Split('.', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            if (verNums.IsNullOrEmpty())
            {
                throw new Exception("version items mismatch");
            }

            int len = verNums.Length;
            int major  = -1;
            int minor  = -1;
            int patch  = -1;
            int revision  = -1;

            string mVer = default;
            string mMinor = default;
            string mPatch = default;
            string mRev = default;

            // Fewer than three dot-separated numbers throws, as with 1.2, and any fifth or later
            // number is ignored.
            if (len >= 3)
            {
                mVer = verNums[0];
                mMinor = verNums[1];
                mPatch = verNums[2];

                if (len >= 4)
                {
                    mRev = verNums[3];
                }
            }
            else
            {
                throw new Exception($"version items mismatch: verLen={len}, verSplit={verNums}");
            }

            // TryParse writes 0 when a piece is not a number, so 1.x.3 parses with minor 0.
            int.TryParse(mVer, out major);
            int.TryParse(mMinor, out minor);
            int.TryParse(mPatch, out patch);
            if (mRev != null)
                int.TryParse(mRev, out revision);

            bool isSemVer = revision == -1;

            if (major == -1 || minor == -1 || patch == -1)
            {
                throw new Exception($"version parsing failed: verSplit={verNums}");
            }

            return new VersionInfo(major, minor, patch, isSemVer == true ? 0 : revision, optionStr, isSemVer);
        }
    }
}
