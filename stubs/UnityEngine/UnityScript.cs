// Stand-in for UnityScript's library (UnityScript.Lang): Array and UnityBuiltins.parseInt, the members the scripts call.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		/// <summary>Setting past the end grows the array.</summary>
		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				while (items.Count <= index)
					items.Add(null);
				items[index] = value;
			}
		}

		/// <summary>Ascending.</summary>
		public void sort() { items.Sort(); }
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value) { return int.Parse(value); }
	}
}
