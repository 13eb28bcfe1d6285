using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using GUILibraryInterfaces.DialogBox;

using SYSATIX.PrintManager.Services;

namespace SYSATIX.PrintManagerScreen.display
{
	// Classe permettant le serveur le dialogBox PrintManagerScreen ...
	internal class PrintManagerScreen : PSDialogBoxStandard
	{
		#region Members ...

		// nom de ce système ...
		private const string	_ControlName = "PrintManagerUserInterfaceScreen";
		
		// data relative au layout "formulaire" affiche le contenu d'un document a l'utilisateur ...
		private const int		_LayoutPanelColumnsCount = 1;
		/// <summary>
		/// The layout panel is docked to fill the screen, with one column and one row holding the
		/// tree view.
		/// </summary>
		private const string	_LayoutPanelName = "PrintManagerUserInterfaceLayoutPanel";
		private const int		_LayoutPanelRowsCount = 1;
		private TableLayoutPanel	layoutPanel;
			
		// référence vers le gestionnaire de printableDataSet ...
		private PrintableDataSetContextManager	printableDataSetContextManager;
			
		//data relative au composant gérant l'affichage/selection des PrintableDatas ...
		private const int		_PrintableDatasTreeViewDefaultHeight = 1000;
		/// <summary>
		/// Used as the MaximumSize width, so the tree never grows past 600 even though AutoSize and
		/// Dock Fill are set.
		/// </summary>
		private const int		_PrintableDatasTreeViewDefaultWidth = 600;
		private const int		_PrintableDatasTreeViewDefaultX = 0;
		private const int		_PrintableDatasTreeViewDefaultY = 0;
		private const int		_PrintableDatasTreeViewLayoutPanelColumnIndex = 0;
		private const int		_PrintableDatasTreeViewLayoutPanelRowIndex = 0;
		private const string	_PrintableDatasTreeViewName = "PrintableDatasTreeView";
		private TreeView		printableDatasTreeView;
	
		// messages d'erreur ...
		protected const string	_ErrorMsgNoPrintableDataSetContextManager = "{0}-{1} : no PrintableDataSetContextManager available.";
		protected const string	_FunctionNameBuildLayout = "BuildLayout";
		protected const string	_ParameterNameMyPrintableDataSetManager = "myPrintableDataSetManager";
	
		// data propriétés ...
		public readonly string	printableDataSetContextManagerProperty = "PrintableDataSetContextManager";
	

		// constructeur ...
		[ SuppressMessage( "Microsoft.Reliability", 
			"CA2000 : prependre le message du rapport",
			Justification=" ne pas supprimer le component du layout's component " 
			) ]
		public PrintManagerScreen()
		{
			// construire l'interface PrintManagerScreen avant de faire toute autre opération ...
			InitializeComponent();	
		
			// Affecter le module aux composants du système ...
			Initialize();	
		
			// pas de top-level window ...
			DialogBoxStyle = DialogBoxStyle.NotTopLevelWindow;
		}


