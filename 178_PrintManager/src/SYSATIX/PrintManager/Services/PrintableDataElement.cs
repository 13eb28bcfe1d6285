/*
 * Printable elements form a tree through Childs, each element tied to the data set that owns it.
 * Each element carries an enabled flag and a selection flag, and subscribers are told whenever the
 * selection actually changes.
 */
using System.Collections.Generic;

namespace SYSATIX.PrintManager.Services
{
    /// <summary>
    /// An element of a printable data set that the user selects for printing; it tells when its
    /// selection changes.
    /// </summary>
    public class PrintableDataElement
    {
        public delegate void SelectedStateChangedHandler(PrintableDataElement changedElement, bool isSelected);

        public event SelectedStateChangedHandler selectedStateChangedEvent;

        /// <summary>
        /// Callers fill the tree through Childs directly, and adding or removing a child raises no
        /// event.
        /// </summary>
        private readonly List<PrintableDataElement> childs = new List<PrintableDataElement>();
        private bool isSelected;

        public PrintableDataElement(PrintableDataSet owner, string title)
        {
            Owner = owner;
            Title = title;
            // A new element starts enabled and not selected.
            IsEnabled = true;
        }

        public PrintableDataSet Owner { get; private set; }

        public string Title { get; private set; }

        public bool IsEnabled { get; set; }

        public IList<PrintableDataElement> Childs
        {
            get { return childs; }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                // Setting the same value again raises nothing. A change only updates this element,
                // never its children, and handlers receive the element together with its new
                // state.
                if (isSelected != value)
                {
                    isSelected = value;
                    if (selectedStateChangedEvent != null)
                    {
                        selectedStateChangedEvent(this, isSelected);
                    }
                }
            }
        }
    }

    /// <summary>
    /// A printable element that groups others.
    /// </summary>
    public class PrintableDataGroup : PrintableDataElement
    {
        public PrintableDataGroup(PrintableDataSet owner, string title)
            : base(owner, title)
        {
        }
    }
}
