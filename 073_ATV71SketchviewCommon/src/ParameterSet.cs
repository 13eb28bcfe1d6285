namespace ATV71SketchviewCommon
{
	// Enum values are use for parameter numbering computation 
	// Do not change these values
	public enum ParameterSet
	{
		/// <summary>
		/// None gives a "S0xx" id if passed to BuildSxyzParameterId.
		/// </summary>
		None = 0,
		Set1 = 1,
		Set2 = 2,
		Set3 = 3,
	}
}
