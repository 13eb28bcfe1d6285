/*
 * Relays the environment model's synchronisation state, its two label texts and a right-area icon
 * path to the panel identified by panelId. InitializePresenter finds the first parameters-manager
 * brick holding the environment model, looks up four attributes by path, subscribes to their
 * change events and pushes the current synchronisation state and icon path at once. Each change
 * handler wraps the attribute's value in an EventInfo with a fixed InfoId string and sends it
 * through NotifyHMIEventOccured. ReleasePresenter detaches the handlers again.
 */
using System;
using GUILibraryInterfaces.UIPresenter;
using static GUILibraryInterfaces.Common.PropertyModel;
using ParametersManager.Valorizations.Attributes;
using KernelInterfaces.Techno;
using System.Collections.Generic;
using UserPriority;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes.Enum;
using UIMessagesLibrary.UISpecificMessages;

namespace GUIDeviceLibrary.SynchronizationStatus
{
    public class SynchronizationStatusBusinessPresenter : FunctionalBusinessPresenter
    {
        /// <summary>
        /// Each of these stays null when its path is not found, and handlers are attached only to
        /// non-null attributes.
        /// </summary>
        private IAttribute nonSynchronizedLabelAttr = null;
        private IAttribute rightAreaBitmapPathAttr = null;
        private IAttribute synchronizedAttr = null;
        private IAttribute synchronizedLabelAttr = null;

        public override bool InitializePresenter(string id)
        {
            this.panelId = id;
            // Without a kernel nothing is subscribed, and the method still reports success.
            if (this.kernel != null)
            {
                IEnumerable<ParametersManagerBrick> bricks = kernel.ElementsProvider.GetElements<ParametersManagerBrick>();
                foreach (ParametersManagerBrick brick in bricks)
                {
                    // Only the first brick exposing the environment model is used; the break below
                    // skips the rest.
                    if (brick.parameterManagerPort.GetModel(_ENVIRONMENT_MODELID) != null)
                    {
                        // The label attributes are fetched before the state attribute because the
                        // immediate OnSynchronizationChanged call below reads their text.
                        this.synchronizedLabelAttr = brick.parameterManagerPort.GetAttribute(_SYNCHRONIZED_LABEL_ATTR_PATH);
                        this.nonSynchronizedLabelAttr = brick.parameterManagerPort.GetAttribute(_NON_SYNCHRONIZED_LABEL_ATTR_PATH);
                        if (this.synchronizedLabelAttr != null)
                        {
                            this.synchronizedLabelAttr.ValueChanged += OnSynchronizedLabelChanged;
                        }
                        if (this.nonSynchronizedLabelAttr != null)
                        {
                            this.nonSynchronizedLabelAttr.ValueChanged += OnNonSynchronizedLabelChanged;
                        }
                        this.synchronizedAttr = brick.parameterManagerPort.GetAttribute(_SYNCHRONIZATION_ATTR_PATH);
                        if (this.synchronizedAttr != null)
                        {
                            this.synchronizedAttr.ValueChanged += OnSynchronizationChanged;
                            // Pushes the current state once so the panel does not have to wait for
                            // a first change. The label handlers get no such initial call.
                            OnSynchronizationChanged(this, this.synchronizedAttr);
                        }
                        this.rightAreaBitmapPathAttr = brick.parameterManagerPort.GetAttribute(_RIGHT_ICON_ATTR_PATH);
                        if (this.rightAreaBitmapPathAttr != null)
                        {
                            this.rightAreaBitmapPathAttr.ValueChanged += OnRightAreaBitmapPathChanged;
                            OnRightAreaBitmapPathChanged(this, this.rightAreaBitmapPathAttr);
                        }
                        break;
                    }
                }              
            }
            // True is returned whether or not any attribute was found.
            return true;
        }

        /// <summary>
        /// Detaches every handler attached in InitializePresenter so released presenters receive no
        /// further attribute changes.
        /// </summary>
        /// <summary>
        /// The panel sends no request of its own: its presenter only pushes events.
        /// </summary>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            throw new NotImplementedException();
        }

