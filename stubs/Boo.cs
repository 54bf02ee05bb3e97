// Stand-ins for the Boo.Lang and UnityScript.Lang runtime libraries that scripts converted from
// UnityScript import: the namespace, and UnityBuiltins.parseInt.

namespace Boo.Lang {
	public static class Builtins {
	}
}

namespace UnityScript.Lang {
	public static class UnityBuiltins {
		public static int parseInt (string value) {
			return int.Parse(value);
		}
	}
}
