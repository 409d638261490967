namespace TC_API
{
    /// <summary>
    /// The model's styles; the application offers none to scripts.
    /// </summary>
    public class TC_Styles
    {
    }
}
