/*
 * An entity for a texture, built from a graphic and a model; it adds no members.
 */
using ZENVANIX;

namespace TC_API
{
    public class TC_Texture : TC_Entity
    {
        public TC_Texture(Graphic graphics, TC_Model model) : base(graphics, model)
        {
        }
    }
}
