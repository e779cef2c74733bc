// Stand-in for the library's encoded string table, which is not part of this source. The
// strings it holds are hidden from a reader and none is decoded here: every member returns null,
// so what rests on them (the BMP, GIF, PNG and EMF signature checks, extension matching, the
// licence provider's registry key, value and messages) fails closed.
namespace EncodedStrings
{
    internal static class StringTable
    {
        internal static string DecodeStringAt16() { return null; }
        internal static string DecodeStringAt20() { return null; }
        internal static string DecodeStringAt204() { return null; }
        internal static string DecodeStringAt222() { return null; }
        internal static string DecodeStringAt256() { return null; }
        internal static string DecodeStringAt392() { return null; }
        internal static string DecodeStringAt398() { return null; }
        internal static string DecodeStringAt408() { return null; }
        internal static string DecodeStringAt512() { return null; }
        internal static string DecodeStringAt570() { return null; }
        internal static string DecodeStringAt606() { return null; }
        internal static string DecodeStringAt702() { return null; }
        internal static string DecodeStringAt876() { return null; }
        internal static string DecodeStringAt884() { return null; }
        internal static string DecodeStringAt900() { return null; }
    }
}
