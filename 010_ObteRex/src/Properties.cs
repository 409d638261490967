/*
 * An empty class with only a parameterless constructor and no other members.
 */
namespace ObteRex
{
    class Properties
    {
        public Properties()
        {
        }
    }
}
