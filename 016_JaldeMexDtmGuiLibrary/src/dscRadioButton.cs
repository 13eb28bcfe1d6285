/*
 * Shows one radio button per label of an enum-typed parameter and keeps the checked button in step
 * with the parameter value. UpdateLanguage reads the enum datatype and builds or relabels the
 * buttons. UpdateValue maps the parameter's control string to a label and checks that button. When
 * the user checks a button, its label is mapped back to an enum value, checked, written, reported
 * to the icon status and raised as an UPDATEVALUE event. ConnectParameterData must run
 * UpdateLanguage before UpdateValue, because UpdateValue reads enumDatatype, which UpdateLanguage
 * sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace JaldeMex.DtmGuiLibrary
{
   public partial class dscRadioButton : System.Windows.Forms.FlowLayoutPanel, IDtmSubControl
   {
      private System.ComponentModel.IContainer components;

      // private properties
      private IParameterData _iParameterData;
      private String dscId = null;
      private IDtmControlIconStatus iDtmIconStatus;
      private IComplexDatatype icd;
      /// <summary>
      /// Set by UpdateLanguage. enumValues and enumValueLabels are used as parallel arrays with
      /// matching indices.
      /// </summary>
      private DatatypeDescriptorEnum enumDatatype;

      /// <summary>
      /// Null until UpdateLanguage builds the buttons. Reset sets it back to null.
      /// </summary>
      protected RadioButton[] radioButtons = null;
      /// <summary>
      /// Label of the button last checked, either by the user or through SelectRadioButton.
      /// </summary>
      string selectedText = null;

      event DtmControlEventHandler OnControlEvent;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      // private properties
      /// <summary>
      /// DTM GUI library for parameter communication of a control
      /// </summary>
      private IParameterData iParameterData
      {
         set { _iParameterData = value; }
         get { return _iParameterData; }
      }


      /// <summary>
      /// Identifier specific to each instance of control in the Host Form
      /// </summary>
      [System.ComponentModel.Category("DtmSubControl")]
      [System.ComponentModel.Description("DtmSubControl ID")]
      [System.ComponentModel.Browsable(true)]
      public virtual String DscId
      {
         set { dscId = value; }
         get { return dscId; }
      }


      public dscRadioButton()
      {
         InitializeComponent();
      }

      public dscRadioButton(System.ComponentModel.IContainer container)
      {
         ///
         /// Required for Windows.Forms Class Composition Designer support
         ///
         container.Add(this);

         InitializeComponent();
      }

      ///
      /// May be called immediately after dtmGuiLibrary has
      /// created the gui and initialiazed itself too .
      /// 
      /// 
      /// 
      /// event handler that implements all necessary actions activated by control events 
      public ErrorItem ConnectParameterData(IParameterData iParameterData, IDtmControlIconStatus iDtmIconStatus, DtmControlEventHandler eventList)
      {
         this.iParameterData = iParameterData;
         this.iDtmIconStatus = iDtmIconStatus;
         this.OnControlEvent = eventList;

         // Language first, so the datatype and buttons exist, or the parameter has been dropped,
         // before the value is applied.
         UpdateLanguage();
         UpdateValue();
         return null;
      }



      /// <summary>
      /// DSC shall be disabled if it can't be disabled because parameter has not VA_WRITE attribute
      /// </summary>
      public  bool DisableIfNecessary()
      {
         // Enables the control according to the parameter's access and reports whether it is disabled.
         this.Enabled = dc.CalculateEnableForAccess(iParameterData);
          return !this.Enabled;
      }
      /// <summary>
      /// If the datatype lookup fails or is not an enum, the parameter is dropped and
      /// CS_DATATYPE_NOT_SUPPORTED is reported, which leaves the control inert.
      /// </summary>
      public virtual void UpdateLanguage()
      {
         this.Enabled = dc.CalculateEnableForAccess(iParameterData);

         if (iParameterData != null)
         {
            icd = iParameterData.GetDatatypeInterface();
            DatatypeDescriptor dt;
            ErrorItem itemDT = icd.GetParameterComplexDatatype(iParameterData.ParameterHandle, out dt);
            if (itemDT == null)
            {
               enumDatatype = dt as DatatypeDescriptorEnum;
               if (enumDatatype != null)
               {
                  // Buttons are rebuilt only when the label count changed. With the same count
                  // they are relabelled in place and keep their checked state.
                  if (radioButtons != null && radioButtons.Length != enumDatatype.enumValueLabels.Length)
                  {
                     radioButtons = null;
                     RemoveRadioButtons();
                  }

                  if (radioButtons == null)
                  {
                     radioButtons = new RadioButton[enumDatatype.enumValueLabels.Length];
                     this.SuspendLayout();
                     for (int i = 0; i < enumDatatype.enumValueLabels.Length; ++i)
                     {
                        radioButtons[i] = new System.Windows.Forms.RadioButton();
                        radioButtons[i].AutoSize = true;
                        // The fixed location has no lasting effect, since the FlowLayoutPanel
                        // arranges its children in sequence.
                        radioButtons[i].Location = new System.Drawing.Point(3, 3);
                        radioButtons[i].Name = "radioButton" + i;
                        radioButtons[i].Size = new System.Drawing.Size(85, 17);
                        radioButtons[i].TabIndex = 0;
                        radioButtons[i].TabStop = true;
                        radioButtons[i].Text = enumDatatype.enumValueLabels[i];
                        radioButtons[i].UseVisualStyleBackColor = true;
                        // All buttons share one handler. Because they sit in one container,
                        // checking one unchecks the others, so the handler fires for both buttons.
                        radioButtons[i].CheckedChanged += new System.EventHandler(radioButton_CheckedChanged);
                        this.Controls.Add(radioButtons[i]);
                     }
                     this.ResumeLayout(false);
                     this.PerformLayout();
                  }
                  else
                  {
                     for (int i = 0; i < enumDatatype.enumValueLabels.Length; ++i)
                     {
                        radioButtons[i].Text = enumDatatype.enumValueLabels[i];
                        radioButtons[i].Update();
                     }
                  }
               }
               else
               {
                  // The simplified datatype name is added to the error text to show which type was
                  // found instead of an enum.
                  string simp;
                  bool isSimple;
                  icd.GetDatatypeSimplified(iParameterData.ParameterHandle, out simp, out isSimple);

                  itemDT = new ErrorItem(Localized.Datatype_is_not_enum + " (" + simp + ")");
               }
            }

           if (itemDT != null)
           {
              // With the parameter set to null, UpdateValue and the checked-changed handler skip
              // all parameter work.
              iParameterData = null;
              if (iDtmIconStatus != null)
                 iDtmIconStatus.SetControlState(this, ControlState.CS_DATATYPE_NOT_SUPPORTED, itemDT);
           }
         }

      }

      /// <summary>
      /// Collects the buttons first so the Controls collection is not changed while it is being
      /// enumerated.
      /// </summary>
      private void RemoveRadioButtons()
      {
         List<Control> remove = new List<Control>();
         foreach (Control c in this.Controls)
         {
            if (c is RadioButton)
               remove.Add(c);
         }

         foreach (Control c in remove)
         {
            this.Controls.Remove(c);
         }
      }


      /// <summary>
      /// Matches the control string against each enum value's ToString(). For example, with values
      /// {0,1,2}, labels {"Off","On","Auto"} and control string "1", the "On" button is checked. It
      /// returns true in every case.
      /// </summary>
      public virtual bool UpdateValue()
      {
        
         if (iParameterData != null )
         {
            string val = iParameterData.GetControlString();
            string label = null;
            for (int i = 0; i < enumDatatype.enumValues.Length; ++i)
               if (val.Equals(enumDatatype.enumValues[i].ToString()))
               {
                  label = enumDatatype.enumValueLabels[i];
                  break;
               }

            // Checking a button through SelectRadioButton fires the checked-changed handler, which
            // writes the same value back to the parameter.
            if (label != null)
                SelectRadioButton(label);
            else
            {
               // With no matching value, all buttons are cleared so that none shows a value the
               // parameter does not hold.
               if (iDtmIconStatus != null)
                  iDtmIconStatus.SetControlState(this, ControlState.CS_DATATYPE_DO_NOT_FIT, new ErrorItem(Localized.The_parameter_value_does_not_fit_to_the_radioButtons));

               for (int i = 0; i < radioButtons.Length; ++i)
                  radioButtons[i].Checked = false;
            }
         }
         return true;
      }

      /// <summary>
       /// removes this control from the host form and cleans up
       /// </summary>
       public void Reset()
      {
         // Removes the buttons and drops the parameter; a later UpdateLanguage builds new buttons.
         RemoveRadioButtons();
         radioButtons = null;
         iParameterData = null;
      }

      private void radioButton_CheckedChanged(object sender, EventArgs e)
      {
         RadioButton rb = (RadioButton)sender;
         // The handler also fires for the button being unchecked, and only the newly checked one
         // is handled.
         if (rb.Checked)
         {
            selectedText = rb.Text;
            if (iParameterData != null)
            {        
               ErrorItem et = null;
               string val = null;
               int i;
               // Reverse lookup from label to enum value. The first label that matches wins, and
               // val stays null if none does.
               for (i = 0; i < enumDatatype.enumValues.Length; ++i )
                  if (selectedText.Equals(enumDatatype.enumValueLabels[i].ToString()))
                  {
                     val = enumDatatype.enumValues[i].ToString();
                     break;
                  }

               if (val != null)
               {
                  bool isChangedForApply;
                  ValueState valueStateTemp;
                  // The value is checked before it is written. When the check fails, et holds its
                  // error and no state is reported here.
                  et = iParameterData.CheckUserInput(val, out isChangedForApply, out valueStateTemp);

                  if (et == null)
                  {
                     et = iParameterData.SetControlString(val);

                     if (et == null)
                        iDtmIconStatus.SetControlState(this, ControlState.CS_OK, null);
                     else
                        iDtmIconStatus.SetControlState(this, ControlState.CS_DATATYPE_NOT_SUPPORTED, et);
                  }
               }
               else
               {
                  et = new ErrorItem(Localized.MyDtmSubComboSelection_selection_failed);
                  iDtmIconStatus.SetControlState(this, ControlState.CS_DATATYPE_NOT_SUPPORTED, et);
               }

               // After any failure, the enabled state is recalculated from the parameter's access.
               if (et != null)
                  this.DisableIfNecessary();


              // Raised for every checked button while a parameter is connected. Value is null when
              // the label had no enum value.
              DtmEventArg dtmEventArgUpdateValue = new DtmEventArg(DtmEventArg.UPDATEVALUE);
              dtmEventArgUpdateValue.Value = val;
              OnControlEvent(this, dtmEventArgUpdateValue);
            }
         }
      }

      /// <summary>
      /// Checks the first button whose text equals the label.
      /// </summary>
      private void SelectRadioButton(String label)
      {
         for (int i = 0; i < radioButtons.Length; i++)
         {
            if (radioButtons[i].Text.Equals(label))
            {
               // Already checked buttons are left alone, so no second checked-changed event and
               // write-back occurs.
               if (!radioButtons[i].Checked)
               {
                  radioButtons[i].Checked = true;
                  radioButtons[i].Select();
               }
               break;
            }
         }
      }
   }
}
