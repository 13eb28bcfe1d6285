using System.Drawing;
using GUILibraryInterfaces.UIPresenter;

namespace HMIDeviceLibrary.SynchronizationStatus
{
    public class SynchronizationStatusPanel : GUILibraryInterfaces.FunctionalPanel.FunctionalPanel
    {
        #region Change Color

        /// <summary>
        /// Color to sets when not synchronized
        /// </summary>
        private readonly Color notSynchronizedDarkColor = Color.FromArgb(0, 153, 203);
        private readonly Color notSynchronizedMainColor = Color.FromArgb(147, 198, 227);

        /// <summary>
        /// Color to sets when synchronized
        /// </summary>
        private readonly Color synchronizedDarkColor = Color.FromArgb(254, 159, 65);
        private readonly Color synchronizedMainColor = Color.FromArgb(255, 205, 122);

        /// <summary>
        /// Dark and main color
        /// </summary>
        private Color m_DarkColor;
        private Color m_MainColor;

        private SynchronizationStatusHMIPresenter synchronizationStatusHMIPresenter;

        public SynchronizationStatusPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the HMI presenter of this panel, once.
        /// </summary>
        public override HMIPresenter CreateHMIPresenter(string id)
        {
            if (synchronizationStatusHMIPresenter == null)
            {
                synchronizationStatusHMIPresenter = new SynchronizationStatusHMIPresenter(id, this);
            }

            return synchronizationStatusHMIPresenter;
        }

        #region Set current work zone label

        /// <summary>
        /// Sets the synchronization label text
        /// </summary>
        /// <param name="label">text to display in label</param>
        public void OnSynchronizedLabelChanged(string label)
        {
            SetText(label);
        }

        /// <summary>
        /// Sets the synchronization label text
        /// </summary>
        /// <param name="label">text to display in label</param>
        public void OnNonSynchronizedLabelChanged(string label)
        {
            SetText(label);
        }

        #endregion

        /// <summary>
        /// Set Synchronization state according to values
        /// </summary>
        /// <param name="data">
        /// The list containing:
        /// 1st element: synchronization state
        /// 2nd element: synchronization text to display
        /// </param>
        public void OnSynchronizationChanged(object[] data)
        {
            Bitmap bitmap = null;

            if ((data != null) && (data.Length == 2) && (data[0] is bool) && (data[1] is string))
            {
                if ((bool)data[0] == false)
                {
                    //color of the rectangle rectangle state
                    m_MainColor = notSynchronizedMainColor;
                    m_DarkColor = notSynchronizedDarkColor;

                    //bitmap of the rectangle state
                    bitmap = Properties.Resources.DataNonSynchronized;
                }
                else if ((bool)data[0])
                {
                    //color of the rectangle rectangle state
                    m_MainColor = synchronizedMainColor;
                    m_DarkColor = synchronizedDarkColor;

                    //bitmap of the rectangle state
                    bitmap = Properties.Resources.DataSynchronized;
                }

                SetText(data[1] as string);
            }

            SetColors(m_MainColor, m_DarkColor);
            SetBitmap(bitmap);
        }

        /// <summary>
        /// Change, from outside threads, images displayed in Synchronization bar.
        /// </summary>
        public void OnRightAreaBitmapPathChanged(string path)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new InvokeOnRightAreaBitmapPathChanged(OnRightAreaBitmapPathChanged), new object[] {
                    path
                });
            }
            else
            {
                if (string.IsNullOrEmpty(path))
                {
                    this.rightBitmap.Image = null;
                    this.rightBitmap.Width = 0;
                }
                else
                {
                    Bitmap image = null;

                    // Set bitmap Image 
                    try
                    {
                        image = new Bitmap(path);
                    }
                    catch
                    {
                    } // nothing to do

                    if (image == null)
                    {
                        try
                        {
                            Icon icon = new Icon(path);
                            if (icon != null)
                            {
                                image = icon.ToBitmap();
                            }
                        }
                        catch
                        {
                        }
                    } // nothing to do   

                    if (image == null)
                    {
                        this.rightBitmap.Image = null;
                        this.rightBitmap.Width = 0;
                    }
                    else
                    {
                        this.rightBitmap.Image = image;
                        this.rightBitmap.Width = 26;
                    }
                }
            }
        }

        #endregion

        #region Change Color

        private delegate void InvokeOnRightAreaBitmapPathChanged(string path);

        private delegate void InvokeSetColors(Color mainColor, Color darkColor);

        private delegate void InvokeSetText(string synchronizationText);

        private delegate void InvokeSetBitmap(Bitmap bmp);

        /// <summary>
        /// <para>Sets main and dark color of synchronization rectangle.</para>
        /// </summary>
        /// <param name="mainColor">The main color of synchronization rectangle</param>
        /// <param name="darkColor">The dark color of synchronization rectangle</param>
        private void SetColors(Color mainColor, Color darkColor)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new InvokeSetColors(SetColors), new object[]
                {
                    mainColor,
                    darkColor
                });
            }
            else
            {
                this.synchronizationLine.BackgroundColor =
                    new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, mainColor, darkColor);
            } // else
        } // SetColors

        /// <summary>
        /// <para>Sets synchronization label text to synchronizationText.</para>
        /// </summary>
        /// <param name="synchronizationText">Text which wille be sets into synchronization label.</param>
        private void SetText(string synchronizationText)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new InvokeSetText(SetText), new object[]
                {
                    synchronizationText
                });
            }
            else
            {
                if (synchronizationText != null)
                {
                    this.synchronizationLabel.Text = synchronizationText;
                } // if
            } //  else
        } // SetText

        /// <summary>
        /// <para>Sets bitmap into synchronizationBitmap.</para>
        /// </summary>
        /// <param name="bmp">Bitmap to be sets into synchronization Bitmap.</param>
        private void SetBitmap(Bitmap bmp)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new InvokeSetBitmap(SetBitmap), new object[] { bmp });
            }
            else
            {
                if (bmp != null)
                {
                    this.synchronizationBitmap.Image = bmp;
                }
            }
        } // SetBitmap

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(SynchronizationStatusPanel));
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
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equals;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equals;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equals;
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBagLayout)).EndInit();
            this.ResumeLayout(false);

        }

        private GUILibrary.Controls.Syncfusion.PSGradientLabel synchronizationBitmap;

        private GUILibrary.Controls.Syncfusion.PSGridBagLayout gridBagLayout;

        private GUILibrary.Controls.Syncfusion.PSGradientLabel synchronizationLine;

        private GUILibrary.Controls.Syncfusion.PSGradientLabel synchronizationLabel;

        private GUILibrary.Controls.Syncfusion.PSGradientLabel rightBitmap;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;

        #endregion
    }
}
