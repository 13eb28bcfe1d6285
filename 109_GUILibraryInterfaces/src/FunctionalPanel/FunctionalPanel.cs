/*
 * Holds a panel's functional properties in a name-to-value dictionary and hands panel lookups to
 * an IGUITool supplied from outside. ApplyProperty and SetPropertyValue both insert or overwrite
 * in that dictionary, UpdatePropertyValue only overwrites names already present, and
 * GetPropertyValue yields null for unknown names. Panel lookup and the referenced-panel calls are
 * forwarded to the tool given to SetGUITool, so that call has to come first. Unload clears the
 * dictionary after the base unload.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;


using GUILibraryInterfaces.LinkerWidgetToPM;
using GUILibraryInterfaces.BaseClassContainer;

namespace GUILibraryInterfaces.FunctionalPanel
{
	#region FunctionalPanel

	/// <summary>
	/// This is the generic form template for the generated forms.
	/// </summary>
	public class FunctionalPanel : PanelContainer
	{
		public FunctionalPanel()
			: base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        private const string FUNCTIONAL_PROPERTY_ALREADY_ADDED_EXCEPTION = "PanelExtended: Unable to add the Functionnal Property: %1 already added";

        /// <summary>
        /// Shared store behind every property method of this class; keys use the default string
        /// comparer, so "Kernel" and "KERNEL" are separate entries.
        /// </summary>
        private readonly Dictionary<string, object> functionalProperties = new Dictionary<string, object>();

        public const string KERNEL_PROPERTY = "KERNEL";
        public const string GUI_MANAGER_PROPERTY = "GUI_MANAGER_PROPERTY";
        public const string UI_OWNER_ID_NAME_PROPERTY = "UI_OWNER_ID_NAME_PROPERTY";

		public override void ApplyProperty(string propertyName, object propertyValue)
		{
			SetPropertyValue(propertyName, propertyValue);
		}

		/// <summary>
		/// Inserts or overwrites: setting "A" to 1 and then to 2 leaves one entry, A=2, and a
		/// repeated name never raises an exception.
		/// </summary>
		public override void SetPropertyValue(string propertyName, object propertyValue)
		{

			if (!functionalProperties.ContainsKey(propertyName))
			{
				functionalProperties.Add(propertyName, propertyValue);
			}
			else
			{
				functionalProperties[propertyName] = propertyValue;
			}
		}

		/// <summary>
		/// Returns null both for an unknown name and for a name stored with a null value;
		/// IsPropertySupported tells the two cases apart.
		/// </summary>
		public override object GetPropertyValue(string propertyName)
		{
			object objectValue = null;
			if (functionalProperties.ContainsKey(propertyName))
			{
				objectValue = functionalProperties[propertyName];
			}
			return objectValue;
		}

		/// <summary>
		/// A name counts as supported only once it has been stored, so this is false for every name
		/// until SetPropertyValue or ApplyProperty has set it.
		/// </summary>
		public override bool IsPropertySupported(string propertyName)
		{
			return functionalProperties.ContainsKey(propertyName);
		}

		/// <summary>
		/// Unlike SetPropertyValue, this never adds a name: for an absent name the dictionary is
		/// left unchanged and false is returned.
		/// </summary>
		public override bool UpdatePropertyValue(string propertyName, object propertyValue)
		{
			bool success = false;

			if (functionalProperties.ContainsKey(propertyName))
			{
				functionalProperties[propertyName] = propertyValue;
                success = true;
			}

            return success;
		}

		/// <summary>
		/// Hands out the live dictionary rather than a copy, so changes made by callers go straight
		/// into this panel's state, and Unload empties what they hold.
		/// </summary>
		public override Dictionary<string, object> GetPropertiesValues()
		{
			return functionalProperties;
		}
		
        #region GUITool
        private IGUITool guiTool;

		public void SetGUITool(IGUITool myGuiTool)
		{
			guiTool = myGuiTool;
		}

		public IGUITool GUITool
		{
			get
			{
				return guiTool;
			}
		}

        #region Gestion des panels

        /// <summary>
        /// Recupererer un panel à partir de son id
        /// </summary>
        /// <param name="thePanelId"></param>
        /// <returns></returns>
        protected IPanelContainer GetPanel(string thePanelId)
		{
			// Unlike the referenced-panel methods, this calls the tool without a check, so
			// SetGUITool must have run before it.
			return guiTool.GetPanel(thePanelId);
		}
        #endregion
        #region Gestion des panels référencés
        /// <summary>
        /// Recupererer les panel référencés par un ui
        /// </summary>
        /// <param name="uiOwner">UI proprietaire des panels </param>
        /// <param name="referencedPanelContainer"></param>
        /// <returns></returns>
        public void GetReferencedPanel(String uiOwner, ReferencedPanelContainer referencedPanelContainer)
        {
            // When no tool has been set, the request is dropped and referencedPanelContainer is
            // left as it was passed.
            if (guiTool != null)
            {
                guiTool.GetReferencedPanel(uiOwner, referencedPanelContainer);
            }
        }

        /// <summary>
        /// Libère les panel référencés par un ui
        /// </summary>
        /// <param name="uiOwner">UI proprietaire des panels </param>
        /// <param name="referencedPanelContainer"></param>
        /// <returns></returns>
        public void ReleaseReferencedPanel(String uiOwner, ReferencedPanelContainer referencedPanelContainer)
        {
            if (guiTool != null)
            {
                guiTool.ReleaseReferencedPanel(uiOwner, referencedPanelContainer);
            }
        }

        #endregion

        #endregion GUITool
		public override void Unload()
		{
			base.Unload();

			// Cleared only after the base unload, so the properties are still readable while
			// base.Unload runs.
			functionalProperties.Clear();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			// FunctionalPanel
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "FunctionalPanel";
			PSWidgetIdentifer.AttributeName = "";
			PSWidgetIdentifer.AttributeType = "";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Services the panel relies on, supplied through SetGUITool; this class calls only the
		/// panel lookup and the two referenced-panel members.
		/// </summary>
		public interface IGUITool
		{
			IPanelContainer GetPanel(string thePanelId);

			void GetReferencedPanel(string uiOwner, ReferencedPanelContainer referencedPanelContainer);

			void ReleaseReferencedPanel(string uiOwner, ReferencedPanelContainer referencedPanelContainer);

			void ChangePanelVisibility(string panelId, bool visible);

			void Unload();
		}
	}
	#endregion
}
