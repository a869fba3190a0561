using System.Resources;

namespace OutputParseAndLocalize.Global
{
    /// <summary>
    /// The library's messages to the user, read from LStrings.resx.
    /// </summary>
    internal static class LStrings
    {
        private static readonly ResourceManager resourceMan =
            new ResourceManager("OutputParseAndLocalize.Global.LStrings", typeof(LStrings).Assembly);

        internal static string strResultMsg_PrestressTooLarge
        {
            get { return resourceMan.GetString("strResultMsg_PrestressTooLarge"); }
        }
    }
}
