using System.Collections.Generic;

namespace ObteRex
{
    /// <summary>
    /// The markup entities a ModelParser holds; ModelParser.clean empties the list before a load.
    /// </summary>
    class Entities
    {
        public List<CMarkupEntityData> cmarkupEntyList;

        public Entities()
        {
            cmarkupEntyList = new List<CMarkupEntityData>();
        }
    }
}
