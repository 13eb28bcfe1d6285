namespace ExtGUILibrary.Panels.FlatGridPanel {
	using System;
	using System.Windows.Forms;

	public delegate void RowSelected(Object sender, RowSelectedEventArgs e);

	/// <summary>
	/// The rows selected when a context menu item was clicked, and the item's text.
	/// </summary>
	public class ContextMenuItemClickedEventArgs : RowSelectedEventArgs {
		public ContextMenuItemClickedEventArgs(DataGridViewSelectedRowCollection selectionData, string itemText)
			: base(selectionData) {
			ItemText = itemText;
		}

		public string ItemText { get; set; }
	}

	/// <summary>
	/// The rows selected when a cell was pressed, and the number of clicks.
	/// </summary>
	public class CellMouseDownEventArgs : RowSelectedEventArgs {
		public CellMouseDownEventArgs(DataGridViewSelectedRowCollection selectionData, int clicks)
			: base(selectionData) {
			Clicks = clicks;
		}

		public int Clicks { get; set; }
	}

	/// <summary>
	/// The data of a row added or deleted, or of a changed column.
	/// </summary>
	public class CustomDataEventArgs : EventArgs {
		public CustomDataEventArgs(object data) {
			Data = data;
		}

		public object Data { get; set; }
	}
}
