namespace TC_API
{
    /// <summary>
    /// The extents of a graphic as the application calculates them.
    /// </summary>
    public class TC_BoundingBox
    {
        private ZENVANIX.BoundingBox tc_box;

        public TC_BoundingBox(ZENVANIX.BoundingBox box)
        {
            tc_box = box;
        }
    }
}
