// Stand-in for the vendor's DevExpress.Data.Browsing.Design.TypeSpecifics: the type category of a data member.
namespace DevExpress.Data.Browsing.Design {
    public enum TypeSpecifics {
        None,
        Generic,
        Multi,
        Primitive,
        Char,
        Bool,
        SByte,
        Byte,
        Short,
        UShort,
        Int,
        UInt,
        Long,
        ULong,
        Float,
        Double,
        Decimal,
        DateTime
    }
}
