// Stand-ins for the vendor's DevExpress.Xpf.Editors editors the wizard's views use: plain WPF controls.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/editors", "DevExpress.Xpf.Editors")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/core", "DevExpress.Xpf.Core")]

namespace DevExpress.Xpf.Editors {
    public class EditValueChangedEventArgs : EventArgs {
        public object OldValue { get; private set; }
        public object NewValue { get; private set; }
        public EditValueChangedEventArgs(object oldValue, object newValue) {
            OldValue = oldValue;
            NewValue = newValue;
        }
    }

    public delegate void EditValueChangedEventHandler(object sender, EditValueChangedEventArgs e);

    public class ListBoxEdit : ListBox {
        readonly ObservableCollection<object> selectedItems = new ObservableCollection<object>();
        bool synchronizing;
        object editValue;

        public event RoutedEventHandler SelectedIndexChanged;
        public event EditValueChangedEventHandler EditValueChanged;

        public string DisplayMember { get { return DisplayMemberPath; } set { DisplayMemberPath = value; } }
        public string ValueMember { get { return SelectedValuePath; } set { SelectedValuePath = value; } }
        /// <summary>
        /// Gives only the single selected item or its value, whereas the library's ListBoxEdit
        /// gives a list of the selected values when several items can be selected.
        /// </summary>
        public object EditValue {
            get { return string.IsNullOrEmpty(ValueMember) ? SelectedItem : SelectedValue; }
            set {
                if(string.IsNullOrEmpty(ValueMember))
                    SelectedItem = value;
                else
                    SelectedValue = value;
            }
        }
        public new IList SelectedItems { get { return selectedItems; } }

        public ListBoxEdit() {
            selectedItems.CollectionChanged += (s, e) => Synchronize(() => {
                if(SelectionMode == SelectionMode.Single)
                    SelectedItem = selectedItems.FirstOrDefault();
                else
                    SetSelectedItems(selectedItems);
            });
        }
        protected override void OnSelectionChanged(SelectionChangedEventArgs e) {
            base.OnSelectionChanged(e);
            Synchronize(() => {
                foreach(object item in e.RemovedItems)
                    selectedItems.Remove(item);
                foreach(object item in e.AddedItems)
                    selectedItems.Add(item);
            });
            if(SelectedIndexChanged != null)
                SelectedIndexChanged(this, new RoutedEventArgs());
            object oldValue = editValue;
            editValue = EditValue;
            if(EditValueChanged != null && !Equals(oldValue, editValue))
                EditValueChanged(this, new EditValueChangedEventArgs(oldValue, editValue));
        }
        void Synchronize(Action action) {
            if(synchronizing)
                return;
            synchronizing = true;
            try {
                action();
            } finally {
                synchronizing = false;
            }
        }
    }

    public class ComboBoxEdit : ComboBox {
        public event RoutedEventHandler SelectedIndexChanged;

        public bool IsTextEditable { get { return IsEditable; } set { IsEditable = value; } }
        public string DisplayMember { get { return DisplayMemberPath; } set { DisplayMemberPath = value; } }
        public string ValueMember { get { return SelectedValuePath; } set { SelectedValuePath = value; } }
        public object EditValue {
            get { return string.IsNullOrEmpty(ValueMember) ? SelectedItem : SelectedValue; }
            set {
                if(string.IsNullOrEmpty(ValueMember))
                    SelectedItem = value;
                else
                    SelectedValue = value;
            }
        }
        protected override void OnSelectionChanged(SelectionChangedEventArgs e) {
            base.OnSelectionChanged(e);
            if(SelectedIndexChanged != null)
                SelectedIndexChanged(this, new RoutedEventArgs());
        }
    }

    public class TextEdit : TextBox {
    }

    public class CheckEdit : CheckBox {
    }

    /// <summary>
    /// A plain text box without the spin buttons that the library's SpinEdit shows.
    /// </summary>
    public class SpinEdit : TextBox {
        Type editValueType = typeof(decimal);
        object editValue;

        public Type EditValueType {
            get { return editValueType; }
            set {
                editValueType = value;
                if(editValue != null)
                    EditValue = editValue;
            }
        }
        public object EditValue {
            get { return editValue; }
            set {
                editValue = value == null ? null : Convert.ChangeType(value, editValueType, CultureInfo.CurrentCulture);
                Text = editValue == null ? string.Empty : Convert.ToString(editValue, CultureInfo.CurrentCulture);
            }
        }
        protected override void OnTextChanged(TextChangedEventArgs e) {
            base.OnTextChanged(e);
            decimal value;
            if(decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out value))
                editValue = Convert.ChangeType(value, editValueType, CultureInfo.CurrentCulture);
        }
    }
}