		// composition de la PrintManagerScreen ...
		private void Initialize()
		{
			// mise à jour de la PrintManagerScreen ...
			SuspendLayout();
	
			// spécifier le nom de la PrintManagerScreen ...
			Name = _ControlName;
								

			// ajuster le layoutPanel ...
			layoutPanel = new TableLayoutPanel();	
			// Suspended before its properties are set, so Dock, AutoSize and the row and column
			// counts are applied in one layout pass.
			layoutPanel.SuspendLayout();
			
			// préciser le nom du layout ...
			layoutPanel.Name = _LayoutPanelName;
						
			// ajuster le dimensionnement du layout ...
			layoutPanel.Dock = DockStyle.Fill;	
			
			// resizer manuellement les cells ...
			layoutPanel.AutoSize = true;
			
			// configuration initiale du layout ...
			layoutPanel.ColumnCount = _LayoutPanelColumnsCount;
			// A single cell holds the tree view, at column 0 and row 0 given by the tree view
			// constants.
			layoutPanel.RowCount = _LayoutPanelRowsCount;
			
				
			
			// ajuster le treeView gérant l'affichage des printableDatas ...
			printableDatasTreeView = new TreeView();			
			// Each control is suspended as soon as it is created and resumed at the end of
			// Initialize, so adding it to the layout panel does not lay out early.
			printableDatasTreeView.SuspendLayout();
			
			// préciser les dimension du treeView ...
			printableDatasTreeView.MaximumSize = new Size( _PrintableDatasTreeViewDefaultWidth, _PrintableDatasTreeViewDefaultHeight );
			
			// préciser l'endroit dans le layout de l'enveloppe ...
			printableDatasTreeView.Location = new Point( _PrintableDatasTreeViewDefaultX, _PrintableDatasTreeViewDefaultY );
			
			// déclarer le nom de l'enveloppe (unique dans le framework) ...
			printableDatasTreeView.Name = _PrintableDatasTreeViewName;
	
			// configurer le comportement de l'enveloppe...
			printableDatasTreeView.AutoSize = true;
			// Dock Fill lets the tree fill its one cell, bounded by MaximumSize of 600 by 1000.
			printableDatasTreeView.Dock = DockStyle.Fill;
			// CheckBoxes must be on for the AfterCheck handler to get user clicks; those clicks
			// are the only path from the tree back to the elements.
			printableDatasTreeView.CheckBoxes = true;
			
			// affecter les callbacks ...
			printableDatasTreeView.AfterCheck += new TreeViewEventHandler( _PrintableDatasTreeViewItemSelection );

			
			// insérer l'enveloppe gérant l'affichage des printableDatas dans le layout ...
			layoutPanel.Controls.Add( printableDatasTreeView, _PrintableDatasTreeViewLayoutPanelColumnIndex, _PrintableDatasTreeViewLayoutPanelRowIndex );
			
			// insérer le layout dans PrintManagerScreen ...
			this.Controls.Add( layoutPanel );
		
			// mise à jour de la PrintManagerScreen fini ...
			printableDatasTreeView.ResumeLayout();
			// Resumed inside out: tree, panel, then the form, matching the suspends in reverse.
			layoutPanel.ResumeLayout();
			this.ResumeLayout();
		}
		
	
		// construction du treeView contenant les printabledatas ...
		protected void BuildPrintableDatasTreeView()
		{
			// récupérer le context actif ...
			PrintableDataSetContext	myPrintableDataSetContext = printableDataSetContextManager.ActivatedContext;
			
			// si le context est valide ...
			if( myPrintableDataSetContext != null )
			{
				// petite optimisation ...
				TreeNode								myTreeNode;
				// The list Count is read once before the loop. The list must not change while
				// nodes are built, or the indexer can miss elements or go past the end.
				IList< PrintableDataSet >	myPrintableDataSetList = myPrintableDataSetContext.RootPrintableDataSetList;
				for( int i = myPrintableDataSetList.Count, j = 0; j < i; j++ )
				{
					// récupérer les enveloppes ...
					myTreeNode = _BuildPrintableDataSetTreeViewNodes( myPrintableDataSetList[j] );
					
					// intégrer les enveloppes au treeView ...
					if( myTreeNode != null )
						printableDatasTreeView.Nodes.Add( myTreeNode );
				}	
			}

			// ExpandAll runs even when no context is active, which is harmless on an empty tree.
			// It also runs when nodes were added, so every level is visible at once.
			printableDatasTreeView.ExpandAll();	
		}
		
		
		// suppression du treeView contenant les printableDatas ...
		protected void ReleasePrintableDatasTreeView()
		{
			// détacher les callbacks des printableDataElements ...
			_ReleasePrintableDatasTreeViewNodes( printableDatasTreeView.Nodes );
			
			// supprimer les éléments de niveaux 1 ...
			printableDatasTreeView.Nodes.Clear();
		}
		
		
		// détachement des callbacks associés aux enveloppes ...
		private static void _ReleasePrintableDatasTreeViewNodes( TreeNodeCollection treeNodes )
		{
			foreach( TreeNode myTreeNode in treeNodes )
			{
				PrintableDatasTreeViewNodeData	myTag = myTreeNode.Tag as PrintableDatasTreeViewNodeData;
				if( myTag != null )
					myTag.MyPrintableDataElement.selectedStateChangedEvent -= new PrintableDataElement.SelectedStateChangedHandler( myTag.UpdateTreeNodeFromPrintableDataElementSelectedState );
				_ReleasePrintableDatasTreeViewNodes( myTreeNode.Nodes );
			}
		}
		
		
		// construction du treeView contenant les printabledatas ...
		protected static TreeNode _BuildPrintableDataSetTreeViewNodes( PrintableDataSet printableDataSet )
		{
			// assignation de la valeur de retour ...
			TreeNode	returnedValue = null;

			// créer une enveloppe associée au printableDataSet ...
			if( printableDataSet.IsEnabled && printableDataSet.HasPrintableDatas )
			{
				// récupérer le printableDataGroup root ...
				PrintableDataGroup	rootPrintableDataElement = printableDataSet.RootPrintableDataElement;
				// A data set whose root group is null or disabled gives no node at all, so the
				// caller must accept null.
				if( rootPrintableDataElement != null && rootPrintableDataElement.IsEnabled )
				{
					// créer une enveloppe associée au printableDataGroup root ...
					returnedValue = _BuildPrintableDataTreeViewNodes( rootPrintableDataElement );	
				}
			}

			// assigner la valeur de retour ...
			return returnedValue;
		}
		
		
		
