/*
 * Entity wrapper for a graphic, adding nothing to TC_Entity.
 */
namespace TC_API
{

public class TC_Material : TC_Entity
{
    public TC_Material(ZENVANIX.Graphic graphics, TC_Model model)
        : base(graphics, model)
    {
    }
};

} /// namespace TC_API
