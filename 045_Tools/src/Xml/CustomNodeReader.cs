/*
 * Reads one XML element by walking its nodes and handing matching descendant elements to child
 * readers supplied by registered providers. Read positions the reader, runs the StartRead,
 * ReadRoot and EndRead hooks with their events, and calls ReadChilds when providers are
 * registered. For each element, FindMatchingRegisteredReader picks the first provider whose
 * enabled checks all pass. That provider's reader then reads a subtree, and its EndRead result
 * flows back through the registration delegate, ChildEndRead and ChildReadingEnded. The provider
 * classes decide whether one reader instance is reused or a new one is created for each
 * Get/Release pair.
 */
using System;
using System.Collections.Generic;
using System.Xml;


using Tools;


namespace Tools.Xml
{	/// <summary>
    /// CustomNodeReader
    /// -pourquoi cette classe et pas un xmlSerializer: 
    ///	possibilité de lire des xml dans un ordre différent. Le xmlSerializer lit que dnas l'ordre.
    /// </summary>
	public class CustomNodeReader
	{
		protected const string				_FunctionNameCustomNodeReader = "CustomNodeReader";
		protected const string				_FunctionNameRegisterChildReader = "RegisterChildReader";
		protected const string				_FunctionNameUnregisterChildReader = "UnregisterChildReader";
		protected const string				_FunctionNameUnregisterChildReaders = "UnregisterChildReaders";
		protected const string				_FunctionNameCanRead = "CanRead";
		protected const string				_FunctionNameFindMatchingRegisteredReader = "FindMatchingRegisteredReader";
		protected const string				_FunctionNameRead = "Read";
		protected const string				_FunctionNameReadRoot = "ReadRoot";
		protected const string				_FunctionNameChildEndRead = "ChildEndRead";
		protected const string				_FunctionNameEndRead = "EndRead";
		protected const string				_FunctionNameGetAttributeValue = "GetAttributeValue";

		protected const string				_ParameterNameReaderProvider = "readerProvider";
		protected const string				_ParameterNameMyName = "myName";
		protected const string				_ParameterNameXmlReader = "xmlReader";
		protected const string				_ParameterNameChildEndReadData = "childEndReadData";
		protected const string				_ParameterNameAttributeName = "attributeName";

		protected const string				_ErrorMsgNullParameter = "{0}-{1} : null is not allowed for parameter : \"{2}\".";
		protected const string				_ErrorMsgCanNotRegisterReaderWhileReading = "{0}-{1} : can't register a reader while reading.";
		protected const string				_ErrorMsgReaderProviderAlreadyRegistered = "{0}-{1} : this ReaderProvider is already registered : \"{2}\".";
		protected const string				_ErrorMsgCanNotUnregisterReaderWhileReading = "{0}-{1} : can't unregister a reader while loading.";
		protected const string				_ErrorMsgCanNotUnregisterUnregisteredReader = "{0}-{1} : can't unregister the not registered reader : \"{2}\".";
		protected const string				_ErrorMsgNodeNameNullOrEmptyWithCheckAsked = "{0}-{1} : this ReaderProvider node name can't be null or empty when MustCheckNodeName return true : \"{2}\".";
		protected const string				_ErrorMsgProvidedReaderIsNull = "{0}-{1} : the loader from this ReaderProvider can't be null : \"{2}\".";

		/// <summary>
		/// Set only for the duration of Read and reset afterwards, so NodeType, NodeName and
		/// GetAttributeValue are meaningful only inside the read hooks and events.
		/// </summary>
		private XmlReader					providedXmlReader		= null;
		/// <summary>
		/// Decides whether Read walks child nodes at all; it becomes true once a provider is
		/// registered and false again when the list empties.
		/// </summary>
		private bool						hasChilds				= false;
		/// <summary>
		/// True from the start to the end of Read; exposed through IsReading.
		/// </summary>
		private bool						isReading				= false;
		private readonly						string					readerName				= string.Empty;
		/// <summary>
		/// Order matters: FindMatchingRegisteredReader returns the first provider that matches, so
		/// earlier providers shadow later ones for the same element.
		/// </summary>
		private readonly List<ReaderData>		registeredReaderDatas	= new List<ReaderData>();

