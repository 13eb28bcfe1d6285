using System;
using System.Collections.Generic;
using System.Data;

namespace GUILibraryInterfaces.DataObjects.FlatGridModel
{
    /// <summary>
    /// What a business presenter gives a flat grid panel: the grid's look, its columns, its context
    /// menu, its rows and the filter that finds a row again.
    /// </summary>
    [Serializable]
    public class FlatGridSetting
    {
        public GridGeneralSetting GeneralSetting { get; set; }

        public IList<ColumnSetting> ColumnsSettings { get; set; }

        public IList<IMenuItem> ContextMenuSettings { get; set; }

        public DataTable GridData { get; set; }

        public RowFilter Filter { get; set; }
    }

    /// <summary>
    /// Look and behaviour of a whole grid; colours are colour names.
    /// </summary>
    [Serializable]
    public class GridGeneralSetting
    {
        public string AlternateBackColor { get; set; }
        public string DefaultBackColor { get; set; }
        public string DefaultForeColor { get; set; }
        public string DefaultSelectionBackColor { get; set; }
        public string DefaultSelectionForeColor { get; set; }
        public string DefaultFontFamily { get; set; }
        public ushort DefaultFontSize { get; set; }
        public string ColHeaderBackColor { get; set; }
        public string ColHeaderForeColor { get; set; }
        public string ColHeaderFontFamily { get; set; }
        public ushort ColHeaderFontSize { get; set; }
        public FontStyle ColHeaderFontStyle { get; set; }
        public bool MultiSelection { get; set; }
        public bool ReadOnly { get; set; }
        public bool RowHeadersVisible { get; set; }

        /// <summary>
        /// A SelectionMode value.
        /// </summary>
        public int SelectionMode { get; set; }

        public bool HandleDeleteKey { get; set; }
        public bool HandleEnterKey { get; set; }
        public bool HandleContextMenu { get; set; }
        public DeleteActions DeleteAction { get; set; }
    }

    /// <summary>
    /// One column of a grid, bound to the data column of the same label.
    /// </summary>
    [Serializable]
    public class ColumnSetting
    {
        public string Label { get; set; }
        public int ColIndex { get; set; }
        public ColumnDisplayType ColumnDisplayType { get; set; }
        public bool Visible { get; set; }
        public bool ReadOnly { get; set; }
        public bool IsSortable { get; set; }
        public Resizable Resizeable { get; set; }
        public AutoSizeMode AutoSizeMode { get; set; }
        public int Width { get; set; }
        public int FillWeight { get; set; }

        /// <summary>
        /// True when clearing a row empties this column.
        /// </summary>
        public bool Mutable { get; set; }
    }

    /// <summary>
    /// An image column showing one image for true and another for false.
    /// </summary>
    [Serializable]
    public class ImageColumnSetting : ColumnSetting
    {
        public string StatusTrueImgPath { get; set; }
        public string StatusFalseImgPath { get; set; }
    }

    /// <summary>
    /// The row whose FilterColumn holds Key; Value gives the new values of the TargetColumns.
    /// </summary>
    [Serializable]
    public class RowFilter
    {
        public string FilterColumn { get; set; }
        public object Key { get; set; }
        public IList<string> TargetColumns { get; set; }
        public IDictionary<string, object> Value { get; set; }
    }

    /// <summary>
    /// A context menu item: its text and the file of its image.
    /// </summary>
    [Serializable]
    public class ContextMenuItem : IMenuItem
    {
        public ContextMenuItem()
        {
            Type = MenuElementType.ContextMenuItem;
        }

        public MenuElementType Type { get; set; }
        public string ItemText { get; set; }
        public string ItemImagePath { get; set; }
    }
}
