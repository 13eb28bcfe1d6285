/*
 * Binds a parameter of complex datatype to a vertical column of child controls, one per element.
 * ConnectParameterData accepts a BOOL array, or a struct whose members are each a BOOL or an enum.
 * It fetches one sub-parameter per element into iSubParameterDatas, and MakeControls then creates,
 * stacks and connects a child for each. UpdateValue and UpdateLanguage pass on to the children
 * kept in checkBoxes, and Reset removes and disposes them. ConnectParameterData never clears old
 * children, so Reset must run before a second connect, or the new controls are added next to the
 * old ones.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

namespace JaldeMex.DtmGuiLibrary
{
    /// <summary>
    /// A group of checkboxes which are bound to a boolean array or a struct only containing booleans.
    /// </summary>
    public class dscCheckBoxGroup : UserControl, IDtmSubControl
    {
        /// <summary>
        /// The whole bound parameter, which UpdateLanguage uses to compute Enabled; it stays set
        /// even when connecting fails.
        /// </summary>
        IParameterData iParameterData;
        /// <summary>
        /// One parameter per element, at the same index as the matching child in checkBoxes.
        /// </summary>
        IParameterData[] iSubParameterDatas;
        /// <summary>
        /// Holds either dscCheckBox or dscLabelComboBox children; it is null before MakeControls
        /// runs and after Reset.
        /// </summary>
        IDtmSubControl[] checkBoxes;
        
        
        /// <summary>
        /// The id
        /// </summary>
        private string dscId;

        /// <summary>
        /// Passed to each dscCheckBox that MakeControls creates, so Dispose reaches those;
        /// dscLabelComboBox children are created without it.
        /// </summary>
        IContainer components;
        /// <summary>
        /// Gets or sets the param id.
        /// </summary>
        /// <value>The param id.</value>
        [Category("DtmSubControl"), Description("DtmSubControl ID"), Browsable(true)]
        public virtual string DscId
        {
            get
            {
                return this.dscId;
            }
            set
            {
                this.dscId = value;
            }
        }

        #region Konstruktoren
        /// <summary>
        /// Creates the container after InitializeComponent, because that method does not create one
        /// and MakeControls needs it.
        /// </summary>
        public dscCheckBoxGroup()
        {
            this.InitializeComponent();
            this.components = new System.ComponentModel.Container();
            // Lets a long list of elements scroll inside the control's fixed size.
            this.AutoScroll = true;
        }

        #endregion
        #region additional functions
        /// <summary>
        /// Precondition: iSubParameterDatas is already filled by ConnectParameterData; all controls
        /// are created first and connected afterwards.
        /// </summary>
        private ErrorItem MakeControls(IParameterData iParameterData, IDtmControlIconStatus iDtmIconStatus, DtmControlEventHandler dscEvents)
        {
            ErrorItem error = null;
            IDtmSubControl[] boxes = new IDtmSubControl[this.iSubParameterDatas.Length];
            for (int i = 0; i < this.iSubParameterDatas.Length; i++)
            {
                Control tempControl;
                String name;
                IParameterData dp = this.iSubParameterDatas[i];
                bool alwaysRW;
                // An element whose simplified datatype is "Enum" gets a label plus combo box, and
                // every other element gets a checkbox.
                if (dp.GetDatatypeSimplified(out alwaysRW) == "Enum")
                {
                    name = "dscLabelComboBox";
                    tempControl = new dscLabelComboBox();
                }
                else
                {
                    name = "dscCheckBox";
                    tempControl = new dscCheckBox(this.components);
                }

                boxes[i] = (IDtmSubControl)tempControl;

                // The first child is placed 3 pixels from the top.
                int tempPosition = 3;

                if (i > 0)
                {
                    Control previousControl = (Control)boxes[i - 1];
                    // Each child sits directly below the previous one; for example, a first child
                    // 17 pixels high at y = 3 puts the second at y = 20.
                    tempPosition = previousControl.Location.Y + previousControl.Height;
                }

                tempControl.Location = new System.Drawing.Point(3, tempPosition);

                // The index counts across both kinds, so names such as dscCheckBox0 and
                // dscLabelComboBox1 stay unique.
                tempControl.Name = name + i.ToString();

                tempControl.AutoSize = true;

                // Tab order follows element order.
                tempControl.TabIndex = i;

                tempControl.Text = tempControl.Name;

                // Children go straight into this.Controls, which is where RemoveCheckBoxes later
                // looks for them.
                this.Controls.Add(tempControl);
            }
            if (error == null)
            {
                for (int i = 0; i < this.iSubParameterDatas.Length; i++)
                {
                    IDtmSubControl sub = boxes[i];
                    // Connecting stops at the first child that reports an error, and the children
                    // after it stay created but unconnected.
                    error += sub.ConnectParameterData(this.iSubParameterDatas[i], iDtmIconStatus, dscEvents);
                    if (error != null)
                        break;
                }
            }
            // Stored even after an error, so later updates and Reset still reach every created
            // child.
            this.checkBoxes = boxes;
            return error;

        }
        #endregion
        #region IDtmSubControls Members
        #region Member WouldBlock
        /// <summary>
        /// Updates the control with the correct values.
        /// </summary>
        /// <returns>
        /// Success message.
        /// </returns>
        public bool UpdateValue()
        {
            // Before a connect or after Reset, nothing is updated.
            if (this.checkBoxes != null)
            {
                foreach (IDtmSubControl dsc in this.checkBoxes)
                {
                    dsc.UpdateValue();
                }
            }
            // The result is false whatever the children return.
            return false;
        }
        #endregion
        #region Member UpdateLanguage
        /// <summary>
        /// Updates the language.
        /// </summary>
        public void UpdateLanguage()
        {
            // Enabled is computed from the whole parameter before each child refreshes its own
            // strings.
            this.Enabled = dc.CalculateEnableForAccess(this.iParameterData);
            if (this.checkBoxes != null)
            {
                foreach (IDtmSubControl dsc in this.checkBoxes)
                {
                    dsc.UpdateLanguage();
                }
            }
        }
        #endregion
        #region Member DisableIfNecessary
        /// <summary>
        /// Disables if necessary.
        /// </summary>
        /// <returns>Success message.</returns>
        public bool DisableIfNecessary()
        {
            // Disables nothing and always reports false.
            return false;

        }
        #endregion
        #region Member ConnectParameterData
        /// <summary>
        /// Connects the parameter data.
        /// </summary>
        /// <param name="iParameterData">The i parameter data.</param>
        /// <param name="iDtmIconStatus">The i DTM icon status.</param>
        /// <param name="dscEvents">The DSC events.</param>
        /// <returns>Success message</returns>
        public ErrorItem ConnectParameterData(IParameterData iParameterData, IDtmControlIconStatus iDtmIconStatus, DtmControlEventHandler dscEvents)
        {
            ErrorItem error = null;
            // A null parameter is stored and null is returned without creating any children.
            this.iParameterData = iParameterData;
            if (this.iParameterData != null)
            {
                IComplexDatatype complexDatatype = iParameterData.GetDatatypeInterface();
                if (complexDatatype != null)
                {
                    DatatypeDescriptor data;
                    // An error from this call skips all the type checks and is returned unchanged.
                    error = complexDatatype.GetParameterComplexDatatype(iParameterData.ParameterHandle, out data);
                    if (error == null)
                    {
                        if (data is DatatypeDescriptorArray)
                        {
                            DatatypeDescriptorArray arr = (DatatypeDescriptorArray)data;
                            // Only BOOL element types are accepted; each element is fetched by its
                            // index.
                            if (arr.datatypeID == "BOOL")
                            {
                                this.iSubParameterDatas = new IParameterData[arr.Length];
                                for (int i = 0; i < arr.Length; i++)
                                {
                                    // On the first failing element the loop stops, the remaining
                                    // slots stay null, and no controls are made.
                                    error = iParameterData.GetArrayParameterData(i, out this.iSubParameterDatas[i]);
                                    if (error != null)
                                        break;
                                }

                                if (error == null)
                                {
                                    error = this.MakeControls(iParameterData, iDtmIconStatus, dscEvents);
                                }
                            }
                            else
                            {
                                error = new ErrorItem(Localized.Only_boolean_arrays_are_supported);
                            }

                        }
                        else if (data is DatatypeDescriptorStruct)
                        {
                            DatatypeDescriptorStruct str = (DatatypeDescriptorStruct)data;
                            foreach (DatatypeDescriptor ddesc in str.varDeclaration)
                            {
                                // Struct members that are simple BOOL or enum pass, and the first
                                // member of any other kind aborts with an error.
                                if ((ddesc is DatatypeDescriptorSimple && ddesc.datatypeID == "BOOL") == false)
                                {
                                    if ((ddesc is DatatypeDescriptorEnum) == false)
                                    {
                                        error = new ErrorItem(Localized.Not_all_elements_of_the_struct_are_boolean);
                                        break;
                                    }
                                }

                            }
                            if (error == null)
                            {
                                this.iSubParameterDatas = new IParameterData[str.varDeclaration.Length];
                                for (int i = 0; i < str.varDeclaration.Length; i++)
                                {
                                    // Members are fetched by name from varName, using the same
                                    // index as varDeclaration.
                                    error = iParameterData.GetSubParameterData(str.varName[i], out this.iSubParameterDatas[i]);
                                    if (error != null)
                                        break;
                                }

                                if (error == null)
                                {
                                    error = MakeControls(iParameterData, iDtmIconStatus, dscEvents);
                                }
                            }
                        }
                        else
                        {
                            // Any other datatype is rejected with its simple type name in the
                            // message.
                            error = new ErrorItem(Localized.Datatype + " " + data.SimpleTypeName + " " + Localized.does_not_fit);
                        }
                    }
                }
                else
                {
                    error = new ErrorItem(Localized.IComplexDatatype_is_not_supported);
                }
            }
            return error;
        }
        #endregion
        #region Member Reset
        /// <summary>
        /// Sets the control back to its initial state.
        /// </summary>
        public void Reset()
        {
            // Children are disposed first, then both arrays are cleared so UpdateValue and
            // UpdateLanguage become no-ops.
            this.RemoveCheckBoxes();
            this.iSubParameterDatas = null;
            this.checkBoxes = null;
        }
        #endregion
        private void RemoveCheckBoxes()
        {
            // Matches are collected first, because removing from Controls while enumerating it
            // would change the collection mid-loop.
            List<Control> controls = new List<Control>();
            foreach (Control c in this.Controls)
            {
                // Only CheckBox and dscLabelComboBox children are removed; any other child control
                // stays.
                if (c is CheckBox || c is dscLabelComboBox)
                    controls.Add(c);
            }
            foreach (Control c in controls)
            {
                this.Controls.Remove(c);
                // Each removed child is disposed, because removing it from Controls alone does not
                // free it.
                c.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes the dscCheckBox children registered with it.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(dscCheckBoxGroup));
            this.SuspendLayout();
            // 
            // dscCheckBoxGroup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "dscCheckBoxGroup";
            this.ResumeLayout(false);
        }

        #endregion

    }

}
