using System;
using DevExpress.Data.Browsing.Design;
using DevExpress.Data.Utils.ServiceModel;
using DevExpress.Data.XtraReports.DataProviders;
using DevExpress.Data.XtraReports.ServiceModel;
using DevExpress.Data.XtraReports.ServiceModel.DataContracts;
using DevExpress.Data.XtraReports.Wizard;
using DevExpress.Xpf.ReportDesigner.ReportWizard.PickManager;
using Xunit;

namespace DevExpress.Xpf.ReportDesigner.Tests {
    public class ReportWizardPropertiesProviderTests {
#pragma warning disable CS0067 // the events the provider does not use are never raised
        class TestWizardClient : IReportWizardServiceClient {
            public event EventHandler<ScalarOperationCompletedEventArgs<DataSourceInfo[]>> GetDataSourcesCompleted;
            public event EventHandler<ScalarOperationCompletedEventArgs<TableInfo[]>> GetTablesCompleted;
            public event EventHandler<ScalarOperationCompletedEventArgs<ColumnInfo[]>> GetColumnsCompleted;
            public event EventHandler<ScalarOperationCompletedEventArgs<string>> GetDataSourceDisplayNameCompleted;
            public event EventHandler<ScalarOperationCompletedEventArgs<PropertyDescriptorProxy[]>> GetItemPropertiesCompleted;
            public event EventHandler<ScalarOperationCompletedEventArgs<PropertyDescriptorProxy[]>> GetListItemPropertiesCompleted;
            public event EventHandler<ScalarOperationCompletedEventArgs<string>> CreateReportCompleted;
            public void GetDataSourceDisplayNameAsync(string dataSourceName, string dataMember, object userState) {
                GetDataSourceDisplayNameCompleted(this, new ScalarOperationCompletedEventArgs<string>(dataSourceName + " (display)", null, false, userState));
            }
            public void GetItemPropertiesAsync(string dataSourceName, string dataMember, object userState) {
                GetItemPropertiesCompleted(this, Properties("item " + dataSourceName + "/" + dataMember, userState));
            }
            public void GetListItemPropertiesAsync(string dataSourceName, string dataMember, object userState) {
                GetListItemPropertiesCompleted(this, Properties("list item " + dataSourceName + "/" + dataMember, userState));
            }
            static ScalarOperationCompletedEventArgs<PropertyDescriptorProxy[]> Properties(string name, object userState) {
                return new ScalarOperationCompletedEventArgs<PropertyDescriptorProxy[]>(new[] { new PropertyDescriptorProxy { Name = name } }, null, false, userState);
            }
            public void GetDataSourcesAsync(object userState) { throw new NotSupportedException(); }
            public void GetTablesAsync(string dataSourceName, object userState) { throw new NotSupportedException(); }
            public void GetColumnsAsync(string dataSourceName, TableInfoName dataMemberName, object userState) { throw new NotSupportedException(); }
            public void CreateReportAsync(ReportModel model, object userState) { throw new NotSupportedException(); }
            public void CloseAsync() { }
        }
#pragma warning restore CS0067

        [Fact]
        public void AnswersReachTheCallbackGiven() {
            ReportWizardPropertiesProvider provider = new ReportWizardPropertiesProvider(new TestWizardClient());
            string itemProperty = null, listItemProperty = null, displayName = null;
            provider.GetItemProperties("Northwind", "Orders", (s, e) => itemProperty = e.Properties[0].Name);
            provider.GetListItemProperties("Northwind", "Orders", (s, e) => listItemProperty = e.Properties[0].Name);
            provider.GetDataSourceDisplayName("Northwind", null, (s, e) => displayName = e.DataSourceDisplayName);
            Assert.Equal("item Northwind/Orders", itemProperty);
            Assert.Equal("list item Northwind/Orders", listItemProperty);
            Assert.Equal("Northwind (display)", displayName);
        }

        [Fact]
        public void EachAnswerReachesItsOwnRequestOnce() {
            ReportWizardPropertiesProvider provider = new ReportWizardPropertiesProvider(new TestWizardClient());
            int calls = 0;
            provider.GetItemProperties("Northwind", "Orders", (s, e) => calls++);
            provider.GetItemProperties("Northwind", "Customers", (s, e) => calls++);
            Assert.Equal(2, calls);
        }

        [Fact]
        public void DataSourceThatIsNotANameThrows() {
            ReportWizardPropertiesProvider provider = new ReportWizardPropertiesProvider(new TestWizardClient());
            Assert.Throws<ArgumentException>(() => provider.GetItemProperties(new object(), "Orders", (s, e) => { }));
            Assert.Throws<ArgumentException>(() => provider.GetListItemProperties(string.Empty, "Orders", (s, e) => { }));
        }
    }
}
