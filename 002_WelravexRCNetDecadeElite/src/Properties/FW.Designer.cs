namespace Welravex.RCNet.DecadeElite.Properties {
    /// <summary>
    ///   Třída prostředku je přísně typovaný prostředek pro vyhledávání lokalizovaných řetězců atd.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class FW {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FW() {
        }
        
        /// <summary>
        ///   Vrací zpět ukládanou instanci ResourceManager použitou touto třídou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Welravex.RCNet.DecadeElite.Properties.FW", typeof(FW).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepíše vlastnost CurrentUICulture aktuálního vlákna pro všechna
        ///   prohledání prostředků za použítí této třídy přísně typovaného prostředku.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Double_Checking_FW {
            get {
                return ResourceManager.GetString("Double_Checking_FW", resourceCulture);
            }
        }
        
        internal static string First_Supported_FW {
            get {
                return ResourceManager.GetString("First_Supported_FW", resourceCulture);
            }
        }
        
        internal static string New_Command_6E_FW {
            get {
                return ResourceManager.GetString("New_Command_6E_FW", resourceCulture);
            }
        }
        
        internal static string SpecialValues_Update_FW {
            get {
                return ResourceManager.GetString("SpecialValues_Update_FW", resourceCulture);
            }
        }
    }
}
