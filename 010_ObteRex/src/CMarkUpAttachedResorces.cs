/*
 * A four-string record that the model parser fills from each attached resource XML element.
 */
namespace ObteRex
{
    public class CMarkUpAttachedResorces
    {
        public string Data;
        public string Name;
        public string Path;
        public string Type;

    }
}
