using System;

namespace Brimerel.GCMS.Data.PhysicalQuantity
{
	/// <summary>
	/// The change of a value over time: a rate over a time gives a span, and a span at a rate
	/// takes a time.
	/// </summary>
	/// <typeparam name="TValue">The value type.</typeparam>
	/// <typeparam name="TSpan">The span type.</typeparam>
	public interface IValueRate<TValue, TSpan>
	{
		/// <summary>Multiplies this rate by a time.</summary>
		/// <param name="time">The time.</param>
		/// <returns>The span covered in that time.</returns>
		TSpan Multiply(TimeSpan time);

		/// <summary>Calculates the time this rate takes to cover the span.</summary>
		/// <param name="span">The span.</param>
		/// <returns>The time.</returns>
		TimeSpan CalcTime(TSpan span);
	}
}
