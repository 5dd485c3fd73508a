// Provisional copies of types another developer owns (issue 4: the cursor service), shaped as the inventory gives
// them; the lead deletes this file when merging.
using System.Windows;
using System.Windows.Input;

namespace DevExpress.Xpf.Printing {
    public interface ICursorService {
        void SetCursor(FrameworkElement element, Cursor cursor);
        void SetCursor(FrameworkElement element, Cursor cursor, string id);
        void SetCursorPosition(Point position, FrameworkElement relativeTo);
        void SetSuppressCursorChanging(bool value);
    }
}

namespace DevExpress.Xpf.Core.Native {
    using System;
    using System.Windows.Media;

    public class OnLoadedScheduler {
        public static bool IsReallyLoaded(FrameworkElement element) {
            return element != null && element.IsLoaded && PresentationSource.FromVisual(element) != null;
        }
        public void Schedule(Action action, FrameworkElement element) {
            if(element == null || IsReallyLoaded(element)) {
                action();
                return;
            }
            RoutedEventHandler onLoaded = null;
            onLoaded = (s, e) => {
                element.Loaded -= onLoaded;
                action();
            };
            element.Loaded += onLoaded;
        }
    }

    public static class LayoutHelper {
        public static FrameworkElement FindElement(FrameworkElement treeRoot, Predicate<FrameworkElement> predicate) {
            if(predicate(treeRoot))
                return treeRoot;
            for(int i = 0; i < VisualTreeHelper.GetChildrenCount(treeRoot); i++) {
                FrameworkElement child = VisualTreeHelper.GetChild(treeRoot, i) as FrameworkElement;
                FrameworkElement found = child != null ? FindElement(child, predicate) : null;
                if(found != null)
                    return found;
            }
            return null;
        }
    }
}

// Issue 3: the pick manager base and what it works with.
namespace DevExpress.XtraPrinting.Native {
    public class Pair<T1, T2> {
        public T1 First { get; private set; }
        public T2 Second { get; private set; }
        public Pair(T1 first, T2 second) {
            First = first;
            Second = second;
        }
    }
}

namespace DevExpress.Data.Browsing.Design {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using DevExpress.Data.XtraReports.ServiceModel.DataContracts;
    using DevExpress.XtraPrinting.Native;

    public interface IPropertyDescriptor {
        string Name { get; }
        string DisplayName { get; }
        bool IsListType { get; }
        bool IsComplex { get; }
    }

    public class GetPropertiesEventArgs : EventArgs {
        class ProxyDescriptor : IPropertyDescriptor {
            readonly PropertyDescriptorProxy proxy;
            public ProxyDescriptor(PropertyDescriptorProxy proxy) { this.proxy = proxy; }
            public string Name { get { return proxy.Name; } }
            public string DisplayName { get { return proxy.DisplayName; } }
            public bool IsListType { get { return proxy.IsList; } }
            public bool IsComplex { get { return proxy.IsComplex; } }
        }
        public IPropertyDescriptor[] Properties { get; private set; }
        public GetPropertiesEventArgs(PropertyDescriptorProxy[] properties) {
            Properties = (properties ?? new PropertyDescriptorProxy[0]).Select(p => (IPropertyDescriptor)new ProxyDescriptor(p)).ToArray();
        }
    }

    public class GetDataSourceDisplayNameEventArgs : EventArgs {
        public string DisplayName { get; private set; }
        public GetDataSourceDisplayNameEventArgs(string displayName) { DisplayName = displayName; }
    }

    public interface IPropertiesProvider {
        void GetDataSourceDisplayName(object dataSource, string dataMember, EventHandler<GetDataSourceDisplayNameEventArgs> callback);
        void GetItemProperties(object dataSource, string dataMember, EventHandler<GetPropertiesEventArgs> callback);
        void GetListItemProperties(object dataSource, string dataMember, EventHandler<GetPropertiesEventArgs> callback);
    }

    // Runs actions once the operations started before them have finished.
    public class ActionExecutor {
        readonly Queue<Action> actions = new Queue<Action>();
        int pendingOperations;
        public void AddAction(Action action) {
            actions.Enqueue(action);
            RunActions();
        }
        internal void BeginOperation() { pendingOperations++; }
        internal void EndOperation() {
            pendingOperations--;
            RunActions();
        }
        void RunActions() {
            while(pendingOperations == 0 && actions.Count > 0)
                actions.Dequeue()();
        }
    }

