// Stand-in for the vendor's DevExpress.Xpf.Core.PropertyExtensions: written from its callers here.
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace DevExpress.Xpf.Core {
    public static class PropertyExtensions {
        public static void RaisePropertyChanged<T>(INotifyPropertyChanged sender, PropertyChangedEventHandler handler, Expression<Func<T>> property) {
            if(handler != null)
                handler(sender, new PropertyChangedEventArgs(GetPropertyName(property)));
        }
        static string GetPropertyName<T>(Expression<Func<T>> property) {
            MemberExpression member = property.Body as MemberExpression;
            if(member == null)
                throw new ArgumentException("The expression must name a property.", "property");
            return member.Member.Name;
        }
    }
}
