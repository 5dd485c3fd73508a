using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
namespace DevExpress.Xpf.ReportDesigner.Services.Native {
	public class DesignerCommandProvider {
		readonly Func<string, ICommand> getCommand;
		public DesignerCommandProvider(Func<string, ICommand> getCommand) {
			this.getCommand = getCommand;
		}
		public ICommand GetCommand(string id) {
			return getCommand(id);
		}
	}
	public class KeyboardService : IKeyboardService {
		static readonly Dictionary<Key, string> moveCommands = new Dictionary<Key, string> {
			{ Key.Left, "MoveLeft" }, { Key.Right, "MoveRight" }, { Key.Up, "MoveUp" }, { Key.Down, "MoveDown" }
		};
		static readonly Dictionary<Key, string> sizeCommands = new Dictionary<Key, string> {
			{ Key.Left, "SizeLeft" }, { Key.Right, "SizeRight" }, { Key.Up, "SizeUp" }, { Key.Down, "SizeDown" }
		};
		readonly IPageContentProvider pageContentProvider;
		readonly ITextEditService textEditService;
		readonly DesignerCommandProvider commandProvider;
		FrameworkElement pageContent;
		bool isActive;
		public KeyboardService(IPageContentProvider pageContentProvider, ITextEditService textEditService, DesignerCommandProvider commandProvider) {
			this.pageContentProvider = pageContentProvider;
			this.textEditService = textEditService;
			this.commandProvider = commandProvider;
			pageContentProvider.PageContentChanged += (s, e) => Attach(pageContentProvider.PageContent);
			textEditService.TextEditCompleted += (s, e) => Focus();
		}
		#region IKeyboardService Members
		public void Focus() {
			Attach(pageContentProvider.PageContent);
			if(pageContent != null)
				isActive = pageContent.Focus();
		}
		#endregion
		void Attach(FrameworkElement newPageContent) {
			if(pageContent == newPageContent)
				return;
			if(pageContent != null) {
				pageContent.KeyDown -= OnKeyDown;
				pageContent.LostKeyboardFocus -= OnLostKeyboardFocus;
			}
			pageContent = newPageContent;
			if(pageContent == null)
				return;
			pageContent.Focusable = true;
			pageContent.FocusVisualStyle = null;
			pageContent.KeyDown += OnKeyDown;
			pageContent.LostKeyboardFocus += OnLostKeyboardFocus;
			if(isActive)
				pageContent.Focus();
		}
		void OnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e) {
			DependencyObject newFocus = e.NewFocus as DependencyObject;
			if(newFocus != null && !(newFocus is Window) && PresentationSource.FromDependencyObject(newFocus) != null)
				isActive = false;
		}
		void OnKeyDown(object sender, KeyEventArgs e) {
			if(textEditService.IsEditing)
				return;
			string id;
			if(e.Key == Key.Delete)
				id = "Delete";
			else if(!((Keyboard.Modifiers & ModifierKeys.Shift) != 0 ? sizeCommands : moveCommands).TryGetValue(e.Key, out id))
				return;
			ICommand command = commandProvider.GetCommand(id);
			if(command.CanExecute(null))
				command.Execute(null);
			e.Handled = true;
		}
	}
}
