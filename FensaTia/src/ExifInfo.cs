/*
 * Two plain data holders with no behavior. ExifItem describes a single tag by numeric ID, key,
 * type name, description and an untyped value. ExifInfo gathers selected image and GPS fields as
 * typed properties. Nothing here fills them or converts between the two, and every property is a
 * public auto-property starting at its default value.
 */
using LanvoRix;
using System.Windows;

namespace FensaTia
{
    public class ExifItem
    {
        public int      TagID { get; set; }
        public string?  Key   { get; set; }
        public string?  Type  { get; set; }
        public string?  Desc  { get; set; }
        /// <summary>
        /// Typed as object, so callers must know the tag's type before they can use the value.
        /// </summary>
        public object?  Value { get; set; }
    }

    public class ExifInfo
    {
        public string? ProcessingSoftware { get; set; }
        public int ImageLength { get; set; }
        public short BitsPerSample { get; set; }
        public short Compression { get; set; }
        public string? Maker { get; set; }
        public string? Model { get; set; }
        public int Orientation { get; set; }
        public bool OrientationIsFlipped { get; set; }
        public string? Software { get; set; }
        public double BrightnessValue { get; set; }
        public byte GPSVersionID { get; set; }
        public string? GPSLatitudeRef { get; set; }
        public double GPSLatitude { get; set; }
        public string? GPSLongitudeRef { get; set; }
        public double GPSLongitude { get; set; }
        public byte GPSAltitudeRef { get; set; }
        public double GPSAltitude { get; set; }
        public double GPSTimeStamp { get; set; }
        public string? GPSSatellites { get; set; }
        public string? ExifVersion { get; set; }
    }
}
