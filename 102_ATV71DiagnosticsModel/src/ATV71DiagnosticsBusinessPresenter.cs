/*
 * Routes dialog-box requests from the UI to an ATV71DiagnosticsBusinessModel and wraps the model's
 * results in response messages tagged with the panel id. InitializePresenter must run first: it
 * stores the panel id and creates the model, and every other override and request handler
 * dereferences that model. Requests are dispatched by message type to set, get or action handlers,
 * each of which then switches on a string id. The model is given this presenter, whose internal
 * members expose the base class's linker, kernel and panel id. ReleasePresenter and Unload tear
 * down the model's links and value-changed handlers.
 */
using System;
using System.Collections.Generic;
using GUILibraryInterfaces;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using DD.FM.Architecture;
using ATV71SketchviewCommon;
using UIMessagesLibrary.UISpecificMessages;
using ATV71Diagnostics.Common;

namespace ATV71Diagnostics.Model
{
	///<summary>
	///Class for implementing the diagnostics dialog box presenter.
	///</summary>
    public class ATV71DiagnosticsBusinessPresenter : PSDialogBoxGenericPresenter
	{
        #region attributes
		private ATV71DiagnosticsBusinessModel businessModel;
		#endregion
        #region overrides
		///<summary>
		///Implementation of the overridden abstract method presenter
		///</summary>
		public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
		{
			// Request types other than the three handled below leave this null, so the caller
			// receives no response at all.
			UiResponseMessage result = null;
			switch (request)
			{
				case SetInfoRqst setInfoRequest:
					result = SetInfoIdValue(setInfoRequest.InfoId, setInfoRequest.Value);
					break;
				case GetInfoRqst getInfoRequest:
					result = GetInfoIdValue(getInfoRequest.InfoId);
					break;
				case PerformActionRqst performActionRequest:
					result = PerformAction(performActionRequest.ActionId, performActionRequest.Arguments);
					break;
			}
			return result;
		}

		///<summary>
		///Implementation of the overridden abstract method presenter
		///</summary>
		//Reimplementation of the method to treat a message received from external application(Kernel)
		public override UiResponseMessage TreatCurrentExternalRequest(UiRequestMessage request)
		{
			// External requests from the kernel are not handled; null is returned for each one.
			return null;
		}

		public override bool InitializePresenter(string panelId)
		{
			base.panelId = panelId;
			// The model is created only here, so calling any other override before
			// InitializePresenter would dereference a null businessModel.
			businessModel = new ATV71DiagnosticsBusinessModel(this);
			return true;
		}

		//Unlink Model parameteres
		public override bool ReleasePresenter()
		{
			businessModel.UnlinkDeviceParameters();
			return true;
		}
		//Notification from  the linker when a linked data has changed
		public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
		{
			businessModel.OnNotificationLinkedDataHasChanged(objectId, newValue);
		}

		//Unregister Model value changed handlers
		public override void Unload()
		{
			businessModel.UnregisterValueChangedHandlers();
			base.Unload();
		}
		#endregion

		internal void RegisterLink(Object objectId, String globalDataPath)
		{
			Linker.RegisterLink(objectId, globalDataPath);
		}
		internal void UnRegisterLink(Object objectToUnlink)
		{
			Linker.UnRegisterLink(objectToUnlink);
		}

        internal ArchitectureLayer.Architecture.IKernel Kernel
        {
            get { return  kernel; }
        }

		internal String PanelId
		{
			get { return panelId; }
		}
		
		private UiResponseMessage GetInfoIdValue (string infoId)
		{
			// The response starts with only the panel and info ids; Value stays unset for any id
			// other than "GetLaunchButtonStatus".
			var response = new GetInfoRsp (panelId) {InfoId=infoId};
			
			switch (infoId)
			{
				case "GetLaunchButtonStatus":
					response.Value = businessModel.GetLaunchButtonStatus();
					break;
			}
			return response;
		}
		
