/*
 * Holds a lazy value. Callback runs on the first Value read and its result, even null, is cached.
 * If Callback throws, the next read calls it again.
 */
using System;

namespace CardSetup.Utils
{
	public class Future<T>
	{
		public Func<T> Callback { get; private set; }

		private bool hasValue;
		private T value;

		public T Value
		{
			get
			{
				if (!hasValue)
				{
					value = Callback();
					hasValue = true;
				}
				return value;
			}
		}

		public Future(Func<T> callback)
		{
			Callback = callback;
		}

		public static implicit operator T(Future<T> future)
		{
			return future.Value;
		}
	}
}
