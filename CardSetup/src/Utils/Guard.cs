/*
 * Argument checks that throw at once when a condition fails, so callers can validate in one line.
 */
using System;

namespace CardSetup.Utils
{
	public static class Guard
	{
		public static void ArgumentNotNull(object argument, string argumentName)
		{
			if (argument == null)
			{
				throw new ArgumentNullException(argumentName);
			}
		}

		public static void NotEmpty(string argument, string argumentName)
		{
			// Whitespace-only strings are rejected as well as null and empty ones.
			if (String.IsNullOrWhiteSpace(argument))
			{
				throw new ArgumentException("String is null or empty", argumentName);
			}
		}

		public static void ArgumentInRange(bool condition, string argumentName, string message)
		{
			if (condition == false)
			{
				throw new ArgumentOutOfRangeException(argumentName, message);
			}
		}

		public static void NotNull(object variable, Func<Exception> exceptionFactory)
		{
			if (variable == null)
			{
				// The factory is only called when the value is null.
				throw exceptionFactory();
			}
		}
	}
}
