using System.Collections.Generic;

namespace TC_API
{

public partial class TC_EntityAttributeDictionaries
{
    /// <summary>
    /// Removes every key of the dictionary and its marker. The top level keys ("tc_properties")
    /// are not removed through the generic dictionaries.
    /// </summary>
    public override void delete_by_name(string name)
    {
        string pattern = TC_EntityAttributeDictionary.MakePattern(name);
        if (pattern.Length == 0)
        {
            return;
        }
        for (int i = properties_.Count - 1; i >= 0; i--)
        {
            if (properties_[i].Name.StartsWith(pattern))
            {
                properties_.Remove(i);
            }
        }
    }

    /// <summary>
    /// The next dictionary, in the order its first key stands in the properties; null after the
    /// last. attr_counter_ counts the dictionaries already returned.
    /// </summary>
    public override TC_AttributeDictionary next()
    {
        string prefix = ATTR_DELIMITER + "dict" + ATTR_DELIMITER;
        List<string> names = new List<string>();
        for (int i = 0; i < properties_.Count; i++)
        {
            string prop_name = properties_[i].Name;
            int end = prop_name.StartsWith(prefix) ? prop_name.IndexOf(ATTR_DELIMITER, prefix.Length) : -1;
            if (end < 0 || names.Contains(prop_name.Substring(prefix.Length, end - prefix.Length)))
            {
                continue;
            }
            names.Add(prop_name.Substring(prefix.Length, end - prefix.Length));
            if (names.Count > attr_counter_)
            {
                attr_counter_++;
                return new TC_EntityAttributeDictionary(properties_, names[names.Count - 1]);
            }
        }
        return null;
    }
};

} /// namespace TC_API
