// Stand-in for Boo's runtime Hash, which is a plain Hashtable.
namespace Boo.Lang
{
	public class Hash : System.Collections.Hashtable
	{
	}
}
