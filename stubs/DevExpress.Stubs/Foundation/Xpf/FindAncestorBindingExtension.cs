// Stand-in for the vendor's DevExpress.Xpf.Printing.FindAncestorBindingExtension: written from its callers here.
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace DevExpress.Xpf.Printing {
    public abstract class FindAncestorBindingExtension : MarkupExtension {
        public string Path { get; set; }
        protected abstract Type AncestorType { get; }
        protected abstract PropertyPath BindingPath { get; }

        public override object ProvideValue(IServiceProvider serviceProvider) {
            Binding binding = new Binding {
                Path = BindingPath,
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, AncestorType, 1)
            };
            return binding.ProvideValue(serviceProvider);
        }
    }
}
