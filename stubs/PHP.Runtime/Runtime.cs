// Stand-in for the PHP runtime library that compiled PHP scripts call. That library is not in the
// repository and no registry serves it; this holds only the members src/Geometry.cs calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace PHP
{
	public class Object
	{
	}
}

namespace PHP.Runtime
{
	public static class Core
	{
		static readonly Dictionary<string, object> variables = new Dictionary<string, object>();
		static readonly Stack<string> trace = new Stack<string>();

		public static void Init()
		{
			variables.Clear();
			trace.Clear();
		}

		public static void AddFunctionCallToTrace(string function)
		{
			trace.Push(function);
		}

		public static void RemoveFunctionCallFromTrace()
		{
			trace.Pop();
		}

		public static void StoreToVariable(object value, string name)
		{
			variables[name] = value;
		}

		public static object LoadFromVariable(string name)
		{
			return variables.TryGetValue(name, out object value) ? value : null;
		}

		// The script makes no PHP references, so every value it hands in is already plain.
		public static object DeReference(object value)
		{
			return value;
		}

		public static object InvokeFunction(object target, ArrayList args, string name)
		{
			MethodInfo method = target.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			return method.Invoke(target, args.ToArray());
		}

		public static object LoadFromClassMember(object target, string name)
		{
			return target.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance).GetValue(target);
		}
	}

	public static class Operators
	{
		public static void Echo(object value)
		{
			Console.Out.Write(ToText(value));
		}

		public static object Concat(object left, object right)
		{
			return ToText(left) + ToText(right);
		}

		public static object Times(object left, object right)
		{
			// In this stub an integer sum or product that overflows wraps around, while PHP turns
			// it into a float.
			if (IsInteger(left) && IsInteger(right))
				return ToLong(left) * ToLong(right);
			return ToDouble(left) * ToDouble(right);
		}

		public static object Plus(object left, object right)
		{
			if (IsInteger(left) && IsInteger(right))
				return ToLong(left) + ToLong(right);
			return ToDouble(left) + ToDouble(right);
		}

		public static object BooleanNot(object value)
		{
			return !Convert.ToBool(value);
		}

		public static object Instanceof(object value, Type type)
		{
			return value != null && type != null && type.IsInstanceOfType(value);
		}

		static string ToText(object value)
		{
			switch (value)
			{
				case null: return "";
				case bool flag: return flag ? "1" : "";
				case double number: return number.ToString("G14", CultureInfo.InvariantCulture);
				default: return System.Convert.ToString(value, CultureInfo.InvariantCulture);
			}
		}

		static bool IsInteger(object value)
		{
			return value == null || value is bool || value is int || value is long;
		}

		static long ToLong(object value)
		{
			return System.Convert.ToInt64(value, CultureInfo.InvariantCulture);
		}

		static double ToDouble(object value)
		{
			return System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
		}
	}

	public static class Convert
	{
		public static bool ToBool(object value)
		{
			switch (value)
			{
				case null: return false;
				case bool flag: return flag;
				case int number: return number != 0;
				case long number: return number != 0;
				case double number: return number != 0;
				case string text: return text != "" && text != "0";
				// An empty array gives true in this stub, while PHP treats it as false.
				default: return true;
			}
		}
	}
}
