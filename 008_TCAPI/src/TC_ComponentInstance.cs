/*
 * Wraps a host Graphic that is a block insertion, exposing its block, name and placement. move and
 * transform both build a matrix from the insertion's UCS and the given transformation, then apply
 * it to the graphic. TC_Loop below is a bare wrapper with no members of its own.
 */
using ZENVANIX;

namespace TC_API
{
    public class TC_ComponentInstance : TC_DrawingElement
    {
        public TC_ComponentInstance(Graphic graphics, TC_Model model) : base(graphics, model) { }

        public TC_ComponentDefinition definition()
        {
            // Builds a fresh definition wrapper around the current block on every call, so two
            // calls give distinct wrapper objects.
            return new TC_ComponentDefinition(this.tc_graphic.Block, this.tc_model);
        }

        public TC_ComponentDefinition set_definition(TC_ComponentDefinition new_definition)
        {
            this.tc_graphic.Block = new_definition.block();
            return new_definition;
        }

        public TC_GraphicSetArray explode()
        {
            GraphicSet gset = this.tc_graphic.Explode();
            return new TC_API.TC_GraphicSetArray(gset);
        }

        public bool move(TC_Transformation trans)
        {
            // The matrix starts from the instance's own UCS and is filled from the transformation
            // before being applied. The result is always reported as true.
            Matrix m = this.tc_graphic.UCS.Duplicate();
            trans.fillTcMatrix(ref m);
            this.tc_graphic.Transform(m);
            return true;
        }

        public string name()
        {
            return this.tc_graphic.Name;
        }

        public string set_name(string new_name)
        {
            this.tc_graphic.Name = new_name;
            return name();
        }

        public bool transform(TC_Transformation trans)
        {
            return move(trans);
        }

        public TC_Transformation transformation()
        {
            return new TC_Transformation(this.tc_graphic.UCS);
        }

        private TC_ComponentInstance transformation_set(TC_Transformation t)
        {
            return this;
        }
    }

    //----------------------------------------------------------------------

    public class TC_Loop : TC_DrawingElement
    {
        public TC_Loop(Graphic graphics, TC_Model model) : base(graphics, model) { }
    }

    //----------------------------------------------------------------------
}
