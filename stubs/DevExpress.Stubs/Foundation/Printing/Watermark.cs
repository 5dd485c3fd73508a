// Stand-ins for the vendor's Watermark and XpfWatermark, saved to and restored from a stream as XML.
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;

namespace DevExpress.XtraPrinting.Drawing {
    [DataContract(Name = "Watermark", Namespace = "http://schemas.devexpress.com/XtraPrinting")]
    public class Watermark {
        [DataMember]
        public string Text { get; set; }
        [DataMember]
        public string FontName { get; set; }
        [DataMember]
        public float FontSize { get; set; }
        [DataMember]
        public int ForeColorArgb { get; set; }
        [DataMember]
        public int TextTransparency { get; set; }
        [DataMember]
        public byte[] Image { get; set; }
        [DataMember]
        public int ImageTransparency { get; set; }
        [DataMember]
        public bool ShowBehind { get; set; }
        [DataMember]
        public string PageRange { get; set; }

        public Color ForeColor {
            get { return Color.FromArgb(ForeColorArgb); }
            set { ForeColorArgb = value.ToArgb(); }
        }

        public Watermark() {
            Text = string.Empty;
            FontName = "Verdana";
            FontSize = 36;
            ForeColor = Color.Red;
            TextTransparency = 50;
            PageRange = string.Empty;
        }
        public void CopyFrom(Watermark source) {
            Text = source.Text;
            FontName = source.FontName;
            FontSize = source.FontSize;
            ForeColorArgb = source.ForeColorArgb;
            TextTransparency = source.TextTransparency;
            Image = source.Image;
            ImageTransparency = source.ImageTransparency;
            ShowBehind = source.ShowBehind;
            PageRange = source.PageRange;
        }
        public void SaveToStream(Stream stream) {
            Watermark data = new Watermark();
            data.CopyFrom(this);
            new DataContractSerializer(typeof(Watermark)).WriteObject(stream, data);
        }
        public void RestoreFromStream(Stream stream) {
            CopyFrom((Watermark)new DataContractSerializer(typeof(Watermark)).ReadObject(stream));
        }
    }
}

namespace DevExpress.Xpf.Printing {
    public class XpfWatermark : DevExpress.XtraPrinting.Drawing.Watermark {
    }
}
