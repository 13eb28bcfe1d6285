    /*
     * Displays the result of a three-thyristor test and supplies it for export. SetState shows the
     * test state and keeps it in a field. While the test is in progress or completed, it takes the
     * value of the "DIAG" parameter, turns it into bits and writes Pass or Fail into each list
     * row. GetExportData later reads those row texts and both labels back into a
     * DiagnosticsThyristorTest.
     */
    using System;
    using System.Windows.Forms;
    using System.Collections;
    using ATV71Diagnostics.Common;

namespace ATV71Diagnostics.HMI.TestControls
{
	/// <summary>
	/// Description résumée de Diagnostic.
	/// </summary>
    public partial class Diagnostic_Thyristor : ATV71Diagnostics.HMI.TestControls.DiagnosticsTestControl
	{
		/// <summary>
		/// Set on each non-null SetState call, even when no DIAG parameter is found.
		/// </summary>
		private DiagnosticTestState testState; 
        
		#region Constructors
		public Diagnostic_Thyristor(HMIPresenter hmiPresenter)
			:base(hmiPresenter)
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
		}
		#endregion
        
		#region DiagnosticTestControl Implementations
		public override DiagnosticsTestType GetTestType()
		{
			return DiagnosticsTestType.ThyristorsTest;
		}
        
		public override object GetExportData()
		{
			DiagnosticsThyristorTest exportData = new DiagnosticsThyristorTest();

			// The fixed indices 0 to 2 depend on the three rows added in InitializeComponent. With
			// fewer rows, these reads throw ArgumentOutOfRangeException.
			exportData.Thyristor1_description =		lstViewBits.Items[0].SubItems[0].Text;
			exportData.Thyristor1_result =			lstViewBits.Items[0].SubItems[1].Text;
			exportData.Thyristor2_description =		lstViewBits.Items[1].SubItems[0].Text;
			exportData.Thyristor2_result =			lstViewBits.Items[1].SubItems[1].Text;
			exportData.Thyristor3_description =		lstViewBits.Items[2].SubItems[0].Text;
			exportData.Thyristor3_result =			lstViewBits.Items[2].SubItems[1].Text;
			exportData.result =				lblTestStatus.Text;
			exportData.result_label =			lblResult.Text;

			return exportData;
		}
        
		public override void SetState(DiagnosticsInfo diagnosticsInfo)
		{
            if (diagnosticsInfo != null)
            {
                SetStateLabel(lblTestStatus, diagnosticsInfo.State);
                testState = diagnosticsInfo.State;
                if (diagnosticsInfo.State == DiagnosticTestState.InProgress || diagnosticsInfo.State == DiagnosticTestState.Completed)
                {
                    if (diagnosticsInfo.Parameters != null && diagnosticsInfo.Parameters.Count > 0)
                    {
                        foreach (ParameterInfo parameter in diagnosticsInfo.Parameters)
                        {
                            // Only the first DIAG parameter with a non-null value is applied,
                            // because the loop breaks after it.
                            if (String.Equals(parameter.LinkedParameterId, "DIAG") && parameter.Value != null)
                            {
                                BitArray resultBits = GetBits(parameter.Value);
                                AssignResultBits(resultBits);
                                break;

                            }
                        }
                    }
                }
                // Any state other than ConditionsNotMet hides the warning again.
                this.lblThyristorTestCannotLaunchedWarning.Visible = diagnosticsInfo.State == DiagnosticTestState.ConditionsNotMet;
            }
            // Runs even when diagnosticsInfo is null.
            base.SetState(diagnosticsInfo);
        }
        #endregion
        
        #region Internal methods
        void AssignResultBits(BitArray result)
        {
            for (int i = 0; i < this.lstViewBits.Items.Count; i++ )
            {
                if (lstViewBits.Items[i].SubItems.Count > 0)
                {
                    // Bit i sets row i. For example, bits true, false, true give Pass, Fail, Pass.
                    this.lstViewBits.Items[i].SubItems[1].Text = result.Get(i) ? Result.Pass.ToString() : Result.Fail.ToString();
                }
            }
        
        }
        #endregion
	}
}
