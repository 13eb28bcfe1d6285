/*
 * Models a wizard as a serializable tree of pages. A Wizard holds a context string and an ordered
 * list of top-level WizardPage objects, and each page can hold child pages. Callers build the tree
 * with AddPage and AddChild, then look up a top-level page by its panel id with GetPage.
 */
using System;
using System.Collections.Generic;

namespace UIMessagesLibrary
{
    /// <summary>
    /// The application hmi uses a set of common objects. This class defines all those
    /// objects.
    /// </summary>
    [Serializable]
    public class CommonObjects
    {
        /// <summary>
        /// This class defines the wizard common object.
        /// </summary>
        [Serializable]
        public class Wizard
        {
            private readonly List<WizardPage> list = new List<WizardPage>();
            public Wizard(string context)
            {
                Context = context;
            }

            public string Context { get; private set; }
            /// <summary>
            /// Returns the backing list itself, not a copy, so any change made through it alters
            /// the wizard.
            /// </summary>
            public IList<WizardPage> Pages
            {
                get { return list; }
            }

            public void AddPage(WizardPage page)
            {
                list.Add(page);
            }

            /// <summary>
            /// Searches only top-level pages, in insertion order, and does not visit children. The
            /// first page with a matching PagePanelId wins, and no match returns null. A page with
            /// a null PagePanelId makes the call throw.
            /// </summary>
            public WizardPage GetPage(string parentPanelId)
            {
                foreach (WizardPage wizardPage in list)
                {
                    if (wizardPage.PagePanelId.Equals(parentPanelId))
                    {
                        return wizardPage;
                    }
                }
                return null;
            }
        }

        [Serializable]
        public class WizardPage
        {
            public List<WizardPage> Child = new List<WizardPage>();

            public WizardPage(string id, string pagePanelId, bool hasAdvancePage, bool hasMultipleAdvancePage)
            {
                Id = id;
                PagePanelId = pagePanelId;
                HasAdvancePage = hasAdvancePage;
                HasMultipleAdvancePage = hasMultipleAdvancePage;
            }

            public string PagePanelId { get; private set; }
            public bool HasAdvancePage { get; private set; }
            public bool HasMultipleAdvancePage { get; private set; }
            public string Id { get; private set; }

            public void AddChild(string id, string page)
            {
                Child.Add(new WizardPage(id, page, false, false));
            }
        }
    }
}