		/// <summary>
		/// One matcher instance is shared by register, unregister and any derived searches;
		/// MyReaderProvider is overwritten before each list search.
		/// </summary>
		protected readonly ReaderProviderMatcher readerProviderMatcher = new ReaderProviderMatcher();

		/// <summary>
		/// CustomNodeReader : constructor
		/// </summary>
		/// <param name="myName">the custom noder reader name</param>
		public CustomNodeReader(string myName)
		{
			readerName = myName;
		}

		//////////////////
		// public members
        public virtual string Name
        {
            get { return readerName; }
        }
        /// <summary>
        /// Initialize method to initialize this CustomNodeReader
        /// </summary>
        public virtual void Initialize()
        {
        }
        /// <summary>
        /// Release method to release this CustomNodeReader
        /// </summary>
        public virtual void Release()
        {
        }
        /// <summary>
        /// Receives whatever the child reader's Read returned, which is its EndRead result and may
        /// be null.
        /// </summary>
        public delegate void EndReadDataProcessorDelegate(object loadData);

        /// <summary>
        /// RegisterReader to register a reader provider (CustomNodeReaderProvider)
        /// This function will called each handleNode method of each added reader provider 
        /// </summary>
        /// <param name="readerProvider">reader provider from you want to register</param>
        public void RegisterChildReader(IReaderProvider readerProvider)
        {
            // Registers without a result callback, so the child result reaches only ChildEndRead
            // and the ChildReadingEnded event.
            RegisterChildReader(readerProvider, null);
        }

        /// <summary>
        /// RegisterReader to register a reader provider (CustomNodeReaderProvider)
        /// This function will called each handleNode method of each added reader provider 
        /// </summary>
        /// <param name="readerProvider">reader provider from you want to register</param>
        public void RegisterChildReader(IReaderProvider readerProvider, EndReadDataProcessorDelegate endReadDataProcessorDelegate)
        {
            readerProviderMatcher.MyReaderProvider = readerProvider;
            // Duplicates are detected by reference, so registering the same provider twice is
            // silently ignored and the first delegate is kept.
            if (!registeredReaderDatas.Exists(readerProviderMatcher.ReaderDataMatches))
            {
                registeredReaderDatas.Add(new ReaderData(readerProvider, endReadDataProcessorDelegate));
                HasChilds = true;
            }
        }

        /// <summary>
        /// UnregisterReader to unregister a reader provider (CustomNodeReaderProvider)
        /// </summary>
        /// <param name="readerProvider">reader provider from you want to unregister</param>
        public void UnregisterChildReader(IReaderProvider readerProvider)
        {
            readerProviderMatcher.MyReaderProvider = readerProvider;
            // A provider that was never registered is ignored; HasChilds drops to false only when
            // the last provider is removed.
            ReaderData readerData = registeredReaderDatas.Find(readerProviderMatcher.ReaderDataMatches);
            if (readerData != null)
            {
                registeredReaderDatas.Remove(readerData);
                if (registeredReaderDatas.Count <= 0)
                    hasChilds = false;
            }
        }

        /// <summary>
        /// Unregister all the reader previously registered
        /// </summary>
        public void UnregisterChildReaders()
        {
            registeredReaderDatas.Clear();
            hasChilds = false;
        }

