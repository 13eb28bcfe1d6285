using System.Collections.Generic;

namespace SYSATIX.PrintManager.Services
{
    /// <summary>
    /// The print contexts of the print manager, of which one is active: the one the print screen
    /// (110) shows.
    /// </summary>
    public class PrintableDataSetContextManager
    {
        public PrintableDataSetContext ActivatedContext { get; set; }
    }

    /// <summary>
    /// A print context: the data sets that can be printed, the roots of the print screen's tree.
    /// </summary>
    public class PrintableDataSetContext
    {
        private readonly List<PrintableDataSet> rootPrintableDataSetList = new List<PrintableDataSet>();

        public IList<PrintableDataSet> RootPrintableDataSetList
        {
            get { return rootPrintableDataSetList; }
        }
    }

    /// <summary>
    /// A set of printable data (of a device, for instance), its elements under one root group.
    /// </summary>
    public class PrintableDataSet
    {
        public PrintableDataSet(string title)
        {
            IsEnabled = true;
            RootPrintableDataElement = new PrintableDataGroup(this, title);
        }

        public bool IsEnabled { get; set; }

        public PrintableDataGroup RootPrintableDataElement { get; private set; }

        public bool HasPrintableDatas
        {
            get { return RootPrintableDataElement.Childs.Count > 0; }
        }
    }
}
