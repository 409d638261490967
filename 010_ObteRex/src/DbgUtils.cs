using System.Diagnostics;

namespace ObteRex.DBGUTIL
{
    /// <summary>
    /// Debug output for messages the library does not show to the user.
    /// </summary>
    public static class DbgUtils
    {
        public static void printMsg(string msg)
        {
            Debug.WriteLine(msg);
        }
    }
}
