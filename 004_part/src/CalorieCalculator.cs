using System;
using System.Linq;
using System.Reflection;

using Flee.PublicTypes;

/// <summary>
/// Class that calculates the calories of an activity from a user defined function.
/// </summary>
public sealed class CalorieCalculator
{
	private readonly int age;
	private readonly double vo2Max;
	private readonly double weight;
	private readonly double averageHr;

	private string function;
	private string expression;
	private TimeSpan length;

	/// <summary>
	/// Constructor.
	/// </summary>
	/// <param name="VO2MAX">VO2 MAX</param>
	/// <param name="WEIGHT">Weight</param>
	/// <param name="AGE">Age</param>
	/// <param name="AVERAGEHEARTRATE">The average heart rate</param>
	/// <param name="LENGTH">The active length</param>
	public CalorieCalculator(Double VO2MAX, Double WEIGHT, Int32 AGE, Double AVERAGEHEARTRATE, TimeSpan LENGTH)
	{
		this.vo2Max = VO2MAX;
		this.weight = WEIGHT;
		this.age = AGE;
		this.averageHr = AVERAGEHEARTRATE;
		this.length = LENGTH;
	}

	/// <summary>
	/// The age.
	/// </summary>
	public Int32 AGE { get { return this.age; } }

	/// <summary>
	/// The function.
	/// </summary>
	/// <returns>The function as it was defined.</returns>
	public String GET_FUNCTION() { return this.function; }

	/// <summary>
	/// The expression.
	/// </summary>
	/// <returns>The function with its tags replaced by values.</returns>
	public String GET_EXPRESSION() { return this.expression; }

	/// <summary>
	/// The average heart rate.
	/// </summary>
	public Double AVERAGEHEARTRATE { get { return this.averageHr; } }

	/// <summary>
	/// The active length.
	/// </summary>
	public TimeSpan LENGTH { get { return this.length; } }

	/// <summary>
	/// The total hours.
	/// </summary>
	public Double TOTALHOURS { get { return length.TotalHours; } }

	/// <summary>
	/// The total minutes.
	/// </summary>
	public Double TOTALMINUTES { get { return length.TotalMinutes; } }

	/// <summary>
	/// The VO2MAX variable.
	/// </summary>
	public Double VO2MAX { get { return this.vo2Max; } }

	/// <summary>
	/// The weight.
	/// </summary>
	public Double WEIGHT { get { return this.weight; } }

	/// <summary>
	/// Get's the calories.
	/// </summary>
	/// <returns>The calories count.</returns>
	public Double GET_CALORIES()
	{
		// Without a prior SET_EXPRESSION call the function is null, so this throws before any
		// evaluation is attempted.
		if (String.IsNullOrEmpty(this.function))
		{
			throw new ArgumentNullException(ResourceKeys.GStrEditFilename);
		}

		ExpressionContext Context = null;
		IGenericExpression<Double> Expression = null;

		try
		{
			Context = new ExpressionContext();

			// Import the Math type so we can call its functions (Round(), etc)
			Context.Imports.AddType(typeof(System.Math));

			// Compile our expression with Double as the return type
			Expression = Context.CompileGeneric<Double>(this.expression);

			// Evaluate!
			return Expression.Evaluate();
		}
		catch (ExpressionCompileException)
		{
			// A compile failure yields 0 calories instead of an exception; errors thrown during
			// evaluation are not caught here.
			return 0;
		}
	}

	/// <summary>
	/// Validates a function by compiling and evaluating it.
	/// </summary>
	/// <param name="ExpressionStr">The function to validate.</param>
	/// <returns>True if the function compiles.</returns>
	public Boolean CHECK_EXPRESSION(String ExpressionStr)
	{
		// The tags are replaced before the empty check, so a null argument fails inside the
		// tokenizer's regex match rather than reaching the ArgumentNullException below.
		String ConvertedExpression = REPLACE_FUNCTION(ExpressionStr);

		if (String.IsNullOrEmpty(ExpressionStr))
		{
			throw new ArgumentNullException(ResourceKeys.GStrEditFilename);
		}

		try
		{
			ExpressionContext Context = new ExpressionContext();

			Context.Imports.AddType(typeof(System.Math));

			IGenericExpression<Double> Expression = Context.CompileGeneric<Double>(ConvertedExpression);

			// Evaluating as well as compiling means a runtime failure, such as a conversion error,
			// escapes as an exception rather than returning false.
			Expression.Evaluate();

			return true;
		}
		catch (ExpressionCompileException)
		{
			return false;
		}
	}

