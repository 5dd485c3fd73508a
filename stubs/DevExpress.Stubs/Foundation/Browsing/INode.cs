// Stand-in for the vendor's DevExpress.Data.Browsing.Design.INode: a node of a data-source tree.
using System;
using System.Collections;

namespace DevExpress.Data.Browsing.Design {
    public interface INode {
        object Parent { get; }
        IList ChildNodes { get; }
        string DataMember { get; }
        bool IsDataMemberNode { get; }
        bool IsDataSourceNode { get; }
        bool IsDummyNode { get; }
        void Expand(EventHandler callback);
    }
}
