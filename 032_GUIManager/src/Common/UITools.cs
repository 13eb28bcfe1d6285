using System;
using System.Windows.Forms;
using System.Xml.XPath;
using GUILibraryInterfaces.UIPresenter;
using GUIManager.Services;
using GUIManager.PanelsShapeService;

namespace GUIManager.Common
{
	/// <summary>
	/// This class contains static methods helping to define some variables types and to get a type string of a type.
	/// </summary>
	internal class UITools
	{
        /// <summary>
        /// Exception type for GUIManager
        /// Needed because we can't if exception thrown
        /// are raised by VSTest or by Compiler if we use only Exception.
        /// </summary>
        public class GUIManagerException : Exception
        {
            // General Constructors
            public GUIManagerException(string message, Exception innerException)
				 : base(message, innerException)
            {
            }
            public GUIManagerException()
                : base()
            {
            }

            // Specific constructors
            private const string ExceptionInAssemblyGetTypes = "Exception while trying to get types from assembly '%1' from file '%2' (%3)";

            /// <summary>
            /// innerException must not be null here because its Message is read while building the
            /// text.
            /// </summary>
            public GUIManagerException(string assemblyName, string assemblyPath, Exception innerException)
                : this(ExceptionInAssemblyGetTypes.Replace("%1", assemblyName).Replace("%2", assemblyPath).Replace("%3", innerException.Message), innerException)
            {
            }
        }
	}
}
