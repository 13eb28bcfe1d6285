/*
 * Exposes the GUI manager's operations to other architecture elements: each public member passes
 * its arguments unchanged to the GUIManagerBrick that owns the port and returns that brick's
 * result. The port keeps no state beyond the owner reference set in the constructor, so any rule
 * about call order, panels, dialog boxes or views comes from the brick. Several members are marked
 * Obsolete to steer callers away from direct panel access and UI-thread marshalling.
 */
using System;
using System.Collections.Generic;
using ArchitectureLayer.Architecture;

using GUILibraryInterfaces.BaseClassContainer;
using System.Windows.Forms;
using GUIManager.Common;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using CommonDomain.HelpManager.Architecture;

namespace GUIManager.Architecture
{
	/// <summary>
	/// Description of GUIManagerPort.
	/// </summary>
	public class GUIManagerPort: FunctionalPort, IGUIManagerPort
	{
		/// <summary>
		/// Owner already cast to its concrete type, so no member has to cast again on each call.
		/// </summary>
		readonly GUIManagerBrick guiManagerBrick;
		
				
		/// <summary>
		/// The owner must be a GUIManagerBrick; any other IArchitectureElement makes the explicit
		/// cast throw InvalidCastException, and the port is never built.
		/// </summary>
		public GUIManagerPort(IArchitectureElement owner):
		base(owner)
		{
			this.guiManagerBrick = (GUIManagerBrick)owner;
		}
		
		/// <summary>
		/// Empty because the port creates nothing of its own that would need freeing; it only holds
		/// the owner reference.
		/// </summary>
		protected override void DoRelease()
		{
			
		}
		
		/// <summary>
		/// One overload takes the views XML as a string buffer, the other a module id and a file
		/// path; both return the brick's success flag unchanged.
		/// </summary>
		public bool LoadGraphicalViews(OwnerUI uiOwner, string xmlViewsBuffer)
		{
			return guiManagerBrick.LoadGraphicalViews(uiOwner, xmlViewsBuffer);
		}
		
		public bool LoadGraphicalViews(string moduleId, OwnerUI uiOwner, string xmlViewsFilePath)
		{
			return guiManagerBrick.LoadGraphicalViews(moduleId, uiOwner, xmlViewsFilePath);
		}
		
		public bool UnLoadGraphicalViews(OwnerUI uiOwner)
		{
			return guiManagerBrick.UnLoadGraphicalViews(uiOwner);
		}
		
		/// <summary>
		/// The three SetFunctionalProperty overloads differ in how much they name: owner and panel
		/// (obsolete, warning only), panel alone, or just the property.
		/// </summary>
		[Obsolete()]
		public void SetFunctionalProperty(OwnerUI ownerUI, string panelId, string propertyName, object propertyValue)
		{
			guiManagerBrick.SetFunctionalProperty(ownerUI, panelId, propertyName, propertyValue);
		}
		
		public void SetFunctionalProperty(string panelId, string propertyName, object propertyValue)
		{
			guiManagerBrick.SetFunctionalProperty(panelId, propertyName, propertyValue);
		}
		
		public void SetFunctionalProperty(string propertyName, object propertyValue)
		{
			guiManagerBrick.SetFunctionalProperty(propertyName, propertyValue);
		}
		
		/// <summary>
		/// The true argument turns every call to this member into a compile error instead of a
		/// warning, so code that still uses it no longer builds.
		/// </summary>
		[Obsolete("No more valid in new architecture to get the panel from GuiManger", true)]
		public IPanelContainer GetGraphicalScreen(string panelId)
		{
			return guiManagerBrick.GetGraphicalScreen(panelId);
		}
						
		public object[] GetDialogBoxResult(string panelId)
		{
			return guiManagerBrick.GetDialogBoxResult(panelId);
		}
		
		public void SetUserDataToDialogBox(string dialogBoxId, object[] userData)
		{
			guiManagerBrick.SetUserDataToDialogBox(dialogBoxId, userData);
		}
		
		[Obsolete()]
		public string GetDialogBoxTitle(string panelId)
		{
			return guiManagerBrick.GetDialogBoxTitle(panelId);
		}
		
