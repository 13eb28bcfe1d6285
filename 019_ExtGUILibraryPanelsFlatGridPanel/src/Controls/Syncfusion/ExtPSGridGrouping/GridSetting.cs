using System.Collections.Generic;

namespace ExtGUILibrary.Controls.Syncfusion.ExtPSGridGrouping
{
    /// <summary>
    /// What a parameters grid shows: its columns, in order, and the group path of the data set.
    /// </summary>
    public class GridSetting
    {
        public GridSetting()
        {
            ColumnSettings = new ColumnDescriptorCollection();
        }

        public string OptimizedRootDataSourceId { get; set; }
        public ColumnDescriptorCollection ColumnSettings { get; private set; }
    }

    /// <summary>
    /// One column: the attribute it shows (Id), its header, and whether a search may look in it.
    /// </summary>
    public class ColumnDescriptor
    {
        public string Id { get; set; }
        public string Label { get; set; }
        public bool Visible { get; set; }
        public bool ReadOnly { get; set; }
        public bool Searchable { get; set; }

        public override string ToString()
        {
            return Label;
        }
    }

    public class ColumnDescriptorCollection : List<ColumnDescriptor>
    {
    }
}
