/*
 * Checks that ChangeService turns each edit call into typed edit actions, holds them until
 * CommitChanges, then hands them as one array to the EditActionsInvoker callback and raises
 * Changed. The fixture records every batch with its forceIsLoading flag in batches and counts
 * Changed events in changedCount. xUnit builds a new fixture for each test, so both start empty.
 * One test checks the action type and values for every kind of edit. The other checks that an
 * empty commit sends nothing, that a repeated commit does not resend, and that each non-empty
 * commit sends one batch and raises Changed once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Browsing.Design;
using DevExpress.Printing.Core;
using DevExpress.Xpf.ReportDesigner.Services;
using DevExpress.Xpf.ReportDesigner.Services.Native;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.ServiceModel.DataContracts;
using Xunit;

namespace DevExpress.Xpf.ReportDesigner.Tests {
    public class ChangeServiceTests {
        /// <summary>
        /// Each entry is one call of the invoker: the actions of a commit and the flag passed with
        /// them. The first commit of a test is read as batches[0].
        /// </summary>
        readonly List<Tuple<EditActionBase[], bool>> batches = new List<Tuple<EditActionBase[], bool>>();
        readonly ChangeService service;
        int changedCount;

        public ChangeServiceTests() {
            // The invoker wraps a lambda, so no service runs and a commit's actions land in
            // batches instead.
            service = new ChangeService(new EditActionsInvoker((actions, forceIsLoading) => batches.Add(Tuple.Create(actions, forceIsLoading))));
            service.Changed += (s, e) => changedCount++;
        }

        [Fact]
        public void EditsBecomeActionsWithTheirValues() {
            // The edits are made in a fixed order so that each lands at a known index. Move
            // without a parent and ChangeText each make two actions, which is why these 21 calls
            // give 23 actions.
            service.Delete("label1");
            service.Resize("label1", 1, 2, 3, 4);
            // With a null parent the move becomes two property assignments, LeftF then TopF, at
            // indexes 2 and 3.
            service.Move("label1", null, 10, 20);
            // With a parent name the move becomes one ChangeParentAction, at index 4, carrying the
            // new parent and position.
            service.Move("label1", "panel1", 5, 6);
            // A shift becomes a MoveControlAction whose offsets are the given deltas, here -1 and
            // 2.
            service.Shift("label1", -1, 2);
            // ChangeText gives two AssignPropertyActions, Text then Multiline, at indexes 6 and 7.
            service.ChangeText("label1", "abc", true);
            service.ChangeTextAlignment("label1", TextAlignment.BottomRight);
            // A size change leaves FontFamilyName and FontStyle null, so only the size is carried.
            // The family change that follows is a separate ChangeFontAction at index 10.
            service.ChangeFontSize("label1", 12);
            service.ChangeFontFamily("label1", "Arial");
            // Report margins belong to no control, so the action's ControlName is the empty
            // string, with LeftChange 3 and RightChange -3.
            service.ChangeMargins(3, -3);
            // Clearing an image is an AssignPropertyAction that sets Image to null, not a
            // ChangeImageAction.
            service.ClearImage("picture1");
            service.AlignLeft("label1", new[] { "label2" });
            service.SendToBack("label1", new[] { "label3" });
            service.ChangeBorders("label1", BorderSide.Left | BorderSide.Top);
            service.ChangeBorderWidth("label1", 2);
            service.ChangeBorderDashStyle("label1", BorderDashStyle.Dot);
            // The eight values map in order to ShapeKind, FillColorARGB, Angle, StretchShape,
            // LineWidth, Fillet, StarPointCount and NumberOfSides, as the assert at index 18 reads
            // them.
            service.ChangeShape("shape1", ShapeKind.Star, 7, 45, true, 2, 10, 5, 6);
            XRBindingProxy binding = new XRBindingProxy { DataSource = new DataSourceId("ds"), DataMember = "Name" };
            service.AssignXRBinding("label1", binding);
            FieldInfo field = new FieldInfo { Binding = binding, Specifics = TypeSpecifics.Int };
            // The cell field array is passed through, and only its length, 1, is checked.
            service.DropField("band1", 1, 2, field, new[] { field });
            service.DropControl("band1", 3, 4, FieldListNodeSpecifics.XRLine);
            service.AssignWatermark(new Watermark { Text = "Draft", ShowBehind = true });
            service.CommitChanges();
            EditActionBase[] actions = batches[0].Item1;

            // 23 is the total counted above. An edit method that adds or drops an action would
            // shift every index after it.
            Assert.Equal(23, actions.Length);
            Assert.Equal("label1", Assert.IsType<DeleteControlAction>(actions[0]).ControlName);
            ResizeControlAction resize = Assert.IsType<ResizeControlAction>(actions[1]);
            Assert.Equal(new[] { 1f, 2f, 3f, 4f }, new[] { resize.OffsetX, resize.OffsetY, resize.WidthChange, resize.HeightChange });
            Assert.Equal(new object[] { "LeftF", 10f, "TopF", 20f }, actions.Skip(2).Take(2).Cast<AssignPropertyAction>().SelectMany(x => new object[] { x.PropertyName, x.Value }));
            ChangeParentAction parent = Assert.IsType<ChangeParentAction>(actions[4]);
            Assert.Equal(Tuple.Create("panel1", 5f, 6f), Tuple.Create(parent.ParentName, parent.Left, parent.Top));
            Assert.Equal(-1f, Assert.IsType<MoveControlAction>(actions[5]).OffsetX);
            Assert.Equal(new object[] { "Text", "abc", "Multiline", true }, actions.Skip(6).Take(2).Cast<AssignPropertyAction>().SelectMany(x => new object[] { x.PropertyName, x.Value }));
            Assert.Equal(TextAlignment.BottomRight, Assert.IsType<ChangeTextAlignmentAction>(actions[8]).TextAlignment);
            ChangeFontAction size = Assert.IsType<ChangeFontAction>(actions[9]);
            Assert.Equal(Tuple.Create((string)null, (float?)12f, (int?)null), Tuple.Create(size.FontFamilyName, size.FontSize, size.FontStyle));
            Assert.Equal("Arial", Assert.IsType<ChangeFontAction>(actions[10]).FontFamilyName);
            ChangeReportMarginsAction margins = Assert.IsType<ChangeReportMarginsAction>(actions[11]);
            Assert.Equal(Tuple.Create(string.Empty, 3, -3), Tuple.Create(margins.ControlName, margins.LeftChange, margins.RightChange));
            AssignPropertyAction clear = Assert.IsType<AssignPropertyAction>(actions[12]);
            Assert.Equal(Tuple.Create("Image", (object)null), Tuple.Create(clear.PropertyName, clear.Value));
            Assert.Equal(new[] { "label2" }, Assert.IsType<AlignLeftCommandAction>(actions[13]).Parameters);
            Assert.Equal(new[] { "label3" }, Assert.IsType<SendToBackCommandAction>(actions[14]).Parameters);
            Assert.Equal(BorderSide.Left | BorderSide.Top, Assert.IsType<ChangeBordersAction>(actions[15]).BorderSide);
            Assert.Equal(2, Assert.IsType<ChangeBordersWidthAction>(actions[16]).BorderWidth);
            Assert.Equal(BorderDashStyle.Dot, Assert.IsType<ChangeBordersDashStyleAction>(actions[17]).BorderDashStyle);
            ShapeSpecifics shape = Assert.IsType<ChangeShapeAction>(actions[18]).ShapeSpecifics;
            Assert.Equal(new object[] { ShapeKind.Star, 7, 45, true, 2, 10, 5, 6 },
                new object[] { shape.ShapeKind, shape.FillColorARGB, shape.Angle, shape.StretchShape, shape.LineWidth, shape.Fillet, shape.StarPointCount, shape.NumberOfSides });
            // Assert.Same expects the binding object itself inside the action, not an equal copy.
            Assert.Same(binding, Assert.IsType<AssignXRBindingAction>(actions[19]).Binding);
            DropFieldAction dropField = Assert.IsType<DropFieldAction>(actions[20]);
            Assert.Equal(Tuple.Create("band1", 1f, 2f, field, 1), Tuple.Create(dropField.ParentName, dropField.Left, dropField.Top, dropField.FieldInfo, dropField.CellFieldInfos.Length));
            DropControlAction dropControl = Assert.IsType<DropControlAction>(actions[21]);
            Assert.Equal(Tuple.Create("band1", 3f, 4f, FieldListNodeSpecifics.XRLine), Tuple.Create(dropControl.ParentName, dropControl.Left, dropControl.Top, dropControl.Specifics));
            Watermark watermark = new Watermark();
            // The watermark travels as bytes, so it is read back through RestoreFromStream into a
            // fresh Watermark before Text and ShowBehind are compared. Like the margins action,
            // its ControlName is empty.
            watermark.RestoreFromStream(new System.IO.MemoryStream(Assert.IsType<AssignWatermarkAction>(actions[22]).Watermark));
            Assert.Equal(Tuple.Create(string.Empty, "Draft", true), Tuple.Create(actions[22].ControlName, watermark.Text, watermark.ShowBehind));
        }

        [Fact]
        public void CommitSendsTheBatchOnceAndRaisesChanged() {
            // A resize with all-zero offsets and size changes adds no action, so this commit has
            // nothing to send: it neither calls the invoker nor raises Changed.
            service.Resize("label1", 0, 0, 0, 0);
            service.CommitChanges();
            Assert.Empty(batches);
            Assert.Equal(0, changedCount);

            service.ChangeImage("picture1", new byte[] { 1 });
            service.Delete("label1");
            service.CommitChanges();
            // A second commit right after the first finds nothing queued and sends nothing.
            service.CommitChanges();
            service.Delete("label2");
            service.CommitChanges();

            // Two batches and two Changed events come from the two commits that held actions.
            Assert.Equal(2, batches.Count);
            Assert.Equal(2, changedCount);
            Assert.Equal(new[] { typeof(ChangeImageAction), typeof(DeleteControlAction) }, batches[0].Item1.Select(x => x.GetType()));
            // The first batch, which holds the image change, goes with the flag true. The second,
            // holding only a delete, goes with false.
            Assert.True(batches[0].Item2);
            Assert.Equal("label2", Assert.Single(batches[1].Item1).ControlName);
            Assert.False(batches[1].Item2);
        }
    }
}