		private UiResponseMessage PerformAction(string actionId, Object arguments)
		{
				
			// Success starts false and only the branches below raise it. The runtime type of the
			// arguments picks which group of action ids is accepted, so "Initialize" sent with a
			// SketchviewControlInfo argument matches nothing and comes back unsuccessful.
			var response = new PerformActionRspExt(panelId) {ActionId=actionId, Success=false};
			switch (arguments)
			{
				case SketchviewControlInfo controlInfo:
					switch (actionId)
				    	{
				    		case "GetIncrementedEditModeValue":
				    			response.Result = businessModel.GetIncrementedEditModeValue(controlInfo.ParameterCode, controlInfo.Value.ToString());
				    			break;
				    		case "GetDecrementedEditModeValue":
				    			response.Result = businessModel.GetDecrementedEditModeValue(controlInfo.ParameterCode, controlInfo.Value.ToString()) ;
				    			break;
				    		case "GetEditModeValue":
				    			response.Result = businessModel.GetEditModeValue(controlInfo);
				    			break;
				    	}
				    	// For control-info actions, success simply mirrors whether the model
				    	// produced a non-null result.
				    	if (response.Result != null)
				    	{
				    		response.Success = true;
				    	}
					break;
				case DiagnosticsInfo diagnosticsInfo:
					switch (actionId)
				    	{
				    		case "LaunchDiagnosticTest":
				    			// Diagnostic actions count as successful only when the model
				    			// returned a non-null result.
				    			response.Result = businessModel.LaunchDiagnosticTest(diagnosticsInfo); 
				    			break;
				    		case "GetDiagnosticTestStatus":
				    			response.Result = businessModel.GetDiagnosticTestStatus(diagnosticsInfo);
				    			break;
				      	}
				      	if (response.Result != null)
				      	{
				      		response.Success = true;
				      	}
				      	break;
				// Arguments of any other type, including null, land in this branch.
				default:
				      	switch (actionId)
				      	{
				      		case "WriteEditModeValue":
				      			// "WriteEditModeValue" expects a two-element array of the control
				      			// info and a Boolean flag; any other shape leaves Result unset.
				      			object[] values = arguments as object[];
				      			if (values != null && values.Length == 2 && values[1] is Boolean)
				      			{
				      				response.Result = businessModel.WriteEditModeValue(values[0] as SketchviewControlInfo, (Boolean)values[1]); 
				      			}
				      			break;
				      		case "Initialize":
				      			// For this id and the next, the model's Boolean return becomes
				      			// Success directly and Result is not set.
				      			response.Success = businessModel.Initialize() ;
				      			break;
				      		case "IntializeTestPanel":
				      			// An argument that is not this dictionary type reaches the model
				      			// as null through the as cast.
				      			response.Success =  businessModel.InitializeTestPanel(arguments as Dictionary<String, SketchviewControlInfo>);
				      			break;
				      	}
				      break;
			}
			return response;
		}
		
		private UiResponseMessage SetInfoIdValue(string infoId, Object  newValue)
		{
			var response = new SetInfoRsp (panelId) {InfoId=infoId};
			switch (infoId)
			{
				case "MarkParameterValidatedStatusChanged":
					// The payload must be a two-element array whose second item is a Boolean, e.g.
					// new object[] { code, true }; otherwise Success stays false.
					object[] flags= newValue as object[];
					if (flags != null && flags.Length == 2 && flags[1] is Boolean)
					{
						businessModel.MarkParameterValidatedStatusChanged(flags[0].ToString(), (Boolean)flags[1]);
						response.Success = true;
					}
					break;
				case "RestorePreviouslyValidatedNumericValue":
					string paramCode = newValue as string;
					// A null, empty or non-string value is rejected without calling the model.
					if (!string.IsNullOrEmpty(paramCode))
					{
						businessModel.RestorePreviouslyValidatedNumericValue(paramCode);
						response.Success = true;
					}
					break;
			}
			return response;
		}
	}
}
