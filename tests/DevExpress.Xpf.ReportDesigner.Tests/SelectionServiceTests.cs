using System.Linq;
using DevExpress.Xpf.ReportDesigner.Services;
using DevExpress.Xpf.ReportDesigner.Services.Native;
using Xunit;

namespace DevExpress.Xpf.ReportDesigner.Tests {
    public class SelectionServiceTests {
        static string[] Names(SelectionService service) {
            return service.SelectedControls.Select(x => x.Name + "@" + x.DetailPath).ToArray();
        }

        [Fact]
        public void EachSelectionKindChangesTheSelectionAndRaisesTheEvent() {
            SelectionService service = new SelectionService();
            int raised = 0;
            service.SelectionChanged += (s, e) => raised++;

            service.SelectControl("label1", "", SelectionTypes.Replace);
            service.SelectControl("label2", "", SelectionTypes.Add);
            Assert.Equal(new[] { "label1@", "label2@" }, Names(service));
            service.SelectControl("label1", "", SelectionTypes.Toggle);
            Assert.Equal(new[] { "label2@" }, Names(service));
            service.SelectControl("label3", "", SelectionTypes.Toggle);
            service.SelectControl("label4", "", SelectionTypes.Replace);
            Assert.Equal(new[] { "label4@" }, Names(service));
            Assert.Equal(5, raised);
        }

        [Fact]
        public void SelectingWhatIsAlreadySelectedRaisesNothing() {
            SelectionService service = new SelectionService();
            service.SelectControl("label1", null, SelectionTypes.Replace);
            int raised = 0;
            service.SelectionChanged += (s, e) => raised++;

            service.SelectControl("label1", "", SelectionTypes.Replace);
            service.SelectControl("label1", "", SelectionTypes.Add);
            Assert.Equal(0, raised);
            Assert.Equal(1, service.SelectionCount);
        }

        [Fact]
        public void ResetClearsTheSelectionOnce() {
            SelectionService service = new SelectionService();
            service.SelectControl("label1", "", SelectionTypes.Replace);
            int raised = 0;
            service.SelectionChanged += (s, e) => raised++;

            service.ResetSelection();
            service.ResetSelection();
            Assert.Equal(0, service.SelectionCount);
            Assert.False(service.IsControlSelected("label1"));
            Assert.Equal(1, raised);
        }

        [Fact]
        public void InstancesOfOneControlInDetailRowsCountAsOneRealControl() {
            SelectionService service = new SelectionService();
            service.SelectControl("label1", "0", SelectionTypes.Replace);
            service.SelectControl("label1", "1", SelectionTypes.Add);
            service.SelectControl("label2", "1", SelectionTypes.Add);

            Assert.Equal(3, service.SelectionCount);
            Assert.Equal(new[] { "label1@0", "label2@1" }, service.GetRealSelectionControls().Select(x => x.Name + "@" + x.DetailPath).ToArray());
            Assert.True(service.IsControlSelected("label1"));
            Assert.False(service.IsControlSelected("label3"));
        }
    }
}
