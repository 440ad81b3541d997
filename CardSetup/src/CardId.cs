using System;

namespace CardSetup
{
	/// <summary>
	/// Identifies a memory card; two ids with the same value are equal.
	/// </summary>
	public class CardId : IEquatable<CardId>
	{
		public static readonly CardId Empty = new CardId(string.Empty);

		public CardId(string value)
		{
			Value = value ?? string.Empty;
		}

		public string Value { get; private set; }

		public bool Equals(CardId other)
		{
			return !ReferenceEquals(other, null) && other.Value == Value;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as CardId);
		}

		public override int GetHashCode()
		{
			return Value.GetHashCode();
		}

		public override string ToString()
		{
			return Value;
		}
	}
}
