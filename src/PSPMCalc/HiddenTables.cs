// Stand-ins for the library's hidden tables (NumericConstants, StringTable). The code reads some
// of its own numbers and strings through them; their contents are not part of this tree and are
// not reconstructed here: every lookup gives a neutral value (0, empty text).
namespace App.Licensing
{
    public static class NumericConstants
    {
        public static double GetDouble(int id) { return 0; }
        public static int GetInt32(int id) { return 0; }
    }

    public static class StringTable
    {
        public static string Get(int id) { return string.Empty; }
    }
}
