/*
 * Converts a binding to and from a "dataSource;dataMember" string, and builds a binding proxy from
 * a field list node.
 */
namespace DevExpress.XtraReports.Service.Native
{
	using DevExpress.Data.Browsing.Design;
	using DevExpress.Utils;
	using DevExpress.Xpf.ReportDesigner.Native;
	using DevExpress.XtraReports.ServiceModel.DataContracts;

	public static class XRBindingHelper
	{
		const char Separator = ';';

		public static XRBindingProxy RestoreFromString(string value)
		{
			// "ds;Orders.Name" gives two parts. A string without the separator, or a member that
			// contains ';', gives another count, so the method returns null.
			var components = value.Split(new[] { Separator });
			if (components.Length != 2)
			{
				return null;
			}
			return new XRBindingProxy()
			{
				DataSource = new DataSourceId(components[0]),
				DataMember = components[1]
			};
		}

		public static XRBindingProxy FromFieldListNode(FieldListNode node)
		{
			// Returns null for a null node, a node whose TypeSpecifics is None, or a node with no
			// data source.
			if(node == null || node.TypeSpecifics == TypeSpecifics.None || node.DataSource == null)
			{
				return null;
			}
			return new XRBindingProxy()
			{
				DataSource = node.DataSource.Id,
				DataMember = node.DataMember
			};
		}

		public static string SaveToString(DataSourceId dataSourceId, IXRBinding binding)
		{
			// A null id is written as an empty first part, so the string still holds the separator
			// and splits into two parts.
			var dataSourceAsString = dataSourceId != null ? dataSourceId.Value : string.Empty;
			return string.Concat(dataSourceAsString, Separator, binding.DataMember);
		}
	}
}
