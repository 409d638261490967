/*
 * Wraps one untyped ArrayList, which the constructor creates empty for each instance.
 */
using System.Collections;

namespace ObteRex
{
    class AttachedResources
    {
        public ArrayList CMarkUpAttachedResorceslist;

        public AttachedResources()
        {
            CMarkUpAttachedResorceslist = new ArrayList();
        }
    }
}
