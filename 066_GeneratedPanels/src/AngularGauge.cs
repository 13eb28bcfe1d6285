/*
 * Builds a panel holding one docked gauge, configured once in InitializeComponent: a 0 to 300
 * scale reading 100, with only its first range (green, spanning 0 to 300) enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GeneratedPanels
{
/// <summary>
/// The gauge fills this panel, so resizing the panel resizes the gauge.
/// </summary>
public class AngularGauge : GUILibraryInterfaces.BaseClassContainer.PanelContainer
{
    //Controls
    private GUILibrary.Controls.Monitoring.PSAngularGauge myAngularGauge;

    //Construtor
    public AngularGauge()
    {
		//Required for Windows.Forms Class Composition Designer support
        InitializeComponent();
    }

    //NOTE: The following procedure is required by the Windows.Forms Designer
    //It can be modified using the Windows.Forms Designer.  
    //Do not modify it using the code editor.
    private void InitializeComponent()
    {
        this.myAngularGauge = new GUILibrary.Controls.Monitoring.PSAngularGauge();
        this.SuspendLayout();
        // 
        // myAngularGauge
        // 
        this.myAngularGauge.BaseArcColor = System.Drawing.Color.White;
        this.myAngularGauge.BaseArcRadius = 62;
        this.myAngularGauge.BaseArcStart = 142;
        this.myAngularGauge.BaseArcSweep = 256;
        this.myAngularGauge.BaseArcWidth = 0;
        this.myAngularGauge.CaptionColor = System.Drawing.Color.White;
        this.myAngularGauge.CaptionColorsArray = new System.Drawing.Color[] {
        System.Drawing.Color.White,
        System.Drawing.Color.White};
        this.myAngularGauge.CaptionFont = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold);
        this.myAngularGauge.CaptionFontArray = new System.Drawing.Font[] {
        new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold),
        new System.Drawing.Font("Arial", 9F)};
        this.myAngularGauge.CaptionIndex = 0;
        this.myAngularGauge.CaptionPositionsArray = new System.Drawing.Point[] {
        new System.Drawing.Point(80, 120),
        new System.Drawing.Point(90, 60)};
        this.myAngularGauge.CaptionText = "100";
        this.myAngularGauge.CaptionTextsArray = new String[] {
        "100",
        "Caption2"};
        this.myAngularGauge.Center = new System.Drawing.Point(130, 85);
        this.myAngularGauge.Cursor = System.Windows.Forms.Cursors.Arrow;
        this.myAngularGauge.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myAngularGauge.Location = new System.Drawing.Point(0, 0);
        this.myAngularGauge.MaxValue = 300;
        this.myAngularGauge.MinValue = 0;
        this.myAngularGauge.Name = "myAngularGauge";
        this.myAngularGauge.NeedleColor1 = System.Drawing.Color.Red;
        this.myAngularGauge.NeedleColor2 = System.Drawing.Color.DimGray;
        this.myAngularGauge.NeedleRadius = 77;
        this.myAngularGauge.NeedleWidth = 2;
        this.myAngularGauge.OuterArcFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
        this.myAngularGauge.OuterArcRadius = 82;
        this.myAngularGauge.OuterArcVisible = true;
        this.myAngularGauge.OuterArcWidth = 3;
        this.myAngularGauge.PropertyObjectType = null;
        this.myAngularGauge.PSMaxValue.AttributeName = null;
        this.myAngularGauge.PSMaxValue.AttributeType = null;
        this.myAngularGauge.PSMaxValue.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
        this.myAngularGauge.PSMinValue.AttributeName = null;
        this.myAngularGauge.PSMinValue.AttributeType = null;
        this.myAngularGauge.PSMinValue.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
        this.myAngularGauge.PSUnitCaption.AttributeName = null;
        this.myAngularGauge.PSUnitCaption.AttributeType = null;
        this.myAngularGauge.PSUnitCaption.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
        this.myAngularGauge.PSValue.AttributeName = null;
        this.myAngularGauge.PSValue.AttributeType = null;
        this.myAngularGauge.PSValue.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
        this.myAngularGauge.RangeColor = System.Drawing.Color.ForestGreen;
        this.myAngularGauge.RangeEnabled = true;
        this.myAngularGauge.RangeEndValue = 300;
        this.myAngularGauge.RangeIndex = 0;
        this.myAngularGauge.RangeInnerRadius = 40;
        this.myAngularGauge.RangeInnerRadiusArray = new int[] {
        40,
        46,
        46};
        this.myAngularGauge.RangeOuterRadius = 46;
        this.myAngularGauge.RangeOuterRadiusArray = new int[] {
        46,
        50,
        50};
        this.myAngularGauge.RangesColorsArray = new System.Drawing.Color[] {
        System.Drawing.Color.ForestGreen,
        System.Drawing.SystemColors.Control,
        System.Drawing.SystemColors.Control};
        this.myAngularGauge.RangesEnabledArray = new Boolean[] {
        true,
        false,
        false};
        this.myAngularGauge.RangesEndValuesArray = new Double[] {
        300,
        0,
        0};
        this.myAngularGauge.RangesStartValuesArray = new Double[] {
        0,
        0,
        0};
        this.myAngularGauge.RangeStartValue = 0;
        this.myAngularGauge.ScaleLinesInterColor = System.Drawing.Color.White;
        this.myAngularGauge.ScaleLinesInterInnerRadius = 70;
        this.myAngularGauge.ScaleLinesInterOuterRadius = 77;
        this.myAngularGauge.ScaleLinesInterWidth = 2;
        this.myAngularGauge.ScaleLinesMajorColor = System.Drawing.Color.White;
        this.myAngularGauge.ScaleLinesMajorInnerRadius = 68;
        this.myAngularGauge.ScaleLinesMajorOuterRadius = 77;
        this.myAngularGauge.ScaleLinesMajorWidth = 3;
        this.myAngularGauge.ScaleLinesMinorColor = System.Drawing.Color.White;
        this.myAngularGauge.ScaleLinesMinorInnerRadius = 73;
        this.myAngularGauge.ScaleLinesMinorNumberOf = 9;
        this.myAngularGauge.ScaleLinesMinorOuterRadius = 77;
        this.myAngularGauge.ScaleLinesMinorWidth = 1;
        this.myAngularGauge.ScaleNumbersColor = System.Drawing.Color.White;
        this.myAngularGauge.ScaleNumbersFormat = "F0";
        this.myAngularGauge.ScaleNumbersRadius = 53;
        this.myAngularGauge.ScaleNumbersRotation = 1;
        this.myAngularGauge.ScaleNumbersStartScaleLine = 0;
        this.myAngularGauge.ScaleNumbersStepScaleLines = 1;
        this.myAngularGauge.Size = new System.Drawing.Size(260, 174);
        this.myAngularGauge.TabIndex = 0;
        this.myAngularGauge.Text = "psAngularGauge1";
        this.myAngularGauge.Value = 100;

        // 
        // AngularGauge
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        this.Controls.Add(this.myAngularGauge);
        this.Name = "AngularGauge";
        this.PSBackColor.AttributeName = "";
        this.PSBackColor.AttributeType = "";
        this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
        this.PSVisible.AttributeName = "";
        this.PSVisible.AttributeType = "";
        this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
        this.PSWidgetIdentifer.AttributeName = null;
        this.PSWidgetIdentifer.AttributeType = null;
        this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
        this.Size = new System.Drawing.Size(260, 174);
        this.ResumeLayout(false);
    }
}
}
