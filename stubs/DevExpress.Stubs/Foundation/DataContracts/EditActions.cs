// Stand-ins for the vendor's edit-action data contracts the designer sends to the report designer service.
using System.Runtime.Serialization;
using DevExpress.Printing.Core;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.ServiceModel.DataContracts {
    [DataContract]
    public abstract class EditActionBase {
        [DataMember]
        public string ControlName { get; set; }
    }

    [DataContract]
    public class DeleteControlAction : EditActionBase {
    }

    [DataContract]
    public class ResizeControlAction : EditActionBase {
        [DataMember]
        public float OffsetX { get; set; }
        [DataMember]
        public float OffsetY { get; set; }
        [DataMember]
        public float WidthChange { get; set; }
        [DataMember]
        public float HeightChange { get; set; }
    }

    [DataContract]
    public class MoveControlAction : EditActionBase {
        [DataMember]
        public float OffsetX { get; set; }
        [DataMember]
        public float OffsetY { get; set; }
    }

    [DataContract]
    public class ChangeParentAction : EditActionBase {
        [DataMember]
        public string ParentName { get; set; }
        [DataMember]
        public float Left { get; set; }
        [DataMember]
        public float Top { get; set; }
    }

    [DataContract]
    public class AssignPropertyAction : EditActionBase {
        [DataMember]
        public string PropertyName { get; set; }
        [DataMember]
        public object Value { get; set; }
    }

    [DataContract]
    public class AssignColorPropertyAction : EditActionBase {
        [DataMember]
        public string PropertyName { get; set; }
        [DataMember]
        public int Value { get; set; }
    }

    [DataContract]
    public class ChangeTextAlignmentAction : EditActionBase {
        [DataMember]
        public TextAlignment TextAlignment { get; set; }
    }

    [DataContract]
    public class ChangeFontAction : EditActionBase {
        [DataMember]
        public string FontFamilyName { get; set; }
        [DataMember]
        public float? FontSize { get; set; }
        [DataMember]
        public int? FontStyle { get; set; }
    }

    [DataContract]
    public class ChangeReportMarginsAction : EditActionBase {
        [DataMember]
        public int LeftChange { get; set; }
        [DataMember]
        public int RightChange { get; set; }
    }

    [DataContract]
    public class ChangeImageAction : EditActionBase {
        [DataMember]
        public byte[] Image { get; set; }
    }

    [DataContract]
    public class ChangePageSettingsAction : EditActionBase {
        [DataMember]
        public byte[] SerializedPageData { get; set; }
    }

    [DataContract]
    public class ChangeShapeAction : EditActionBase {
        [DataMember]
        public ShapeSpecifics ShapeSpecifics { get; set; }
    }

    [DataContract]
    public class ChangeLineAction : EditActionBase {
        [DataMember]
        public LineSpecifics LineSpecifics { get; set; }
    }

    [DataContract]
    public class AssignWatermarkAction : EditActionBase {
        [DataMember]
        public byte[] Watermark { get; set; }
    }

    [DataContract]
    public class AssignXRBindingAction : EditActionBase {
        [DataMember]
        public XRBindingProxy Binding { get; set; }
    }

    [DataContract]
    public class DropFieldAction : EditActionBase {
        [DataMember]
        public string ParentName { get; set; }
        [DataMember]
        public float Left { get; set; }
        [DataMember]
        public float Top { get; set; }
        [DataMember]
        public FieldInfo FieldInfo { get; set; }
        [DataMember]
        public FieldInfo[] CellFieldInfos { get; set; }
    }

    [DataContract]
    public class DropControlAction : EditActionBase {
        [DataMember]
        public string ParentName { get; set; }
        [DataMember]
        public float Left { get; set; }
        [DataMember]
        public float Top { get; set; }
        [DataMember]
        public FieldListNodeSpecifics Specifics { get; set; }
    }

    [DataContract]
    public class ChangeBordersAction : EditActionBase {
        [DataMember]
        public BorderSide BorderSide { get; set; }
    }

    [DataContract]
    public class ChangeBordersWidthAction : EditActionBase {
        [DataMember]
        public int BorderWidth { get; set; }
    }

    [DataContract]
    public class ChangeBordersDashStyleAction : EditActionBase {
        [DataMember]
        public BorderDashStyle BorderDashStyle { get; set; }
    }

    [DataContract]
    public abstract class CommandActionBase : EditActionBase {
        [DataMember]
        public string[] Parameters { get; set; }
    }

    [DataContract]
    public class AlignLeftCommandAction : CommandActionBase { }
    [DataContract]
    public class AlignRightCommandAction : CommandActionBase { }
    [DataContract]
    public class AlignTopCommandAction : CommandActionBase { }
    [DataContract]
    public class AlignBottomCommandAction : CommandActionBase { }
    [DataContract]
    public class AlignHorizontalCenterCommandAction : CommandActionBase { }
    [DataContract]
    public class AlignVerticalCenterCommandAction : CommandActionBase { }
    [DataContract]
    public class AlignInWidthCommandAction : CommandActionBase { }
    [DataContract]
    public class AlignInHeightCommandAction : CommandActionBase { }
    [DataContract]
    public class AlignInSizeCommandAction : CommandActionBase { }
    [DataContract]
    public class EqualSpacingHorizontallyCommandAction : CommandActionBase { }
    [DataContract]
    public class EqualSpacingVerticallyCommandAction : CommandActionBase { }
    [DataContract]
    public class IncreaseHorizontalSpacingCommandAction : CommandActionBase { }
    [DataContract]
    public class DecreaseHorizontalSpacingCommandAction : CommandActionBase { }
    [DataContract]
    public class IncreaseVerticalSpacingCommandAction : CommandActionBase { }
    [DataContract]
    public class DecreaseVerticalSpacingCommandAction : CommandActionBase { }
    [DataContract]
    public class RemoveHorizontalSpacingCommandAction : CommandActionBase { }
    [DataContract]
    public class RemoveVerticalSpacingCommandAction : CommandActionBase { }
    [DataContract]
    public class LayoutCenterHorizontallyCommandAction : CommandActionBase { }
    [DataContract]
    public class LayoutCenterVerticallyCommandAction : CommandActionBase { }
    [DataContract]
    public class BringToFrontCommandAction : CommandActionBase { }
    [DataContract]
    public class SendToBackCommandAction : CommandActionBase { }
}
