/*
 * Static UI entry points: inputbox returns null and messagebox does nothing, so neither one shows
 * a dialog.
 */
namespace TC_API
{
    public class TC_UI
    {
        public static TC_StringArray inputbox(TC_StringArray promts, 
                                              TC_StringArray defaults,
                                              TC_StringArray title_or_list, 
                                              string title)
        {
            return null;
        }

        public static void messagebox(string message, int buttons)
        {
        }
    }
}