        /// <summary>
        /// Tests providers in registration order against the current node. Each check runs only if
        /// the earlier ones passed, and a provider matches only if at least one check ran and all
        /// of them passed. Example: with MustCheckNodeName on and NodeName "Item", a provider
        /// matches an Item element but not an Other element; with every flag off it never matches
        /// an element.
        /// </summary>
        protected ReaderData FindMatchingRegisteredReader()
        {
            ReaderData forReturn = null;

            string nodeName = NodeName;

            foreach (ReaderData readerData in registeredReaderDatas)
            {
                bool foundMatchingElement = true;
                bool hasTestedSomething = false;

                // ReadChilds calls this only on elements, so this branch applies only when a
                // derived reader calls it while positioned on the XML declaration.
                if (ProvidedXmlReader.NodeType == XmlNodeType.XmlDeclaration)
                {
                    hasTestedSomething = true;
                    foundMatchingElement &= (readerData.readerProvider.CanHandleXmlDeclarationNode());
                }
                if (readerData.readerProvider.MustCheckNodeName && foundMatchingElement)
                {
                    hasTestedSomething = true;
                    // The comparison is exact and case-sensitive, and NodeName must not be null
                    // while the check is on.
                    string providerNodeName = readerData.readerProvider.NodeName;

                    // if specified, checks the provided readerProvider can read the element
                    foundMatchingElement &= (providerNodeName.Equals(nodeName));
                }

                if (readerData.readerProvider.MustCheckWithCanLoad && foundMatchingElement)
                {
                    hasTestedSomething = true;
                    // Borrows a reader only to call CanRead and gives it back at once; for a
                    // dynamic provider this may create and destroy a reader just for the test.
                    CustomNodeReader reader = readerData.readerProvider.GetReader();

                    // if specified, checks the provided readerProvider can read the element
                    foundMatchingElement &= reader.CanRead(ProvidedXmlReader);

                    readerData.readerProvider.ReleaseReader();
                }

                if (hasTestedSomething && foundMatchingElement)
                {
                    forReturn = readerData;
                    break;
                }
            }

            return forReturn;
        }

        /// <summary>
        /// The default refuses every node, so a provider with MustCheckWithCanLoad matches only if
        /// its reader overrides this; xmlReader is on the candidate element.
        /// </summary>
        public virtual bool CanRead(XmlReader xmlReader)
        {
            return false;
        }
        protected bool HasChilds
        {
            get { return hasChilds; }
            set { hasChilds = value; }
        }


        protected XmlReader ProvidedXmlReader
        {
            get { return providedXmlReader; }
        }

        public event ReadStartedEventHandler ReadingStarted;
        public delegate void ReadStartedEventHandler(XmlReader xmlReader);
        /// <summary>
        /// Hook run before ReadingStarted fires, with the reader already on its first content node.
        /// </summary>
        protected virtual void StartRead()
        {
            // nothing to do
        }
        public event RootReadEventHandler RootRead;
        public delegate void RootReadEventHandler(XmlReader xmlReader);
		/// <summary>
		/// Runs while the reader is on the element being read and before any children are visited,
		/// so that element's attributes are available through GetAttributeValue.
		/// </summary>
		protected virtual void ReadRoot()
		{
			// nothing to do
		}

