/*
 * Adds a ForEach extension that runs an action on every item of any sequence.
 */
using System;
using System.Collections.Generic;

namespace ROPLib.UIRendering
{
	public static class IEnumerableExtensions
	{
		public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
		{
			// Runs immediately; a null source throws once enumeration starts.
			foreach (T item in source)
				action(item);
		}
	}
}
