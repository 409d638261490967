/*
 * Declares the abstract collection of attribute dictionaries: look one up by name, delete one by
 * name or by instance, and walk them with first then next.
 */
using ZENVANIX;


namespace TC_API
{
    public abstract class TC_AttributeDictionaries : TC_Entity
    {
        public abstract TC_AttributeDictionary at(string name);

        public abstract void delete_by_name(string name);

        public abstract void delete_by_dict(TC_AttributeDictionary dictionary);
        public abstract TC_AttributeDictionary first();

        public abstract TC_AttributeDictionary next();
    }
}