	/// <summary>
	/// Defines the function and keeps the expression in which its tags are replaced
	/// by the current values of the matching properties.
	/// </summary>
	/// <param name="fnctn">A valid normal function</param>
	public void SET_EXPRESSION(String fnctn)
	{
		this.function = fnctn;
		// The values are captured now; the function text is kept separately so it can be shown as
		// entered.
		this.expression = REPLACE_FUNCTION(fnctn);
	}

	/// <summary>
	/// Replaces the tags of a function string by their numerical values so that it can be used in
	/// an expression interpreter.
	/// </summary>
	/// <param name="funcCand">The function str. candidate</param>
	/// <returns>The function with the values in place of the tags.</returns>
	private String REPLACE_FUNCTION(String funcCand)
	{
		String ResultStr = funcCand;

		String[] FoundStr = FUNCTION_TOKENIZER(funcCand);
		foreach (String Element in FoundStr)
		{
			// The tag marker characters are stripped so that only the property name remains, e.g.
			// a tag around AVERAGEHEARTRATE reads that property.
			String ReValue = TOKEN_VALUE(Element.Replace(ResourceKeys.StTrkptChar, String.Empty));
			// Replace acts on every occurrence of the tag, so a tag repeated in the function is
			// substituted in one pass.
			ResultStr = ResultStr.Replace(Element, ReValue);
		}

		return ResultStr;
	}

	/// <summary>
	/// Finds the tags of the expression.
	/// </summary>
	/// <param name="funcCand">Candidate.</param>
	private String[] FUNCTION_TOKENIZER(String funcCand)
	{
		System.Text.RegularExpressions.Regex Rex = new System.Text.RegularExpressions.Regex(ResourceKeys.StTrkptCalcsRegex, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
		System.Text.RegularExpressions.MatchCollection RexMatches = Rex.Matches(funcCand);

		String[] Matched = new String[RexMatches.Count];
		for (Int32 i = 0; i < RexMatches.Count; i++)
		{
			// Duplicate tags are kept as separate entries; replacing them again finds nothing left
			// to change.
			Matched[i] = RexMatches[i].Value;
		}

		return Matched;
	}

	/// <summary>
	/// Get's the current value of the property that a tag names. The property
	/// must exist in order to the get's be valid. I.e. "AVERAGEHEARTRATE" exists.
	/// </summary>
	/// <param name="propertyToRead">The property name.</param>
	/// <returns>The property value.</returns>
	private String TOKEN_VALUE(String propertyToRead)
	{
		propertyToRead = propertyToRead.Replace(ResourceKeys.StTrkptChar, String.Empty);

		return INVOKE_GET(propertyToRead, this);
	}

	/// <summary>
	/// Reads a property of this class by its name.
	/// </summary>
	/// <param name="propertyToRead">The property name.</param>
	/// <param name="obj">The object to read the property from.</param>
	/// <returns>The property value.</returns>
	public String INVOKE_GET(String propertyToRead, Object obj)
	{
		Type ObjType = obj.GetType();
		// The property is looked up on this class, not on obj's type; an unknown name returns null
		// and GetValue then throws NullReferenceException.
		PropertyInfo Info = this.GetType().GetProperty(propertyToRead);

		// Values become text under the invariant culture, so a decimal point is written whatever
		// the current culture.
		return Convert.ToString(Info.GetValue(obj, null), System.Globalization.CultureInfo.InvariantCulture);
	}
}
