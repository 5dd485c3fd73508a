using System;
using System.Windows;
using DevExpress.Data.XtraReports.ServiceModel;
using DevExpress.ReportService;

namespace DevExpress.Xpf.ReportDesigner.Example {
    // A window hosting the ReportDesigner control against the in-process report service stand-in.
    static class Program {
        [STAThread]
        static void Main() {
            Application application = new Application();
            application.Startup += (s, e) => {
                ReportDesignerServiceStandIn service = new ReportDesignerServiceStandIn();
                ReportDesigner designer = new ReportDesigner();
                designer.Model.ServiceClientFactory = new StandInReportDesignerServiceClientFactory(service);
                designer.Model.DesignServices.RegisterInstance<ReportWizardServiceClientFactory>(new StandInReportWizardServiceClientFactory(service));
                designer.ServiceUri = "http://localhost/ReportDesignerService";
                designer.ReportName = "Products";
                designer.AutoStartDesign = true;
                new Window { Title = "Report Designer", Content = designer, Width = 1200, Height = 800 }.Show();
            };
            // Run blocks until the application shuts down, and Startup fires inside it, so the
            // designer and window are only built once the application is running.
            application.Run();
        }
    }
}
