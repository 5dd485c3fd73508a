/*
 * Extension methods that translate between TypeSpecifics and FieldListNodeSpecifics using two
 * lookup tables, and that test whether a field-list kind belongs to the set of control kinds.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Browsing.Design;
using DevExpress.Printing.Core;

namespace DevExpress.Xpf.ReportDesigner.Native
{
	public static class SpecificsConvertHelper
	{
		/// <summary>
		/// Contains 17 pairs. Generic maps to None, and every other entry maps a member to the
		/// member of the same name. Any TypeSpecifics value that is not listed makes the indexer in
		/// ToFieldListNodeSpecifics throw KeyNotFoundException.
		/// </summary>
		static readonly Dictionary<TypeSpecifics, FieldListNodeSpecifics> dictionaryByTypeSpecifics = new Dictionary<TypeSpecifics, FieldListNodeSpecifics>()
		{
			{TypeSpecifics.Multi, FieldListNodeSpecifics.Multi},
			{TypeSpecifics.Generic, FieldListNodeSpecifics.None},
			{TypeSpecifics.Primitive, FieldListNodeSpecifics.Primitive},
			{TypeSpecifics.Char, FieldListNodeSpecifics.Char},
			{TypeSpecifics.Bool, FieldListNodeSpecifics.Bool},
			{TypeSpecifics.SByte, FieldListNodeSpecifics.SByte},
			{TypeSpecifics.Byte, FieldListNodeSpecifics.Byte},
			{TypeSpecifics.Short, FieldListNodeSpecifics.Short},
			{TypeSpecifics.UShort, FieldListNodeSpecifics.UShort},
			{TypeSpecifics.Int, FieldListNodeSpecifics.Int},
			{TypeSpecifics.UInt, FieldListNodeSpecifics.UInt},
			{TypeSpecifics.Long, FieldListNodeSpecifics.Long},
			{TypeSpecifics.ULong, FieldListNodeSpecifics.ULong},
			{TypeSpecifics.Float, FieldListNodeSpecifics.Float},
			{TypeSpecifics.Double, FieldListNodeSpecifics.Double},
			{TypeSpecifics.Decimal, FieldListNodeSpecifics.Decimal},
			{TypeSpecifics.DateTime, FieldListNodeSpecifics.DateTime}
		};
		/// <summary>
		/// The exact inverse of dictionaryByTypeSpecifics, so converting any of these 17 values in
		/// either direction and back returns the starting value.
		/// </summary>
		static readonly Dictionary<FieldListNodeSpecifics, TypeSpecifics> dictionaryByFieldListSpecifics = new Dictionary<FieldListNodeSpecifics, TypeSpecifics>()
		{
			{FieldListNodeSpecifics.None, TypeSpecifics.Generic},
			{FieldListNodeSpecifics.Multi, TypeSpecifics.Multi},
			{FieldListNodeSpecifics.Primitive, TypeSpecifics.Primitive},
			{FieldListNodeSpecifics.Char, TypeSpecifics.Char},
			{FieldListNodeSpecifics.Bool, TypeSpecifics.Bool},
			{FieldListNodeSpecifics.SByte, TypeSpecifics.SByte},
			{FieldListNodeSpecifics.Byte, TypeSpecifics.Byte},
			{FieldListNodeSpecifics.Short, TypeSpecifics.Short},
			{FieldListNodeSpecifics.UShort, TypeSpecifics.UShort},
			{FieldListNodeSpecifics.Int, TypeSpecifics.Int},
			{FieldListNodeSpecifics.UInt, TypeSpecifics.UInt},
			{FieldListNodeSpecifics.Long, TypeSpecifics.Long},
			{FieldListNodeSpecifics.ULong, TypeSpecifics.ULong },
			{FieldListNodeSpecifics.Float, TypeSpecifics.Float},
			{FieldListNodeSpecifics.Double, TypeSpecifics.Double},
			{FieldListNodeSpecifics.Decimal, TypeSpecifics.Decimal},
			{FieldListNodeSpecifics.DateTime, TypeSpecifics.DateTime}
		};

		/// <summary>
		/// Ten control kinds. None of them is a key in dictionaryByFieldListSpecifics, so calling
		/// ToTypeSpecifics on any of them throws KeyNotFoundException, while IsControl returns true
		/// for them.
		/// </summary>
		static readonly FieldListNodeSpecifics[] controlSpecifics = new FieldListNodeSpecifics[] {
			FieldListNodeSpecifics.Barcode,
			FieldListNodeSpecifics.Label,
			FieldListNodeSpecifics.RichText,
			FieldListNodeSpecifics.TextBox,
			FieldListNodeSpecifics.Image,
			FieldListNodeSpecifics.XRLabel,
			FieldListNodeSpecifics.XRCheckBox,
			FieldListNodeSpecifics.XRPictureBox,
			FieldListNodeSpecifics.XRLine,
			FieldListNodeSpecifics.XRShape
		};
		public static FieldListNodeSpecifics ToFieldListNodeSpecifics(this TypeSpecifics specifics)
		{
			return dictionaryByTypeSpecifics[specifics];
		}
		public static TypeSpecifics ToTypeSpecifics(this FieldListNodeSpecifics specifics)
		{
			return dictionaryByFieldListSpecifics[specifics];
		}
		/// <summary>
		/// A linear search through the ten-element array with LINQ Contains.
		/// </summary>
		public static bool IsControl(this FieldListNodeSpecifics specifics)
		{
			return controlSpecifics.Contains(specifics);
		}
	}
}
