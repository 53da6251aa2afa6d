namespace DLW.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get { return defaultInstance; }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Version {
            get { return ((string)(this["Version"])); }
            set { this["Version"] = value; }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("DMR_lwns")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Target {
            get { return ((string)(this["Target"])); }
            set { this["Target"] = value; }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string TargetOmit {
            get { return ((string)(this["TargetOmit"])); }
            set { this["TargetOmit"] = value; }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string TargetCustom {
            get { return ((string)(this["TargetCustom"])); }
            set { this["TargetCustom"] = value; }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string SpecifiedLanName {
            get { return ((string)(this["SpecifiedLanName"])); }
            set { this["SpecifiedLanName"] = value; }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IgnoreBroadcastRx {
            get { return ((bool)(this["IgnoreBroadcastRx"])); }
            set { this["IgnoreBroadcastRx"] = value; }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool TAutoRefresh {
            get { return ((bool)(this["TAutoRefresh"])); }
            set { this["TAutoRefresh"] = value; }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ushort TRefresh {
            get { return ((ushort)(this["TRefresh"])); }
            set { this["TRefresh"] = value; }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("400")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ushort TDelay {
            get { return ((ushort)(this["TDelay"])); }
            set { this["TDelay"] = value; }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ushort TTick {
            get { return ((ushort)(this["TTick"])); }
            set { this["TTick"] = value; }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("ＭＳ ゴシック, 9pt, style=Bold")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Font Font {
            get { return ((global::System.Drawing.Font)(this["Font"])); }
            set { this["Font"] = value; }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("ＭＳ 明朝, 9pt")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Font FontN {
            get { return ((global::System.Drawing.Font)(this["FontN"])); }
            set { this["FontN"] = value; }
        }
 
        [global::System.Configuration.DefaultSettingValueAttribute("ＭＳ ゴシック, 7.5pt, style=Bold")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Font FontL {
            get {
                return ((global::System.Drawing.Font)(this["FontL"]));
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ushort FontShadow {
            get { return ((ushort)(this["FontShadow"])); }
            set { this["FontShadow"] = value; }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Color CFont {
            get { return ((global::System.Drawing.Color)(this["CFont"])); }
            set { this["CFont"] = value; }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("180, 180, 128")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Color CFontVoid {
            get { return ((global::System.Drawing.Color)(this["CFontVoid"])); }
            set { this["CFontVoid"] = value; }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("Gray")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Color CBack {
            get { return ((global::System.Drawing.Color)(this["CBack"])); }
            set { this["CBack"] = value; }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("Lime")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Color CRead {
            get { return ((global::System.Drawing.Color)(this["CRead"])); }
            set { this["CRead"] = value; }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("DarkOrange")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Color CWrite {
            get { return ((global::System.Drawing.Color)(this["CWrite"])); }
            set { this["CWrite"] = value; }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("0, 223, 255")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Color CReadN {
            get { return ((global::System.Drawing.Color)(this["CReadN"])); }
            set { this["CReadN"] = value; }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("255, 64, 184")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Color CWriteN {
            get { return ((global::System.Drawing.Color)(this["CWriteN"])); }
            set { this["CWriteN"] = value; }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("Yellow")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Color CLockCaps {
            get { return ((global::System.Drawing.Color)(this["CLockCaps"])); }
            set { this["CLockCaps"] = value; }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("255, 127, 127")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Color CLockNum {
            get { return ((global::System.Drawing.Color)(this["CLockNum"])); }
            set { this["CLockNum"] = value; }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("Cyan")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Color CLockScroll {
            get { return ((global::System.Drawing.Color)(this["CLockScroll"])); }
            set { this["CLockScroll"] = value; }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("79, 79, 79")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Color CLockOff {
            get { return ((global::System.Drawing.Color)(this["CLockOff"])); }
            set { this["CLockOff"] = value; }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("Gray")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Color CLockBg {
            get { return ((global::System.Drawing.Color)(this["CLockBg"])); }
            set { this["CLockBg"] = value; }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("40")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public short IconShadow {
            get { return ((short)(this["IconShadow"])); }
            set { this["IconShadow"] = value; }
        }
    }
}
