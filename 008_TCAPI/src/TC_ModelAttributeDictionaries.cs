/*
 * Attribute dictionary collection that never holds anything: lookups and iteration return null,
 * and deletes do nothing.
 */
namespace TC_API
{

public class TC_ModelAttributeDictionaries : TC_AttributeDictionaries
{
    public override TC_AttributeDictionary at(string name) { return null; }
    public override void delete_by_name(string name) { }
    public override void delete_by_dict(TC_AttributeDictionary dictionary) { }
    public override TC_AttributeDictionary first() { return null; }
    public override TC_AttributeDictionary next() { return null; }
};

}