        public event ChildsReadingStartedEventHandler ChildsReadingStarted;
        public delegate void ChildsReadingStartedEventHandler(XmlReader xmlReader);
        public event ChildsReadingEndedEventHandler ChildsReadingEnded;
        public delegate void ChildsReadingEndedEventHandler(XmlReader xmlReader);
        public event ChildReadingStartedEventHandler ChildReadingStarted;
        public delegate void ChildReadingStartedEventHandler(XmlReader xmlReader, IReaderProvider readerProvider);
        public event ChildReadingEndedEventHandler ChildReadingEnded;
        public delegate void ChildReadingEndedEventHandler(XmlReader xmlReader, IReaderProvider readerProvider, object childEndReadData);
        /// <summary>
        /// Visits every remaining node of the provided reader in document order. Unmatched elements
        /// are not skipped: the next Read enters them, so their descendants can still match at any
        /// depth. A matched element is consumed whole by its child reader.
        /// </summary>
        protected void ReadChilds()
        {
            if (ChildsReadingStarted != null)
                ChildsReadingStarted(providedXmlReader);

            // The first Read moves off the starting element, so that element is never offered to
            // providers.
            bool readElements = ProvidedXmlReader.Read();

			while (readElements)
			{
				if (NodeType == XmlNodeType.Element)
				{
					ReaderData readerData = FindMatchingRegisteredReader();
					
					if (readerData != null)
					{
						// create a reader
						using (XmlReader childReader = ProvidedXmlReader.ReadSubtree())
						{
                            // Puts the subtree reader on the matched element, which the child then
                            // treats as its own root; because its state is no longer Initial, the
                            // child's Read skips MoveToContent.
                            if (childReader.Read())
                            {
                                // recover the specific loader
                                CustomNodeReader reader = readerData.readerProvider.GetReader();
                                object endReadData = null;
                                
                                // The event gets the parent reader, still on the matched element,
                                // not the subtree reader.
                                if (ChildReadingStarted != null)
                                    ChildReadingStarted(providedXmlReader, readerData.readerProvider);

                                // initalize the reader data
                                reader.Initialize();
                                
                                // read the childNode
                                endReadData = reader.Read(childReader);
                                
                                // release the reader data
                                reader.Release();
                                
                                // release the reader
                                readerData.readerProvider.ReleaseReader();

                                // By now the child has run Initialize, Read and Release, and the
                                // provider's ReleaseReader has been called. A dynamic provider may
                                // therefore already have dropped the reader before its result is
                                // passed here, to ChildEndRead and to ChildReadingEnded.
                                if (readerData.endReadDataProcessorDelegate != null)
                                    readerData.endReadDataProcessorDelegate(endReadData);

                                // call childEndRead method
                                ChildEndRead(readerData.readerProvider, endReadData);

                                if (ChildReadingEnded != null)
                                    ChildReadingEnded(providedXmlReader, readerData.readerProvider, endReadData);
                            }
                            // Closing the subtree reader leaves the parent reader at the end of
                            // the matched element, so the following Read moves past the whole
                            // element.
                            childReader.Close();
						}
                    }
				}
                // Inside a child reader the provided reader is a subtree reader, so this loop
                // stops at the end of that element; at the top level it runs to the end of the
                // document.
                readElements = ProvidedXmlReader.Read();
            }

            if (ChildsReadingEnded != null)
                ChildsReadingEnded(providedXmlReader);
        }

        public event ReadEndedEventHandler ReadEnded;
        public delegate void ReadEndedEventHandler(XmlReader xmlReader, object endReadData);
        /// <summary>
        /// Receives each child's result right after that child is read, in document order, so
        /// derived readers can gather results before EndRead builds their own.
        /// </summary>
        protected virtual void ChildEndRead(IReaderProvider readerProvider, object childEndReadData)
		{
			// Nothing to do
		}
		/// <summary>
		/// Its return value becomes the result of Read and, for a child reader, the data handed to
		/// the parent's delegate, ChildEndRead and ChildReadingEnded.
		/// </summary>
		protected virtual object EndRead()
		{
			// Nothing to do
			return null;
		}

		/// <summary>
		/// Steps run in a fixed order: position, StartRead, ReadingStarted, ReadRoot, RootRead,
		/// ReadChilds when providers exist, EndRead, ReadEnded. The reader is held in one field for
		/// the call, so one instance cannot serve two reads at the same time.
		/// </summary>
		public object Read(XmlReader xmlReader)
		{
			isReading = true;
			providedXmlReader = xmlReader;

            // A fresh reader is moved to the first content node, normally the root element,
            // skipping the declaration, whitespace and comments; a reader that is already
            // positioned is left where it is.
            if (providedXmlReader.ReadState == ReadState.Initial)
                providedXmlReader.MoveToContent(); //equivaut à .Read()

            StartRead();
			if (ReadingStarted != null)
				ReadingStarted(providedXmlReader);
            ReadRoot();
            if (RootRead != null)
                RootRead(providedXmlReader);

            // Without providers the element's content is not walked, and EndRead runs with the
            // reader still on the element.
            if (HasChilds)
				ReadChilds();
			object toReturn = EndRead();

