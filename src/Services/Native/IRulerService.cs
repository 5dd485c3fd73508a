namespace DevExpress.Xpf.ReportDesigner.Services.Native {
	public interface IRulerService {
	}
}
