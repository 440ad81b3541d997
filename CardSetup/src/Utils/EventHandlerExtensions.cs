/*
 * Raises an event only when it has subscribers. A null handler does nothing instead of causing a
 * NullReferenceException.
 */
using System;

namespace CardSetup.Utils
{
	public static class EventHandlerExtensions
	{
		public static void FireSafe(this EventHandler eventHandler, object sender, EventArgs e)
		{
			if (eventHandler != null)
			{
				eventHandler(sender, e);
			}
		}

		public static void FireSafe<T>(this EventHandler<T> eventHandler, object sender, T e)
			where T : EventArgs
		{
			if (eventHandler != null)
			{
				eventHandler(sender, e);
			}
		}
	}
}
