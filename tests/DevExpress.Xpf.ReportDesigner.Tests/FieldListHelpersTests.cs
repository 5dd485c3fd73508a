/*
 * Checks two field-list helpers. SpecificsConvertHelper maps TypeSpecifics to
 * FieldListNodeSpecifics and back and tells control specifics from field ones. XRBindingHelper
 * writes a binding to a string, reads it back, and builds a binding from a field list node. The
 * tests share no state.
 */
using System;
using DevExpress.Data.Browsing.Design;
using DevExpress.Printing.Core;
using DevExpress.Xpf.ReportDesigner.Native;
using DevExpress.XtraReports.Service.Native;
using DevExpress.XtraReports.ServiceModel.DataContracts;
using Xunit;

namespace DevExpress.Xpf.ReportDesigner.Tests {
    public class FieldListHelpersTests {
        [Fact]
        public void SpecificsMapBothWaysAndControlsAreKnown() {
            // Generic and None correspond in both directions, while DateTime and Decimal keep
            // their names.
            Assert.Equal(FieldListNodeSpecifics.None, SpecificsConvertHelper.ToFieldListNodeSpecifics(TypeSpecifics.Generic));
            Assert.Equal(FieldListNodeSpecifics.DateTime, SpecificsConvertHelper.ToFieldListNodeSpecifics(TypeSpecifics.DateTime));
            Assert.Equal(TypeSpecifics.Generic, SpecificsConvertHelper.ToTypeSpecifics(FieldListNodeSpecifics.None));
            Assert.Equal(TypeSpecifics.Decimal, SpecificsConvertHelper.ToTypeSpecifics(FieldListNodeSpecifics.Decimal));
            // Each control node supplies its own Specifics. All five must count as controls, while
            // a field type such as Int must not.
            ControlNode[] controls = { new ControlLabelNode(), new ControlCheckboxNode(), new ControlPictureNode(), new ControlLineNode(), new ControlShapeNode() };
            Assert.All(controls, x => Assert.True(SpecificsConvertHelper.IsControl(x.Specifics)));
            Assert.False(SpecificsConvertHelper.IsControl(FieldListNodeSpecifics.Int));
        }

        [Fact]
        public void BindingSurvivesSaveAndRestore() {
            XRBindingProxy binding = new XRBindingProxy { DataSource = new DataSourceId("nwind"), DataMember = "Products.Name" };
            // The data source is passed both on its own and inside the binding. The restored
            // binding must carry the id and the dotted data member back unchanged.
            XRBindingProxy restored = XRBindingHelper.RestoreFromString(XRBindingHelper.SaveToString(binding.DataSource, binding));

            Assert.Equal(Tuple.Create("nwind", "Products.Name"), Tuple.Create(restored.DataSource.Value, restored.DataMember));
            // Strings that are not a saved binding, a bare name or three semicolon-separated
            // parts, restore to null instead of throwing.
            Assert.Null(XRBindingHelper.RestoreFromString("nwind"));
            Assert.Null(XRBindingHelper.RestoreFromString("a;b;c"));
        }

        [Fact]
        public void NodeMakesABindingOnlyWithADataSource() {
            DataSourceInformation dataSource = new DataSourceInformation { Id = new DataSourceId("nwind"), DisplayName = "Northwind" };
            FieldListNode field = new FieldListNode(null, dataSource, "Products.Name", "Name", TypeSpecifics.Primitive, false);

            XRBindingProxy binding = XRBindingHelper.FromFieldListNode(field);
            Assert.Equal(Tuple.Create("nwind", "Products.Name"), Tuple.Create(binding.DataSource.Value, binding.DataMember));
            // Neither a node with no data source nor the none node gives a binding.
            Assert.Null(XRBindingHelper.FromFieldListNode(new FieldListNode(null, null, "Name", "Name", TypeSpecifics.Primitive, false)));
            Assert.Null(XRBindingHelper.FromFieldListNode(new FieldListNoneNode(null)));
        }
    }
}