        public override bool ReleasePresenter()
        {
            // Release event
            if (this.synchronizedLabelAttr != null)
            {
                this.synchronizedLabelAttr.ValueChanged -= OnSynchronizedLabelChanged;
                this.synchronizedLabelAttr = null;
            }
            if (this.nonSynchronizedLabelAttr != null)
            {
                this.nonSynchronizedLabelAttr.ValueChanged -= OnNonSynchronizedLabelChanged;
                this.nonSynchronizedLabelAttr = null;
            }
            if (this.synchronizedAttr != null)
            {
                this.synchronizedAttr.ValueChanged -= OnSynchronizationChanged;
                this.synchronizedAttr = null;
            }
            if (this.rightAreaBitmapPathAttr != null)
            {
                this.rightAreaBitmapPathAttr.ValueChanged -= OnRightAreaBitmapPathChanged;
            }
            return true;
        }

        private void OnSynchronizedLabelChanged(object sender, IAttribute attribute)
        {
            // Send event to GUI
            EventInfo syncLabel = new EventInfo(this.panelId);
            // InfoId names the event for the receiver, and the value sent is the label's text from
            // AsString.
            syncLabel.InfoId = "OnSynchronizedLabelChanged";
            syncLabel.Value = attribute.AsString();
            this.NotifyHMIEventOccured(syncLabel);
        }

        private void OnNonSynchronizedLabelChanged(object sender, IAttribute attribute)
        {
            // Send event to GUI
            EventInfo nSyncLabel = new EventInfo(this.panelId);
            nSyncLabel.InfoId = "OnNonSynchronizedLabelChanged";
            nSyncLabel.Value = attribute.AsString();
            this.NotifyHMIEventOccured(nSyncLabel);
        }

        private void OnSynchronizationChanged(object sender, IAttribute attribute)
        {
            // Attributes of any other type are ignored, and no event is sent.
            EnumAttribute<uint> synchronizedEnumAttr = attribute as EnumAttribute<uint>;
            if (synchronizedEnumAttr != null)
            {
                // Value is a two-slot array holding a bool for synchronised and the matching label
                // text. For example, a value equal to NONSYNCHRONISE yields {false,
                // non-synchronised label}. A value matching neither case still sends {null, null}.
                object[] stateData = new object[2];
                if ((uint)synchronizedEnumAttr.AsObject() == (uint)ETATAPPLI.NONSYNCHRONISE)
                {
                    stateData[0] = false;
                    stateData[1] = this.nonSynchronizedLabelAttr.AsString();
                }
                else if ((uint)synchronizedEnumAttr.AsObject() == (uint)ETATAPPLI.SYNCHRONISE)
                {
                    stateData[0] = true;
                    stateData[1] = this.synchronizedLabelAttr.AsString();
                }
                // Send event to GUI
                EventInfo stateInfo = new EventInfo(this.panelId);
                stateInfo.InfoId = "OnSynchronizationChanged";
                stateInfo.Value = stateData;
                
                this.NotifyHMIEventOccured(stateInfo);
            }
        }

        private void OnRightAreaBitmapPathChanged(object sender, IAttribute attribute)
        {
            // Send event to GUI
            EventInfo rAreaBitmapPath = new EventInfo(this.panelId);
            rAreaBitmapPath.InfoId = "OnRightAreaBitmapPathChanged";
            rAreaBitmapPath.Value = attribute.AsString();
            this.NotifyHMIEventOccured(rAreaBitmapPath);
        }

        /// <summary>
        /// Each path is a pipe-separated chain of prefixed segments. The three Synchronized
        /// attributes share one parameter and differ only in the final segment.
        /// </summary>
        private const string _SYNCHRONIZED_LABEL_ATTR_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#synchronizedLabel";
        private const string _NON_SYNCHRONIZED_LABEL_ATTR_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#nonSynchronizedLabel";
        private const string _SYNCHRONIZATION_ATTR_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private const string _RIGHT_ICON_ATTR_PATH = "MDL#Environment|CFG#DTMSynchroBar|PRM#Right_Area|ATB#icon.Path";
        /// <summary>
        /// Model id checked with GetModel to choose the brick; it matches the first segment of the
        /// paths above.
        /// </summary>
        private const string _ENVIRONMENT_MODELID = "Environment";
    }
}
