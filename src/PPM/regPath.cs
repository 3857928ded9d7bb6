/*
 * Shared registry subkey paths and value names, kept as mutable static strings that other code
 * reads.
 */
namespace PPM
{
	internal static class RegPath
	{
        public static string programmPath = "Software\\Example Vendor\\PPM";
        public static string runPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
        public static string runName = "ppm";
        public static string updateName = "check update";
        public static string defaultFileName = "dafaultFile";
	}
}
