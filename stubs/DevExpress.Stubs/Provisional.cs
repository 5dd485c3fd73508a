// Provisional copies of types other developers own, shaped as they have them: the cursor service, OnLoadedScheduler and
// LayoutHelper (issue 4), the pick manager base and what it works with (issue 3). The lead deletes this file when merging.

using DevExpress.Data.Browsing.Design;
using DevExpress.Utils;
using DevExpress.XtraPrinting.Native;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections;
using System.Linq;
using System.Windows.Input;
using System.Windows;
using System;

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

// Issue 3: the pick manager base and what it works with, as issue 3 has it (stubs/DevExpress.Stubs/Wizard/PickManager.cs).
namespace DevExpress.Data.Browsing.Design {
    public interface IPropertyDescriptor {
        string Name { get; }
        string DisplayName { get; }
        bool IsList { get; }
        bool IsComplex { get; }
        TypeSpecifics TypeSpecifics { get; }
    }

    public class GetPropertiesEventArgs : EventArgs {
        public IPropertyDescriptor[] Properties { get; private set; }
        public GetPropertiesEventArgs(IPropertyDescriptor[] properties) {
            Properties = properties;
        }
    }

    public class GetDataSourceDisplayNameEventArgs : EventArgs {
        public string DataSourceDisplayName { get; private set; }
        public GetDataSourceDisplayNameEventArgs(string dataSourceDisplayName) {
            DataSourceDisplayName = dataSourceDisplayName;
        }
    }

    public interface IPropertiesProvider {
        void GetDataSourceDisplayName(object dataSource, string dataMember, EventHandler<GetDataSourceDisplayNameEventArgs> callback);
        void GetItemProperties(object dataSource, string dataMember, EventHandler<GetPropertiesEventArgs> callback);
        void GetListItemProperties(object dataSource, string dataMember, EventHandler<GetPropertiesEventArgs> callback);
    }

    // Runs actions in order once no operation is pending; actions added while operations are pending wait for them.
    public class ActionExecutor {
        readonly Queue<Action> actions = new Queue<Action>();
        int pendingOperations;
        public void AddAction(Action action) {
            Guard.ArgumentNotNull(action, "action");
            actions.Enqueue(action);
            Run();
        }
        internal void BeginOperation() {
            pendingOperations++;
        }
        internal void EndOperation() {
            pendingOperations--;
            Run();
        }
        void Run() {
            while(pendingOperations == 0 && actions.Count > 0)
                actions.Dequeue()();
        }
    }

    public abstract class PickManagerBase {
        readonly ActionExecutor executor = new ActionExecutor();
        readonly HashSet<INode> listNodes = new HashSet<INode>();
        readonly HashSet<INode> loadingNodes = new HashSet<INode>();
        readonly Queue<Action<Action>> requests = new Queue<Action<Action>>();
        IPropertiesProvider provider;

        public ActionExecutor Executor { get { return executor; } }
        IPropertiesProvider Provider {
            get {
                if(provider == null)
                    provider = CreateProvider();
                return provider;
            }
        }

        protected abstract INode CreateDataMemberNode(object dataSource, string dataMember, string displayName, bool isList, object owner, IPropertyDescriptor property);
        protected abstract INode CreateDataSourceNode(object dataSource, string dataMember, string name, object owner);
        protected abstract INode CreateDummyNode(object owner);
        protected abstract object CreateNoneNode(object owner);
        protected abstract IPropertiesProvider CreateProvider();
        protected abstract bool NodeIsEmpty(INode node);
        protected virtual Collection<Pair<object, string>> FilterDataSources(Collection<Pair<object, string>> dataSources) {
            return dataSources;
        }

