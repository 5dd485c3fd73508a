/*
 * Keeps the ordered list of selected controls as name and detail-path pairs, and raises
 * SelectionChanged after every call that may alter it. Whether a pair is already selected is
 * decided by the list's Contains, so it rests on the pair type's equality. Some queries match by
 * name alone, ignoring the detail path.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
namespace DevExpress.Xpf.ReportDesigner.Services.Native {
	public class SelectionService : ISelectionService {
		readonly List<NameDetailPathPair> selection = new List<NameDetailPathPair>();
		#region ISelectionService Members
		public event EventHandler SelectionChanged;
		public int SelectionCount { get { return selection.Count; } }
		public ReadOnlyCollection<NameDetailPathPair> SelectedControls { get { return selection.AsReadOnly(); } }
		public void SelectControl(string name, string detailPath, SelectionTypes selectionType) {
			NameDetailPathPair pair = new NameDetailPathPair(name, detailPath);
			bool isSelected = selection.Contains(pair);
			switch(selectionType) {
				case SelectionTypes.Replace:
					// Replacing a selection that already holds only this pair changes nothing, so
					// no event is raised.
					if(isSelected && selection.Count == 1)
						return;
					selection.Clear();
					selection.Add(pair);
					break;
				case SelectionTypes.Add:
					// Adding a pair that is already selected is a no-op and raises no event.
					if(isSelected)
						return;
					selection.Add(pair);
					break;
				// Toggle always changes the list, so it always raises the event.
				case SelectionTypes.Toggle:
					if(isSelected)
						selection.Remove(pair);
					else
						selection.Add(pair);
					break;
			}
			RaiseSelectionChanged();
		}
		public void ResetSelection() {
			if(selection.Count == 0)
				return;
			selection.Clear();
			RaiseSelectionChanged();
		}
		public bool IsControlSelected(string name) {
			// Matches on name only, so a control selected under any detail path counts.
			return selection.Any(x => x.Name == name);
		}
		public ReadOnlyCollection<NameDetailPathPair> GetRealSelectionControls() {
			// Keeps the first pair for each name, in selection order. A control selected under two
			// detail paths therefore appears once.
			return selection.GroupBy(x => x.Name).Select(x => x.First()).ToList().AsReadOnly();
		}
		#endregion
		void RaiseSelectionChanged() {
			if(SelectionChanged != null)
				SelectionChanged(this, EventArgs.Empty);
		}
	}
}
