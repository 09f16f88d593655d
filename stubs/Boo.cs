// Replacement for Boo.Lang and Boo.Lang.Runtime (the Boo runtime that UnityScript-style code uses), which can't be had here:
// only the members that Game calls.
using System;
using System.Collections;

namespace Boo.Lang
{
	public class Hash : Hashtable
	{
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		static bool IsNumber(object value)
		{
			return value is int || value is long || value is float || value is double || value is decimal;
		}

		public static bool ToBool(object value)
		{
			if (value is bool flag)
				return flag;
			return value != null && !(IsNumber(value) && Convert.ToDouble(value) == 0);
		}

		// equal values; numbers by value
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (IsNumber(lhs) && IsNumber(rhs))
				return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			return Equals(lhs, rhs);
		}
	}
}