    public abstract class PickManagerBase {
        readonly ActionExecutor executor = new ActionExecutor();
        IPropertiesProvider provider;

        public ActionExecutor Executor { get { return executor; } }
        IPropertiesProvider Provider { get { return provider ?? (provider = CreateProvider()); } }

        protected abstract INode CreateDataMemberNode(object dataSource, string dataMember, string displayName, bool isList, object owner, IPropertyDescriptor property);
        protected abstract INode CreateDataSourceNode(object dataSource, string dataMember, string name, object owner);
        protected abstract INode CreateDummyNode(object owner);
        protected abstract object CreateNoneNode(object owner);
        protected abstract IPropertiesProvider CreateProvider();
        protected abstract bool NodeIsEmpty(INode node);
        protected abstract Collection<Pair<object, string>> FilterDataSources(Collection<Pair<object, string>> dataSources);

        public void FillContent(IList nodes, IEnumerable dataSources, bool addNoneNode) {
            nodes.Clear();
            if(addNoneNode)
                nodes.Add(CreateNoneNode(null));
            object[] sources = dataSources == null ? new object[0] : dataSources.Cast<object>().ToArray();
            string[] names = new string[sources.Length];
            for(int i = 0; i < sources.Length; i++) {
                int index = i;
                executor.BeginOperation();
                Provider.GetDataSourceDisplayName(sources[i], string.Empty, (s, e) => {
                    names[index] = e.DisplayName;
                    executor.EndOperation();
                });
            }
            executor.AddAction(() => {
                Collection<Pair<object, string>> pairs = new Collection<Pair<object, string>>();
                for(int i = 0; i < sources.Length; i++)
                    pairs.Add(new Pair<object, string>(sources[i], names[i]));
                foreach(Pair<object, string> pair in FilterDataSources(pairs)) {
                    INode node = CreateDataSourceNode(pair.First, string.Empty, pair.Second, null);
                    node.ChildNodes.Add(CreateDummyNode(node));
                    nodes.Add(node);
                }
            });
        }
        public void OnNodeExpand(object dataSource, INode node) {
            if(!(node.ChildNodes.Count == 1 && ((INode)node.ChildNodes[0]).IsDummyNode))
                return;
            string dataMember = node.IsDataMemberNode ? node.DataMember : string.Empty;
            EventHandler<GetPropertiesEventArgs> callback = (s, e) => {
                node.ChildNodes.Clear();
                foreach(IPropertyDescriptor property in e.Properties) {
                    string childMember = string.IsNullOrEmpty(dataMember) ? property.Name : dataMember + "." + property.Name;
                    INode child = CreateDataMemberNode(dataSource, childMember, property.DisplayName, property.IsListType, node, property);
                    if(property.IsListType || property.IsComplex)
                        child.ChildNodes.Add(CreateDummyNode(child));
                    node.ChildNodes.Add(child);
                }
                executor.EndOperation();
            };
            executor.BeginOperation();
            if(node.IsDataSourceNode)
                Provider.GetItemProperties(dataSource, dataMember, callback);
            else
                Provider.GetListItemProperties(dataSource, dataMember, callback);
        }
        // Looks for the node of the data member, expanding the nodes on its path; the callback gets null if there is none.
        public void FindDataMemberNode(IList nodes, string dataMember, Action<INode> callback) {
            INode[] list = nodes.OfType<INode>().ToArray();
            if(list.Length == 1 && list[0].IsDummyNode && list[0].Parent is INode) {
                INode parent = (INode)list[0].Parent;
                parent.Expand((s, e) => FindDataMemberNode(parent.ChildNodes, dataMember, callback));
                return;
            }
            foreach(INode node in list) {
                if(!node.IsDataMemberNode)
                    continue;
                if(node.DataMember == dataMember) {
                    callback(node);
                    return;
                }
                if(dataMember.StartsWith(node.DataMember + ".", StringComparison.Ordinal)) {
                    node.Expand((s, e) => FindDataMemberNode(node.ChildNodes, dataMember, callback));
                    return;
                }
            }
            callback(null);
        }
    }
}
