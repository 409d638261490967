/*
 * Runs a sample: wraps the given application in a module, fetches the active model's active layer
 * and calls ToString on it.
 */
using ZENVANIX;

namespace TC_API
{
    public class Xperiments
    {
        public void runner(Application app)
        {
            // to_s/put alternative
            TC_Module t = new TC_Module();
            t.init_module(app);

            TC_Model m = t.active_model();
            TC_Layer l = m.active_layer();
            l.ToString();
        }
    }
}
