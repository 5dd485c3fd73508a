/*
 * A data-bound field-list entry: a data source, an optional member path, a caption and a type,
 * plus an observable list of children that the UI can watch. The base Expand has nothing to load
 * and calls back at once; subclasses override it to fetch children first.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using DevExpress.Data.Browsing.Design;
using DevExpress.Printing.Core;
using DevExpress.XtraReports.ServiceModel.DataContracts;

namespace DevExpress.Xpf.ReportDesigner.Native {
    public class FieldListNode : IFieldListNode, INode {
        readonly ObservableCollection<FieldListNode> childNodes = new ObservableCollection<FieldListNode>();

        public object Parent { get; private set; }
        public DataSourceInformation DataSource { get; private set; }
        public string DataMember { get; private set; }
        public string DisplayName { get; private set; }
        public TypeSpecifics TypeSpecifics { get; private set; }
        public bool IsList { get; private set; }
        /// <summary>
        /// Derived from TypeSpecifics on each read; subclasses override it.
        /// </summary>
        public virtual FieldListNodeSpecifics Specifics { get { return SpecificsConvertHelper.ToFieldListNodeSpecifics(TypeSpecifics); } }
        public ObservableCollection<FieldListNode> ChildNodes { get { return childNodes; } }
        /// <summary>
        /// The two checks never both hold: a source node has an empty member, a member node a
        /// non-empty one.
        /// </summary>
        public bool IsDataSourceNode { get { return DataSource != null && string.IsNullOrEmpty(DataMember); } }
        public bool IsDataMemberNode { get { return !string.IsNullOrEmpty(DataMember); } }
        public virtual bool IsDummyNode { get { return false; } }

        public FieldListNode(object parent, DataSourceInformation dataSource, string dataMember, string displayName, TypeSpecifics typeSpecifics, bool isList) {
            Parent = parent;
            DataSource = dataSource;
            DataMember = dataMember;
            DisplayName = displayName;
            TypeSpecifics = typeSpecifics;
            IsList = isList;
        }
        public virtual void Expand(EventHandler callback) {
            if(callback != null)
                callback(this, EventArgs.Empty);
        }
        /// <summary>
        /// Both interfaces expose the same collection as ChildNodes.
        /// </summary>
        IList IFieldListNode.ChildNodes { get { return childNodes; } }
        IList INode.ChildNodes { get { return childNodes; } }
    }
}
