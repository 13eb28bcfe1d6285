using System.Collections;
using System.Collections.Generic;

namespace GUIManager.Common
{
	/// <summary>
	/// The panels described in the views files, kept both by UI owner and by panel id. A panel id is
	/// unique across owners; enumerating gives every panel by its id.
	/// </summary>
	public class DictionnaryPanels : IEnumerable<KeyValuePair<string, PanelData>>
	{
		private readonly Dictionary<string, Dictionary<string, PanelData>> panelsByOwner = new Dictionary<string, Dictionary<string, PanelData>>();
		private readonly Dictionary<string, PanelData> panelsById = new Dictionary<string, PanelData>();

		public void Add(string uiOwnerId, PanelData panelData)
		{
			if (!panelsByOwner.ContainsKey(uiOwnerId))
			{
				panelsByOwner.Add(uiOwnerId, new Dictionary<string, PanelData>());
			}
			panelsByOwner[uiOwnerId].Add(panelData.Id, panelData);
			panelsById.Add(panelData.Id, panelData);
		}

		public bool ContainsKey(string uiOwnerId)
		{
			return panelsByOwner.ContainsKey(uiOwnerId);
		}

		public Dictionary<string, Dictionary<string, PanelData>> GetUIOwnersList()
		{
			return panelsByOwner;
		}

		public Dictionary<string, PanelData> GetPanelsByUIOwner(string uiOwnerId)
		{
			return panelsByOwner[uiOwnerId];
		}

		public Dictionary<string, PanelData> GetPanelIdsList()
		{
			return panelsById;
		}

		/// <summary>
		/// Null when no owner declared the panel.
		/// </summary>
		public PanelData GetPanelData(string panelId)
		{
			PanelData panelData;
			panelsById.TryGetValue(panelId, out panelData);
			return panelData;
		}

		public PanelData GetPanelData(string uiOwnerId, string panelId)
		{
			PanelData panelData = null;
			if (panelsByOwner.ContainsKey(uiOwnerId))
			{
				panelsByOwner[uiOwnerId].TryGetValue(panelId, out panelData);
			}
			return panelData;
		}

		public void RemoveUIOwner(string uiOwnerId)
		{
			foreach (string panelId in panelsByOwner[uiOwnerId].Keys)
			{
				panelsById.Remove(panelId);
			}
			panelsByOwner.Remove(uiOwnerId);
		}

		public IEnumerator<KeyValuePair<string, PanelData>> GetEnumerator()
		{
			return panelsById.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
