namespace TC_API
{
    /// <summary>
    /// The graphics an explode gives back. Registered like the other arrays, so CleanUp releases it.
    /// </summary>
    public class TC_GraphicSetArray
    {
        private ZENVANIX.GraphicSet tc_set;

        public TC_GraphicSetArray(ZENVANIX.GraphicSet set)
        {
            TcObjsManager.Add(this);
            tc_set = set;
        }

        ~TC_GraphicSetArray()
        {
            TcObjsManager.Remove(this);
            Dispose();
        }

        public void Dispose()
        {
            if (tc_set != null)
            {
                tc_set.Dispose();
                tc_set = null;
            }
        }
    }
}
