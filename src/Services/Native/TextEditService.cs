/*
 * Places a TextBox over a report control on the drawing canvas so its text can be edited in place,
 * then sends the differences through the change service. StartEdit records the control's text and
 * font, builds an editor that matches its look, and focuses it once it is loaded. While the edit
 * is open, other code can read and set the editor's properties. EndEdit compares the editor with
 * the recorded values and with the control's current colors and alignment. It sends only what
 * differs, closes the editor and commits. Escape or a page content change closes without saving,
 * and Enter (Ctrl+Enter when multi-line) saves.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.ReportDesigner.Native;
using DevExpress.XtraPrinting;
using DrawingFontStyle = System.Drawing.FontStyle;
namespace DevExpress.Xpf.ReportDesigner.Services.Native {
	public class TextEditService : ITextEditService {
		readonly IPageContentProvider pageContentProvider;
		readonly IChangeService changeService;
		readonly Canvas drawingContainer;
		/// <summary>
		/// A non-null editor is the only sign that an edit is open. control and the initial fields
		/// are meaningful only while it is set.
		/// </summary>
		TextBox editor;
		FrameworkElement control;
		string initialText;
		DrawingFontStyle initialFontStyle;
		string initialFontFamilyName;
		double initialFontSize;
		public TextEditService(IPageContentProvider pageContentProvider, IChangeService changeService, DrawingContainerProvider drawingContainerProvider) {
			this.pageContentProvider = pageContentProvider;
			this.changeService = changeService;
			drawingContainer = drawingContainerProvider.DrawingContainer;
			pageContentProvider.PageContentChanged += (s, e) => Close();
		}
		#region ITextEditService Members
		public bool IsEditing { get { return editor != null; } }
		public event EventHandler TextEditStarted;
		public event EventHandler TextEditCompleted;
		public void StartEdit(FrameworkElement control) {
			TextEditMode mode = DesignProperties.GetTextEditMode(control);
			// When editing is refused, an edit already open stays open.
			if(mode == TextEditMode.None || !pageContentProvider.PageContent.IsReallyLoaded())
				return;
			// Any open edit is saved and committed before the new one starts, even if it is on the
			// same control.
			EndEdit();
			this.control = control;
			// The text comes from the first TextBlock found inside the control, or is empty if
			// there is none.
			TextBlock textBlock = LayoutHelper.FindElement(control, x => x is TextBlock) as TextBlock;
			initialText = textBlock != null ? textBlock.Text : string.Empty;
			initialFontStyle = DesignProperties.GetFontStyle(control);
			Rect bounds = DesignSurfaceHelper.GetBounds(control, pageContentProvider.PageContent);
			editor = new TextBox {
				Text = initialText, Width = bounds.Width, Height = bounds.Height, Padding = new Thickness(0), BorderThickness = new Thickness(0),
				AcceptsReturn = mode == TextEditMode.MultiLine, TextWrapping = mode == TextEditMode.MultiLine ? TextWrapping.Wrap : TextWrapping.NoWrap,
				FontWeight = (initialFontStyle & DrawingFontStyle.Bold) != 0 ? FontWeights.Bold : FontWeights.Normal,
				FontStyle = (initialFontStyle & DrawingFontStyle.Italic) != 0 ? FontStyles.Italic : FontStyles.Normal,
				Foreground = new SolidColorBrush(DesignProperties.GetForeColor(control)),
				Background = new SolidColorBrush(DesignProperties.GetBackColor(control)),
				HorizontalContentAlignment = TextAlignmentHelper.MapTextAlignmentToHorizontalAlignment(DesignProperties.GetTextAlignment(control))
			};
			// Family and size are applied only when the control sets them; otherwise the TextBox
			// keeps its default.
			if(!string.IsNullOrEmpty(DesignProperties.GetFontFamilyName(control)))
				editor.FontFamily = new FontFamily(DesignProperties.GetFontFamilyName(control));
			if(DesignProperties.GetFontSize(control) > 0)
				editor.FontSize = DesignProperties.GetFontSize(control);
			if((initialFontStyle & DrawingFontStyle.Underline) != 0)
				editor.SetValue(TextBlock.TextDecorationsProperty, TextDecorations.Underline);
			// These are read back from the editor after styling, so a default family or size
			// becomes the baseline and does not count as a change later.
			initialFontFamilyName = editor.FontFamily.Source;
			initialFontSize = editor.FontSize;
			editor.PreviewKeyDown += OnEditorPreviewKeyDown;
			Canvas.SetLeft(editor, bounds.Left);
			Canvas.SetTop(editor, bounds.Top);
			drawingContainer.Children.Add(editor);
			// The callback captures this local. Focus therefore goes to this box even if the
			// editor field is replaced or cleared before Loaded fires.
			TextBox newEditor = editor;
			new OnLoadedScheduler().Schedule(() => {
				newEditor.Focus();
				newEditor.SelectAll();
			}, newEditor);
			if(TextEditStarted != null)
				TextEditStarted(this, EventArgs.Empty);
		}
		public void EndEdit() {
			if(!IsEditing)
				return;
			string name = DesignProperties.GetName(control);
			if(editor.Text != initialText)
				changeService.ChangeText(name, editor.Text, editor.Text.Contains("\n"));
			string fontFamilyName = editor.FontFamily.Source;
			DrawingFontStyle fontStyle = GetEditorFontStyle();
			// A change to any of family, size or style sends all three together.
			if(fontFamilyName != initialFontFamilyName || editor.FontSize != initialFontSize || fontStyle != initialFontStyle)
				changeService.ChangeFont(name, fontFamilyName, editor.FontSize, fontStyle);
			Color foreColor = ((SolidColorBrush)editor.Foreground).Color;
			// Colors and alignment are compared with the control's current values, not with a
			// recorded copy.
			if(foreColor != DesignProperties.GetForeColor(control))
				changeService.ChangeForeColor(name, foreColor);
			Color backColor = ((SolidColorBrush)editor.Background).Color;
			if(backColor != DesignProperties.GetBackColor(control))
				changeService.ChangeBackColor(name, backColor);
			System.Windows.TextAlignment textAlignment = TextAlignmentHelper.MapHorizontalAlignmentToTextAlignment(editor.HorizontalContentAlignment);
			if(textAlignment != DesignProperties.GetTextAlignment(control))
				changeService.ChangeTextAlignment(name, TextAlignmentHelper.MapTextAlignmentToPrintingTextAlignment(textAlignment));
			// Close runs before CommitChanges, so TextEditCompleted fires and the editor is gone
			// before the commit.
			Close();
			changeService.CommitChanges();
		}
		public object GetPropertyValue(DependencyProperty property) {
			// Valid only while IsEditing. The same holds for SetPropertyValue.
			return editor.GetValue(property);
		}
		public void SetPropertyValue(DependencyProperty property, object value) {
			editor.SetValue(property, value);
		}
		#endregion
		DrawingFontStyle GetEditorFontStyle() {
			// Strikeout is not shown on the editor, so it is carried over from the initial style.
			// Bold, italic and underline are rebuilt from the editor.
			DrawingFontStyle fontStyle = initialFontStyle & DrawingFontStyle.Strikeout;
			// Bold is OpenType weight 700. SemiBold (600) reads as not bold, and ExtraBold (800)
			// reads as bold.
			if(editor.FontWeight.ToOpenTypeWeight() >= FontWeights.Bold.ToOpenTypeWeight())
				fontStyle |= DrawingFontStyle.Bold;
			if(editor.FontStyle == FontStyles.Italic)
				fontStyle |= DrawingFontStyle.Italic;
			TextDecorationCollection decorations = editor.GetValue(TextBlock.TextDecorationsProperty) as TextDecorationCollection;
			if(decorations != null && decorations.Count > 0)
				fontStyle |= DrawingFontStyle.Underline;
			return fontStyle;
		}
		void OnEditorPreviewKeyDown(object sender, KeyEventArgs e) {
			if(e.Key == Key.Escape) {
				Close();
				e.Handled = true;
			} else if(e.Key == Key.Enter && (!editor.AcceptsReturn || Keyboard.Modifiers == ModifierKeys.Control)) {
				EndEdit();
				e.Handled = true;
			}
		}
		/// <summary>
		/// Used for both cancel and save, so TextEditCompleted fires either way. The initial fields
		/// are left as they are and are overwritten by the next StartEdit.
		/// </summary>
		void Close() {
			if(!IsEditing)
				return;
			drawingContainer.Children.Remove(editor);
			editor = null;
			control = null;
			if(TextEditCompleted != null)
				TextEditCompleted(this, EventArgs.Empty);
		}
	}
}
