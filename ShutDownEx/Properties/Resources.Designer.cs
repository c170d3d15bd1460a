namespace ShutDownEx.Properties {
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ShutDownEx.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap traffic_light_green {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("traffic_light_green")));
            }
        }
        
        internal static System.Drawing.Bitmap traffic_light_nothing {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("traffic_light_nothing")));
            }
        }
        
        internal static System.Drawing.Bitmap traffic_light_red {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("traffic_light_red")));
            }
        }
        
        internal static System.Drawing.Bitmap traffic_light_yellow {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("traffic_light_yellow")));
            }
        }
    }
}
