/*
 * Extends CustomNodeReader with a context value that is fixed at construction and exposed
 * read-only to subclasses; the protected constructor means only derived readers can create one.
 */
namespace Tools.Xml
{
	using System.Xml;

	public class CustomNodeContextualReader<ContextType> : CustomNodeReader
	{
		private readonly ContextType			context = default(ContextType);

		protected const string					_FunctionNameCustomNodeContextualReader	= "CustomNodeContextualReader";
		protected const string					_ParameterNameMyLoadingContext			= "myLoadingContext";

		protected CustomNodeContextualReader(string myName, ContextType myReaderContext)
			: base(myName)
		{
			context = myReaderContext;
		}

		protected ContextType Context
		{
			get { return context; }
		}

	}
}
