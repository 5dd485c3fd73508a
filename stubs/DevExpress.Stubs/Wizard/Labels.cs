// Stand-ins for the vendor's label catalogue (DevExpress.Data.XtraReports.Labels); sizes in hundredths of an inch.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using DevExpress.Data.XtraReports.Wizard;

namespace DevExpress.Data.XtraReports.Labels {
    public class LabelProduct {
        public int Id { get; private set; }
        public string Name { get; private set; }
        public LabelProduct(int id, string name) {
            Id = id;
            Name = name;
        }
        public override string ToString() {
            return Name;
        }
    }

    [DataContract]
    public class LabelDetails {
        [DataMember]
        public int ProductId { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public float Width { get; set; }
        [DataMember]
        public float Height { get; set; }
        [DataMember]
        public float HorizontalPitch { get; set; }
        [DataMember]
        public float VerticalPitch { get; set; }
        [DataMember]
        public int TopMargin { get; set; }
        [DataMember]
        public int SideMargin { get; set; }
        [DataMember]
        public PaperKindViewInfo PaperKindData { get; set; }
        public LabelDetails Clone() {
            return (LabelDetails)MemberwiseClone();
        }
        public override string ToString() {
            return Name;
        }
    }

    public interface ILabelProductRepository {
        IEnumerable<LabelProduct> GetProducts();
        IEnumerable<LabelDetails> GetDetails(LabelProduct product);
        IEnumerable<PaperKindViewInfo> GetPaperKinds();
    }

    public class LabelProductRepositoryFactory {
        /// <summary>
        /// A fixed catalogue of two products and three labels, far fewer than the library's label
        /// catalogue offers.
        /// </summary>
        public ILabelProductRepository Create() {
            PaperKindViewInfo letter = new PaperKindViewInfo { Id = 1, Name = "Letter", Width = 850, Height = 1100 };
            PaperKindViewInfo a4 = new PaperKindViewInfo { Id = 9, Name = "A4", Width = 827, Height = 1169 };
            LabelProduct avery = new LabelProduct(1, "Avery US Letter");
            LabelProduct herma = new LabelProduct(2, "Herma A4");
            return new LabelProductRepository(new[] { avery, herma }, new[] { letter, a4 }, new[] {
                new LabelDetails { ProductId = avery.Id, Name = "5160 Address", Width = 263, Height = 100, HorizontalPitch = 275, VerticalPitch = 100, TopMargin = 50, SideMargin = 19, PaperKindData = letter },
                new LabelDetails { ProductId = avery.Id, Name = "5163 Shipping", Width = 400, Height = 200, HorizontalPitch = 413, VerticalPitch = 200, TopMargin = 50, SideMargin = 16, PaperKindData = letter },
                new LabelDetails { ProductId = herma.Id, Name = "4360 Universal", Width = 276, Height = 150, HorizontalPitch = 276, VerticalPitch = 150, TopMargin = 60, SideMargin = 0, PaperKindData = a4 }
            });
        }
    }

    class LabelProductRepository : ILabelProductRepository {
        readonly LabelProduct[] products;
        readonly PaperKindViewInfo[] paperKinds;
        readonly LabelDetails[] details;
        public LabelProductRepository(LabelProduct[] products, PaperKindViewInfo[] paperKinds, LabelDetails[] details) {
            this.products = products;
            this.paperKinds = paperKinds;
            this.details = details;
        }
        public IEnumerable<LabelProduct> GetProducts() {
            return products;
        }
        public IEnumerable<LabelDetails> GetDetails(LabelProduct product) {
            return details.Where(x => product != null && x.ProductId == product.Id);
        }
        public IEnumerable<PaperKindViewInfo> GetPaperKinds() {
            return paperKinds;
        }
    }
}