			if (ReadEnded != null)
				ReadEnded(providedXmlReader, toReturn);

            // Cleared only after ReadEnded, so the hooks and events above can still use it.
            providedXmlReader = null;                       // reset the providedXmlReader
			isReading = false;

			return toReturn;
		}
		
		protected XmlNodeType NodeType
		{
			get { return _GetNodeType(ProvidedXmlReader); }
		}
		/// <summary>
		/// A null reader gives XmlNodeType.None instead of throwing.
		/// </summary>
		protected static XmlNodeType _GetNodeType(XmlReader xmlReader)
		{	XmlNodeType nodeType = XmlNodeType.None;
			if (xmlReader != null)
				nodeType = xmlReader.NodeType;
			return nodeType;
		}
		protected string NodeName
		{
			get { return _GetNodeName(ProvidedXmlReader); }
		}

		public bool IsReading
		{
			get
			{ return isReading; }
		}
		/// <summary>
		/// A null reader gives a null name instead of throwing.
		/// </summary>
		protected static string _GetNodeName(XmlReader xmlReader)
		{
            string nodeName = null;
			if (xmlReader != null)
				nodeName = xmlReader.Name;
			return nodeName;
			
		}
		
		/// <summary>
		/// Reads an attribute of the current node; a null or empty name and a missing attribute
		/// both give null.
		/// </summary>
		protected string GetAttributeValue(string attributeName)
		{
			string returnedValue = null;

			if(!string.IsNullOrEmpty(attributeName))
				returnedValue = ProvidedXmlReader[attributeName];

			return returnedValue;
		}
		
		/// <summary>
		/// A CustomNodeReader.ReaderProviderBase provides a reader when needed
		/// </summary>
		public interface IReaderProvider
		{
			/// <summary>
			/// implement this method to return a CustomNodeReader
			/// </summary>
			/// <returns>CustomNodeReader</returns>
			CustomNodeReader GetReader();

			/// <summary>
			/// implement this method to release a CustomNodeReader
			/// </summary>
			void ReleaseReader();

			/// <summary>
			/// When true, the provider's NodeName must equal the element name exactly for the
			/// provider to match.
			/// </summary>
			bool MustCheckNodeName {get;}

			string NodeName { get;}
			
			/// <summary>
			/// When true, a reader is borrowed through GetReader and its CanRead decides the match.
			/// </summary>
			bool MustCheckWithCanLoad { get;}

            /// <summary>
            /// Consulted only when matching is attempted on an XML declaration node.
            /// </summary>
            bool CanHandleXmlDeclarationNode();
		}

		/// <summary>
		/// a CustomNodeReader.ReaderProviderBase provide a ReaderBase
		/// implements this class to build your loader provider
		/// </summary>
        public abstract class ReaderProviderBase : IReaderProvider
		{
			protected const string				_FunctionNameGetReader = "GetReader";
			protected const string				_FunctionNameReleaseReader = "ReleaseReader";
			protected const string				_ErrorMsgReaderAlreadyGot = "{0}-{1} : GetReader has already been called. Call ReleaseReader before call GetReader again.";
			protected const string				_ErrorMsgReaderNotGot = "{0}-{1} : GetReader has not been called. Call GetReader before call ReleaseReader.";

			/// <summary>
			/// All checks start disabled, and a provider with none enabled never matches an
			/// element, so derived providers must turn at least one on.
			/// </summary>
			protected bool						mustCheckNodeName			= false;
			private string						nodeName					= null;
			protected bool						mustCheckWithCanLoad		= false;

            protected bool canHandleXmlDeclarationNode = false;
			
			/// <summary>
			/// implement this method to return a CustomNodeReader
			/// </summary>
			/// <returns>CustomNodeReader</returns>
            public abstract CustomNodeReader GetReader();

			/// <summary>
			/// implement this method to release a CustomNodeReader
			/// </summary>
			public abstract void ReleaseReader();
			
