/*
 * Serializable enums for grid, font and menu settings. Several reuse the numeric values of their
 * System.Drawing and WinForms counterparts, so a plain cast converts between them, for example
 * (System.Drawing.FontStyle)FontStyle.Bold. Members declared as aliases, such as TextColumn =
 * Text, share a value with another member, so they compare equal and Enum.ToString may return
 * either name.
 */
using System;

namespace GUILibraryInterfaces.DataObjects.FlatGridModel
{
    [Serializable]
    public enum FontStyle
    {
        Regular = System.Drawing.FontStyle.Regular,
        Bold = System.Drawing.FontStyle.Bold,
        Italic = System.Drawing.FontStyle.Italic,
        Underline = System.Drawing.FontStyle.Underline,
        Strikeout = System.Drawing.FontStyle.Strikeout
    }

    [Serializable]
    public enum AutoSizeMode
    {
        /// <summary>
        /// A plain sequence from 0 to 7, not taken from a WinForms enum.
        /// </summary>
        NotSet = 0,
        None,
        ColumnHeader,
        AllCellsExceptHeader,
        AllCells,
        DisplayedCellsExceptHeader,
        DisplayedCells,
        Fill
    }

    [Serializable]
    public enum SelectionMode
    {
        CellSelect = System.Windows.Forms.DataGridViewSelectionMode.CellSelect,
        FullRowSelect = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect
    }

    [Serializable]
    public enum Resizable
    {
        /// <summary>
        /// NotSet is 0, so a default-initialized field reads as NotSet; True and False keep the
        /// DataGridViewTriState values.
        /// </summary>
        NotSet = 0,
        True = System.Windows.Forms.DataGridViewTriState.True,
        False = System.Windows.Forms.DataGridViewTriState.False
    }

    [Serializable]
    public enum ImageLayout
    {
        NotSet = 0,
        Normal = System.Windows.Forms.DataGridViewImageCellLayout.Normal,
        Stretch = System.Windows.Forms.DataGridViewImageCellLayout.Stretch,
        Zoom = System.Windows.Forms.DataGridViewImageCellLayout.Zoom
    }

    [Serializable]
    public enum ColumnDisplayType
    {
        Bitmap,
        Text,
        Boolean,
        Command,
        // Names the grid panels use for the same column kinds
        TextColumn = Text,
        ImageColumn = Bitmap,
        CheckboxColumn = Boolean,
        ButtonColumn = Command
    }

    public enum MenuElementType
    {
        Item,
        Separator,
        ContextMenuItem = Item,
        ContextMenuSeparator = Separator
    }

	/// <summary>
	/// Describe the delete action to perform on the grid
	/// </summary>
	[Serializable]
	public enum DeleteActions
	{
		/// <summary>
		/// The selected records will be deleted
		/// </summary>
		Delete,
		/// <summary>
		/// The selected records will be cleared
		/// </summary>
		Clear,
		DeleteCommands = Delete,
		ClearCommmands = Clear
	}

    /// <summary>
    /// Items are told apart by Type, where the alias names compare equal to Item and Separator.
    /// </summary>
    public interface IMenuItem
    {
        GUILibraryInterfaces.DataObjects.FlatGridModel.MenuElementType Type { get; set; }
    }
}
