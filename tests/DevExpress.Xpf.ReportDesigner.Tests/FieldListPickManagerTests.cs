/*
 * Checks how FieldListPickManager fills the field list from a report designer service client and
 * finds a node by its dotted data member path. FieldListClient plays the client: its three
 * field-list calls raise their Completed events before returning, and its other operations do
 * nothing. Because of this, the manager's requests are answered before each call to it returns,
 * and tests can assert right away. CreateClient gives a data source one list member, Customers,
 * with the fields Name and Age. The tests pass northwind as that source and read what the manager
 * puts into the nodes collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.Data.Browsing.Design;
using DevExpress.Data.Utils.ServiceModel;
using DevExpress.Data.XtraReports.ServiceModel.DataContracts;
using DevExpress.Xpf.Printing.ServiceModel.DataContracts;
using DevExpress.Xpf.Printing.XamlExport;
using DevExpress.Xpf.ReportDesigner.Native;
using DevExpress.Xpf.ReportDesigner.ServiceModel;
using DevExpress.XtraReports.ServiceModel.DataContracts;
using Xunit;

namespace DevExpress.Xpf.ReportDesigner.Tests {
    public class FieldListPickManagerTests {
        /// <summary>
        /// Only the three field-list operations are answered. The others ignore their calls, so
        /// their Completed events never fire.
        /// </summary>
        class FieldListClient : IReportDesignerServiceClient {
            /// <summary>
            /// When set, the display name call reports this error with a null result in place of
            /// the name.
            /// </summary>
            public Exception DisplayNameError;
            /// <summary>
            /// Maps each data member path to its members, with the root under the empty string. A
            /// path that is not listed throws KeyNotFoundException from the indexer.
            /// </summary>
            public readonly Dictionary<string, PropertyDescriptorProxy[]> Fields = new Dictionary<string, PropertyDescriptorProxy[]>();
            public event EventHandler<ScalarOperationCompletedEventArgs<ReportDesignerPage>> StartDesignCompleted;
            public event EventHandler<AsyncCompletedEventArgs> SaveReportCompleted;
            public event EventHandler<ScalarOperationCompletedEventArgs<string>> InvokeReportEditingCompleted;
            public event EventHandler<AsyncCompletedEventArgs> ClearReportCompleted;
            public event EventHandler<ScalarOperationCompletedEventArgs<DataSourceInformation[]>> GetDataSourcesForFieldListCompleted;
            public event EventHandler<ScalarOperationCompletedEventArgs<string>> GetDataSourceDisplayNameForFieldListCompleted;
            public event EventHandler<ScalarOperationCompletedEventArgs<PropertyDescriptorProxy[]>> GetItemPropertiesForFieldListCompleted;
            public event EventHandler<ScalarOperationCompletedEventArgs<PropertyDescriptorProxy[]>> GetListItemPropertiesForFieldListCompleted;
            public void StartDesignAsync(InstanceIdentity identity, XamlCompatibility compatibility, object asyncState) { }
            public void SaveReportAsync(ReportSessionId reportId, object asyncState) { }
            public void InvokeReportEditingAsync(ReportSessionId reportId, EditActionBase[] editActions, object asyncState) { }
            public void ClearReportAsync(ReportSessionId reportId, object asyncState) { }
            public void GetDataSourcesForFieldListAsync(ReportSessionId reportId, object asyncState) { }
            public void GetDataSourceDisplayNameForFieldListAsync(DataSourceId dataSourceId, string dataMember, object asyncState) {
                // The name is built from the id, so nwind gives "nwind data". This lets a test
                // tell it apart from the DisplayName "Northwind" passed in.
                GetDataSourceDisplayNameForFieldListCompleted(this, new ScalarOperationCompletedEventArgs<string>(
                    DisplayNameError == null ? dataSourceId.Value + " data" : null, DisplayNameError, false, asyncState));
            }
            public void GetItemPropertiesForFieldListAsync(DataSourceId dataSourceId, string dataMember, object asyncState) {
                GetItemPropertiesForFieldListCompleted(this, FieldsOf(dataMember, asyncState));
            }
            ScalarOperationCompletedEventArgs<PropertyDescriptorProxy[]> FieldsOf(string dataMember, object asyncState) {
                // A null data member is looked up as the root entry. Item and list item calls
                // share this lookup, so both give the same array for a path.
                return new ScalarOperationCompletedEventArgs<PropertyDescriptorProxy[]>(Fields[dataMember ?? string.Empty], null, false, asyncState);
            }
            public void GetListItemPropertiesForFieldListAsync(DataSourceId dataSourceId, string dataMember, object asyncState) {
                GetListItemPropertiesForFieldListCompleted(this, FieldsOf(dataMember, asyncState));
            }
        }

        readonly ObservableCollection<IFieldListNode> nodes = new ObservableCollection<IFieldListNode>();
        static readonly DataSourceInformation northwind = new DataSourceInformation { Id = new DataSourceId("nwind"), DisplayName = "Northwind" };

        static FieldListClient CreateClient() {
            FieldListClient client = new FieldListClient();
            // The root of the data source holds one list member, Customers.
            client.Fields[string.Empty] = new[] { new PropertyDescriptorProxy { Name = "Customers", DisplayName = "Customers", IsList = true, TypeSpecifics = TypeSpecifics.Multi } };
            client.Fields["Customers"] = new[] {
                new PropertyDescriptorProxy { Name = "Name", DisplayName = "Name", TypeSpecifics = TypeSpecifics.Primitive },
                new PropertyDescriptorProxy { Name = "Age", DisplayName = "Age", TypeSpecifics = TypeSpecifics.Int }
            };
            return client;
        }

        [Fact]
        public void FillsRootNodesWithTheNoneNodeAndNamedDataSources() {
            FieldListPickManager pickManager = new FieldListPickManager(CreateClient());
            bool filled = false;

            // true asks for the none node ahead of the data sources, so two nodes result.
            pickManager.FillContent(nodes, new[] { northwind }, true);
            // The flag must be set by the time the assert runs, so the test expects the executor
            // to run this action at once, with nothing left pending from FillContent.
            pickManager.Executor.AddAction(() => filled = true);

            Assert.True(filled);
            Assert.Equal(2, nodes.Count);
            Assert.IsType<FieldListNoneNode>(nodes[0]);
            FieldListNode dataSourceNode = (FieldListNode)nodes[1];
            // The node's name comes from the service call, "nwind data", not from the "Northwind"
            // of the DataSourceInformation.
            Assert.Equal("nwind data", dataSourceNode.DisplayName);
            Assert.True(dataSourceNode.IsDataSourceNode);
            Assert.Same(northwind, dataSourceNode.DataSource);
        }

        [Fact]
        public void DataSourceKeepsItsOwnNameWhenTheServiceFails() {
            FieldListClient client = CreateClient();
            client.DisplayNameError = new InvalidOperationException("no name");

            // false leaves out the none node, so the data source is the only node.
            new FieldListPickManager(client).FillContent(nodes, new[] { northwind }, false);

            // When the name call fails, the node keeps the name it was made with.
            Assert.Equal("Northwind", Assert.Single(nodes).DisplayName);
        }

        [Fact]
        public void FindsANestedDataMemberLoadingTheFieldsOnItsPath() {
            FieldListPickManager pickManager = new FieldListPickManager(CreateClient());
            // With no none node, nodes[0] is the data source node and its children start at
            // Customers.
            pickManager.FillContent(nodes, new[] { northwind }, false);
            INode found = null;
            // Starts non-null, so the null asserted later shows that the callback ran and was
            // given null.
            INode missing = new FieldListNoneNode(null);

            // Reaching Age needs the members of Customers. The fake keys them only as "Customers",
            // so the manager must request that exact path.
            pickManager.FindDataMemberNode(nodes[0].ChildNodes, "Customers.Age", x => found = x);
            pickManager.FindDataMemberNode(nodes[0].ChildNodes, "Customers.Phone", x => missing = x);

            // false lets a type derived from FieldListNode pass as well.
            FieldListNode age = Assert.IsType<FieldListNode>(found, false);
            // The found node carries the full path, not just Age, along with the type of the Age
            // member.
            Assert.Equal(Tuple.Create("Customers.Age", TypeSpecifics.Int), Tuple.Create(age.DataMember, age.TypeSpecifics));
            Assert.Same(northwind, age.DataSource);
            Assert.Null(missing);
        }
    }
}
