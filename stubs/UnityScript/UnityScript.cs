// Stand-in for the UnityScript runtime helpers that the decompiled InitLevel.cs calls:
// Boo.Lang.Runtime.RuntimeServices (Coerce, op_Addition), UnityScript.Lang.Extensions.get_length
// and UnityScript.Lang.UnityBuiltins.parseFloat.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		public static object Coerce(object value, Type toType) {
			return value == null ? null : Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
		}

		public static string op_Addition(string lhs, object rhs) {
			return lhs + rhs;
		}
	}
}

namespace UnityScript.Lang {
	public static class Extensions {
		public static int get_length(string s) {
			return s.Length;
		}

		public static int get_length(Array a) {
			return a.Length;
		}
	}

	public static class UnityBuiltins {
		public static float parseFloat(string value) {
			float result;
			return float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : float.NaN;
		}
	}
}
