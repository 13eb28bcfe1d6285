/*
 * Shows modal screens by panel id through the first FunctionsManagerBrick the kernel provides, and
 * returns the integer in the first slot of the dialog's result. The local forcing and local stop
 * screens are shown with a border, and their answer is discarded. The danger screen is shown
 * without a border, and only until the user has answered 1 once on this instance.
 */
using System.Collections.Generic;

using ParametersManager.Architecture;
using ParametersManager.Descriptors;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ArchitectureLayer.Architecture;
using KernelInterfaces.Architecture;
using KernelInterfaces.Commun;
using DD.FM.Architecture;

namespace DeviceView.ControlPanel.BaseZone
{
	/// <summary>
	/// Summary description for DisplaySafetyDialogBox.
	/// </summary>
    internal  class DisplaySafetyDialogBox

	{
		#region Attributes
		/// <summary>
		/// Set once the first-activation screen returns 1, and never reset on this instance.
		/// </summary>
		private bool activationhasBeenRequested;
		private const string _FirstActivationDangerScreenGuiId = "DeviceView.CommandPanel.FirstActivationDangerScreen";
        protected const string _LocalForcingWarningScreenPanelId = "DeviceView.CommandPanel.LocalForcingWarningScreen";
        protected const string _LocalStopWarningScreenPanelId = "DeviceView.CommandPanel.LocalStopWarningScreen";
		#endregion Attributes

		#region Static Methods
		private const string _ErrorMsgCanNotGetAFunctionsManagerBrick = "{0}-{1} : can not get a functions manager brick";
		private const string _FunctionNameDisplayModalDialogBox = "DisplayModalDialogBox";
        #endregion Static Methods	

        #region Methods
        /// <summary>
        /// Returns true whatever the user answers.
        /// </summary>
        public bool DisplayLocalForcingScreen(IKernel kernel)
        {
            this.DisplayModalDialogBox(_LocalForcingWarningScreenPanelId, kernel);
            return true;
        }

        public bool DisplayLocalStopScreen(IKernel kernel)
        {
            this.DisplayModalDialogBox(_LocalStopWarningScreenPanelId, kernel);
            return true;
        }
        
        public bool DisplayDangerScreen(IKernel kernel)
        {
            bool result = true;
			// For example, a first answer of 0 returns false and leaves the flag unset, so the
			// next call shows the screen again. An answer of 1 returns true, and later calls
			// return true without showing anything.
			if(! this.activationhasBeenRequested)
			{
				result = this.DisplayFirstActivationDangerScreen(kernel);
				if(result == true)
				{
					this.activationhasBeenRequested = true;
				}
			}
			return result;
        }

		private bool DisplayFirstActivationDangerScreen(IKernel kernel)
		{
			bool result = false;
            
            int dialogResult = this.DisplayModalDialogBoxNoBorder(_FirstActivationDangerScreenGuiId, kernel);

		    // Only 1 counts as yes. A missing functions manager also yields 0, so it gives false
		    // here.
		    if(dialogResult == 1) //YES
		    {
				result = true;
		    }
			return result;
		}

        public int DisplayModalDialogBox(string panelId, IKernel kernel)
		{
			return this.DisplayModalDialogBox(panelId, kernel, null);
		}

        public int DisplayModalDialogBoxNoBorder(string panelId, IKernel kernel)
        {
            return this.DisplayModalDialogBoxNoBorder(panelId, kernel, null);
        }
		
		public int DisplayModalDialogBox(string panelId, IKernel kernel, object[] userData)
		{
			int results = 0;
			// If no functions manager brick exists, no dialog is shown and 0 is returned. Any
			// brick after the first is ignored.
			IList<FunctionsManagerBrick> elements = kernel.ElementsProvider.GetElements<FunctionsManagerBrick>();

			if(elements.Count > 0)
			{
				// The cast expects the first element of the result to be a boxed int.
				results = (int)elements[0].DisplayComplexDialogBox(panelId, userData)[0];
			}
			return results;
		}

        public int DisplayModalDialogBoxNoBorder(string panelId, IKernel kernel, object[] userData)
        {
            int results = 0;
            IList<FunctionsManagerBrick> elements = kernel.ElementsProvider.GetElements<FunctionsManagerBrick>();

            if (elements.Count > 0)
            {
                results = (int)elements[0].DisplayComplexDialogBoxNoBorder(panelId, userData)[0];
            }
            return results;
        }
		#endregion Methods
	}
}
