/*
 * Grid panel that lists register bits and marks the ones that are set. The parent panel calls
 * ReloadGridData with a data source path. That call moves to the UI thread, fetches the rows
 * through the paired presenter and hands the table to the base grid. HighlightBits then colors
 * rows from a bit string. ReloadGridData relies on CreateHMIPresenter having already stored the
 * presenter.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ExtGUILibrary.Panels.FlatGridPanel;
using GUILibraryInterfaces.BaseClassContainer;
using static GUILibraryInterfaces.Common.PropertyModel;
using GUILibraryInterfaces.DataObjects.FlatGridModel;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace ATV320SafetyMonitoringHMI.GridControl
{
    public class RegisterBitsGridPanel : FlatGridPanel
    {
        // Presenter is a member of panel
        private RegisterBitsGridHMIPresenter _hmiPresenter;

        private IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        public RegisterBitsGridPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates layout of flat grid panel.
        /// </summary>
        /// <param name="context">context contains values of properties defined in io.xml</param>
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            // Clears the first row's default selection so that no bit looks picked after layout.
            if (base.GridViewControl.Rows.Count > 0)
            {
                base.GridViewControl.Rows[0].Selected = false;
            }
        }

        /// <note>Refer BaseClassContainer.PanelContainer</note>
        public override HMIPresenter CreateHMIPresenter(string id)
        {
            _hmiPresenter = new RegisterBitsGridHMIPresenter(id, this);
            this.PanelPresenter = _hmiPresenter;
            return _hmiPresenter;
        }

        public void ReloadGridData(string DataSourcePath)
        {
            // Off the UI thread, the method queues itself with BeginInvoke and returns at once, so
            // the reload runs later on the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate
                {
                    this.ReloadGridData(DataSourcePath);
                });
                return;
            }
            DataTable gridData = _hmiPresenter.GetOnlyGridData(DataSourcePath);
            base.ReloadGridData(gridData);
        }

        /// <summary>
        /// To Highligt the bit of Register and display the parameter value in Bold Red
        /// </summary>
        public void HighlightBits(string selectedParamValue)
        {
            // One bold font is built and shared by every highlighted cell.
            Font boldFont = new Font(base.GridViewControl.DefaultCellStyle.Font, System.Drawing.FontStyle.Bold);
            char[] register = selectedParamValue.ToCharArray();
            // After reversal, index 0 holds the rightmost character, the lowest bit. For example,
            // "0000.0000.0000.0101" reverses to "1010.0000.0000.0000", which gives Bit0='1',
            // Bit1='0' and Bit2='1'.
            Array.Reverse(register);
            // i walks every character while j counts only bit characters, so '.' separators do not
            // shift the bit numbering.
            for (int i = 0, j = 0; i < register.Length; i++)
            {
                if (register[i] != '.')
                {
                    foreach (DataGridViewRow row in base.GridViewControl.Rows)
                    {
                        // Matches the row whose first cell reads "Bit"+j for Bit0 to Bit15 only. j
                        // advances only when such a row is found, so a missing row leaves the next
                        // bit character tried against the same number.
                        if (j < 16 && row.Cells[0].Value.ToString().Equals("Bit" + j))
                        {
                            // Only '1' styles the row; nothing here resets rows for '0', so
                            // earlier highlights are not undone by this method.
                            if (register[i] == '1')
                            {
                                foreach (DataGridViewCell cell in row.Cells)
                                {
                                    cell.Style.ForeColor = Color.Red;
                                    cell.Style.Font = boldFont;
                                }
                            }
                            j++;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RegisterBitsGridPanel));
            this.SuspendLayout();
            // 
            // RegisterBitsGridPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "RegisterBitsGridPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(OperationValue);
            this.ResumeLayout(false);
        }
    }
}
