using System;

/// <summary>
/// Class that divides two values and validates that the values are valid.
/// </summary>
public sealed class Division
{
	/// <summary>
	/// Constructor.
	/// </summary>
	public Division()
	{
	}

	/// <summary>
	/// Provides a way to divide two numbers with the function. Also validates the numbers if they are 0,
	/// which returns 0 in that case.
	/// </summary>
	/// <param name="numer">The numerator</param>
	/// <param name="denom">The denominator</param>
	/// <returns>The division</returns>
	public static Double DIVIDE(Double numer, Double denom)
	{
		// A zero numerator would give 0 anyway; the zero denominator check replaces infinity or
		// NaN with 0.
		if (numer != 0 && denom != 0)
		{
			return numer / denom;
		}

		return 0;
	}
}
