/*
 * An empty class with only a parameterless constructor and no other members.
 */
namespace TC_API
{
public class TC_UTM
{
	public TC_UTM()
	{
	}
}
}