			/// <summary>
			/// MustCheckName
			/// </summary>
			public bool MustCheckNodeName
			{
				get { return mustCheckNodeName; }
				set { mustCheckNodeName = value; }
			}

			/// <summary>
			/// NodeName
			/// </summary>
			public string NodeName
			{
				get { return nodeName; }
				set { nodeName = value; }
			}

			/// <summary>
			/// MustCheckWithCanLoad
			/// </summary>
			public bool MustCheckWithCanLoad
			{
				get { return mustCheckWithCanLoad; }
				set { mustCheckWithCanLoad = value; }
			}

            /// <summary>
            /// CanHandleXmlDeclaration
            /// </summary>
            public bool CanHandleXmlDeclarationNode()
            {
                return canHandleXmlDeclarationNode;
            }
		}
		
		/// <summary>
		/// Reader context is give at creation and will be used when the Reader will be created
		/// </summary>
		public abstract class ContextualReaderProviderBase<ContextType> : ReaderProviderBase where ContextType : class
		{
			/// <summary>
			/// Fixed at construction and available to derived providers for the readers they hand
			/// out.
			/// </summary>
			private readonly ContextType		readerContext;

			/// <summary>
			/// ContextualReaderProvider constructor
			/// </summary>
			public ContextualReaderProviderBase(ContextType myReaderContext)
			{
				readerContext = myReaderContext;
			}

			public ContextType ReaderContext
			{
				get { return readerContext; }
			}
		}
		
		public abstract class ContextualDynamicReaderProviderBase<ContextType> : ReaderProviderBase where ContextType : class
		{
			/// <summary>
			/// Shared by all outstanding GetReader calls; it is replaced on the first call after
			/// the count returns to zero.
			/// </summary>
			private CustomNodeReader				reader						= null;		// the loader
			private readonly ContextType			readerContext    			= null;		// the loader context
			/// <summary>
			/// Number of GetReader calls not yet balanced by ReleaseReader.
			/// </summary>
			private int								getReaderCallsCount			= 0;		// count the calls to the GetReader method
			private bool							allowMultipleGet			= false;	// flag
			private bool							allowPersistentReader		= false;	// flag

			protected const string					_FunctionNameContextualDynamicReaderProviderBase	= "ContextualDynamicReaderProviderBase";
			protected const string					_ErrorMsgReaderNotCreated							= "{0}-{1} : reader has not been created.";
			protected const string					_ErrorMsgReaderNotDestroyed							= "{0}-{1} : warning : reader should have been destroyed before re-create it.";
			protected const string					_ErrorMsgMultipleGetCallsNotAllowed					= "{0}-{1} : multiple calls to this function are not allowed, call ReleaseReader before.";
			protected const string					_ErrorMsgTooManyCallsToRelease						= "{0}-{1} : more calls to ReleaseReader than calls to GetReader.";
			protected const string					_ErrorMsgNotEnoughCallsToRelease					= "{0}-{1} : less calls to ReleaseReader than calls to GetReader.";
			
			private	bool							checkForGetReleaseSynchronization	= true;

			/// <summary>
			/// Constructor
			/// </summary>
			public ContextualDynamicReaderProviderBase(ContextType myReaderContext)
			{
				readerContext = myReaderContext;
			}

            ~ContextualDynamicReaderProviderBase()
            {
            }

            protected ContextType ReaderContext
            {
                get { return readerContext; }
            }

            protected CustomNodeReader Reader
            {
                get { return reader; }
                set { reader = value; }
            }
            protected bool AllowMultipleGet
            {
                get { return allowMultipleGet; }
                set { allowMultipleGet = value; }
            }
            protected bool CheckForGetReleaseSynchronization
            {
                get { return checkForGetReleaseSynchronization; }
                set { checkForGetReleaseSynchronization = value; }
            }
            protected bool AllowPersistentReader
            {
                get { return allowPersistentReader; }
                set { allowPersistentReader = value; }
            }

