using System;


namespace GUILibraryInterfaces.LinkerWidgetToPM
{
    /// <summary>
    /// Permet de gérer les correspondance entre les composants de présentation (widget)
    /// et les propriété dans le panel
    /// </summary>
	public struct WidgetProperty
	{

		/// <summary>
		/// A default-constructed value has a null widget and a null property name.
		/// </summary>
		public WidgetProperty(IWidgetControl widgetConrol, String graphicPropertyName)
		{
			widget = widgetConrol;
			propertyName = graphicPropertyName;
		}

        /// <summary>
        /// Composants de présentation (widget)
        /// </summary>
		public IWidgetControl Widget
		{
			get
			{
				return widget;
			}
		}

        /// <summary>
        /// Nom de la propriété liée au composant de présentation
        /// </summary>
		public string PropertyName
		{
			get
			{
				return propertyName;
			}
		}

		private readonly string propertyName;
		private readonly IWidgetControl widget;
	}
}
