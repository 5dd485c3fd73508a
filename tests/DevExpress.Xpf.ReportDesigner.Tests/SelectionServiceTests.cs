/*
 * Exercises the designer's selection service: how replace, add and toggle change the set of
 * selected controls, when SelectionChanged is raised, and how one control selected in several
 * detail rows is counted. Each selected entry pairs a control name with a detail path, and the
 * tests compare entries as name@path strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpf.ReportDesigner.Services;
using DevExpress.Xpf.ReportDesigner.Services.Native;
using Xunit;

namespace DevExpress.Xpf.ReportDesigner.Tests {
    public class SelectionServiceTests {
        /// <summary>
        /// Joins each pair as name@path; an empty or null detail path leaves nothing after the @.
        /// </summary>
        static string[] Names(IEnumerable<NameDetailPathPair> controls) {
            return controls.Select(x => x.Name + "@" + x.DetailPath).ToArray();
        }

        [Fact]
        public void EachSelectionKindChangesTheSelectionAndRaisesTheEvent() {
            SelectionService service = new SelectionService();
            int raised = 0;
            service.SelectionChanged += (s, e) => raised++;

            service.SelectControl("label1", "", SelectionTypes.Replace);
            service.SelectControl("label2", "", SelectionTypes.Add);
            Assert.Equal(new[] { "label1@", "label2@" }, Names(service.SelectedControls));
            service.SelectControl("label1", "", SelectionTypes.Toggle);
            Assert.Equal(new[] { "label2@" }, Names(service.SelectedControls));
            service.SelectControl("label3", "", SelectionTypes.Toggle);
            service.SelectControl("label4", "", SelectionTypes.Replace);
            Assert.Equal(new[] { "label4@" }, Names(service.SelectedControls));
            // All five calls changed the selection: replace with label1, add label2, toggle label1
            // off, toggle label3 on, and replace everything with label4.
            Assert.Equal(5, raised);
        }

        [Fact]
        public void SelectingWhatIsSelectedRaisesNothingAndResetClearsOnce() {
            SelectionService service = new SelectionService();
            service.SelectControl("label1", null, SelectionTypes.Replace);
            int raised = 0;
            service.SelectionChanged += (s, e) => raised++;

            // label1 is already the only selection, so replacing it with itself and adding it
            // again change nothing and raise no event, even though it was first selected with a
            // null detail path.
            service.SelectControl("label1", "", SelectionTypes.Replace);
            service.SelectControl("label1", "", SelectionTypes.Add);
            Assert.Equal(Tuple.Create(0, 1), Tuple.Create(raised, service.SelectionCount));
            service.ResetSelection();
            // The second reset finds nothing selected, so only the first one raises the event.
            service.ResetSelection();
            Assert.Equal(Tuple.Create(1, 0), Tuple.Create(raised, service.SelectionCount));
            Assert.False(service.IsControlSelected("label1"));
        }

        [Fact]
        public void InstancesOfOneControlInDetailRowsCountAsOneRealControl() {
            SelectionService service = new SelectionService();
            service.SelectControl("label1", "0", SelectionTypes.Replace);
            service.SelectControl("label1", "1", SelectionTypes.Add);
            service.SelectControl("label2", "1", SelectionTypes.Add);

            // Each name and detail path pair counts separately, so label1 in rows 0 and 1 gives
            // two of the three entries.
            Assert.Equal(3, service.SelectionCount);
            // Real controls collapse repeated names and keep the first detail path seen, so label1
            // appears once, with row 0.
            Assert.Equal(new[] { "label1@0", "label2@1" }, Names(service.GetRealSelectionControls()));
            Assert.True(service.IsControlSelected("label1"));
            Assert.False(service.IsControlSelected("label3"));
        }
    }
}
