namespace Infragistics.Win
{
	/// <summary>
	/// Specifies an operator to be used in comparing the value of a field against some given value.
	/// </summary>
	public enum ConditionOperator
	{
		/// <summary>
		/// The value of the field must be equal to the given value.
		/// </summary>
		Equals,
		
		/// <summary>
		/// The value of the field must not be equal to the given value.
		/// </summary>
		NotEquals,
	
		/// <summary>
		/// The value of the field must be less than the given value.
		/// </summary>
		LessThan,										  
	
		/// <summary>
		/// The value of the field must less than or equal to the given value.
		/// </summary>
		LessThanOrEqualTo,
	
		/// <summary>
		/// The value of the field must be greter than the given value.
		/// </summary>
		GreaterThan,									  
	
		/// <summary>
		/// The value of the field must be greter than or equal to the given value.
		/// </summary>
		GreaterThanOrEqualTo,
	
		/// <summary>
		/// The value of the field must contain the text of the given value.
		/// Wildcard characters are not allowed in the search string.
		/// </summary>
		Like,											  
	
		/// <summary>
		/// The value of the field must match the specified regular expression. Note that the
		/// given value is used as a regular expression.
		/// <br />
		/// <br />The format used is the .NET Framework’s regular expression format. For details on the
		/// syntax and semantics, refer to the .NET Framework documentation for the following:
		/// Language Elements -> Regular Expression Language References ->
		/// Regular Expression Language Elements
		/// </summary>
		Match,											  
	
		/// <summary>
		/// The value of the field must not contain the text of the given value.
		/// Wildcard characters are not allowed in the search string.
		/// </summary>
		NotLike,										  
	
		/// <summary>
		/// The value of the field must not match the specified regular expression. Note that
		/// the given value is used as a regular expression.
		/// <br />
		/// <br />The format used is the .NET Framework’s regular expression format. For details on the
		/// syntax and semantics, refer to the .NET Framework documentation for the following:
		/// Language Elements -> Regular Expression Language References ->
		/// Regular Expression Language Elements
		/// </summary>
		DoesNotMatch,									  
	
		/// <summary>
		/// The value of the field must start with the given value.
		/// </summary>
		StartsWith,										  
	
		/// <summary>
		/// The value of the field must not start with the given value.
		/// </summary>
		DoesNotStartWith,								  
	
		/// <summary>
		/// The value of the field must end with the given value.
		/// </summary>
		EndsWith,										  
	
		/// <summary>
		/// The value of the field must not end with the given value.
		/// </summary>
		DoesNotEndWith,									  
		
		/// <summary>
		/// The value of the field must contain the given value.
		/// </summary>
		Contains,										  
	
		/// <summary>
		/// The value of the field must not contain the given value.
		/// </summary>
		DoesNotContain,									  
	
		/// <summary>
		/// The value of the field must null or empty. If the field is not a string data
		/// type then it must contain a null value.
		/// </summary>
		IsNullOrEmpty									  
	}
}
