// Stand-in for the UnityScript runtime's UnityScript.Lang: the growable Array and parseInt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		public Array()
		{
		}

		public Array(IEnumerable values)
		{
			foreach (object v in values) items.Add(v);
		}

		public void Push(object value) => items.Add(value);

		public System.Array ToBuiltin(Type type)
		{
			System.Array result = System.Array.CreateInstance(type, items.Count);
			for (int i = 0; i < items.Count; i++) result.SetValue(items[i], i);
			return result;
		}

		/// <summary>The items joined by commas.</summary>
		public override string ToString() => string.Join(",", items);
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value) => int.Parse(value, CultureInfo.InvariantCulture);
	}
}
