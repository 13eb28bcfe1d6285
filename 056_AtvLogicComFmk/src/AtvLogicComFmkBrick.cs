using System.Collections.Generic;
using System.Xml;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using CD.PrintManager.Architecture;
using FM = DD.FM.Architecture;
using SD = RENLAVO.SysDev.Architecture;
using GUIManager.Architecture;

namespace AtvLogicComFmk
{
    /// <summary>
    /// This brick enable to use Atv320 and Atv12 Logic function.
    /// </summary>
    public class AtvLogicComFmkBrick : Brick
    {
        // Associated components
        private AtvLogicComFmkManager comFmkManager;

        // Consumed port name constants
        private const string _GuiManagerPortNameConstant = "GuiManager";
        /// <summary>
        /// These port name constants are the same strings as those given to the ConsumedPort
        /// attributes below; the attributes use the literals, so renaming a constant does not
        /// change the port binding.
        /// </summary>
        private const string _printManagerPortNameConstant = "PrintManager";
        private const string _functionsManagerPortNameConstant = "FunctionManager";
        private const string _systemDevicePortNameConstant = "SystemDevice";

        // Consumed port attributes definition
        [ConsumedPort("PrintManager", InitializationRequired.Yes)]
        public IPrintManagerPort printManager;

        [ConsumedPort("FunctionManager", InitializationRequired.Yes)]
        public FM.IFunctionsProvider functionManager;

        [ConsumedPort("SystemDevice", InitializationRequired.Yes)]
        public SD.ISystemDevicePort systemDevice;

        [ConsumedPort("GuiManager", InitializationRequired.Yes)]
        public GUIManager.Architecture.IGUIManagerPort guiManager;

        // Variables
        public IComFmk ComFmkManager
        {
            get
            {
                return comFmkManager;
            }
        }

        #region Brick : methods
            /// -------------------------------
            ///<summary>
            ///<para>Description : Free all the resources before being released</para>
            ///</summary>
            /// -------------------------------
            public override void BeforeRelease()
            {
            }

            /// -------------------------------
            /// <summary>
            ///<para>Description : Start the Architecture</para>
            /// </summary>
            /// -------------------------------
            public override void Start()
            {
            }

            /// -------------------------------
            ///<summary>
            ///<para>Description : the brick is initilized</para>
            ///<para>Contained actions :
            ///     - after initialization, Post-initialization scripted actions are done
            ///     - Before onInitialization, initialize ATV320AtvLogicMain Logic</para>
            ///</summary>
            /// -------------------------------
            protected override void OnPostInitialize()
            {
                // The base post-initialization steps run first, so the logic
                // kernel's DoInit only starts once the brick itself has finished initializing and
                // its consumed ports, all marked InitializationRequired.Yes, are already set.
                base.OnPostInitialize();
                // comFmkManager is created in Initializing or LoadingData, so this line assumes
                // one of them has already run; if neither has, comFmkManager is still null and
                // this call throws a NullReferenceException.
                comFmkManager.AtvLogicKernel.DoInit();
            }

            /// -------------------------------
            ///<summary>
            ///<para>Description : Stop the Architecture</para>
            ///</summary>
            /// -------------------------------
            public override void Stop()
            {
            }

            /// -------------------------------
            ///<summary>
            ///<para>Description : Load element</para>
            ///<para>Contained actions :
            ///     - When the context of the architecture is loaded (layout)</para>
            ///</summary>
            /// -------------------------------
            protected override void OnLoadContext(XmlElement elementContext)
            {
            }


            /// -------------------------------
            /// <summary>
            ///<para>Description : Initialize the Architecture</para>
            /// </summary>
            /// <param name="architectureElementConfiguration">XmlDocument used to loaded the default value</param>
            /// -------------------------------
            protected override void Loading(XmlDocument architectureElementConfiguration)
            {
            }

            /// -------------------------------
            ///<summary>
            ///<para>Description : Create components</para>
            ///<para>Contained actions : 
            ///     - Instantiate all components</para>
            /// <para>-   Create ATV320Atv12Logic</para>
            /// </summary>
            /// -------------------------------
            protected override void Initializing()
            {
                // Instantiate all components
                if (comFmkManager == null)
                {
                    // The null check lets Initializing and LoadingData run in either order:
                    // whichever runs first builds the manager, and the other keeps it, so the
                    // logic kernel and any data already loaded into it are not replaced.
                    comFmkManager = new AtvLogicComFmkManager(this, kernel, functionManager, guiManager, systemDevice);
                }
            }

