/*
 * Builds a panel container holding a six-digit segment display, a plain panel and a picture box,
 * all created and configured in InitializeComponent, with layout and other resource-driven
 * settings applied from the class's resources by ComponentResourceManager.
 */
namespace GeneratedPanels
{
    #region |   Using Directives   |
    using System.Windows.Forms;
    using System.Drawing;
    using GUILibraryInterfaces.BaseClassContainer;
    using GUILibrary.Controls.Monitoring;
    using System.ComponentModel;
    #endregion Using Directives

    /// <summary>
    /// Container DigitalDisplay.
    /// </summary>
    public class DigitalDisplay : PanelContainer
    {
        /// <summary>
        /// Segment display whose value and unit-caption bindings start NotInitialized, showing a
        /// fixed sample Value.
        /// </summary>
        private GUILibrary.Controls.Monitoring.PSDigitalDisplay psDigitalDisplay1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;

        #region |   Constructors   |
        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalDisplay"/> class.
        /// </summary>
        public DigitalDisplay()
        {
            // Creates every child control; the fields stay null before this runs.
            InitializeComponent();
        }
        #endregion Constructors

        #region |   Methods   |
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(DigitalDisplay));
			this.psDigitalDisplay1 = new GUILibrary.Controls.Monitoring.PSDigitalDisplay();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// psDigitalDisplay1
			// 
			this.psDigitalDisplay1.BackColor = System.Drawing.Color.Maroon;
			this.psDigitalDisplay1.BottomZoneHeight = 20;
			this.psDigitalDisplay1.CaptionUnit = null;
			this.psDigitalDisplay1.Cursor = System.Windows.Forms.Cursors.Arrow;
			resources.ApplyResources(this.psDigitalDisplay1, "psDigitalDisplay1");
			this.psDigitalDisplay1.InterZoneWidth = 12;
			this.psDigitalDisplay1.Name = "psDigitalDisplay1";
			this.psDigitalDisplay1.NbDigit = ((byte)(6));
			this.psDigitalDisplay1.PropertyObjectType = null;
			this.psDigitalDisplay1.PSUnitCaption.AttributeName = null;
			this.psDigitalDisplay1.PSUnitCaption.AttributeType = null;
			this.psDigitalDisplay1.PSUnitCaption.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NotInitialized;
			this.psDigitalDisplay1.PSValue.AttributeName = null;
			this.psDigitalDisplay1.PSValue.AttributeType = null;
			this.psDigitalDisplay1.PSValue.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NotInitialized;
			this.psDigitalDisplay1.SegmentColor = System.Drawing.Color.Red;
			this.psDigitalDisplay1.SegmentDrawMode = GUILibrary.Controls.Monitoring.DigitalDisplay.Strategy.DrawDigitMode.Day;
			this.psDigitalDisplay1.SegmentInactiveAlpha = 30;
			this.psDigitalDisplay1.SegmentSpaceWidth = 2;
			this.psDigitalDisplay1.SegmentThickness = 8;
			this.psDigitalDisplay1.TopZoneHeight = 20;
			this.psDigitalDisplay1.Value = "456F";
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.psDigitalDisplay1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pictureBox1);
			this.Name = "DigitalDisplay";
			this.PSBackColor.AttributeName = "";
			this.PSBackColor.AttributeType = "";
			this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NotInitialized;
			this.PSVisible.AttributeName = "";
			this.PSVisible.AttributeType = "";
			this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NotInitialized;
			this.PSWidgetIdentifer.AttributeName = null;
			this.PSWidgetIdentifer.AttributeType = null;
			this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NotInitialized;
			this.ResumeLayout(false);

		}
		#endregion Methods
	}
}