        // Fills nodes with a node per data source (after the "none" node when addNoneNode), named by the provider,
        // and loads the data sources' first level of members.
        public void FillContent(IList nodes, IEnumerable dataSources, bool addNoneNode) {
            Guard.ArgumentNotNull(nodes, "nodes");
            Guard.ArgumentNotNull(dataSources, "dataSources");
            nodes.Clear();
            if(addNoneNode)
                nodes.Add(CreateNoneNode(nodes));
            object[] sources = dataSources.Cast<object>().ToArray();
            string[] names = new string[sources.Length];
            int namesToCome = sources.Length;
            executor.BeginOperation();
            for(int i = 0; i < sources.Length; i++) {
                int index = i;
                Request(done => Provider.GetDataSourceDisplayName(sources[index], null, (s, e) => {
                    names[index] = e.DataSourceDisplayName;
                    if(--namesToCome == 0)
                        AddDataSourceNodes(nodes, sources, names);
                    done();
                }));
            }
            executor.EndOperation();
        }
        void AddDataSourceNodes(IList nodes, object[] sources, string[] names) {
            Collection<Pair<object, string>> dataSources = new Collection<Pair<object, string>>();
            for(int i = 0; i < sources.Length; i++)
                dataSources.Add(new Pair<object, string>(sources[i], names[i] ?? sources[i].ToString()));
            foreach(Pair<object, string> pair in FilterDataSources(dataSources)) {
                INode node = CreateDataSourceNode(pair.First, null, pair.Second, nodes);
                node.ChildNodes.Add(CreateDummyNode(node));
                nodes.Add(node);
                OnNodeExpand(pair.First, node);
            }
        }

        // Loads the members of a node that holds only its dummy child; the Executor's actions wait for it.
        public void OnNodeExpand(object dataSource, INode node) {
            Guard.ArgumentNotNull(node, "node");
            if(!HoldsDummyOnly(node) || !loadingNodes.Add(node))
                return;
            string dataMember = node.IsDataMemberNode ? node.DataMember : null;
            bool isList = node.IsDataSourceNode || listNodes.Contains(node);
            Request(done => {
                EventHandler<GetPropertiesEventArgs> callback = (s, e) => {
                    loadingNodes.Remove(node);
                    node.ChildNodes.Clear();
                    foreach(IPropertyDescriptor property in e.Properties ?? new IPropertyDescriptor[0])
                        node.ChildNodes.Add(CreateMemberNode(dataSource, dataMember, node, property));
                    done();
                };
                if(isList)
                    Provider.GetListItemProperties(dataSource, dataMember, callback);
                else
                    Provider.GetItemProperties(dataSource, dataMember, callback);
            });
        }
        // Sends the provider one request at a time (the next when the last is answered), so that each answer meets
        // the request it belongs to; the Executor's actions wait for every request.
        void Request(Action<Action> send) {
            executor.BeginOperation();
            requests.Enqueue(send);
            if(requests.Count == 1)
                send(RequestDone);
        }
        void RequestDone() {
            requests.Dequeue();
            if(requests.Count > 0)
                requests.Peek()(RequestDone);
            executor.EndOperation();
        }
        INode CreateMemberNode(object dataSource, string parentDataMember, INode owner, IPropertyDescriptor property) {
            string dataMember = string.IsNullOrEmpty(parentDataMember) ? property.Name : parentDataMember + "." + property.Name;
            INode node = CreateDataMemberNode(dataSource, dataMember, property.DisplayName, property.IsList, owner, property);
            if(property.IsList)
                listNodes.Add(node);
            if(property.IsList || property.IsComplex)
                node.ChildNodes.Add(CreateDummyNode(node));
            return node;
        }
        static bool HoldsDummyOnly(INode node) {
            INode child = node.ChildNodes.Count == 1 ? node.ChildNodes[0] as INode : null;
            return child != null && child.IsDummyNode;
        }

        // Finds the node of a data member path among nodes and their descendants, expanding nodes on the way, and
        // calls back with it (null when there is none).
        public void FindDataMemberNode(IList nodes, string dataMember, Action<INode> callback) {
            Guard.ArgumentNotNull(nodes, "nodes");
            Guard.ArgumentNotNull(callback, "callback");
            foreach(INode node in nodes.OfType<INode>().Where(x => x.IsDataMemberNode)) {
                if(node.DataMember == dataMember) {
                    callback(node);
                    return;
                }
                if(dataMember != null && dataMember.StartsWith(node.DataMember + ".", StringComparison.Ordinal)) {
                    if(NodeIsEmpty(node))
                        break;
                    node.Expand((s, e) => FindDataMemberNode(node.ChildNodes, dataMember, callback));
                    return;
                }
            }
            callback(null);
        }
    }
}

namespace DevExpress.Data.XtraReports.Native {
    public interface IPickManagerDataMemberNode : INode {
        IPropertyDescriptor PropertyDescriptor { get; }
    }
}

namespace DevExpress.XtraPrinting.Native {
    public class Pair<TFirst, TSecond> {
        public TFirst First { get; set; }
        public TSecond Second { get; set; }
        public Pair(TFirst first, TSecond second) {
            First = first;
            Second = second;
        }
    }
}