            /// -------------------------------
            ///<summary>
            ///<para>Description : integrate persistent data</para>
            ///<para>Contained actions : 
            ///     - Own persistent data is saved in a kernel element identified by its type (case of singleton)
            ///     - Kernel element identified by its type means that its load can be shared with other persisted elements </para>
            /// </summary>
            /// <param name="dataElement">load persistent data from here </param>
            /// -------------------------------
            protected override void LoadingData(XmlElement dataElement)
            {
                // Instantiate all components
                if (comFmkManager == null)
                {
                    // LoadingData can run before Initializing, so it builds the manager here too;
                    // the ports passed in are the consumed-port fields, which must already be set
                    // at this point or the manager keeps null references.
                    comFmkManager = new AtvLogicComFmkManager(this, kernel, functionManager, guiManager, systemDevice);
                }
                // The manager forwards a null dataElement as "nothing to load", but if the element
                // exists without an "_ATVLogicData" child, loading fails with a
                // NullReferenceException.
                comFmkManager.LoadData(dataElement);
            }

            /// -------------------------------
            ///<summary>
            ///<para>Description : Release the architecture</para>
            ///<para>Contained actions : 
            ///     - reset comFmk manager</para>
            /// </summary>
            /// -------------------------------
            protected override void Releasing()
            {
                // Release is called on the manager before the field is cleared, so the logic
                // kernel's DoRelease runs while the manager can still be reached. Setting the
                // field to null afterwards lets a later Initializing or LoadingData build a fresh
                // manager and kernel.
                comFmkManager.Release();
                comFmkManager = null;
            }

            ///-------------------------------
            ///<summary>
            ///<para>Description : Save the Architecture</para>
            ///<para>Contained actions : 
            ///     - Save the current state of the Logic</para>
            ///</summary>
            /// <param name="savedDataElement">Xml element where the current state is saved</param>
            ///-------------------------------
            protected override void Saving(XmlElement savedDataElement)
            {
                // Saving assumes the manager exists; after Releasing, comFmkManager is null and
                // this call would throw.
                comFmkManager.SaveData(savedDataElement);
            }

            /// -------------------------------
            /// <summary>
            /// <para>Description : Called just before the communication channel is released between this architecture and the port</para>
            /// </summary>
            /// <param name="consumedPortId">Local port id through which port should be initialized</param>
            /// <param name="releasingFunctionalPort">the port which will be released, could be null if the releasing port does not inherits IFunctionalPort</param>
            /// -------------------------------
            protected override void PortReleasing(string consumedPortId, IFunctionalPort releasingFunctionalPort)
            {
            }

            /// -------------------------------
            /// <summary>
            /// <para>Description : Called just after the communication channel is initilialized between this architecture and the port</para>
            /// </summary>
            /// <param name="consumedPortId">Local port id through which port has been initialized</param>
            /// <param name="initializedFunctionalPort">the initialized port, could be null if the initilized port does not inherits IFunctionalPort</param>
            /// -------------------------------
            protected override void PortInitialized(string consumedPortId, IFunctionalPort initializedFunctionalPort)
            {
            }

            /// -------------------------------
            /// <summary>
            /// <para>Description : The informations list of a given domain changed</para>
            /// </summary>
            /// <param name="domainId">Informations domain id</param>
            /// <param name="addedInformations">The added informations list of the given domain</param>
            /// <param name="removedInformations">The removed informations list of the given domain</param>
            /// -------------------------------
            protected override void DomainInformationsListChanged(string domainId, List<string> addedInformations, List<string> removedInformations)
            {
               
            }

            /// -------------------------------
            /// <summary>
            /// <para>Description : A new remote domain has been seen in the network</para>
            /// </summary>
            /// <param name="addedRemoteDomainId">The added domain id</param>
            /// <param name="addedRemoteDomainInformationsList">The added domain informations list</param>
            /// -------------------------------
            protected override void RemoteDomainAdded(string addedRemoteDomainId, List<string> addedRemoteDomainInformationsList)
            {
            }

            /// -------------------------------
            /// <summary>
            /// <para>Description : A new remote domain has been removed from the network</para>
            /// </summary>
            /// <param name="removedRemoteDomainId">The removed domain id</param>
            /// -------------------------------
            protected override void RemoteDomainRemoved(string removedRemoteDomainId)
            {
            }
        #endregion
    }
}