		/// <summary>
		/// These two obsolete members pass a ReferencedPanelContainer to the brick with the owner
		/// as a string, not as an OwnerUI like the load methods.
		/// </summary>
		[Obsolete("No more valid in new architecture to get the panel from GuiManger")]
		public void GetReferencedPanel(string uiOwner, ReferencedPanelContainer referencedPanelContainer)
		{
			guiManagerBrick.GetReferencedPanel(uiOwner, referencedPanelContainer);
		}
		
		[Obsolete("No more valid in new architecture to get the panel from GuiManger")]
		public void ReleaseReferencedPanel(string uiOwner, ReferencedPanelContainer referencedPanelContainer)
		{
			guiManagerBrick.ReleaseReferencedPanel(uiOwner, referencedPanelContainer);
		}
		
		public void ChangePanelVisibility(string panelId, bool visible)
		{
			guiManagerBrick.ChangePanelVisibility(panelId, visible);
		}
		
		public void ChangePanelEnableState(string panelId, bool enable)
		{
			guiManagerBrick.ChangePanelEnableState(panelId, enable);
		}
		
		/// <summary>
		/// Applies one enable state to every panel in a single call, instead of one
		/// ChangePanelEnableState call per panel id.
		/// </summary>
		public void ChangeAllPanelsState(bool enable)
		{
			guiManagerBrick.ChangeAllPanelsState(enable);
		}
		
		public void DisablePanelsLoading()
		{
			guiManagerBrick.DisablePanelsLoading();
		}
		
		public void ChangeCanBeClosedStatus(string panelId, bool canBeClosed)
		{
			guiManagerBrick.ChangeCanBeClosedStatus(panelId, canBeClosed);
		}
		
		public bool GetCanBeClosedStatus(string panelId)
		{
			return guiManagerBrick.GetCanBeClosedStatus(panelId);
		}
		
		public void ChangeDisplayWarningBeforeClosingStatus(string panelId, bool displayWarningBeforeClosing)
		{
			guiManagerBrick.ChangeDisplayWarningBeforeClosingStatus(panelId, displayWarningBeforeClosing);
		}
		
		public bool GetDisplayWarningBeforeClosingStatus(string panelId)
		{
			return guiManagerBrick.GetDisplayWarningBeforeClosingStatus(panelId);
		}
		
		public bool IsDialogBox(string panelId)
		{
			return guiManagerBrick.IsDialogBox(panelId);
		}

		public List<string> GetDialogBoxList(OwnerUI ownerUI)
		{
			return guiManagerBrick.GetDialogBoxList(ownerUI);
		}
		
		/// <summary>
		/// InvokeRequired and both Invoke overloads hand UI-thread marshalling to the brick; their
		/// Obsolete attributes lack the error flag, so callers still compile with a warning.
		/// </summary>
		[Obsolete("No more valid to access the HMI in DTM business, This method will be removed in future release")]
		public bool InvokeRequired
		{
			get { return guiManagerBrick.InvokeRequired; }
		}
		
		[Obsolete("No more valid to access the HMI in DTM business, This method will be removed in future release")]
		public object Invoke(System.Delegate method)
		{
			return guiManagerBrick.Invoke(method);
		}
		
        [Obsolete("No more valid to access the HMI in DTM business, This method will be removed in future release")]
        public object Invoke(System.Delegate method, params object[] args)
        {
			return guiManagerBrick.Invoke(method, args);
        }
		
		public IAKUIMessaging GetBusinessUiMessaging()
		{
			return guiManagerBrick.GetBusinessUiMessaging();
		}
		
		public PanelData GetPanelData(string panelId)
		{
			return guiManagerBrick.GetPanelData(panelId);
		}

		public object[] GetHelpData(string deviceID)
		{
			return guiManagerBrick.GetHelpData(deviceID);
		}

		/// <summary>
		/// This setter and the next give ports to the brick instead of keeping them here, so the
		/// port stays free of state.
		/// </summary>
		public void SetHelpManagerPort(IHelpManagerPort helpManagerPort)
		{
			guiManagerBrick.SetHelpManagerPort(helpManagerPort);
		}

		public void SetExtraDataParametersManager(IParametersManagerPort extraDataPM)
		{
			guiManagerBrick.SetExtraDataParametersManager(extraDataPM);
		}
	}
}
