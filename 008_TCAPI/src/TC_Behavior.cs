/*
 * An entity subtype built with a null graphic and a null model; it adds no members.
 */
namespace TC_API
{
    public class TC_Behavior : TC_Entity
    {
        public TC_Behavior() : base(null, null)
        {
        }
    }
}
