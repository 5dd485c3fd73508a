using System;
using System.Collections.ObjectModel;
namespace DevExpress.Xpf.ReportDesigner.Services {
	public interface ISelectionService {
		event EventHandler SelectionChanged;
		int SelectionCount { get; }
		ReadOnlyCollection<NameDetailPathPair> SelectedControls { get; }
		void SelectControl(string name, string detailPath, SelectionTypes selectionType);
		void ResetSelection();
		bool IsControlSelected(string name);
		ReadOnlyCollection<NameDetailPathPair> GetRealSelectionControls();
	}
	public enum SelectionTypes { Replace, Add, Toggle }
	public sealed class NameDetailPathPair : IEquatable<NameDetailPathPair> {
		public NameDetailPathPair(string name, string detailPath) {
			Name = name;
			DetailPath = detailPath ?? string.Empty;
		}
		public string Name { get; private set; }
		public string DetailPath { get; private set; }
		public bool Equals(NameDetailPathPair other) {
			return other != null && other.Name == Name && other.DetailPath == DetailPath;
		}
		public override bool Equals(object obj) {
			return Equals(obj as NameDetailPathPair);
		}
		public override int GetHashCode() {
			return (Name ?? string.Empty).GetHashCode() ^ DetailPath.GetHashCode();
		}
	}
}