		// construction du treeView contenant les printabledatas ...
		protected static TreeNode _BuildPrintableDataTreeViewNodes( PrintableDataElement printableDataElement )
		{
			// assignation de la valeur de retour ...
			TreeNode	returnedValue = null;
			
			// créer une enveloppe associée au printableDataElement ...
			if( printableDataElement.IsEnabled &&  printableDataElement.Owner.IsEnabled )
			{
				// créer l'enveloppe de l'élément ...
				returnedValue = new TreeNode( printableDataElement.Title );
				
				// associer des datas à l'enveloppe ...
				PrintableDatasTreeViewNodeData	myTag = new PrintableDatasTreeViewNodeData( printableDataElement, returnedValue );
				// The tag holds both the element and its node, so the AfterCheck handler can reach
				// the element and the element's event can reach the node.
				returnedValue.Tag = myTag;
								
				// intialiser l'état persistant générique de l'enveloppe ... 
				returnedValue.Checked = printableDataElement.IsSelected;
				// Subscribing here keeps the checkbox in step when the selection changes
				// elsewhere. The handler is removed when the nodes are released.
				printableDataElement.selectedStateChangedEvent += new PrintableDataElement.SelectedStateChangedHandler( myTag.UpdateTreeNodeFromPrintableDataElementSelectedState );
								
				// récupérer les enveloppes children ...
				TreeNode	myTreeNode;
				IList< PrintableDataElement >	myPrintableDataElementList = printableDataElement.Childs;
				// Count is read once, as in the top-level loop, so the child list must stay the
				// same while nodes are built.
				for( int i = myPrintableDataElementList.Count, j = 0; j < i; j++ )
				{					
					// vérifier la validité du children ...
					PrintableDataElement	childPrintableDataElement = myPrintableDataElementList[j];
					// A child is skipped unless it is enabled and its owner has printable datas.
					// The recursive call also checks the owner's IsEnabled, so a child must pass
					// both tests to get a node.
					if( childPrintableDataElement.IsEnabled && childPrintableDataElement.Owner.HasPrintableDatas )
					{
						// récupérer les children ...
						myTreeNode = _BuildPrintableDataTreeViewNodes( childPrintableDataElement );
					
						// intégrer le children à l'enveloppe ...
						if( myTreeNode != null )
						{
							// A child that returns null leaves no node, but its siblings are still
							// added. A disabled branch vanishes along with everything below it.
							returnedValue.Nodes.Add( myTreeNode );
						}
					}
				}	
			}
			
			// assigner la valeur de retour ...
			return returnedValue;
		}
		



		// composition du PSDialogBoxStandard ...
		private void InitializeComponent()
		{
			this.SuspendLayout();
			
			// 231-entityGui Bla editor fenetre fantome ...
			// automatically scale the display with respect to the resolution
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoSize = true;
			
			this.Name = "PrintManagerScreen";
			this.PSBackColor.AttributeName = "";
			this.PSBackColor.AttributeType = "";
			this.PSVisible.AttributeName = "";
			this.PSVisible.AttributeType = "";
			this.PSWidgetIdentifer.AttributeName = "";
			this.PSWidgetIdentifer.AttributeType = "";
			this.Size = new System.Drawing.Size( 1097, 622 );
			this.ResumeLayout( false );
		}
		#endregion
		
		
		
				
		#region Event handlers ...
		
		// sélection/désélection d'une printableData ...
		private static void _PrintableDatasTreeViewItemSelection( object sender, TreeViewEventArgs eventDatas  )
		{
			// a prior? on accepte les evenements par l'intermediaire du clavier ou de la souris ...
			if( eventDatas.Action != TreeViewAction.Unknown )
			{
				// pointer the node ...
				TreeNode	clickedTreeNode = eventDatas.Node;
				((PrintableDatasTreeViewNodeData) clickedTreeNode.Tag).MyPrintableDataElement.IsSelected = clickedTreeNode.Checked;
			}
		}
		#endregion	
		
		#region PSDialogBoxStandard method's overriding ...
		
