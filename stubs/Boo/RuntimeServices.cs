// Stand-in for the Boo runtime's Boo.Lang.Runtime.RuntimeServices, which compiled UnityScript calls for + and ==.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string a, object b) => a + b;
		public static bool EqualityOperator(object a, object b) => Equals(a, b);
	}
}