            /// <summary>
            /// The first call creates a reader through CreateReader. While the count is above zero,
            /// further calls return that same reader only when AllowMultipleGet is set; otherwise
            /// they return null and leave the count unchanged.
            /// </summary>
            public override CustomNodeReader GetReader()
            {
                CustomNodeReader toReturn = null;

                if (getReaderCallsCount == 0)
                {
                    reader = CreateReader();
                    toReturn = reader;
                    ++getReaderCallsCount;
                }
                else if (AllowMultipleGet == true)
                {
                    toReturn = reader;
                    ++getReaderCallsCount;
                }

                return toReturn;
            }
            /// <summary>
            /// Extra releases made while the count is zero are ignored. Example with
            /// AllowMultipleGet: Get, then Get (count 2), then Release (count 1) keeps the reader,
            /// and a final Release (count 0) destroys it.
            /// </summary>
            public override void ReleaseReader()
            {
                if (getReaderCallsCount > 0)
                {
                    --getReaderCallsCount;

                    // With AllowPersistentReader the reference survives the last release, but the
                    // next first GetReader still calls CreateReader and replaces it.
                    if ((getReaderCallsCount == 0) && (AllowPersistentReader == false))
                        DestroyReader();
                }

            }
			
			/// <summary>
			/// Its result is what GetReader hands out on a first call.
			/// </summary>
			protected abstract CustomNodeReader CreateReader();
			/// <summary>
			/// The base version only drops the reference; override it to free anything the created
			/// reader holds.
			/// </summary>
			protected virtual void DestroyReader()
			{
				reader = null;
			}
		}
		/// <summary>
		/// static reader set at creation
		/// </summary>
		public class StaticReaderProvider : ReaderProviderBase
		{
			protected const string				_FunctionNameSetReader = "SetReader";
			protected const string				_ErrorMsgCanNotChangeGottenReader = "{0}-{1} : can not change reader while it is used.";
			
			/// <summary>
			/// The same instance is returned by every GetReader, so per-read state carries over
			/// between reads unless Initialize or Release resets it.
			/// </summary>
			protected CustomNodeReader			staticReader = null;

			/// <summary>
			/// StaticReaderProvider constructor
			/// </summary>
			public StaticReaderProvider(CustomNodeReader reader)
			{
				SetReader(reader);
			}

			/// <summary>
			/// SetReader
			/// </summary>
			public void SetReader(CustomNodeReader reader)
			{
				staticReader = reader;
			}

			public override CustomNodeReader GetReader()
			{
				return staticReader;
			}
			public override void ReleaseReader()
			{
				// nothing to do
			}
		}

        public class StaticReaderProviderFromName : StaticReaderProvider
        {
            public StaticReaderProviderFromName(CustomNodeReader myReader, string myNodeName)
                : base(myReader)
            {
                // Turns on name matching, so this reader is chosen only for elements named
                // myNodeName.
                this.NodeName = myNodeName;
                this.MustCheckNodeName = true;
            }
        }

		protected class ReaderProviderMatcher
		{
			private IReaderProvider readerProvider = null;
			
			public IReaderProvider MyReaderProvider
            {
                get => readerProvider;
                set => readerProvider = value;
            }
            /// <summary>
            /// Compares providers by reference, not by content.
            /// </summary>
            public bool ReaderDataMatches(ReaderData readerData)
			{
				bool matches = false;
				
				if (readerData.readerProvider == MyReaderProvider)
					matches = true;

				return matches;
			}
		}

		/// <summary>
		/// Pairs a registered provider with its optional result callback; the delegate may be null.
		/// </summary>
		protected class ReaderData
		{
			public readonly IReaderProvider readerProvider;
            public EndReadDataProcessorDelegate endReadDataProcessorDelegate;

            public ReaderData(IReaderProvider myReaderProvider, EndReadDataProcessorDelegate myEndReadDataProcessorDelegate)
            {
                readerProvider = myReaderProvider;
                endReadDataProcessorDelegate = myEndReadDataProcessorDelegate;
            }
		}

    }
}
