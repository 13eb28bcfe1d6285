/*
 * Shows a synchronization status strip whose gradient colours, status image and caption follow a
 * parameter-manager attribute, plus an optional icon on the right whose image comes from a file
 * path held in another attribute. BuildLayout finds the first parameters-manager brick that
 * exposes the Environment model, subscribes to the four attributes and pushes their current values
 * once. Later ValueChanged events arrive on any thread and are re-posted to the UI thread with
 * BeginInvoke before controls are touched. The isSynchronized flag, set by
 * OnSynchronizationChanged, decides which of the two label attributes may change the caption.
 * DestroyLayout detaches the handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GUILibrary.Controls.Syncfusion;
using ParametersManager.Valorizations.Attributes;
using GUILibraryInterfaces.FunctionalPanel;
using ArchitectureLayer.Architecture;
using ParametersManager;
using System.ComponentModel;
using DeviceViewSynchronizationStatusPanel.Properties;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Architecture;

namespace DeviceViewSynchronizationStatusPanel
{
    public class SynchronizationStatusPanel : FunctionalPanel
    {
        #region Private members

        /// <summary>
        /// Property key read through GetPropertyValue in BuildLayout; the result is used only if it
        /// is an IKernel.
        /// </summary>
        private const string _KERNEL = "KERNEL";

        /// <summary>
        /// Model id that a brick must return a non-null model for before its attributes are used.
        /// </summary>
        private const string _ENVIRONMENT_MODELID = "Environment";

        /// <summary>
        /// Read as an EnumAttribute&lt;uint&gt;: 0 selects the not-synchronized look, 1 the
        /// synchronized look, and any other value changes nothing but reapplies the current
        /// colours.
        /// </summary>
        private const string _SYNCHRONIZATION_ATTR_PATH =
            "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        /// <summary>
        /// Caption text shown while isSynchronized is true.
        /// </summary>
        private const string _SYNCHRONIZED_LABEL_ATTR_PATH =
            "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#synchronizedLabel";
        /// <summary>
        /// Caption text shown while isSynchronized is false.
        /// </summary>
        private const string _NON_SYNCHRONIZED_LABEL_ATTR_PATH =
            "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#nonSynchronizedLabel";

        /// <summary>
        /// Holds a file path loaded as a bitmap, or failing that as an icon, into rightBitmap.
        /// </summary>
        private const string _RIGHT_ICON_ATTR_PATH = 
            "MDL#Environment|CFG#DTMSynchroBar|PRM#Right_Area|ATB#icon.Path";

        /// <summary>
        /// Current gradient pair; it is kept between calls so that an unrecognised status value
        /// reapplies the last colours, or the default Color values if none was set yet.
        /// </summary>
        private Color mainColor;
        private Color darkColor;

        /// <summary>
        /// Blue pair applied when the status value is 0.
        /// </summary>
        private readonly Color notSynchronizedMainColor = Color.FromArgb(147, 198, 227);
        private readonly Color notSynchronizedDarkColor = Color.FromArgb(0, 153, 203);

        /// <summary>
        /// Orange pair applied when the status value is 1.
        /// </summary>
        private readonly Color synchronizedMainColor = Color.FromArgb(255, 205, 122);
        private readonly Color synchronizedDarkColor = Color.FromArgb(254, 159, 65);

        /// <summary>
        /// Attribute references are kept so DestroyLayout can remove the same handlers that
        /// BuildLayout added.
        /// </summary>
        IAttribute synchronizedAttr = null;
        IAttribute synchronizedLabelAttr = null;
        IAttribute nonSynchronizedLabelAttr = null;
        private IAttribute rightAreaBitmapPathAttr;

        #endregion

        #region Constructor
        public SynchronizationStatusPanel()
        {
            InitializeComponent();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Does nothing beyond the base layout when no IKernel is found or no brick exposes the
        /// Environment model, leaving the designer appearance unchanged.
        /// </summary>
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);

            kernel = this.GetPropertyValue(_KERNEL) as IKernel;
            if (kernel != null)
            {
                //get parameters manager
                IEnumerable<ParametersManagerBrick> pmbCollection = kernel.ElementsProvider.GetElements<ParametersManagerBrick>();
                foreach (ParametersManagerBrick pmb in pmbCollection)
                {
                    //check if this parameters manager exported environment model
                    ParametersManager.Valorizations.Model.IModel paramEnvironment = pmb.parameterManagerPort.GetModel(SynchronizationStatusPanel._ENVIRONMENT_MODELID);
                    if (paramEnvironment != null)
                    {
                        // The label attributes are fetched before the status attribute so that the
                        // immediate OnSynchronizationChanged call below can already read the
                        // matching caption.
                        synchronizedLabelAttr = pmb.parameterManagerPort.GetAttribute(_SYNCHRONIZED_LABEL_ATTR_PATH);
                        nonSynchronizedLabelAttr = pmb.parameterManagerPort.GetAttribute(_NON_SYNCHRONIZED_LABEL_ATTR_PATH);                                             

                        if (synchronizedLabelAttr != null)
                        {
                            synchronizedLabelAttr.ValueChanged += OnSynchronizedLabelChanged;                            
                        }
                        if (nonSynchronizedLabelAttr != null)
                        {
                            nonSynchronizedLabelAttr.ValueChanged += OnNonSynchronizedLabelChanged;                            
                        }

                        synchronizedAttr = pmb.parameterManagerPort.GetAttribute(_SYNCHRONIZATION_ATTR_PATH);
                        if (synchronizedAttr != null)
                        {
                            synchronizedAttr.ValueChanged += OnSynchronizationChanged;
                            // Called once directly so the panel reflects the current value without
                            // waiting for the first change event.
                            OnSynchronizationChanged(this, synchronizedAttr);                           
                        }

                        rightAreaBitmapPathAttr = pmb.parameterManagerPort.GetAttribute(_RIGHT_ICON_ATTR_PATH);
                        if (rightAreaBitmapPathAttr != null)
                        {
                            rightAreaBitmapPathAttr.ValueChanged += OnRightAreaBitmapPathChanged;
                            // Same initial push for the right-hand icon path.
                            OnRightAreaBitmapPathChanged(this, rightAreaBitmapPathAttr);
                        }

                        // Only the first matching brick is used; later bricks exposing the same
                        // model are ignored.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Removing the handlers stops attribute changes from reaching this panel once its layout
        /// is torn down.
        /// </summary>
        public override void DestroyLayout()
        {
            if (synchronizedLabelAttr != null)
            {
                synchronizedLabelAttr.ValueChanged -= OnSynchronizedLabelChanged;
                synchronizedLabelAttr = null;
            }
            if (nonSynchronizedLabelAttr != null)
            {
                nonSynchronizedLabelAttr.ValueChanged -= OnNonSynchronizedLabelChanged;
                nonSynchronizedLabelAttr = null;
            }
            if (synchronizedAttr != null)
            {
                synchronizedAttr.ValueChanged -= OnSynchronizationChanged;
                synchronizedAttr = null;
            }
            
            if (rightAreaBitmapPathAttr != null)
            {
                rightAreaBitmapPathAttr.ValueChanged -= OnRightAreaBitmapPathChanged;
            }
        }

        #region InvokeRequired

        /// <summary>
        /// Each setter below follows the same pattern: off the UI thread it queues itself with
        /// BeginInvoke and returns at once, so the control is updated later, on the UI thread where
        /// InvokeRequired is false.
        /// </summary>
        public void SetColors(Color mainColor, Color darkColor)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new InvokeSetColors(SetColors), new object[] { mainColor, darkColor });
                return;
            }

            // Vertical gradient on the line, from the main colour to the dark colour.
            synchronizationLine.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, mainColor, darkColor);
        }

        public void SetText(string synchronizationText)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new InvokeSetText(SetText), new object[] { synchronizationText });
                return;
            }
            // A null caption leaves the previous text in place.
            if (synchronizationText != null)
            {
                synchronizationLabel.Text = synchronizationText;
            }
        }

        public void SetBitmap(Bitmap bmp)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new InvokeSetBitmap(SetBitmap), new object[] { bmp });
                return;
            }
            // A null bitmap leaves the previous image in place, which is what happens when the
            // status value is neither 0 nor 1.
            if (bmp != null)
            {
                synchronizationBitmap.Image = bmp;
            }
        }

        private void OnSynchronizedLabelChanged(object sender, IAttribute attribute)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new InvokeOnSynchronizedChanged(OnSynchronizedLabelChanged), new object[] { sender, attribute });
                return;
            }

            // The caption only changes when the panel is in the matching state; for example, a new
            // synchronized label while isSynchronized is false is not shown until the status
            // becomes 1 and OnSynchronizationChanged reads it.
            if (attribute != null && isSynchronized == true)
            {
                // na tej podstawie decyduje czy aktualnie panelek jest w stanie zsynchronizowanym
                SetText(attribute.AsString());                
            }
        }

        private void OnNonSynchronizedLabelChanged(object sender, IAttribute attribute)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new InvokeOnSynchronizedChanged(OnNonSynchronizedLabelChanged), new object[] { sender, attribute });
                return;
            }

            // isSynchronized starts false, so before any status value arrives only this handler
            // can set the caption.
            if (attribute != null && isSynchronized == false)
            {
                // na tej podstawie decyduje czy aktualnie panelek jest w stanie zsynchronizowanym
                SetText(attribute.AsString());
            }
        }

        private void OnSynchronizationChanged(object sender, IAttribute attribute)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new InvokeOnSynchronizedChanged(OnSynchronizationChanged), new object[] { sender, attribute });
                return;
            }

            // A status attribute of another type leaves bmp and labelPath null, so only the
            // current colours are reapplied.
            EnumAttribute<uint> attr = attribute as EnumAttribute<uint>;
            Bitmap bmp = null;
            IAttribute labelPath = null;
            if (attr != null)
            {
                // AsObject is unboxed to uint. Example: value 1 sets isSynchronized true, picks
                // the orange pair and the synchronized image, and takes the caption from
                // synchronizedLabelAttr.
                if ((uint)attr.AsObject() == 0)
                {
                    // ustawiam flage że nie jest zsynchronizowane
                    isSynchronized = false;
                    // ustawiam main i darkColor
                    mainColor = notSynchronizedMainColor;
                    darkColor = notSynchronizedDarkColor;
                    // ustawiam BITMAPE
                    bmp = Resources.DataNonSynchronized;
                    // pobieram wartoœæ labelu
                    labelPath = nonSynchronizedLabelAttr;
                }
                else if ((uint)attr.AsObject() == 1)
                {
                    // ustawiam flage że jest zsynchronizowane
                    isSynchronized = true;
                    // ustawiam main i darkColor
                    mainColor = synchronizedMainColor;
                    darkColor = synchronizedDarkColor;
                    // ustawiam BITMAPE
                    bmp = Resources.DataSynchronized;
                    // pobieram wartoœæ labelu
                    labelPath = synchronizedLabelAttr;
                }
            }
            // ustawiam kolory panelu
            SetColors(mainColor, darkColor);
            // Colours are applied in every case, while the image and caption change only when a
            // known value selected them.
            SetBitmap(bmp);
            // ustawiam label
            if (labelPath != null)
            {
                SetText(labelPath.AsString());                
            }
        }

        /// <summary>
        /// Hides the right area by setting width 0 when the path is null or empty or cannot be
        /// loaded; a loaded image is shown at width 26.
        /// </summary>
        private void OnRightAreaBitmapPathChanged(object sender, IAttribute attribute)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new InvokeOnRightAreaBitmapPathChanged(OnRightAreaBitmapPathChanged), new object[] { sender, attribute });
                return;
            }

            if (attribute != null)
            {
                string path = attribute.AsString();
                if (String.IsNullOrEmpty(path) == true)
                {
                    rightBitmap.Image = null;
                    rightBitmap.Width = 0;
                    return;
                }

                Bitmap bmp = null;
                // A load failure is swallowed here so that the icon attempt below can run instead.
                try
                {
                    bmp = new Bitmap(path);                        
                }
                catch 
                {
                }
                if (bmp == null)
                {
                    try
                    {
                        Icon icon = new Icon(path);
                        if (icon != null)
                        {
                            bmp = icon.ToBitmap();
                        }
                    }
                    catch 
                    {
                    }
                }

                if (bmp == null)
                {
                    rightBitmap.Image = null;
                    rightBitmap.Width = 0;
                }
                else
                {
                    rightBitmap.Image = bmp;
                    rightBitmap.Width = 26;
                }                
            }
        }

        /// <summary>
        /// Delegate types matching the methods above, needed to pass them to BeginInvoke.
        /// </summary>
        private delegate void InvokeSetColors(Color mainColor, Color darkColor);
        private delegate void InvokeSetText(string synchronizationText);
        private delegate void InvokeOnSynchronizedChanged(object sender, IAttribute attribute);
        private delegate void InvokeSetBitmap(Bitmap bmp);
        private delegate void InvokeOnRightAreaBitmapPathChanged(object sender, IAttribute attribute);

        #endregion

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Holds the four controls in columns 0 to 3: status image, caption, gradient line and
        /// right icon.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel;
        /// <summary>
        /// Receives the status image from SetBitmap.
        /// </summary>
        private PSGradientLabel synchronizationBitmap;
        private PSGridBagLayout gridBagLayout;
        /// <summary>
        /// Receives the gradient from SetColors.
        /// </summary>
        private PSGradientLabel synchronizationLine;
        /// <summary>
        /// Receives the caption from SetText.
        /// </summary>
        private PSGradientLabel synchronizationLabel;
        /// <summary>
        /// Its width is switched between 0 and 26 by OnRightAreaBitmapPathChanged.
        /// </summary>
        private PSGradientLabel rightBitmap;

        /// <summary>
        /// Resource values are applied first and some sizes are then set explicitly, so the later
        /// assignments win for those properties.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SynchronizationStatusPanel));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.synchronizationBitmap = new GUILibrary.Controls.Syncfusion.PSGradientLabel();
            this.synchronizationLabel = new GUILibrary.Controls.Syncfusion.PSGradientLabel();
            this.synchronizationLine = new GUILibrary.Controls.Syncfusion.PSGradientLabel();
            this.rightBitmap = new GUILibrary.Controls.Syncfusion.PSGradientLabel();
            this.gridBagLayout = new GUILibrary.Controls.Syncfusion.PSGridBagLayout(this.components);
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBagLayout)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.synchronizationBitmap, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.synchronizationLabel, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.synchronizationLine, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.rightBitmap, 3, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // synchronizationBitmap
            // 
            resources.ApplyResources(this.synchronizationBitmap, "synchronizationBitmap");
            this.synchronizationBitmap.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Transparent);
            this.synchronizationBitmap.BorderSides = System.Windows.Forms.Border3DSide.Middle;
            this.synchronizationBitmap.BorderStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.synchronizationBitmap.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.gridBagLayout.SetMinimumSize(this.synchronizationBitmap, ((System.Drawing.Size)(resources.GetObject("synchronizationBitmap.MinimumSize"))));
            this.synchronizationBitmap.MinimumSize = new System.Drawing.Size(24, 10);
            this.synchronizationBitmap.Name = "synchronizationBitmap";
            this.gridBagLayout.SetPreferredSize(this.synchronizationBitmap, ((System.Drawing.Size)(resources.GetObject("synchronizationBitmap.PreferredSize"))));
            // 
            // synchronizationLabel
            // 
            resources.ApplyResources(this.synchronizationLabel, "synchronizationLabel");
            this.synchronizationLabel.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Transparent);
            this.synchronizationLabel.BorderSides = ((System.Windows.Forms.Border3DSide)((((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top) 
            | System.Windows.Forms.Border3DSide.Right) 
            | System.Windows.Forms.Border3DSide.Bottom)));
            this.synchronizationLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.gridBagLayout.SetMinimumSize(this.synchronizationLabel, ((System.Drawing.Size)(resources.GetObject("synchronizationLabel.MinimumSize"))));
            this.synchronizationLabel.MinimumSize = new System.Drawing.Size(2, 10);
            this.synchronizationLabel.Name = "synchronizationLabel";
            this.gridBagLayout.SetPreferredSize(this.synchronizationLabel, ((System.Drawing.Size)(resources.GetObject("synchronizationLabel.PreferredSize"))));
            // 
            // synchronizationLine
            // 
            resources.ApplyResources(this.synchronizationLine, "synchronizationLine");
            this.synchronizationLine.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.ForwardDiagonal, System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(240)))), ((int)(((byte)(247))))), System.Drawing.SystemColors.ActiveCaptionText);
            this.synchronizationLine.BorderSides = System.Windows.Forms.Border3DSide.Middle;
            this.synchronizationLine.BorderStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.gridBagLayout.SetConstraints(this.synchronizationLine, ((Syncfusion.Windows.Forms.Tools.GridBagConstraints)(resources.GetObject("synchronizationLine.Constraints"))));
            this.synchronizationLine.MaximumSize = new System.Drawing.Size(0, 10);
            this.gridBagLayout.SetMinimumSize(this.synchronizationLine, ((System.Drawing.Size)(resources.GetObject("synchronizationLine.MinimumSize"))));
            this.synchronizationLine.MinimumSize = new System.Drawing.Size(586, 10);
            this.synchronizationLine.Name = "synchronizationLine";
            this.gridBagLayout.SetPreferredSize(this.synchronizationLine, ((System.Drawing.Size)(resources.GetObject("synchronizationLine.PreferredSize"))));
            // 
            // rightBitmap
            // 
            resources.ApplyResources(this.rightBitmap, "rightBitmap");
            this.rightBitmap.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Transparent);
            this.rightBitmap.BorderSides = System.Windows.Forms.Border3DSide.Middle;
            this.rightBitmap.BorderStyle = System.Windows.Forms.Border3DStyle.Adjust;
            this.rightBitmap.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.gridBagLayout.SetMinimumSize(this.rightBitmap, ((System.Drawing.Size)(resources.GetObject("rightBitmap.MinimumSize"))));
            this.rightBitmap.Name = "rightBitmap";
            this.gridBagLayout.SetPreferredSize(this.rightBitmap, ((System.Drawing.Size)(resources.GetObject("rightBitmap.PreferredSize"))));
            // 
            // gridBagLayout
            // 
            this.gridBagLayout.ContainerControl = this.tableLayoutPanel;
            // 
            // SynchronizationStatusPanel
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tableLayoutPanel);
            this.MinimumSize = new System.Drawing.Size(0, 26);
            this.Name = "SynchronizationStatusPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBagLayout)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Private Members


        /// <summary>
        /// Set only by OnSynchronizationChanged and read by both label handlers to choose which
        /// caption may be shown.
        /// </summary>
        private bool isSynchronized = false;

        #endregion
    }
}
