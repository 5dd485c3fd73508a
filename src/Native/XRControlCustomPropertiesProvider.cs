/*
 * Reads a control's custom properties, which are stored as XML in a DesignProperties attached
 * value, back into a string-keyed dictionary. It uses a DataContractSerializer that is created on
 * first use and kept for later calls, with known types taken from ServiceKnownTypeProvider.
 */
namespace DevExpress.Xpf.ReportDesigner.Native {
	using System.Collections.Generic;
	using System.IO;
	using System.Text;
	using System.Windows;
	using System.Runtime.Serialization;
	using DevExpress.Utils;
	using DevExpress.Xpf.Printing;

	static class XRControlCustomPropertiesProvider {
		static DataContractSerializer xrControlCustomPropertiesSerializer;
		static DataContractSerializer XRControlCustomPropertiesSerializer {
			get {
				if(xrControlCustomPropertiesSerializer == null)
					xrControlCustomPropertiesSerializer = new DataContractSerializer(typeof(Dictionary<string, object>), ServiceKnownTypeProvider.GetKnownTypes(null));
				return xrControlCustomPropertiesSerializer;
			}
		}
		public static IDictionary<string, object> GetProperties(FrameworkElement target) {
			Guard.ArgumentNotNull(target, "target");
			var xml = DesignProperties.GetXRControlCustomProperties(target);
			// A null or empty value returns a shared read-only empty dictionary instead of
			// parsing.
			if (string.IsNullOrEmpty(xml))
				return EmptyReadonlyDictionary<string, object>.Instance;
			using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(xml))) {
				// The XML is encoded as UTF-8 for the serializer. If the result is not an
				// IDictionary, the as-cast returns null.
				return XRControlCustomPropertiesSerializer.ReadObject(stream) as IDictionary<string, object>;
			}
		}
	}
}
