namespace Brimerel.GCMS.Data.PhysicalQuantity
{
	/// <summary>
	/// A value that moves by spans: a span added to a value gives a value, and one value
	/// subtracted from another gives the span between them.
	/// </summary>
	/// <typeparam name="TValue">The value type.</typeparam>
	/// <typeparam name="TSpan">The type of the difference between two values.</typeparam>
	public interface IValue<TValue, TSpan>
	{
		/// <summary>Adds a span to this value.</summary>
		/// <param name="span">The span.</param>
		/// <returns>The value moved by the span.</returns>
		TValue Add(TSpan span);

		/// <summary>Subtracts a value from this value.</summary>
		/// <param name="value">The value.</param>
		/// <returns>The span from value to this value.</returns>
		TSpan Subtract(TValue value);
	}
}
