// Stand-in for the vendor's DevExpress.Xpf.Printing.Native.Helper: page settings to bytes and back.
using System.Collections;
using System.Drawing.Printing;
using System.IO;
using DevExpress.XtraPrinting;

namespace DevExpress.Xpf.Printing.Native {
    public static class Helper {
        public static byte[] SerializePageSettings(XtraPageSettingsBase pageSettings) {
            using(MemoryStream stream = new MemoryStream())
            using(BinaryWriter writer = new BinaryWriter(stream)) {
                writer.Write(pageSettings.MarginsF.Left);
                writer.Write(pageSettings.MarginsF.Right);
                writer.Write(pageSettings.MarginsF.Top);
                writer.Write(pageSettings.MarginsF.Bottom);
                writer.Write((int)pageSettings.PaperKind);
                writer.Write(pageSettings.Landscape);
                writer.Flush();
                return stream.ToArray();
            }
        }
        public static void DeserializePageSettings(XtraPageSettingsBase pageSettings, byte[] data) {
            using(BinaryReader reader = new BinaryReader(new MemoryStream(data))) {
                MarginsF margins = new MarginsF(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
                PaperKind paperKind = (PaperKind)reader.ReadInt32();
                pageSettings.Assign(margins, paperKind, reader.ReadBoolean());
            }
        }
        public static bool IsEmpty(IEnumerable collection) {
            return !collection.GetEnumerator().MoveNext();
        }
    }
}
