namespace PullPrintJobDeleteTool.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PullPrintJobDeleteTool.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Automatic に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Automatic {
            get {
                return ResourceManager.GetString("Automatic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Apply に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Button_Apply {
            get {
                return ResourceManager.GetString("Button_Apply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Exit に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Button_Exit {
            get {
                return ResourceManager.GetString("Button_Exit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OK に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Button_OK {
            get {
                return ResourceManager.GetString("Button_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Every に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string EveryDay {
            get {
                return ResourceManager.GetString("EveryDay", resourceCulture);
            }
        }
        
        public static string InfoW_license_Message {
            get {
                return ResourceManager.GetString("InfoW_license_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Information に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string InfoW_Title {
            get {
                return ResourceManager.GetString("InfoW_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Ver {0} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string InfoW_Version {
            get {
                return ResourceManager.GetString("InfoW_Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Failed to save data. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Message_CannotSave {
            get {
                return ResourceManager.GetString("Message_CannotSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   スキャン処理に失敗しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Message_CannotStart {
            get {
                return ResourceManager.GetString("Message_CannotStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Success to save data. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Message_Success {
            get {
                return ResourceManager.GetString("Message_Success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   撤回していたプリントジョブは残ったままです。印刷サービス（Spooler）を再開して、しばらく待ってみてください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Messasge_CannotRestartService {
            get {
                return ResourceManager.GetString("Messasge_CannotRestartService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pull Print Job Delete Tool に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Messsage_Title {
            get {
                return ResourceManager.GetString("Messsage_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Monthly に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Monthly {
            get {
                return ResourceManager.GetString("Monthly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Day に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Monthly_day {
            get {
                return ResourceManager.GetString("Monthly_day", resourceCulture);
            }
        }
        
        /// <summary>
        ///   On {0} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Monthly_on {
            get {
                return ResourceManager.GetString("Monthly_on", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Period に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Period {
            get {
                return ResourceManager.GetString("Period", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Every に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Period_Every {
            get {
                return ResourceManager.GetString("Period_Every", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hour に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Period_Hour {
            get {
                return ResourceManager.GetString("Period_Hour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Schedule に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Schedule {
            get {
                return ResourceManager.GetString("Schedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Shared Folder に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SharedFoler {
            get {
                return ResourceManager.GetString("SharedFoler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Specific に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Specific {
            get {
                return ResourceManager.GetString("Specific", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Time に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Time {
            get {
                return ResourceManager.GetString("Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Title に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Friday に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string week_friday {
            get {
                return ResourceManager.GetString("week_friday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Monday に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string week_monday {
            get {
                return ResourceManager.GetString("week_monday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Saturday に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string week_saturday {
            get {
                return ResourceManager.GetString("week_saturday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sunday に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string week_sunday {
            get {
                return ResourceManager.GetString("week_sunday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Thursday に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string week_thursday {
            get {
                return ResourceManager.GetString("week_thursday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tuesday に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string week_tuesday {
            get {
                return ResourceManager.GetString("week_tuesday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wednesday に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string week_wednesday {
            get {
                return ResourceManager.GetString("week_wednesday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Weekly に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Weekly {
            get {
                return ResourceManager.GetString("Weekly", resourceCulture);
            }
        }
    }
}
