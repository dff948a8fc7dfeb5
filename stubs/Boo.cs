// Plain stand-in for the runtime helpers of the engine's older script languages.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string a, string b) { return a + b; }
	}
}

// The scripts import this namespace but use nothing from it.
namespace UnityScript.Lang
{
	static class Empty { }
}
