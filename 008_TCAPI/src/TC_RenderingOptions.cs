/*
 * Holds no state; only an empty public constructor is defined.
 */
namespace TC_API
{
    public class TC_RenderingOptions
    {
        public TC_RenderingOptions()
        {
        }
    }
}
