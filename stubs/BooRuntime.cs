// Stand-in for Boo.Lang.Runtime, the UnityScript runtime that the compiled scripts call. Not the real library.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Joins a string with a string or an object's text.</summary>
		public static string op_Addition(string left, object right) => left + right;

		/// <summary>Compares values, so a boxed -1 equals -1.</summary>
		public static bool EqualityOperator(object left, object right) => Equals(left, right);
	}
}
