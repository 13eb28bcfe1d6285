/*
 * Edits a block's PRIO_CMD parameter through two radio buttons, Set and Reset. SetDataDialog uses
 * reflection to find the first Parameters entry named PRIO_CMD; it checks Set for "TRUE" and Reset
 * for "FALSE". GetDataDialog writes "TRUE" or "FALSE" back to that entry according to rbSet, then
 * returns the base result. Both methods skip the parameter work when no function block is
 * attached.
 */
namespace AtvLogicFunctionBlockRsmemory
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows.Forms;
    using System.Reflection;

    public class FunctionBlockRsmemoryDialog : AtvLogicFunctionBlockGeneric.FunctionBlockGenericDialog
    {
        /// <summary>
        /// Name of the single block parameter this dialog reads and writes; both methods compare it
        /// case-sensitively.
        /// </summary>
        public const string Priority_Command  = "PRIO_CMD";

        #region Constructors

        public FunctionBlockRsmemoryDialog()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        public override void SetDataDialog(object data)
        {
            base.SetDataDialog(data);

            try 
	        {	        
                if (this.functionBlock != null)
                {
                    object parametersList = this.functionBlock.GetType().InvokeMember("ParametersList", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.DeclaredOnly, null, this.functionBlock, null, CultureInfo.InvariantCulture);

                    int paramNumber;
                    // The parameter count is read through its string form; NumberStyles.None
                    // rejects any sign, and a failed parse makes the loop run zero times.
                    if (!int.TryParse(parametersList.GetType().InvokeMember("Count", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.DeclaredOnly, null, parametersList, null, CultureInfo.InvariantCulture).ToString(), NumberStyles.None, CultureInfo.InvariantCulture, out paramNumber))
                    { 
                        paramNumber = 0;
                    }

                    // result becomes 1 at the first matching parameter, which ends the loop, so
                    // only the first PRIO_CMD entry is read even if more exist.
                    for (int result = 0, i = 0; i < paramNumber && result < 1; i++)
                    {
                        object parameter = parametersList.GetType().InvokeMember("get_Item", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod | BindingFlags.DeclaredOnly, null, parametersList, new object[] { i }, CultureInfo.InvariantCulture);

                        if (string.Equals(parameter.GetType().InvokeMember("OutInputType", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.DeclaredOnly, null, parameter, null, CultureInfo.InvariantCulture).ToString(), "Parameters") &&
                            string.Equals(parameter.GetType().InvokeMember("Name",BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.DeclaredOnly, null, parameter, null, CultureInfo.InvariantCulture).ToString(), Priority_Command))
                        { 
                            result = 1;

                            // The value is matched exactly; any other string, such as "true",
                            // leaves both buttons as they were, which right after construction
                            // means Reset.
                            switch (parameter.GetType().InvokeMember("InitialValue", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.DeclaredOnly, null, parameter, null, CultureInfo.InvariantCulture).ToString())
                            {
                                case "TRUE":
                                    this.rbSet.Checked = true;
                                    break;
                                case "FALSE":
                                    this.rbSet.Checked = false;
                                    this.rbReset.Checked = true;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
	        }
	        catch (MissingFieldException)
	        {
                // Missing-member errors from InvokeMember, such as an absent ParametersList
                // property, propagate unchanged to the caller, as in GetDataDialog.
                throw;
	        }
	        catch (MissingMethodException)
	        {
                throw;
            }
        }

        public override object GetDataDialog()
        {
            // Without an attached block nothing is written and the base result is returned as is.
            if (this.functionBlock != null)
            {
                try
                {
                    object parametersList = this.functionBlock.GetType().InvokeMember("ParametersList", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.DeclaredOnly, null, this.functionBlock, null, CultureInfo.InvariantCulture);

                    int paramNumber;
                    if (!int.TryParse(parametersList.GetType().InvokeMember("Count", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.DeclaredOnly, null, parametersList, null, CultureInfo.InvariantCulture).ToString(), NumberStyles.None, CultureInfo.InvariantCulture, out paramNumber))
                    {
                        paramNumber = 0;
                    }

                    // Same first-match rule as in SetDataDialog: only the first PRIO_CMD entry in
                    // the Parameters group is updated.
                    for (int result = 0, i = 0; i < paramNumber && result < 1; i++)
                    {
                        object parameter = parametersList.GetType().InvokeMember("get_Item", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod | BindingFlags.DeclaredOnly, null, parametersList, new object[] { i }, CultureInfo.InvariantCulture);

                        if (string.Equals(parameter.GetType().InvokeMember("OutInputType", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.DeclaredOnly, null, parameter, null, CultureInfo.InvariantCulture).ToString(), "Parameters") &&
                            string.Equals(parameter.GetType().InvokeMember("Name", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.DeclaredOnly, null, parameter, null, CultureInfo.InvariantCulture).ToString(), Priority_Command))
                        {
                            string sInitialValue = string.Empty;
                            
                            result = 1;
                            // Set gives "TRUE"; anything else, including Reset, gives "FALSE", so
                            // the stored value is always one of the two strings SetDataDialog
                            // recognises.
                            if (this.rbSet.Checked)
                            {
                                sInitialValue = "TRUE";
                            }
                            else
                            {
                                sInitialValue = "FALSE";   
                            }

                            // Written through the public InitialValue setter declared on the
                            // parameter's own type.
                            parameter.GetType().InvokeMember("InitialValue", BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty | BindingFlags.DeclaredOnly, null, parameter, new object[] { sInitialValue }, CultureInfo.InvariantCulture);
                        }
                    }
                }
                catch (MissingFieldException)
                {
                    throw;
                }
                catch (MissingMethodException)
                {
                    throw;
                }
            }

            // The base result is built after the parameter has been updated.
            return base.GetDataDialog();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose; the base class then
            // disposes the rest.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Forms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FunctionBlockRsmemoryDialog));
            this.tab = new TabControl();
            this.tabParameters = new TabPage();
            this.grbPriority = new GroupBox();
            this.rbReset = new RadioButton();
            this.rbSet = new RadioButton();
            this.tab.SuspendLayout();
            this.tabParameters.SuspendLayout();
            this.grbPriority.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabComment
            // 
            resources.ApplyResources(this.tabComment, "tabComment");
            // 
            // tab
            // 
            this.tab.Controls.Add(this.tabParameters);
            this.tab.Controls.Add(this.tabComment);
            resources.ApplyResources(this.tab, "tab");
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            // 
            // tab.Controls
            // 
            this.tab.Controls.SetChildIndex(this.tabComment, 0);
            this.tab.Controls.SetChildIndex(this.tabParameters, 0);
            // 
            // tabParameters
            // 
            this.tabParameters.Controls.Add(this.grbPriority);
            resources.ApplyResources(this.tabParameters, "tabParameters");
            this.tabParameters.Name = "tabParameters";
            this.tabParameters.UseVisualStyleBackColor = true;
            // 
            // grbPriority
            // 
            this.grbPriority.Controls.Add(this.rbReset);
            this.grbPriority.Controls.Add(this.rbSet);
            resources.ApplyResources(this.grbPriority, "grbPriority");
            this.grbPriority.Name = "grbPriority";
            this.grbPriority.TabStop = false;
            // 
            // rbReset
            // 
            resources.ApplyResources(this.rbReset, "rbReset");
            this.rbReset.Checked = true;
            this.rbReset.Name = "rbReset";
            this.rbReset.TabStop = true;
            this.rbReset.UseVisualStyleBackColor = true;
            // 
            // rbSet
            // 
            resources.ApplyResources(this.rbSet, "rbSet");
            this.rbSet.Name = "rbSet";
            this.rbSet.TabStop = true;
            this.rbSet.UseVisualStyleBackColor = true;
            // 
            // FunctionBlockRsmemoryDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tab);
            this.Name = "FunctionBlockRsmemoryDialog";
            this.tab.ResumeLayout(false);
            this.tab.PerformLayout();
            this.tabParameters.ResumeLayout(false);
            this.grbPriority.ResumeLayout(false);
            this.grbPriority.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private TabControl tab;
        private TabPage tabParameters;
        private GroupBox grbPriority;
        /// <summary>
        /// Checked by default in InitializeComponent, so a block without a recognised PRIO_CMD
        /// value shows Reset.
        /// </summary>
        private RadioButton rbReset;
        /// <summary>
        /// Shares its group box with rbReset; GetDataDialog reads only this button's state to
        /// choose the stored value.
        /// </summary>
        private RadioButton rbSet;
    }
}
