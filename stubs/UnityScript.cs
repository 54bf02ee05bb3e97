// Stand-in for the UnityScript.Lang runtime library that scripts converted from UnityScript
// import: UnityBuiltins.parseInt.

namespace UnityScript.Lang {
	public static class UnityBuiltins {
		public static int parseInt (string value) {
			return int.Parse(value);
		}
	}
}
