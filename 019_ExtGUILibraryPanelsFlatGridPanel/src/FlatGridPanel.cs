/*
 * Builds a data-bound grid panel whose columns, styles and context menu come from a
 * FlatGridSetting supplied by its HMI presenter, and turns grid input into panel events.
 * CreateHMIPresenter has to run before BuildLayout, because InitializeGrid asks that presenter for
 * the settings, then styles the grid, rebuilds its columns, fills the context menu and binds the
 * settings' DataTable, in that order. UpdateGridData and ReloadGridData later change the bound
 * table and move onto the UI thread when called from another one. Mouse, key, drag and menu
 * handlers pass selections and clicks to subscribers, while Delete and Clear find the selected row
 * in the DataTable by the filter column and act only after a confirmation dialog.
 */
using DD.FM;
using DD.FM.Architecture;
using ExtGUILibrary.Properties;
using GUILibraryInterfaces.DataObjects.FlatGridModel;
using GUILibraryInterfaces.FunctionalPanel;
using GUILibraryInterfaces.UIPresenter;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ExtGUILibrary.Panels.FlatGridPanel
{
    public partial class FlatGridPanel : FunctionalPanel
    {
        /// <summary>
        /// Set by InitializeGrid from the presenter; almost every handler reads GeneralSetting from
        /// it, so the grid handlers expect BuildLayout to have run first.
        /// </summary>
        private FlatGridSetting _gridSettings;
        /// <summary>
        /// Created by CreateHMIPresenter or assigned through PanelPresenter; InitializeGrid
        /// dereferences it, so it must be set before BuildLayout.
        /// </summary>
        private FlatGridHmiPresenter _hmiPresenter;
        /// <summary>
        /// Looked up and cached by ShowConfirmationDialog the first time a confirmation is needed.
        /// </summary>
        private FunctionsManagerBrick _functionManager;

        /// <summary>
        /// DragDrop and DragEnter below reuse the names of inherited Control events and hide them,
        /// so code holding a FlatGridPanel reference subscribes to these grid-forwarded versions.
        /// </summary>
        public event RowSelected OnRowSelected;
        public event EnterKeyDown OnEnterKeyDown;
        public event GridContextMenuSelected OnGridContextMenuItemSelected;
        public event RowAddedDelegate OnRowAdded;
        public event RowDeletedDelegate OnRowDeleted;
        public event ColumnDataChangedDelegate OnColumnDataChanged;
        public event CellContentClickedDelegate CellContentClicked;
        public event CellMouseDownDelegate CellMouseDown;
        public event DragDropDelegate DragDrop;
        public event DraEnterDelegate DragEnter;

        public FlatGridPanel()
        {
            // Builds the designer grid with its Code, LongLabel and CurrentValue columns and the
            // Clear menu item; InitializeGrid later replaces the columns with those from the
            // settings.
            InitializeComponent();
        }

        public override void BuildLayout(string context)
        {
            // The grid is configured and bound before the base layout runs.
            this.InitializeGrid();
            base.BuildLayout(context);
        }

        /// <summary>
        /// Create the corresponding HMI Presenter
        /// </summary>
        /// <param name="id"> the HMI Presenter element id</param>
        /// <returns> the HMI Presentert</returns>
        public override HMIPresenter CreateHMIPresenter(string id)
        {
            // The presenter receives this panel, and InitializeGrid later asks it for the grid
            // settings.
            _hmiPresenter = new FlatGridHmiPresenter(id, this);
            return _hmiPresenter;
        }

        protected DataGridView GridViewControl
        {
            get
            {
                return this.dataGridView1;
            }
        }

        /// <summary>
        /// Subclasses can swap the presenter here, but it must be in place before BuildLayout calls
        /// InitializeGrid.
        /// </summary>
        protected FlatGridHmiPresenter PanelPresenter
        {
            get
            {
                return _hmiPresenter;
            }
            set
            {
                _hmiPresenter = value;
            }
        }

        protected FlatGridSetting GridSetting
        {
            get
            {
                return _gridSettings;
            }
        }

        #region Flag Grid Handler

        /// <summary>
        /// Initialiaze the Standard Flag Grid
        /// </summary>
        protected virtual void InitializeGrid()
        {
            // A null result leaves the designer layout and binding in place.
            _gridSettings = _hmiPresenter.GetGridSettings();
            if (_gridSettings != null)
            {
                // Turned off before binding, so only the columns built from the settings appear
                // instead of one per DataTable column.
                this.dataGridView1.AutoGenerateColumns = false;
                this.ApplyGridSettings(_gridSettings.GeneralSetting);
                this.ApplyGridCoumnSettings(_gridSettings.ColumnsSettings);
                // Runs after _gridSettings is assigned because it reads
                // GeneralSetting.HandleDeleteKey.
                this.ApplyContextMenuSettings(_gridSettings.ContextMenuSettings);
                // Bound last, so the data meets the final column set whose DataPropertyName values
                // match the table's column names.
                this.dataGridView1.DataSource = _gridSettings.GridData;
            }
        }

        private void ApplyContextMenuSettings(IList<IMenuItem> contextMenuSettings)
        {
            // Clearing removes the designer's Clear item and separator, so the built-in Clear
            // entry survives only when Delete-key handling is on.
            if (!_gridSettings.GeneralSetting.HandleDeleteKey)
                this.gridContextMenuStrip.Items.Clear();

            // Items are appended in list order after any designer items that were kept.
            if (contextMenuSettings != null && contextMenuSettings.Count > 0)
            {
                foreach (var item in contextMenuSettings)
                {
                    if (item.Type == MenuElementType.ContextMenuItem)
                    {
                        ContextMenuItem menuItem = item as ContextMenuItem;
                        if (menuItem != null)
                        {
                            // An item whose image path is missing gets a text-only menu entry
                            // instead of failing.
                            if (System.IO.File.Exists(menuItem.ItemImagePath))
                            {
                                Image itemImage = Image.FromFile(menuItem.ItemImagePath);
                                this.gridContextMenuStrip.Items.Add(new ToolStripMenuItem(menuItem.ItemText, itemImage));
                            }
                            else
                                this.gridContextMenuStrip.Items.Add(new ToolStripMenuItem(menuItem.ItemText));
                        }
                    }
                    else if (item.Type == MenuElementType.ContextMenuSeparator)
                    {
                        this.gridContextMenuStrip.Items.Add(new ToolStripSeparator());
                    }
                }
            }
        }

        /// <summary>
        /// Apply the settings to the Generic Flag Grid
        /// </summary>
        protected virtual void ApplyGridSettings(GridGeneralSetting gridSettings)
        {
            //Alternative Back Color
            this.dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.FromName(gridSettings.AlternateBackColor);

            //Enable the Row Header
            this.dataGridView1.RowHeadersVisible = gridSettings.RowHeadersVisible;

            //Selection Mode
            this.dataGridView1.SelectionMode = (DataGridViewSelectionMode)gridSettings.SelectionMode;

            //Default Data Cell Style
            this.dataGridView1.DefaultCellStyle.BackColor = Color.FromName(gridSettings.DefaultBackColor);
            this.dataGridView1.DefaultCellStyle.Font = new Font(new FontFamily(gridSettings.DefaultFontFamily), gridSettings.DefaultFontSize);
            this.dataGridView1.DefaultCellStyle.ForeColor = Color.FromName(gridSettings.DefaultForeColor);
            // Color.FromName returns a color whose IsKnownColor is false for names it doesn't
            // recognise, which picks the branch: for example "Blue" is used as is, while any
            // unrecognised name takes its RGB from FromLookupTable.
            Color defaultColor = Color.FromName(gridSettings.DefaultSelectionBackColor);
            if (defaultColor.IsKnownColor)
            {
                // Both normal and alternating rows get the same selection background, so the
                // highlight looks the same on every row.
                this.dataGridView1.RowsDefaultCellStyle.SelectionBackColor = this.dataGridView1.AlternatingRowsDefaultCellStyle.SelectionBackColor = defaultColor =
                                                                             Color.FromName(gridSettings.DefaultSelectionBackColor);
            }
            else
            {
                int[] colors = FromLookupTable(gridSettings.DefaultSelectionBackColor);
                this.dataGridView1.RowsDefaultCellStyle.SelectionBackColor = this.dataGridView1.AlternatingRowsDefaultCellStyle.SelectionBackColor = defaultColor =
                                                                                Color.FromArgb(colors[0], colors[1], colors[2]);
            }
            this.dataGridView1.DefaultCellStyle.SelectionForeColor = Color.FromName(gridSettings.DefaultSelectionForeColor);

            //Column Header Cell Style
            this.dataGridView1.ColumnHeadersDefaultCellStyle.Font = new Font(new FontFamily(gridSettings.ColHeaderFontFamily), gridSettings.ColHeaderFontSize, (System.Drawing.FontStyle)gridSettings.ColHeaderFontStyle);
            this.dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = Color.FromName(gridSettings.ColHeaderBackColor);
            this.dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromName(gridSettings.ColHeaderForeColor);

            //Enable Multiple Selections
            this.dataGridView1.MultiSelect = gridSettings.MultiSelection;
            this.dataGridView1.RowHeadersVisible = gridSettings.RowHeadersVisible;

            //Row Settings
            this.dataGridView1.RowTemplate.Resizable = DataGridViewTriState.False;

            //Read-Write Settings
            this.dataGridView1.ReadOnly = gridSettings.ReadOnly;
        }

        /// <summary>
        /// Apply the Settings to the Grid Columns
        /// </summary>
        protected virtual void ApplyGridCoumnSettings(IList<ColumnSetting> columns)
        {
            // Removes the designer columns so that the grid shows only the configured ones, added
            // in list order; ClearRow looks up ColumnsSettings by grid column index, which depends
            // on that order.
            this.dataGridView1.Columns.Clear();
            foreach (var item in columns)
            {
                if (item.ColumnDisplayType == ColumnDisplayType.TextColumn)
                {
                    // The label serves as the column name, header and DataPropertyName, so the
                    // bound DataTable must have a column with that exact name, and ClearRow and
                    // EnableDisableClearMenu find cells by it.
                    var textColumn = new DataGridViewTextBoxColumn()
                    {
                        Name = item.Label,
                        HeaderText = item.Label,
                        DataPropertyName = item.Label,
                        DisplayIndex = item.ColIndex,
                        Visible = item.Visible,
                        Resizable = (DataGridViewTriState)item.Resizeable,
                        ReadOnly = true,
                        ValueType = typeof(string),
                        AutoSizeMode = (DataGridViewAutoSizeColumnMode)Enum.Parse(typeof(DataGridViewAutoSizeColumnMode), item.AutoSizeMode.ToString()),
                        FillWeight = item.FillWeight == 0 ? 100 : item.FillWeight
                    };

                    textColumn.SortMode = item.IsSortable ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                    this.dataGridView1.Columns.Add(textColumn);
                }
                else if (item.ColumnDisplayType == ColumnDisplayType.ImageColumn)
                {
                    // The setting is kept in Tag so that FlatGridCellFormatting can find the
                    // status image paths when it is an ImageColumnSetting.
                    var imageColumn = new DataGridViewImageColumn()
                    {
                        Name = item.Label,
                        HeaderText = item.Label,
                        DataPropertyName = item.Label,
                        DisplayIndex = item.ColIndex,
                        Visible = item.Visible,
                        Resizable = (DataGridViewTriState)item.Resizeable,
                        ReadOnly = true,
                        ValueType = typeof(Image),
                        ImageLayout = DataGridViewImageCellLayout.Normal,
                        Tag = item
                    };
                    imageColumn.SortMode = item.IsSortable ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                    this.dataGridView1.Columns.Add(imageColumn);
                }
                else if (item.ColumnDisplayType == ColumnDisplayType.CheckboxColumn)
                {
                    // Unlike the other column types, a checkbox column takes its read-only flag
                    // from the setting, so it can be left editable.
                    var checkboxColumn = new DataGridViewCheckBoxColumn()
                    {
                        Name = item.Label,
                        HeaderText = item.Label,
                        DataPropertyName = item.Label,
                        DisplayIndex = item.ColIndex,
                        Visible = item.Visible,
                        Resizable = (DataGridViewTriState)item.Resizeable,
                        ReadOnly = item.ReadOnly,
                        ValueType = typeof(bool)
                    };
                    checkboxColumn.SortMode = item.IsSortable ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                    this.dataGridView1.Columns.Add(checkboxColumn);
                }
                else if (item.ColumnDisplayType == ColumnDisplayType.ButtonColumn)
                {
                    var buttonColumn = new DataGridViewButtonColumn()
                    {
                        Name = item.Label,
                        HeaderText = item.Label,
                        DataPropertyName = item.Label,
                        DisplayIndex = item.ColIndex,
                        Visible = item.Visible,
                        Resizable = (DataGridViewTriState)item.Resizeable,
                        ReadOnly = true,
                        ValueType = typeof(Button),
                        Tag = item
                    };
                    buttonColumn.SortMode = item.IsSortable ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                    this.dataGridView1.Columns.Add(buttonColumn);
                }
            }
        }

        /// <summary>
        /// Passes the grid's current selection, which can be empty, to subscribers.
        /// </summary>
        private void RowSelectionChanged(object sender, EventArgs e)
        {
            if (OnRowSelected != null)
                OnRowSelected(this, new RowSelectedEventArgs(this.dataGridView1.SelectedRows));
        }

        /// <summary>
        /// Swaps a boolean-like cell value for a status image: for example "True" with an existing
        /// StatusTrueImgPath shows that image, while a value that isn't a boolean, or a missing
        /// image file, leaves the value unchanged.
        /// </summary>
        private void FlatGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (this.dataGridView1.Columns[e.ColumnIndex].Tag != null &&
                this.dataGridView1.Columns[e.ColumnIndex].Tag is ImageColumnSetting)
            {
                ImageColumnSetting settings = this.dataGridView1.Columns[e.ColumnIndex].Tag as ImageColumnSetting;
                Boolean parsedValue = false;
                // TryParse runs only when the value is not null, so a null cell is never parsed
                // and stays as it is.
                bool isParsed = e.Value != null && Boolean.TryParse(e.Value.ToString(), out parsedValue);
                if (e.Value != null & isParsed)
                {
                    // Any value that parses as false takes this branch, whatever its letter case.
                    if (!parsedValue)
                    {
                        // A file is loaded from disk each time a cell in the column is formatted.
                        if (!string.IsNullOrEmpty(settings.StatusFalseImgPath) && System.IO.File.Exists(settings.StatusFalseImgPath))
                            e.Value = Image.FromFile(settings.StatusFalseImgPath);
                        else
                            return;
                    }
                    else if (!string.IsNullOrEmpty(settings.StatusTrueImgPath) && System.IO.File.Exists(settings.StatusTrueImgPath))
                    {
                        e.Value = Image.FromFile(settings.StatusTrueImgPath);
                    }
                }
            }
        }

        /// <summary>
        /// Handling the event with an empty body keeps DataGridView from showing its default error
        /// dialog for bad cell data.
        /// </summary>
        private void FlatGridDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            //do nothing
        }

        /// <summary>
        /// Select the firs row in the grid panel
        /// </summary>
        public void SelectFirstRow()
        {
            // The first row is selected only when someone listens for selection, and the listener
            // is notified directly. With no rows, nothing is selected.
            if (OnRowSelected != null && this.dataGridView1.Rows.Count > 0)
            {
                // The grid takes focus first, so the selected row shows as active.
                this.dataGridView1.Focus();
                // Selecting the row can also raise SelectionChanged, which calls OnRowSelected on
                // its own before the direct call below.
                this.dataGridView1.Rows[0].Selected = true;
                OnRowSelected(this, new RowSelectedEventArgs(this.dataGridView1.SelectedRows));
            }
        }

        /// <summary>
        /// Updates the DataTable by Updating the specified row
        /// </summary>
        /// <param name="filterData"></param>
        /// <remarks> If the specified key is not in the DataTable, Row will not be in the update mode</remarks>
        public void UpdateGridData(RowFilter filterData)
        {
            // A call from another thread is queued to the UI thread with BeginInvoke and returns
            // before the update has run.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateGridDataInvoker(this.UpdateGridData), new object[] { filterData });
            }
            else
            {
                // The lock is taken on the bound DataTable object, so only other code that locks
                // the same table waits for it.
                lock (_gridSettings.GridData)
                {
                    if (filterData != null && _gridSettings.GridData != null)
                    {
                        //if key not in table, don't do anything
                        var dv = new DataView(_gridSettings.GridData);
                        // Builds a filter such as Code='A''B' for key A'B, with EscapeFilterValue
                        // doubling each single quote so that the quoted value stays one literal.
                        dv.RowFilter = string.Format("{0}='{1}'", filterData.FilterColumn, EscapeFilterValue(filterData.Key));
                        if (dv.Count > 0)
                        {
                            // Only the first matching row is changed, and only in target columns
                            // that also have an entry in Value; other target columns keep their
                            // data.
                            foreach (var column in filterData.TargetColumns)
                            {
                                if (filterData.Value != null && filterData.Value.ContainsKey(column))
                                {
                                    dv[0][column] = filterData.Value[column];
                                }
                            }
                        }

                        // The grid is redrawn even when no row matched.
                        dataGridView1.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the bound table as a whole and rebinds it, so the columns built from the
        /// settings have to match the new table's column names.
        /// </summary>
        public void ReloadGridData(DataTable gridData)
        {
            if (this.InvokeRequired)
            {
                // Queued to the UI thread in the same way as UpdateGridData, and the call returns
                // before the reload.
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    ReloadGridData(gridData);
                }));
            }
            else
            {
                _gridSettings.GridData = gridData;
                this.dataGridView1.DataSource = _gridSettings.GridData;
                dataGridView1.Refresh();
            }
        }

        /// <summary>
        /// Reports the clicked item's text, mnemonic ampersand included, with the selected rows;
        /// clicking the built-in Clear item raises this as well as ClearToolStripMenuItemClick,
        /// since InitializeComponent wires both.
        /// </summary>
        public void ContextMenuItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (_gridSettings.GeneralSetting.HandleContextMenu && OnGridContextMenuItemSelected != null)
                OnGridContextMenuItemSelected(sender, new ContextMenuItemClickedEventArgs(this.dataGridView1.SelectedRows, e.ClickedItem.Text));
        }
        /// <summary>
        /// Event Handler for Mouse Click for the Device Flag Grid
        /// </summary>
        private void DataGridViewMouseClick(object sender, MouseEventArgs e)
        {
            // Only a right click on a data row opens the menu; a click on a header or on empty
            // space has a RowIndex below zero and is ignored.
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hit = this.dataGridView1.HitTest(e.X, e.Y);

                if (hit != null && hit.RowIndex >= 0)
                {
                    // The row under the cursor is selected first, so menu handlers act on the row
                    // that was clicked.
                    this.dataGridView1.Rows[hit.RowIndex].Selected = true;
                    EnableDisableClearMenu(this.dataGridView1.Rows[hit.RowIndex]);
                    // The menu opens at the click point, in the coordinates of the control that
                    // raised the click.
                    this.gridContextMenuStrip.Show((Control)sender, e.X, e.Y);
                }
            }
        }

        /// <summary>
        /// Raise a CellContentClicked Event if a Grid's Cell content is Clicked
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event Arguments</param>
        public void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (CellContentClicked != null)
                CellContentClicked(sender, e);
        }

        /// <summary>
        /// Clear is enabled only when every visible column holds a value in that row: for example,
        /// with three visible columns and one DBNull cell it is disabled, and with no visible
        /// columns it stays enabled.
        /// </summary>
        private void EnableDisableClearMenu(DataGridViewRow dataGridViewRow)
        {
            bool canAccept = true;
            foreach (DataGridViewColumn item in this.dataGridView1.Columns)
            {
                if (item.Visible)
                {
                    // The non-short-circuit & still checks each visible column, but one DBNull is
                    // enough to make the result false.
                    canAccept = canAccept & !(dataGridViewRow.Cells[item.Name].Value == DBNull.Value);
                }
            }
            this.clearToolStripMenuItem.Enabled = canAccept;
        }

        /// <summary>
        /// Enables or disables the context menu item with the given text
        /// </summary>
        /// <param name="menuItem"></param>
        public void EnableDisableContextMenuItem(string menuItem, Boolean state)
        {
            // Does nothing unless context-menu handling is on in the settings.
            if (_gridSettings.GeneralSetting.HandleContextMenu && this.gridContextMenuStrip != null)
            {
                foreach (var item in this.gridContextMenuStrip.Items)
                {
                    // The text has to match exactly, ampersand included, so the built-in item is
                    // "&Clear"; only the first item with that text changes.
                    if (((ToolStripItem)item).Text == menuItem)
                    {
                        ((ToolStripItem)item).Enabled = state;
                        break;
                    }
                }
            }
        }

        private void DataGridViewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter is reported only when it is enabled in the settings and at least one row is
            // selected.
            if (e.KeyCode == Keys.Return && _gridSettings.GeneralSetting.HandleEnterKey)
            {
                if (OnEnterKeyDown != null && this.dataGridView1.SelectedRows.Count > 0)
                {
                    OnEnterKeyDown(sender, new RowSelectedEventArgs(dataGridView1.SelectedRows));
                }
            }
            else if (e.KeyCode == Keys.Delete && _gridSettings.GeneralSetting.HandleDeleteKey && this.dataGridView1.SelectedRows.Count > 0)
            {
                // Delete needs a selected row and delete-key handling on; the settings pick
                // whether the row is cleared or removed.
                ProcessDeleteAction(_gridSettings.GeneralSetting.DeleteAction);
            }
        }

        /// <summary>
        /// Finds the DataTable row whose filter-column value equals that of the first selected grid
        /// row, then clears or deletes that row once the user confirms; with no matching row
        /// nothing happens.
        /// </summary>
        private void ProcessDeleteAction(DeleteActions deleteActions)
        {
            var dv = new DataView(this.dataGridView1.DataSource as DataTable);
            // The selected row's cell is read by the filter column's name, so that column has to
            // exist in the grid as well as in the table.
            dv.RowFilter = string.Format("{0}='{1}'", _gridSettings.Filter.FilterColumn, EscapeFilterValue(this.dataGridView1.SelectedRows[0].Cells[_gridSettings.Filter.FilterColumn].Value));
            if (dv.Count > 0)
            {
                if (deleteActions == DeleteActions.ClearCommmands)
                {
                    // The confirmation text is DELETE_CONFIRMATION_MSG filled in with the action's
                    // enum name.
                    if (ShowConfirmationDialog(Resources.CONFIRMATION_DIALOG_TITLE, string.Format(Resources.DELETE_CONFIRMATION_MSG, DeleteActions.ClearCommmands.ToString())) == DialogResult.Yes)
                        ClearRow(dv[0]);
                }
                else if (deleteActions == DeleteActions.DeleteCommands)
                {
                    if (ShowConfirmationDialog(Resources.CONFIRMATION_DIALOG_TITLE, string.Format(Resources.DELETE_CONFIRMATION_MSG, DeleteActions.DeleteCommands.ToString())) == DialogResult.Yes)
                        DeleteRow(dv[0]);
                }
            }
        }

        private static string EscapeFilterValue(object value)
        {
            // Turns the value into text, with null becoming an empty string, and doubles single
            // quotes for a quoted RowFilter literal: O'Brien becomes O''Brien.
            return (Convert.ToString(value) ?? string.Empty).Replace("'", "''");
        }

        private void DeleteRow(DataRowView row)
        {
            // DataRowView.Delete marks the row deleted in its table, so a bound grid stops showing
            // it.
            row.Delete();
        }

        private DialogResult ShowConfirmationDialog(String titleMsg, String deleteConfirmationMsg)
        {
            // The result stays No unless a functions manager is found and its dialog returns
            // MsgBt.YesNo, so without a manager nothing is ever cleared or deleted.
            DialogResult result = DialogResult.No;
            // The manager is looked up once by an element id built from the kernel's domain id,
            // then cached in _functionManager.
            if (_functionManager == null && kernel != null)
                _functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(kernel.DomainId + "#FunctionModule#FunctionModule.DD.UserFunctions");

            MsgConf msg = new MsgConf(MsgIco.CriticalInformation, MsgStyle.Flat, MsgBt.YesNo, titleMsg);

            if (_functionManager != null)
            {
                if (_functionManager.DisplayMessageDialogBox(msg, new List<string>() { deleteConfirmationMsg }) == MsgBt.YesNo)
                {
                    result = DialogResult.Yes;
                }
            }
            return result;
        }

        /// <summary>
        /// Sets each visible column to DBNull only when its setting, found at the same index as the
        /// grid column, is marked Mutable; hidden and non-mutable columns keep their values.
        /// </summary>
        private void ClearRow(DataRowView row)
        {
            var columns = this.dataGridView1.Columns;
            foreach (DataGridViewColumn item in columns)
            {
                if (item.Visible && _gridSettings.ColumnsSettings[item.Index].Mutable)
                    row[item.Name] = DBNull.Value;
            }
        }

        /// <summary>
        /// Uses the same confirmed delete path as the Delete key, with the action taken from the
        /// settings.
        /// </summary>
        private void ClearToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (this.dataGridView1.SelectedRows.Count > 0)
                ProcessDeleteAction(_gridSettings.GeneralSetting.DeleteAction);
        }

        #region Delegates Invokers

        /// <summary>
        /// These raisers let outside code fire the row and column events on this panel; each does
        /// nothing when no one has subscribed.
        /// </summary>
        public void InvokeRowAdded(object value)
        {
            if (OnRowAdded != null)
                OnRowAdded(this, new CustomDataEventArgs(value));
        }

        public void InvokeRowDeleted(object value)
        {
            if (OnRowDeleted != null)
                OnRowDeleted(this, new CustomDataEventArgs(value));
        }

        public void InvokeColumnDataChanged(object value)
        {
            if (OnColumnDataChanged != null)
                OnColumnDataChanged(this, new CustomDataEventArgs(value));
        }

        #endregion

        /// <summary>
        /// Delegates for the events of the Flat grid
        /// </summary>
        public delegate void EnterKeyDown(Object sender, RowSelectedEventArgs e);
        public delegate void DeleteKeyDown(Object sender, RowSelectedEventArgs e);
        public delegate void GridContextMenuSelected(Object sender, ContextMenuItemClickedEventArgs e);
        public delegate void RowAddedDelegate(Object sender, CustomDataEventArgs e);
        public delegate void RowDeletedDelegate(Object sender, CustomDataEventArgs e);
        public delegate void ColumnDataChangedDelegate(Object sender, CustomDataEventArgs e);
        public delegate void CellContentClickedDelegate(Object sender, DataGridViewCellEventArgs e);
        public delegate void CellMouseDownDelegate(Object sender, CellMouseDownEventArgs e);
        public delegate void DragDropDelegate(Object sender, DragEventArgs e, DataGridViewRow row);
        public delegate void DraEnterDelegate(Object sender, DragEventArgs e);

        #endregion

        /// <summary>
        /// Lets UpdateGridData queue a call to itself on the UI thread.
        /// </summary>
        private delegate void UpdateGridDataInvoker(RowFilter filterData);

        private int[] FromLookupTable(String arg)
        {
            int red = 98;
            int blue = 100;
            int green = 105;

            if (arg == "ZallanexDarkGray")
            {
                red = 98;
                blue = 100;
                green = 105;
            }
            else
            {
                red = 98;
                blue = 100;
                green = 105;
            }
            return new int[] { red, blue, green };
        }

        #region Events

        private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        private void dataGridView1_DragEnter(object sender, DragEventArgs e)
        {
            if (DragEnter != null)
            {
                DragEnter(sender, e);
            }
        }

        private void dataGridView1_DragDrop(object sender, DragEventArgs e)
        {
            if (DragDrop != null)
            {

                // The drop point arrives in screen coordinates and is mapped to the grid's client
                // area before the hit test.
                Point client_point = dataGridView1.PointToClient(new Point(e.X, e.Y));

                int rowIndex = this.dataGridView1.HitTest(client_point.X, client_point.Y).RowIndex;
                // A drop outside any data row is ignored and subscribers are not told.
                if (rowIndex < 0)
                    return;
                DataGridViewRow row = dataGridView1.Rows[rowIndex];

                DragDrop(sender, e, row);
            }
        }

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
            // Raised on each mouse move while the left button is held, with the selected rows, so
            // subscribers receive it many times during one drag.
            if (CellMouseDown != null)
            {
                if (e.Button == MouseButtons.Left)
                {
                    CellMouseDown(this, new CellMouseDownEventArgs(dataGridView1.SelectedRows, 1));
                }
            }
        }

        /// <summary>
        /// Wired in InitializeComponent, this is the route by which a grid selection change reaches
        /// OnRowSelected.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            this.RowSelectionChanged(sender, e);
        }

        #endregion
    }
}
