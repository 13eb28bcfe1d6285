/*
 * Identification sub panel whose overrides all forward unchanged to PanelContainer; its content
 * comes from the designer: a nested referenced panel and two logo images, with their file paths
 * and the back color bound to parameter attributes.
 */
using GUILibraryInterfaces.BaseClassContainer;

namespace DeviceView
{
    public partial class IdentificationPanel : PanelContainer
    {
        #region Constructor

        /// <summary>
        /// The designer also sets a minimum size of 400 by 100.
        /// </summary>
        public IdentificationPanel()
        {
            InitializeComponent();
        }

        #endregion

        #region Public method

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
        }

        public override void DestroyLayout() 
        {
            base.DestroyLayout();
        }

        public override void SetPropertyValue(string propertyName, object propertyValue)
        {
            base.SetPropertyValue(propertyName, propertyValue);
        }

        public override object GetPropertyValue(string propertyName)
        {
            return base.GetPropertyValue(propertyName);
        }
                         
        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            base.NotificationLinkedDataHasChanged(objectId, newValue);
        }

        #endregion
    }
}
