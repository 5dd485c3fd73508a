/*
 * A DelegateCommand that also reports a toggled state. IsToggled calls the supplied callback on
 * each read and caches nothing, so bound UI only refreshes after RaiseIsToggledChanged raises
 * PropertyChanged for IsToggled.
 */
namespace DevExpress.Xpf.ReportDesigner.Native {
	using System;
	using System.ComponentModel;
	using System.Linq.Expressions;
	using DevExpress.Xpf.Core;
	using DevExpress.Xpf.Core.Commands;

	public class ToggleCommand<T> : DelegateCommand<T>, INotifyPropertyChanged {
		readonly Func<bool> isToggledMethod;
		
		public bool IsToggled { get { return isToggledMethod(); } }

		public ToggleCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod, Func<bool> isToggledMethod) : base(executeMethod, canExecuteMethod) {
			this.isToggledMethod = isToggledMethod;
		}
		
		public ToggleCommand(Action<T> executeMethod, Func<bool> isToggledMethod)
			: this(executeMethod, null, isToggledMethod) {
		}

		public void RaiseIsToggledChanged() {
			RaisePropertyChanged(() => IsToggled);
		}

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Gets the property name from the lambda expression and raises it through this instance's
		/// PropertyChanged event.
		/// </summary>
		void RaisePropertyChanged<T2>(Expression<Func<T2>> property) {
			PropertyExtensions.RaisePropertyChanged(this, PropertyChanged, property);
		}
	}
}
