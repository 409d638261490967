/*
 * Empty placeholder type with only a parameterless constructor and no state.
 */
namespace TC_API
{

public class TC_ShadowInfo
{
    public TC_ShadowInfo()
    {
    }
};

} //// namespace TC_API
