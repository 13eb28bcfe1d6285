namespace GUIManager.Common
{
	/// <summary>
	/// A named value given to the business presenter of a panel.
	/// </summary>
	public class FunctionalProperty
	{
		public FunctionalProperty(string name, object value, bool checkIfPropertySupported)
		{
			Name = name;
			Value = value;
			CheckIfPropertySupported = checkIfPropertySupported;
		}

		public string Name { get; set; }

		public object Value { get; private set; }

		/// <summary>
		/// True when the property is only meant for presenters that support it.
		/// </summary>
		public bool CheckIfPropertySupported { get; private set; }
	}
}
