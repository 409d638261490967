/*
 * Presents a property list as attribute dictionaries. at() scans the properties for a name
 * containing the pattern built from the dictionary name, and on the first hit it wraps the same
 * list in a TC_EntityAttributeDictionary. first() resets the shared attr_counter_ before handing
 * over to next().
 */
namespace TC_API
{

public partial class TC_EntityAttributeDictionaries : TC_AttributeDictionaries
{
    private ZENVANIX.Properties properties_;
    private int attr_counter_;


    public TC_EntityAttributeDictionaries(ZENVANIX.Properties properties)
    {
        properties_ = properties;
    }

    public override TC_AttributeDictionary at(string dict_name)
    {
        TC_AttributeDictionary attr_dict = null;
        int attr_count = properties_.Count;
        if (attr_count > 0)
        {
            /// This is a patch to match ruby_for_tc.rb file
            string pattern = TC_EntityAttributeDictionary.MakePattern(dict_name);

            for (int i = 0; i < attr_count; i++)
            {
                ZENVANIX.Property prop = properties_[i];
                if (prop != null)
                {
                    string prop_name = prop.Name;
                    // An empty pattern counts as a match for the first non-null property.
                    if (pattern.Length == 0)
                    {
                        attr_dict = new TC_EntityAttributeDictionary(properties_, dict_name);
                        break;
                    }
                    // This is a substring match, so any property whose name contains the pattern
                    // anywhere counts as the dictionary existing.
                    if (prop_name.Contains(pattern))
                    {
                        attr_dict = new TC_EntityAttributeDictionary(properties_, dict_name);
                        break;
                    }
                }
            }
        }
        // Null when the list is empty or when no non-null property matches.
        return attr_dict;
    }

    public override void delete_by_dict(TC_AttributeDictionary dictionary)
    {
        delete_by_name(dictionary.name());
    }

    public override TC_AttributeDictionary first()
    {
        attr_counter_ = 0;
        return next();
    }



    private static string ATTR_DELIMITER = "#";


};

} /// namespace TC_API
