namespace GeneratedPanels
{
    using GUILibraryInterfaces.BaseClassContainer;

    public class Led : PanelContainer
    {
        private GUILibrary.Controls.Monitoring.PSLed psLed1;

        public Led()
		{
            this.InitializeComponent();
		}

        private void InitializeComponent()
        {
            this.psLed1 = new GUILibrary.Controls.Monitoring.PSLed();
            this.SuspendLayout();
            // 
            // psLed1
            // 
            this.psLed1.Center = new System.Drawing.Point(130, 80);
            this.psLed1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.psLed1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.psLed1.InnerArcColor = System.Drawing.Color.White;
            this.psLed1.InnerArcRadius = ((float)(7f));
            this.psLed1.InnerArcWidth = ((short)(2));
            this.psLed1.LedCaption = "FALSE";
            this.psLed1.LedCaptionColor = System.Drawing.Color.DimGray;
            this.psLed1.LedCaptionGap = ((short)(8));
            this.psLed1.LedCaptionPosition = GUILibrary.Controls.Monitoring.LedCaptionPosition.Bottom;
            this.psLed1.LedOffModeGradientAngle = ((float)(45f));
            this.psLed1.LedOffModeGradientColor1 = System.Drawing.Color.White;
            this.psLed1.LedOffModeGradientColor2 = System.Drawing.Color.Red;
            this.psLed1.LedOnModeGradientAngle = ((float)(45f));
            this.psLed1.LedOnModeGradientColor1 = System.Drawing.Color.White;
            this.psLed1.LedOnModeGradientColor2 = System.Drawing.Color.Green;
            this.psLed1.Location = new System.Drawing.Point(0, 0);
            this.psLed1.LogicalValue = GUILibrary.Controls.Monitoring.LedLogicalValue.Off;
            this.psLed1.Name = "psLed1";
            this.psLed1.Opacity = ((byte)(100));
            this.psLed1.OuterArcColor = System.Drawing.Color.DarkGray;
            this.psLed1.OuterArcRadius = ((float)(10f));
            this.psLed1.OuterArcWidth = ((short)(1));
            this.psLed1.PropertyObjectType = null;
            this.psLed1.PSLogicalValue.AttributeName = null;
            this.psLed1.PSLogicalValue.AttributeType = null;
            this.psLed1.PSLogicalValue.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psLed1.Size = new System.Drawing.Size(260, 131);
            this.psLed1.TabIndex = 0;
            this.psLed1.Text = "psLed1";
            // 
            // Led
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.psLed1);
            this.Name = "Led";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = null;
            this.PSWidgetIdentifer.AttributeType = null;
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.Size = new System.Drawing.Size(260, 131);
            this.ResumeLayout(false);

        }
    }
}
