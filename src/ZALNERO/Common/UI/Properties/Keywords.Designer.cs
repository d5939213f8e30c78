namespace ZALNERO.Common.UI.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Keywords {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Keywords() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZALNERO.Common.UI.Properties.Keywords", typeof(Keywords).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Abort {
            get {
                return ResourceManager.GetString("Abort", resourceCulture);
            }
        }

        public static string All {
            get {
                return ResourceManager.GetString("All", resourceCulture);
            }
        }
        
        public static string Apply {
            get {
                return ResourceManager.GetString("Apply", resourceCulture);
            }
        }
        
        public static string AU {
            get {
                return ResourceManager.GetString("AU", resourceCulture);
            }
        }
        
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }

        public static string CannotConfirmPassword {
            get {
                return ResourceManager.GetString("CannotConfirmPassword", resourceCulture);
            }
        }

        public static string China {
            get {
                return ResourceManager.GetString("China", resourceCulture);
            }
        }
        
        public static string CopyRight {
            get {
                return ResourceManager.GetString("CopyRight", resourceCulture);
            }
        }
        
        public static string dB {
            get {
                return ResourceManager.GetString("dB", resourceCulture);
            }
        }
        
        public static string DK {
            get {
                return ResourceManager.GetString("DK", resourceCulture);
            }
        }

        public static string Europe {
            get {
                return ResourceManager.GetString("Europe", resourceCulture);
            }
        }

        public static string Examiner {
            get {
                return ResourceManager.GetString("Examiner", resourceCulture);
            }
        }

        public static string France {
            get {
                return ResourceManager.GetString("France", resourceCulture);
            }
        }
        
        public static string GeneralSuiteSetup_ToString_General {
            get {
                return ResourceManager.GetString("GeneralSuiteSetup_ToString_General", resourceCulture);
            }
        }
        
        public static string Germany {
            get {
                return ResourceManager.GetString("Germany", resourceCulture);
            }
        }
        
        public static string GermanyLBS {
            get {
                return ResourceManager.GetString("GermanyLBS", resourceCulture);
            }
        }
        
        public static string Ignore {
            get {
                return ResourceManager.GetString("Ignore", resourceCulture);
            }
        }

        public static string IncorrectPassword {
            get {
                return ResourceManager.GetString("IncorrectPassword", resourceCulture);
            }
        }

        public static string Italy {
            get {
                return ResourceManager.GetString("Italy", resourceCulture);
            }
        }

        public static string Japan {
            get {
                return ResourceManager.GetString("Japan", resourceCulture);
            }
        }
        
        public static string MainImpControl_MainImpLogicOnPropertyChanged_S_T_A_R_T {
            get {
                return ResourceManager.GetString("MainImpControl_MainImpLogicOnPropertyChanged_S_T_A_R_T", resourceCulture);
            }
        }
        
        public static string MainImpControl_MainImpLogicOnPropertyChanged_S_T_O_P {
            get {
                return ResourceManager.GetString("MainImpControl_MainImpLogicOnPropertyChanged_S_T_O_P", resourceCulture);
            }
        }

        public static string Netherlands {
            get {
                return ResourceManager.GetString("Netherlands", resourceCulture);
            }
        }

        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        

        public static string NorthAmerica {
            get {
                return ResourceManager.GetString("NorthAmerica", resourceCulture);
            }
        }

        public static string Off {
            get {
                return ResourceManager.GetString("Off", resourceCulture);
            }
        }
        
        public static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }

        public static string PleaseWait {
            get {
                return ResourceManager.GetString("PleaseWait", resourceCulture);
            }
        }

        public static string Retry {
            get {
                return ResourceManager.GetString("Retry", resourceCulture);
            }
        }

        public static string SelectTester_BtnSelectClick_You_need_to_select_a_examiner_ {
            get {
                return ResourceManager.GetString("SelectTester_BtnSelectClick_You_need_to_select_a_examiner_", resourceCulture);
            }
        }

        public static string Spain {
            get {
                return ResourceManager.GetString("Spain", resourceCulture);
            }
        }
        
        public static string SPL {
            get {
                return ResourceManager.GetString("SPL", resourceCulture);
            }
        }
        
        public static string SuiteUi_Language_You_must_now_restart_the_Suite__and_OtoAccess_if_applicable__in_order_to_change_the_language_ {
            get {
                return ResourceManager.GetString("SuiteUi_Language_You_must_now_restart_the_Suite__and_OtoAccess_if_applicable__in_order_to_change_the_language_", resourceCulture);
            }
        }
        
        public static string SuiteUi_SaveDataQuestion_Save_data_ {
            get {
                return ResourceManager.GetString("SuiteUi_SaveDataQuestion_Save_data_", resourceCulture);
            }
        }
        
        public static string SuiteUi_SaveDataQuestion_You_have_unsaved_data__do_you_what_to_save_ {
            get {
                return ResourceManager.GetString("SuiteUi_SaveDataQuestion_You_have_unsaved_data__do_you_what_to_save_", resourceCulture);
            }
        }
        
        public static string SuiteUi_SaveDataQuestion_You_have_unsaved_data__Do_you_what_to_save_before_exit_ {
            get {
                return ResourceManager.GetString("SuiteUi_SaveDataQuestion_You_have_unsaved_data__Do_you_what_to_save_before_exit_", resourceCulture);
            }
        }

        public static string Sweden {
            get {
                return ResourceManager.GetString("Sweden", resourceCulture);
            }
        }
        
        public static string TestProtocolDesignerDialog_ImportButtonClick_Titan_Impedance_Protocol____iaTIMP____iaTIMP {
            get {
                return ResourceManager.GetString("TestProtocolDesignerDialog_ImportButtonClick_Titan_Impedance_Protocol____iaTIMP____iaTIMP", resourceCulture);
            }
        }
        
        public static string textHz {
            get {
                return ResourceManager.GetString("textHz", resourceCulture);
            }
        }
        
        public static string TPP {
            get {
                return ResourceManager.GetString("TPP", resourceCulture);
            }
        }
        
        public static string TympTextFieldLarge_ParentesStart {
            get {
                return ResourceManager.GetString("TympTextFieldLarge_ParentesStart", resourceCulture);
            }
        }
        
        public static string TympTextFieldLarge_SetGradientUnit___ {
            get {
                return ResourceManager.GetString("TympTextFieldLarge_SetGradientUnit___", resourceCulture);
            }
        }
        
        public static string UK {
            get {
                return ResourceManager.GetString("UK", resourceCulture);
            }
        }
        
        public static string US {
            get {
                return ResourceManager.GetString("US", resourceCulture);
            }
        }
        
        public static string US_Telemedicine {
            get {
                return ResourceManager.GetString("US_Telemedicine", resourceCulture);
            }
        }
        
        public static string UserDefined {
            get {
                return ResourceManager.GetString("UserDefined", resourceCulture);
            }
        }

        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
    }
}
