namespace CardSetup.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CardSetup.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static byte[] A1400_100B {
            get {
                object obj = ResourceManager.GetObject("A1400_100B", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] A2200_100D {
            get {
                object obj = ResourceManager.GetObject("A2200_100D", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] A4000_100C {
            get {
                object obj = ResourceManager.GetObject("A4000_100C", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] A4000_101A {
            get {
                object obj = ResourceManager.GetObject("A4000_101A", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] A4000_101B {
            get {
                object obj = ResourceManager.GetObject("A4000_101B", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] A4000_102A {
            get {
                object obj = ResourceManager.GetObject("A4000_102A", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] A495_100E {
            get {
                object obj = ResourceManager.GetObject("A495_100E", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] A495_100F {
            get {
                object obj = ResourceManager.GetObject("A495_100F", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] A800_100B {
            get {
                object obj = ResourceManager.GetObject("A800_100B", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] A800_100C {
            get {
                object obj = ResourceManager.GetObject("A800_100C", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] A810_100B {
            get {
                object obj = ResourceManager.GetObject("A810_100B", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] A810_100D {
            get {
                object obj = ResourceManager.GetObject("A810_100D", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] A810_100E {
            get {
                object obj = ResourceManager.GetObject("A810_100E", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static string AnalyzeCardPage_CardAnalizationInProgress {
            get {
                return ResourceManager.GetString("AnalyzeCardPage_CardAnalizationInProgress", resourceCulture);
            }
        }
        
        internal static string AnalyzeCardPage_PageDescription {
            get {
                return ResourceManager.GetString("AnalyzeCardPage_PageDescription", resourceCulture);
            }
        }
        
        internal static string AnalyzeCardPage_PageTitle {
            get {
                return ResourceManager.GetString("AnalyzeCardPage_PageTitle", resourceCulture);
            }
        }
        
        internal static string ApplyChangesPage_Completing {
            get {
                return ResourceManager.GetString("ApplyChangesPage_Completing", resourceCulture);
            }
        }
        
        internal static string ApplyChangesPage_CopyingFiles {
            get {
                return ResourceManager.GetString("ApplyChangesPage_CopyingFiles", resourceCulture);
            }
        }
        
        internal static string ApplyChangesPage_Formatting_drive {
            get {
                return ResourceManager.GetString("ApplyChangesPage_Formatting_drive", resourceCulture);
            }
        }
        
        internal static string ApplyChangesPage_Making_card_as_bootable {
            get {
                return ResourceManager.GetString("ApplyChangesPage_Making_card_as_bootable", resourceCulture);
            }
        }
        
        internal static string ApplyChangesPage_PageDescription {
            get {
                return ResourceManager.GetString("ApplyChangesPage_PageDescription", resourceCulture);
            }
        }
        
        internal static string ApplyChangesPage_PageTitle {
            get {
                return ResourceManager.GetString("ApplyChangesPage_PageTitle", resourceCulture);
            }
        }
        
        internal static string ApplyChangesPageBase_Description {
            get {
                return ResourceManager.GetString("ApplyChangesPageBase_Description", resourceCulture);
            }
        }
        
        internal static string Camera_information {
            get {
                return ResourceManager.GetString("Camera_information", resourceCulture);
            }
        }
        
        internal static string CardAnalizationErrorCaption {
            get {
                return ResourceManager.GetString("CardAnalizationErrorCaption", resourceCulture);
            }
        }
        
        internal static string CardInfoControl_CameraIsNotSupportedOrNotDetected {
            get {
                return ResourceManager.GetString("CardInfoControl_CameraIsNotSupportedOrNotDetected", resourceCulture);
            }
        }
        
        internal static string CardInfoControl_CanProceed {
            get {
                return ResourceManager.GetString("CardInfoControl_CanProceed", resourceCulture);
            }
        }
        
        internal static string CardInfoControl_DriveIsNotWriteable {
            get {
                return ResourceManager.GetString("CardInfoControl_DriveIsNotWriteable", resourceCulture);
            }
        }
        
        internal static string CardInfoControl_LargeDriveWarning {
            get {
                return ResourceManager.GetString("CardInfoControl_LargeDriveWarning", resourceCulture);
            }
        }
        
        internal static string CardInfoControl_NotEnoughSizeWarning {
            get {
                return ResourceManager.GetString("CardInfoControl_NotEnoughSizeWarning", resourceCulture);
            }
        }
        
        internal static string CardInfoControl_PromptForDumpCard {
            get {
                return ResourceManager.GetString("CardInfoControl_PromptForDumpCard", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap CardVerification {
            get {
                object obj = ResourceManager.GetObject("CardVerification", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string CreateNormalPartitionScript {
            get {
                return ResourceManager.GetString("CreateNormalPartitionScript", resourceCulture);
            }
        }
        
        internal static string Done {
            get {
                return ResourceManager.GetString("Done", resourceCulture);
            }
        }
        
        internal static byte[] DumperFiles {
            get {
                object obj = ResourceManager.GetObject("DumperFiles", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static string DumperFinishPage_PageDescription {
            get {
                return ResourceManager.GetString("DumperFinishPage_PageDescription", resourceCulture);
            }
        }
        
        internal static string DumperFinishPage_PageTitle {
            get {
                return ResourceManager.GetString("DumperFinishPage_PageTitle", resourceCulture);
            }
        }
        
        internal static string DumperWelcomePage_PageDescription {
            get {
                return ResourceManager.GetString("DumperWelcomePage_PageDescription", resourceCulture);
            }
        }
        
        internal static string DumperWelcomePage_PageTitle {
            get {
                return ResourceManager.GetString("DumperWelcomePage_PageTitle", resourceCulture);
            }
        }
        
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        internal static string Exceptions_BufferLengthIsOutOfRange {
            get {
                return ResourceManager.GetString("Exceptions_BufferLengthIsOutOfRange", resourceCulture);
            }
        }
        
        internal static string Exceptions_CameraModelOverrideWhenCameraIsDetected {
            get {
                return ResourceManager.GetString("Exceptions_CameraModelOverrideWhenCameraIsDetected", resourceCulture);
            }
        }
        
        internal static string Exceptions_CantGetBinaryResource {
            get {
                return ResourceManager.GetString("Exceptions_CantGetBinaryResource", resourceCulture);
            }
        }
        
        internal static string Exceptions_CantLoadRevisionsForModel {
            get {
                return ResourceManager.GetString("Exceptions_CantLoadRevisionsForModel", resourceCulture);
            }
        }
        
        internal static string Exceptions_CantLoadSupportedModels {
            get {
                return ResourceManager.GetString("Exceptions_CantLoadSupportedModels", resourceCulture);
            }
        }
        
        internal static string Exceptions_CantOpenDrive {
            get {
                return ResourceManager.GetString("Exceptions_CantOpenDrive", resourceCulture);
            }
        }
        
        internal static string Exceptions_CantSetDriveAsBootable {
            get {
                return ResourceManager.GetString("Exceptions_CantSetDriveAsBootable", resourceCulture);
            }
        }
        
        internal static string Exceptions_CantWriteScriptMark {
            get {
                return ResourceManager.GetString("Exceptions_CantWriteScriptMark", resourceCulture);
            }
        }
        
        internal static string Exceptions_DirectoryNotFound {
            get {
                return ResourceManager.GetString("Exceptions_DirectoryNotFound", resourceCulture);
            }
        }
        
        internal static string Exceptions_DriveHasNoEnoughSpace {
            get {
                return ResourceManager.GetString("Exceptions_DriveHasNoEnoughSpace", resourceCulture);
            }
        }
        
        internal static string Exceptions_DriveIsNotReady {
            get {
                return ResourceManager.GetString("Exceptions_DriveIsNotReady", resourceCulture);
            }
        }
        
        internal static string Exceptions_FileNotFound {
            get {
                return ResourceManager.GetString("Exceptions_FileNotFound", resourceCulture);
            }
        }
        
        internal static string Exceptions_FirmwareIsUnsupported {
            get {
                return ResourceManager.GetString("Exceptions_FirmwareIsUnsupported", resourceCulture);
            }
        }
        
        internal static string Exceptions_FormatDriveError {
            get {
                return ResourceManager.GetString("Exceptions_FormatDriveError", resourceCulture);
            }
        }
        
        internal static byte[] exiftool_exe {
            get {
                object obj = ResourceManager.GetObject("exiftool.exe", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static string FinalPage_PageDescription {
            get {
                return ResourceManager.GetString("FinalPage_PageDescription", resourceCulture);
            }
        }
        
        internal static string FinalPage_PageTitle {
            get {
                return ResourceManager.GetString("FinalPage_PageTitle", resourceCulture);
            }
        }
        
        internal static byte[] G15_100B {
            get {
                object obj = ResourceManager.GetObject("G15_100B", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] G15_100E {
            get {
                object obj = ResourceManager.GetObject("G15_100E", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] IXUS145_100C {
            get {
                object obj = ResourceManager.GetObject("IXUS145_100C", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] IXUS160_100A {
            get {
                object obj = ResourceManager.GetObject("IXUS160_100A", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] IXUS160_100B {
            get {
                object obj = ResourceManager.GetObject("IXUS160_100B", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] IXUS170_100A {
            get {
                object obj = ResourceManager.GetObject("IXUS170_100A", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] IXUS170_100B {
            get {
                object obj = ResourceManager.GetObject("IXUS170_100B", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static string License_Information {
            get {
                return ResourceManager.GetString("License_Information", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap lock_card {
            get {
                object obj = ResourceManager.GetObject("lock_card", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap lock_card_anim {
            get {
                object obj = ResourceManager.GetObject("lock_card_anim", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Logo {
            get {
                object obj = ResourceManager.GetObject("Logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string MakeShootPage_Content {
            get {
                return ResourceManager.GetString("MakeShootPage_Content", resourceCulture);
            }
        }
        
        internal static string MakeShootPage_PageDescription {
            get {
                return ResourceManager.GetString("MakeShootPage_PageDescription", resourceCulture);
            }
        }
        
        internal static string MakeShootPage_PageTitle {
            get {
                return ResourceManager.GetString("MakeShootPage_PageTitle", resourceCulture);
            }
        }
        
        internal static string MasterForm_Title {
            get {
                return ResourceManager.GetString("MasterForm_Title", resourceCulture);
            }
        }
        
        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        internal static string No_information {
            get {
                return ResourceManager.GetString("No_information", resourceCulture);
            }
        }
        
        internal static byte[] PSm_common {
            get {
                object obj = ResourceManager.GetObject("PSm_common", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static string PSm_README {
            get {
                return ResourceManager.GetString("PSm_README", resourceCulture);
            }
        }
        
        internal static string ReadyToStartPage_Content {
            get {
                return ResourceManager.GetString("ReadyToStartPage_Content", resourceCulture);
            }
        }
        
        internal static string ReadyToStartPage_PageDescription {
            get {
                return ResourceManager.GetString("ReadyToStartPage_PageDescription", resourceCulture);
            }
        }
        
        internal static string ReadyToStartPage_PageTitle {
            get {
                return ResourceManager.GetString("ReadyToStartPage_PageTitle", resourceCulture);
            }
        }
        
        internal static string SelectDiskControl_CardFoundText {
            get {
                return ResourceManager.GetString("SelectDiskControl_CardFoundText", resourceCulture);
            }
        }
        
        internal static string SelectDiskControl_CardNotFoundText {
            get {
                return ResourceManager.GetString("SelectDiskControl_CardNotFoundText", resourceCulture);
            }
        }
        
        internal static string SelectRevisionPage_PageDescription {
            get {
                return ResourceManager.GetString("SelectRevisionPage_PageDescription", resourceCulture);
            }
        }
        
        internal static string SelectRevisionPage_PageTitle {
            get {
                return ResourceManager.GetString("SelectRevisionPage_PageTitle", resourceCulture);
            }
        }
        
        internal static string SupportedModels {
            get {
                return ResourceManager.GetString("SupportedModels", resourceCulture);
            }
        }
        
        internal static byte[] SX130_101C {
            get {
                object obj = ResourceManager.GetObject("SX130_101C", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] SX130_101D {
            get {
                object obj = ResourceManager.GetObject("SX130_101D", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] SX130_101F {
            get {
                object obj = ResourceManager.GetObject("SX130_101F", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] SX150_100A {
            get {
                object obj = ResourceManager.GetObject("SX150_100A", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] SX160_100A {
            get {
                object obj = ResourceManager.GetObject("SX160_100A", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] SX170_100A {
            get {
                object obj = ResourceManager.GetObject("SX170_100A", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] SX170_101A {
            get {
                object obj = ResourceManager.GetObject("SX170_101A", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] SX40_100D {
            get {
                object obj = ResourceManager.GetObject("SX40_100D", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] SX40_100F {
            get {
                object obj = ResourceManager.GetObject("SX40_100F", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] SX40_100G {
            get {
                object obj = ResourceManager.GetObject("SX40_100G", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] SX40_100I {
            get {
                object obj = ResourceManager.GetObject("SX40_100I", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] SX400_100B {
            get {
                object obj = ResourceManager.GetObject("SX400_100B", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] SX410_100B {
            get {
                object obj = ResourceManager.GetObject("SX410_100B", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] SX410_100C {
            get {
                object obj = ResourceManager.GetObject("SX410_100C", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] SX420_100A {
            get {
                object obj = ResourceManager.GetObject("SX420_100A", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] SX500_100C {
            get {
                object obj = ResourceManager.GetObject("SX500_100C", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] SX500_100D {
            get {
                object obj = ResourceManager.GetObject("SX500_100D", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] SX500_100E {
            get {
                object obj = ResourceManager.GetObject("SX500_100E", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] SX510_100C {
            get {
                object obj = ResourceManager.GetObject("SX510_100C", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] SX510_100D {
            get {
                object obj = ResourceManager.GetObject("SX510_100D", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] SX510_101A {
            get {
                object obj = ResourceManager.GetObject("SX510_101A", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] SX520_100B {
            get {
                object obj = ResourceManager.GetObject("SX520_100B", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] SX520_100C {
            get {
                object obj = ResourceManager.GetObject("SX520_100C", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static string TestCardPage_Content1 {
            get {
                return ResourceManager.GetString("TestCardPage_Content1", resourceCulture);
            }
        }
        
        internal static string TestCardPage_Content2 {
            get {
                return ResourceManager.GetString("TestCardPage_Content2", resourceCulture);
            }
        }
        
        internal static string TestCardPage_PageDescription {
            get {
                return ResourceManager.GetString("TestCardPage_PageDescription", resourceCulture);
            }
        }
        
        internal static string TestCardPage_PageTitle {
            get {
                return ResourceManager.GetString("TestCardPage_PageTitle", resourceCulture);
            }
        }
        
        internal static string VolumeCreator_RerunAsAdmin {
            get {
                return ResourceManager.GetString("VolumeCreator_RerunAsAdmin", resourceCulture);
            }
        }
        
        internal static string VolumeCreator_WindowsXP_NotSupported {
            get {
                return ResourceManager.GetString("VolumeCreator_WindowsXP_NotSupported", resourceCulture);
            }
        }
        
        internal static string WelcomePage_PageDescription {
            get {
                return ResourceManager.GetString("WelcomePage_PageDescription", resourceCulture);
            }
        }
        
        internal static string WelcomePage_PageTitle {
            get {
                return ResourceManager.GetString("WelcomePage_PageTitle", resourceCulture);
            }
        }
        
        internal static string WelcomePage_WelcomeText {
            get {
                return ResourceManager.GetString("WelcomePage_WelcomeText", resourceCulture);
            }
        }
        
        internal static string WritingDonePage_Error_PageDescription {
            get {
                return ResourceManager.GetString("WritingDonePage_Error_PageDescription", resourceCulture);
            }
        }
        
        internal static string WritingDonePage_Error_PageTitle {
            get {
                return ResourceManager.GetString("WritingDonePage_Error_PageTitle", resourceCulture);
            }
        }
        
        internal static string WritingDonePage_Success_PageDescription {
            get {
                return ResourceManager.GetString("WritingDonePage_Success_PageDescription", resourceCulture);
            }
        }
        
        internal static string WritingDonePage_Success_PageTitle {
            get {
                return ResourceManager.GetString("WritingDonePage_Success_PageTitle", resourceCulture);
            }
        }
        
        internal static string WritingDoneSuccessControl_Content {
            get {
                return ResourceManager.GetString("WritingDoneSuccessControl_Content", resourceCulture);
            }
        }
        
        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
    }
}
