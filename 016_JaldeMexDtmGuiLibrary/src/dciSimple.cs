/*
 * Shows a status icon in a PictureBox and its tooltip for a control bound to parameters, and acts
 * as the sink for their status reports. It holds three layers of state: a control-level error and
 * state, per-sub-control errors and states in dictionaries, and per-parameter value states.
 * SelectIcon resolves them in a fixed order: any error first, then the control state, and only
 * when that is CS_OK the parameter value state. Each resolved result is cached in a last* field
 * until a setter clears it. The tooltip text is prepared in toolTipText2Show and only applied to
 * the ToolTip on mouse movement.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace JaldeMex.DtmGuiLibrary
{
   public partial class dciSimple : PictureBox, IDtmControlIconStatus
   {
      DtmFormControl parentFormControl = null;
      ErrorItem dcErrorItem = null;
      /// <summary>
      /// Holds entries only for sub-controls that reported an error. It is set back to null when it
      /// becomes empty.
      /// </summary>
      Dictionary<IDtmSubControl, ErrorItem> dscErrorItem = null;
      /// <summary>
      /// A null value means not yet resolved. Every sub-control state change clears it.
      /// </summary>
      ErrorItem lastDscErrorItem = null;
      ControlState dcControlState;
      /// <summary>
      /// Holds entries only for non-OK states. It is set back to null when it becomes empty.
      /// </summary>
      Dictionary<IDtmSubControl, ControlState> dscControlState = null;
      /// <summary>
      /// CS_OK doubles as the "not yet computed" marker. This works because the dictionary never
      /// stores CS_OK, so any computed value is non-OK.
      /// </summary>
      ControlState lastDscControlState;
      /// <summary>
      /// Value state last reported for each parameter; entries are replaced but never removed.
      /// </summary>
      Dictionary<ParameterData, ValueState> pdValueState = null;
      ValueState lastPdValueState = ValueState.PV_UNDEFINED;
      /// <summary>
      /// A null value marks the value-state cache as stale. GetResultingValueState sets it together
      /// with lastPdValueState.
      /// </summary>
      ParameterData lastPd = null;
      ParameterDataState parameterDataState;
      ToolTipState toolTipState;
      ParameterData[] parameterData = null;
      ToolTip toolTip;
      string toolTipTextDisplayed;
      /// <summary>
      /// Text prepared by SelectIcon. It differs from toolTipTextDisplayed until the next mouse
      /// move applies it.
      /// </summary>
      string toolTipText2Show;

      IDcError iError = null;

      public dciSimple()
      {
         InitializeComponent();
         toolTip = new ToolTip();
         // AutomaticDelay is set first because setting it also resets the other delays; the two
         // lines after it then override those with 60 s of display and a 500 ms initial delay.
         toolTip.AutomaticDelay = 1;
         toolTip.AutoPopDelay = 60000;
         toolTip.InitialDelay = 500;
      }

      /// <summary>
      /// A control-level error always wins. Otherwise the first error the sub-control dictionary
      /// enumerates is used and cached.
      /// </summary>
      private ErrorItem GetResultingErrorItem()
      {
         if (dcErrorItem != null)
            return dcErrorItem;

         if (dscErrorItem == null)
            return null;

         if (lastDscErrorItem == null)
         {
            ErrorItem[] tmp = new ErrorItem[dscErrorItem.Count];
            dscErrorItem.Values.CopyTo(tmp, 0);
            lastDscErrorItem = tmp[0];
         }

         return lastDscErrorItem;
      }

      /// <summary>
      /// A non-OK control-level state wins. Otherwise the highest sub-control state by enum value
      /// is used, for example the greater of CS_PARAMETER_ID_IS_UNDEFINED and
      /// CS_DATATYPE_DO_NOT_FIT.
      /// </summary>
      private ControlState GetResultingControlState()
      {
         if (dcControlState != ControlState.CS_OK)
            return dcControlState;

         if (dscControlState == null)
            return ControlState.CS_OK;

         if (lastDscControlState == ControlState.CS_OK)
         {
            ControlState[] tmp = new ControlState[dscControlState.Count];
            dscControlState.Values.CopyTo(tmp, 0);
            lastDscControlState = tmp[0];
            for (int i = 1; i < dscControlState.Count; ++i)
               if (tmp[i] > lastDscControlState)
                  lastDscControlState = tmp[i];
         }
         return lastDscControlState;
      }

      /// <summary>
      /// Recomputes the icon, the tooltip text and the external error text from all current state.
      /// Every setter in this class calls it after changing state, except the ErrorItem setter.
      /// </summary>
      private void SelectIcon()
      {
         ErrorItem e = GetResultingErrorItem();

         // The external error sink is cleared with an empty string when there is no error, so it
         // tracks the resolved error.
         if (iError != null)
         {
            if (e == null)
               iError.SetError(String.Empty);
            else
               iError.SetError(e.Message);
         }

         if (e == null)
         {
            switch (GetResultingControlState())
            {
               case ControlState.CS_OK:
                  BackgroundImage = SelectParameterDataIcon();
                  break;
               case ControlState.CS_PARAMETER_ID_IS_NOT_SET:
                  BackgroundImage = Properties.Resources.Value_state_None.ToBitmap();
                  toolTipText2Show = Localized.The_parameterID_is_not_set;
                  break;
               case ControlState.CS_PARAMETER_ID_IS_UNDEFINED:
                  BackgroundImage = Properties.Resources.UndefinedId; ;
                  toolTipText2Show = Localized.The_parameterID_for_this_control_is_undefined;
                  break;
               case ControlState.CS_DATATYPE_DO_NOT_FIT:
                  BackgroundImage = Properties.Resources.invalide_value.ToBitmap(); ;
                  toolTipText2Show = Localized.The_value_does_not_fit_to_the_datatype;
                  break;
               default:
                  BackgroundImage = Properties.Resources.Error;
                  toolTipText2Show = Localized.Internal_resource_error;
                  break;
            }
         }
         else
         {
            // Any resolved error uses this icon and shows its message, whatever the control state
            // is.
            BackgroundImage = Properties.Resources.Invalid_value_DTM.ToBitmap();
            toolTipText2Show = e.Message;
         }
      }

      private Image SelectParameterDataIcon()
      {
         return SelectParameterDataValueIcon();
      }

      /// <summary>
      /// Picks the icon from the resolved value state. The value-state lookup also sets lastPd,
      /// which the cases below read.
      /// </summary>
      private Image SelectParameterDataValueIcon()
      {
         Image bitmap = null;

         switch (GetResultingValueState())
         {
            case ValueState.PV_UNDEFINED:
               bitmap = Properties.Resources.Error3;
               toolTipText2Show = null;
               break;

            // If lastPd reports no user change, bitmap stays null and no icon is shown.
            case ValueState.PV_VALUE_CHANGED:
               if (lastPd.IsValueChanged())
                  bitmap = Properties.Resources.value_is_changed_by_user.ToBitmap();
               toolTipText2Show = null;
               break;

            case ValueState.PV_VALUE_OR_SYNTAX_ERROR:
               bitmap = Properties.Resources.Error1;
               toolTipText2Show = Localized.Error_Should_be_handled_by_the_control_state;
               break;

            case ValueState.PV_VALUE_OUT_OF_RANGE:
               // Both branches show the parameter's own tooltip text. Only the icon depends on
               // whether a min/max or custom tooltip is defined.
               switch (lastPd.ToolTipInfo.StateToolTip)
               {
                  case ToolTipState.TT_MIN:
                  case ToolTipState.TT_MIN_MAX:
                  case ToolTipState.TT_MIN_MAX_TEXT:
                  case ToolTipState.TT_TEXT_CUSTOM:
                     bitmap = Properties.Resources.value_is_changed_by_user_out_of_range.ToBitmap();              
                     toolTipText2Show = lastPd.ToolTipInfo.Text;
                     break;

                  default:
                     bitmap = Properties.Resources.invalide_value.ToBitmap();
                     toolTipText2Show = lastPd.ToolTipInfo.Text;
                     break;
               }
               break;

            default:
               bitmap = Properties.Resources.Error2;
               toolTipText2Show = Localized.Internal_resource_error;
               break;
         }
         return bitmap;
      }

      /// <summary>
      /// Resets the control-level error and state. It then seeds the value state right away only
      /// for a single parameter; with several parameters the states arrive through SetValueState
      /// calls.
      /// </summary>
      public void ConnectParameterData(DtmFormControl parentFormControl, ParameterData[] parameterData, IDcError iError)
      {
         this.parentFormControl = parentFormControl;
         this.parameterData = parameterData;
         this.iError = iError;

         if (parameterData != null)
         {
            // Each iteration overwrites the two fields, so the last parameter in the array
            // determines them.
            foreach (ParameterData pd in parameterData)
            {
               parameterDataState = pd.ParameterDataState;
               toolTipState = pd.ToolTipState;
            }

            dcErrorItem = null;
            dcControlState = ControlState.CS_OK;
            if (parameterData.Length == 1)
            {
               SetValueState(parameterData[0], parameterData[0].ValueState);
            }
         }
         else
         {
            // Because an error item is passed, SelectIcon shows the error icon with this message.
            SetControlState(ControlState.CS_PARAMETER_ID_IS_NOT_SET, new ErrorItem(Localized.No_parameter_data_is_associated_with_the_control));
         }
      }


      public bool HasNoError
      {
         get
         {
            return GetResultingErrorItem() == null;
         }
      }

      public bool HasError
      {
         get
         {
            return !(GetResultingErrorItem() == null);
         }
      }


      /// <summary>
      /// Control-level state and error are replaced together. A null error clears the control-level
      /// error.
      /// </summary>
      public void SetControlState(ControlState controlState, ErrorItem errorItem)
      {
         dcControlState = controlState;
         dcErrorItem = errorItem;
         SelectIcon();
      }

      /// <summary>
      /// Stores or removes this sub-control's state and error independently. Each change clears the
      /// matching cache so the next lookup recomputes it.
      /// </summary>
      public void SetControlState(IDtmSubControl dsc, ControlState controlState, ErrorItem errorItem)
      {
         // An OK state removes the entry instead of storing CS_OK, which keeps the CS_OK cache
         // marker unambiguous.
         if (controlState == ControlState.CS_OK)
         {
            lastDscControlState = ControlState.CS_OK;
            if (dscControlState != null)
            {
               dscControlState.Remove(dsc);
               if (dscControlState.Count == 0)
                  dscControlState = null;
            }
         }
         else
         {
            lastDscControlState = ControlState.CS_OK;
            if (dscControlState == null)
            {
               dscControlState = new Dictionary<IDtmSubControl, ControlState>();
               dscControlState.Add(dsc, controlState);
            }
            else if (dscControlState.ContainsKey(dsc))
               dscControlState[dsc] = controlState;
            else
               dscControlState.Add(dsc, controlState);
         }

         // A null error removes this sub-control's error, so errors from other sub-controls can
         // become the resolved one.
         if (errorItem == null)
         {
            lastDscErrorItem = null;
            if (dscErrorItem != null)
            {
               dscErrorItem.Remove(dsc);
               if (dscErrorItem.Count == 0)
                  dscErrorItem = null;
            }
         }
         else
         {
            lastDscErrorItem = null;
            if (dscErrorItem == null)
            {
               dscErrorItem = new Dictionary<IDtmSubControl, ErrorItem>();
               dscErrorItem.Add(dsc, errorItem);
            }
            else if (dscErrorItem.ContainsKey(dsc))
               dscErrorItem[dsc] = errorItem;
            else
               dscErrorItem.Add(dsc, errorItem);
         }

         SelectIcon();
      }

      /// <summary>
      /// Records or replaces the state for pd and invalidates the cached result before redrawing.
      /// </summary>
      public void SetValueState(ParameterData pd, ValueState valueState)
      {
         lastPdValueState = ValueState.PV_UNDEFINED;
         lastPd = null;
         if (pdValueState == null)
         {
            pdValueState = new Dictionary<ParameterData, ValueState>();
            pdValueState.Add(pd, valueState);
         }
         else if (pdValueState.ContainsKey(pd))
            pdValueState[pd] = valueState;
         else
            pdValueState.Add(pd, valueState);

         SelectIcon();
      }

      public ErrorItem ErrorItem 
      {
         get
         {
            return GetResultingErrorItem();
         }
         set
         {
            // Replaces only the control-level error and does not redraw the icon; the change shows
            // at the next SelectIcon call.
            dcErrorItem = value;
         }
      }

      public ControlState ControlState
      {
         get
         {
            return GetResultingControlState();
         }
         set
         {
            // Sets the state and clears the control-level error in one step.
            SetControlState(value, null);
         }
      }

      public ValueState ValueState
      {
         get
         {
            return GetResultingValueState();
         }
      }

      /// <summary>
      /// Recomputes only when lastPd is null. It picks the highest state by enum value across all
      /// parameters, using a parameter's StatesOverride in place of its reported state where one is
      /// set.
      /// </summary>
      private ValueState GetResultingValueState()
      {
         if (lastPd == null)
         {
            if (pdValueState == null)
               lastPdValueState = ValueState.PV_UNDEFINED;
            else
            {
               ValueState[] tmpValueState = new ValueState[pdValueState.Count];
               pdValueState.Values.CopyTo(tmpValueState, 0);
               ParameterData[] tmpPD = new ParameterData[pdValueState.Count];
               pdValueState.Keys.CopyTo(tmpPD, 0);
               lastPdValueState = tmpValueState[0];
               lastPd = tmpPD[0];
               // The first entry seeds the maximum, with its override applied.
               if (tmpPD[0].StatesOverride != null)
                  lastPdValueState = tmpPD[0].StatesOverride.ValueStateOverride;

               ParameterData valueChangedPD = null;
               for (int j = 1; j < pdValueState.Count; ++j)
               {
                  // Remembers the first entry after index 0 whose reported state is
                  // PV_VALUE_CHANGED and that really has a user change. The override is not
                  // considered for this.
                  if (valueChangedPD == null && tmpValueState[j] == ValueState.PV_VALUE_CHANGED && tmpPD[j].IsValueChanged())
                     valueChangedPD = tmpPD[j];

                  ValueState tmp = tmpValueState[j];
                  if (tmpPD[j].StatesOverride != null)
                     tmp = tmpPD[j].StatesOverride.ValueStateOverride;

                  // Strictly greater, so with equal states the earlier parameter stays as lastPd.
                  if (tmp > lastPdValueState)
                  {
                     lastPdValueState = tmp;
                     lastPd = tmpPD[j];
                  }
               }

               // When the result is PV_VALUE_CHANGED, a parameter that really was changed becomes
               // lastPd, so the icon test in SelectParameterDataValueIcon sees a real change.
               if (lastPdValueState == ValueState.PV_VALUE_CHANGED && valueChangedPD != null)
                   lastPd = valueChangedPD;
            }
         }

         return lastPdValueState;
      }

      /// <summary>
      /// Both setters redraw the icon. ConnectParameterData writes the fields directly without
      /// redrawing.
      /// </summary>
      public ParameterDataState ParameterDataState
      {
         get
         {
           return parameterDataState;
         }
         set
         {
            parameterDataState = value;
            SelectIcon();
         }
      }

      public ToolTipState ToolTipState
      {
         get
         {
            return toolTipState;
         }
         set
         {
            toolTipState = value;
            SelectIcon();
         }
      }

      // Start - "interne" Events
      private void mnuReset_Click(object sender, EventArgs e)
      {
         // Writes each parameter's last value string back as its control string and reports the
         // resulting state, so the icon follows the restored values.
         if (parameterData != null)
         {
            foreach (ParameterData pd in parameterData)
            {
               string text = pd.GetLastValueString();
               pd.SetControlString(text);
               SetValueState(pd, pd.ValueState);
            }
         }
      }

      private void mnuInfo_Click(object sender, EventArgs e)
      {
         // Called for its side effect of setting lastPd to the parameter that decides the current
         // icon.
         GetResultingValueState();
         ParameterData pd = lastPd;
         // Falls back to the first bound parameter when no value state has been reported yet.
         if (pd == null && parameterData != null && parameterData.Length > 0)
            pd = parameterData[0];

         if (pd != null && parentFormControl != null)
         {
            InfoContextDialog dlg = new InfoContextDialog(pd);
            // Shows the info dialog only when the parent form allows private dialogs. Otherwise
            // its text goes to the form's error manager at INFO level.
            if (parentFormControl.PrivateDialogsAllowed)
               dlg.ShowDialog();
            else
            {
               ErrorItem e2 = new ErrorItem(dlg.GetInfo());
               e2.ErrorLevel = ErrorItem.Level.INFO;
               parentFormControl.ErrorManager.OutputError(e2);
            }
         }
      }

      private void dci_MouseClick(object sender, MouseEventArgs e)
      {
      }

      protected override void OnMouseMove(MouseEventArgs e)
      {
         base.OnMouseMove(e);
         // Strings compare by value, so the ToolTip is only reset when the prepared text changed
         // since it was last applied.
         if (toolTipText2Show != toolTipTextDisplayed)
         {
            toolTipTextDisplayed = toolTipText2Show;
            toolTip.SetToolTip(this, toolTipTextDisplayed);
         }
      }

      protected override void OnMouseLeave(EventArgs e)
      {
         base.OnMouseLeave(e);
         // Clearing the displayed text forces the next mouse move to apply the current text again.
         toolTipTextDisplayed = null;
         toolTip.SetToolTip(this, toolTipTextDisplayed);
      }
   }
}
