namespace McTimeManager.Properties {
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
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("McTimeManager.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての資源参照の
        ///   CurrentUICulture プロパティをオーバーライドします。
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
        
        /// <summary>
        ///   中止 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string BTN_CANCEL_TEXT {
            get {
                return ResourceManager.GetString("BTN_CANCEL_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   サービスインストールを中止しますか？\nもう一度、サービスのインストールを最初からやり直す必要があります。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CANCEL_INSTAL_CONFIRM {
            get {
                return ResourceManager.GetString("CANCEL_INSTAL_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   IPアドレスを省略できません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CANNOT_OMIT_IP_ADDRESS {
            get {
                return ResourceManager.GetString("CANNOT_OMIT_IP_ADDRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   出力フォルダを省略できません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CANNOT_OMIT_OUTPUT_FOLDER {
            get {
                return ResourceManager.GetString("CANNOT_OMIT_OUTPUT_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   パスワードを省略できません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CANNOT_OMIT_PASSWORD {
            get {
                return ResourceManager.GetString("CANNOT_OMIT_PASSWORD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロキシ使用時の認証の有無を省略できません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CANNOT_OMIT_PROXY_AUTH {
            get {
                return ResourceManager.GetString("CANNOT_OMIT_PROXY_AUTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プロキシサーバのアドレスを省略できません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CANNOT_OMIT_PROXY_SERVER {
            get {
                return ResourceManager.GetString("CANNOT_OMIT_PROXY_SERVER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ユーザーIDを省略できません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CANNOT_OMIT_USERID {
            get {
                return ResourceManager.GetString("CANNOT_OMIT_USERID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラー に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DIALOG_TITLE_ERROR {
            get {
                return ResourceManager.GetString("DIALOG_TITLE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   成功 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DIALOG_TITLE_SUCCESS {
            get {
                return ResourceManager.GetString("DIALOG_TITLE_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ログダウンロード時にエラーが発生しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DOWNLOAD_ERROR {
            get {
                return ResourceManager.GetString("DOWNLOAD_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ログダウンロード機能が正常に動作することを確認しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DOWNLOAD_SUCCESS {
            get {
                return ResourceManager.GetString("DOWNLOAD_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   環境設定ファイルの読み込み時にエラーが発生しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ENVFILE_LOAD_ERROR {
            get {
                return ResourceManager.GetString("ENVFILE_LOAD_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンロード間隔を認識できません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string INVALID_INTERVAL_NUMBER {
            get {
                return ResourceManager.GetString("INVALID_INTERVAL_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンロード間隔に05～59までの値を入力してください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string INVALID_INTERVAL_RANGE {
            get {
                return ResourceManager.GetString("INVALID_INTERVAL_RANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンロード開始時刻は分まで指定してください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string INVALID_START_TIME_LENGTH {
            get {
                return ResourceManager.GetString("INVALID_START_TIME_LENGTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンロード開始時刻で入力された時刻が不正です。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string INVALID_START_TIME_NUMBER {
            get {
                return ResourceManager.GetString("INVALID_START_TIME_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ダウンロード開始時刻は数値で指定してください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string INVALID_START_TIME_RANGE {
            get {
                return ResourceManager.GetString("INVALID_START_TIME_RANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   確認 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSGBOX_CAPTION_CONFIRM_MESSAGE {
            get {
                return ResourceManager.GetString("MSGBOX_CAPTION_CONFIRM_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラー に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSGBOX_CAPTION_ERROR_MESSAGE {
            get {
                return ResourceManager.GetString("MSGBOX_CAPTION_ERROR_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   情報 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MSGBOX_CAPTION_MESSAGE {
            get {
                return ResourceManager.GetString("MSGBOX_CAPTION_MESSAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   出力フォルダが存在しません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NOT_EXIST_OUTPUT_FOLDER {
            get {
                return ResourceManager.GetString("NOT_EXIST_OUTPUT_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   サービス再起動中にエラーが発生しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RESTART_SERVICE_ERROR {
            get {
                return ResourceManager.GetString("RESTART_SERVICE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   開始待ち に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SERVICE_STATUS_ContinuePending {
            get {
                return ResourceManager.GetString("SERVICE_STATUS_ContinuePending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   停止 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SERVICE_STATUS_Paused {
            get {
                return ResourceManager.GetString("SERVICE_STATUS_Paused", resourceCulture);
            }
        }
        
        /// <summary>
        ///   停止処理中 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SERVICE_STATUS_PausePending {
            get {
                return ResourceManager.GetString("SERVICE_STATUS_PausePending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   起動中 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SERVICE_STATUS_Running {
            get {
                return ResourceManager.GetString("SERVICE_STATUS_Running", resourceCulture);
            }
        }
        
        /// <summary>
        ///   起動処理中 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SERVICE_STATUS_StartPending {
            get {
                return ResourceManager.GetString("SERVICE_STATUS_StartPending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   停止中 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SERVICE_STATUS_Stopped {
            get {
                return ResourceManager.GetString("SERVICE_STATUS_Stopped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   停止処理中 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SERVICE_STATUS_StopPending {
            get {
                return ResourceManager.GetString("SERVICE_STATUS_StopPending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ログダウンロードサービスを終了します。よろしいですか？ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string STOP_SERVICE_CONFIRM {
            get {
                return ResourceManager.GetString("STOP_SERVICE_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   サービス（プロセス）の停止中にエラーが発生しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string STOP_SERVICE_ERROR {
            get {
                return ResourceManager.GetString("STOP_SERVICE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   サービスを再起動し、次回指定時刻にダウンロードが行われるように設定しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string UPDATE_SUCCESS {
            get {
                return ResourceManager.GetString("UPDATE_SUCCESS", resourceCulture);
            }
        }
    }
}
