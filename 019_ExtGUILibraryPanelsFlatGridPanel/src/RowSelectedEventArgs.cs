namespace ExtGUILibrary.Panels.FlatGridPanel {
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Event arguments for selected rows in 
	/// the data grid in the FlatGridPanel.
	/// </summary>
	public class RowSelectedEventArgs : EventArgs {
		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="selectionData">Selected rows in the flat grid panel.</param>
		public RowSelectedEventArgs(DataGridViewSelectedRowCollection selectionData) {
			// The typed collection is stored as object, so handlers must cast SelectionData back
			// to DataGridViewSelectedRowCollection before reading rows.
			SelectionData = selectionData;
		}

		/// <summary>
		/// Selection data.
		/// </summary>
		public object SelectionData { get; set; }
	}
}
