// Stand-in for the vendor's pick manager (DevExpress.Data.Browsing.Design): a lazily loaded data-source tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DevExpress.Data.Browsing.Design;
using DevExpress.XtraPrinting.Native;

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

    public class ActionExecutor {
        readonly Queue<Action> actions = new Queue<Action>();
        int pendingOperations;
        public void AddAction(Action action) {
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

        public void FillContent(IList nodes, IEnumerable dataSources, bool addNoneNode) {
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

        public void OnNodeExpand(object dataSource, INode node) {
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

        public void FindDataMemberNode(IList nodes, string dataMember, Action<INode> callback) {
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
