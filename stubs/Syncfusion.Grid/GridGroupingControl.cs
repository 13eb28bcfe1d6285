// Stand-in for Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl (part of an outside control
// library that no package registry serves): a grid over the WinForms DataGridView that shows the rows of
// its data source and lets a QueryCellStyleInfo handler set the colour and font of each cell. Cells are
// numbered as the callers read them: row 1 is the column header row, records start at row 2, columns at 1.
using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Windows.Forms
{
    public enum GridVisualStyles
    {
        SystemTheme,
        Office2003,
        Office2007Blue,
        Office2007Black,
        Office2007Silver,
        Metro,
    }
}

namespace Syncfusion.Windows.Forms.Grid
{
    /// <summary>The font style a cell is drawn with.</summary>
    public class GridFontInfo
    {
        public FontStyle FontStyle { get; set; }
    }
}

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public class GridTableCellStyleInfoIdentity
    {
        public GridTableCellStyleInfoIdentity(int rowIndex, int colIndex)
        {
            RowIndex = rowIndex;
            ColIndex = colIndex;
        }

        public int RowIndex { get; private set; }
        public int ColIndex { get; private set; }
    }

    /// <summary>The look of one cell, as a QueryCellStyleInfo handler sets it.</summary>
    public class GridTableCellStyleInfo
    {
        public GridTableCellStyleInfo(FontStyle fontStyle)
        {
            Font = new GridFontInfo { FontStyle = fontStyle };
        }

        public Color TextColor { get; set; }
        public Color BackColor { get; set; }
        public GridFontInfo Font { get; private set; }
    }

    public class GridTableCellStyleInfoEventArgs : EventArgs
    {
        public GridTableCellStyleInfoEventArgs(GridTableCellStyleInfoIdentity identity, GridTableCellStyleInfo style)
        {
            TableCellIdentity = identity;
            Style = style;
        }

        public GridTableCellStyleInfoIdentity TableCellIdentity { get; private set; }
        public GridTableCellStyleInfo Style { get; private set; }
    }

    public delegate void GridTableCellStyleInfoEventHandler(object sender, GridTableCellStyleInfoEventArgs e);

    public class GridTableOptionsStyleInfo
    {
        private readonly DataGridView grid;

        internal GridTableOptionsStyleInfo(DataGridView grid)
        {
            this.grid = grid;
        }

        /// <summary>Whether a click on a column header sorts the rows.</summary>
        public bool AllowSortColumns
        {
            get { return grid.Columns.Count == 0 || grid.Columns[0].SortMode != DataGridViewColumnSortMode.NotSortable; }
            set
            {
                // The setting is applied to the columns present now and is not stored, so columns
                // bound later keep the DataGridView's own sort mode, whereas the library keeps it
                // as an option of the whole table.
                foreach (DataGridViewColumn column in grid.Columns)
                {
                    column.SortMode = value ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                }
            }
        }
    }

    /// <summary>
    /// Here the grid is a DataGridView, so it shows the bound columns in flat rows with no
    /// grouping, unlike the library's grouping control, which has its own table model and drawing.
    /// </summary>
    public class GridGroupingControl : DataGridView
    {
        public event GridTableCellStyleInfoEventHandler QueryCellStyleInfo;

        public GridGroupingControl()
        {
            TableOptions = new GridTableOptionsStyleInfo(this);
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            EnableHeadersVisualStyles = false;
            BackgroundColor = SystemColors.Window;
        }

        public GridTableOptionsStyleInfo TableOptions { get; private set; }

        /// <summary>Redraw switches of the drawn grid; the DataGridView redraws on its own.</summary>
        public bool InvalidateAllWhenListChanged { get; set; }
        public bool UseDefaultsForFasterDrawing { get; set; }

        private GridVisualStyles gridVisualStyles;

        /// <summary>Office2007Black darkens the column headers.</summary>
        public GridVisualStyles GridVisualStyles
        {
            get { return gridVisualStyles; }
            set
            {
                gridVisualStyles = value;
                // Every value but Office2007Black leaves the headers in system colours, and
                // nothing else in the grid changes, whereas the library's visual styles restyle
                // the whole grid.
                ColumnHeadersDefaultCellStyle.BackColor = value == GridVisualStyles.Office2007Black ? Color.FromArgb(83, 83, 83) : SystemColors.Control;
                ColumnHeadersDefaultCellStyle.ForeColor = value == GridVisualStyles.Office2007Black ? Color.White : SystemColors.ControlText;
            }
        }

        public override void Refresh()
        {
            QueryHeaderStyles();
            base.Refresh();
        }

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            QueryHeaderStyles();
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            GridTableCellStyleInfo style = Query(e.RowIndex + 2, e.ColumnIndex + 1, e.CellStyle);
            if (style != null)
            {
                Apply(style, e.CellStyle);
            }
        }

        private void QueryHeaderStyles()
        {
            foreach (DataGridViewColumn column in Columns)
            {
                DataGridViewCellStyle cellStyle = column.HeaderCell.Style;
                GridTableCellStyleInfo style = Query(1, column.Index + 1, cellStyle);
                if (style != null)
                {
                    Apply(style, cellStyle);
                }
            }
        }

        private GridTableCellStyleInfo Query(int rowIndex, int colIndex, DataGridViewCellStyle cellStyle)
        {
            if (QueryCellStyleInfo == null)
            {
                return null;
            }
            Font font = cellStyle.Font ?? Font;
            GridTableCellStyleInfo style = new GridTableCellStyleInfo(font.Style);
            style.TextColor = cellStyle.ForeColor;
            style.BackColor = cellStyle.BackColor;
            QueryCellStyleInfo(this, new GridTableCellStyleInfoEventArgs(new GridTableCellStyleInfoIdentity(rowIndex, colIndex), style));
            return style;
        }

        private void Apply(GridTableCellStyleInfo style, DataGridViewCellStyle cellStyle)
        {
            if (!style.TextColor.IsEmpty)
            {
                cellStyle.ForeColor = style.TextColor;
            }
            if (!style.BackColor.IsEmpty)
            {
                cellStyle.BackColor = style.BackColor;
            }
            Font font = cellStyle.Font ?? Font;
            if (font.Style != style.Font.FontStyle)
            {
                cellStyle.Font = new Font(font, style.Font.FontStyle);
            }
        }
    }
}
