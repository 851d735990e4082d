namespace Brimerel.GCMS.Data.PhysicalQuantity
{
	/// <summary>
	/// The difference between two values: spans add, scale and divide into a ratio.
	/// </summary>
	/// <typeparam name="TValue">The value type.</typeparam>
	/// <typeparam name="TSpan">The span type.</typeparam>
	public interface IValueSpan<TValue, TSpan>
	{
		/// <summary>Adds a span to this span.</summary>
		/// <param name="span">The span.</param>
		/// <returns>The sum of both spans.</returns>
		TSpan Add(TSpan span);

		/// <summary>Multiplies this span by a scale factor.</summary>
		/// <param name="scale">The scale factor.</param>
		/// <returns>The scaled span.</returns>
		TSpan Multiply(double scale);

		/// <summary>Divides this span by another span.</summary>
		/// <param name="span">The span.</param>
		/// <returns>The dimensionless ratio.</returns>
		double Divide(TSpan span);
	}
}
