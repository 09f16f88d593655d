// Replacement for UnityScript.Lang.Array (UnityScript's JavaScript-style list), which can't be had here: only the members that Game calls.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		List<object> items;

		public Array()
		{
			items = new List<object>();
		}

		public Array(params object[] values)
		{
			items = new List<object>(values);
		}

		public int length => items.Count;

		// reading past the end gives null; setting past the end grows the list
		public object this[int index]
		{
			get { return index < items.Count ? items[index] : null; }
			set
			{
				while (items.Count <= index)
					items.Add(null);
				items[index] = value;
			}
		}

		public int Push(object value)
		{
			items.Add(value);
			return items.Count;
		}

		public int push(object value)
		{
			return Push(value);
		}

		public object pop()
		{
			object value = items[items.Count - 1];
			items.RemoveAt(items.Count - 1);
			return value;
		}

		public object shift()
		{
			object value = items[0];
			items.RemoveAt(0);
			return value;
		}

		public int unshift(object value)
		{
			items.Insert(0, value);
			return items.Count;
		}

		public void RemoveAt(int index)
		{
			items.RemoveAt(index);
		}
	}
}