		// 206-dnd-ddgroup <=> constructeur/destructeur dynamic ...
		// construction de l'enveloppe ...
		public override void BuildLayout( string context )
		{			
			// construire l'enveloppe ...
			base.BuildLayout( context );
			
			// récupérer les datas utiles à la construction du layout ...	
			printableDataSetContextManager = ( PrintableDataSetContextManager ) GetPropertyValue( printableDataSetContextManagerProperty );
		
			// initialiser l'enveloppe ...
			SuspendLayout();
			// The inner controls are suspended after the form and resumed in the reverse order, so
			// every Suspend has a matching Resume and the layout runs once after all nodes exist.
			layoutPanel.SuspendLayout();
			printableDatasTreeView.SuspendLayout();
			
			// composer l'enveloppe en fonction des data ...
			BuildPrintableDatasTreeView();
			
			// réactiver l'enveloppe ...
			printableDatasTreeView.ResumeLayout();
			// Resumes must mirror the suspends exactly, or the layout stays frozen.
			layoutPanel.ResumeLayout();
			ResumeLayout();
		}
		
		
		// destruction de l'enveloppe ...
		public override void DestroyLayout ()
		{
			// supprimer l'enveloppe ...
			SuspendLayout();
			// Same nesting as in BuildLayout: suspend from the outside in and resume from the
			// inside out, so clearing the nodes lays out only once.
			layoutPanel.SuspendLayout();
			printableDatasTreeView.SuspendLayout();
			
			// décomposer l'enveloppe ...
			ReleasePrintableDatasTreeView();
			
			// réaffecter les layouts par défaut à l'enveloppe ...
			printableDatasTreeView.ResumeLayout();
			// Resumed before base.DestroyLayout so the base class sees a control whose layout is
			// running again.
			layoutPanel.ResumeLayout();
			ResumeLayout();	
			
			// destruction de l'enveloppe par la classe de base ...
			base.DestroyLayout();
		}
		
		#endregion
		
		
		// classe utilitaire permettant d'afficher/selectionner une printableData ...
		private class PrintableDatasTreeViewNodeData
		{	
			/// <summary>
			/// Both fields are readonly: each tag is bound for good to one element and one node.
			/// </summary>
			private readonly PrintableDataElement	printableDataElement;
			private readonly TreeNode	treeNode;
			
			
			#region Messages ...
			
			// message d'erreur ...
			protected const string	_ErrorMsgInvalidPrintableDataElement = "{0}-{1} : the given printable data element (parameter \"{2}\") is not the one managed by this instance : \"{3}\" is not valid, \"{4}\" is expected.";
			/// <summary>
			/// These message, function name and parameter name constants support error reporting
			/// for this class.
			/// </summary>
			protected const string	_ErrorMsgNullParameter = "{0}-{1} : null is not allowed for parameter : \"{2}\".";
			
			#endregion	
			
			#region error processings ...
			
			// function names ...
			protected const string	_FunctionNamePrintableDatasTreeViewNodeData = "PrintableDatasTreeViewNodeData";
			/// <summary>
			/// Names the update method in error messages.
			/// </summary>
			protected const string	_FunctionNameUpdateTreeNodeFromPrintableDataElementSelectedState = "UpdateTreeNodeFromPrintableDataElementSelectedState";
			
			
			// names of parameters ...
			protected const string	_ParameterNameChangedElement = "changedElement";
			/// <summary>
			/// Parameter names of the constructor, for error messages.
			/// </summary>
			protected const string	_ParameterNameMyElement = "myElement";
			protected const string	_ParameterNameMyElementTreeNode = "myElementTreeNode";
			
			#endregion			
			
			
			#region Class's Constructors/Destructors ...
			
		
			// constructeur ...
			public PrintableDatasTreeViewNodeData( PrintableDataElement myElement, TreeNode myElementTreeNode )
			{
				// The element and node are stored unchecked, so a null here fails only later in
				// the AfterCheck handler or the update method.
				printableDataElement = myElement;
				treeNode = myElementTreeNode;
			}	

			#endregion
	
		
			#region Attributes accessors/mutators ...

			// accessors ...
			public PrintableDataElement MyPrintableDataElement
			{
				// Read by the AfterCheck handler to push a user tick back into the element's
				// IsSelected.
				get { return printableDataElement; }
			}

			#endregion
		
		
			#region Class's public methods ...
			
			// Selection state update of a PrintableData ...
			public void UpdateTreeNodeFromPrintableDataElementSelectedState( PrintableDataElement changedElement, bool isSelected )
			{
				// update the selection state ...
				if( treeNode.Checked != isSelected )
				{
					// selection by program of a node ...
					treeNode.Checked = isSelected;
				}
			}
			
			#endregion	
		}
	}
}
