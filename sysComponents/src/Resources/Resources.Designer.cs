namespace sysComponents.Resources {

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysIntercomButton {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysIntercomButton() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysIntercomButton", typeof(SysIntercomButton).Assembly);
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
        
        internal static string name {
            get {
                return ResourceManager.GetString("name", resourceCulture);
            }
        }
        
        internal static string nameCat {
            get {
                return ResourceManager.GetString("nameCat", resourceCulture);
            }
        }
        
        internal static string nameDescription {
            get {
                return ResourceManager.GetString("nameDescription", resourceCulture);
            }
        }

        internal static string number {
            get {
                return ResourceManager.GetString("number", resourceCulture);
            }
        }

        internal static string numberCat {
            get {
                return ResourceManager.GetString("numberCat", resourceCulture);
            }
        }

        internal static string numberDescription {
            get {
                return ResourceManager.GetString("numberDescription", resourceCulture);
            }
        }

        internal static string ring_group {
            get {
                return ResourceManager.GetString("ring_group", resourceCulture);
            }
        }

        internal static string ring_groupCat {
            get {
                return ResourceManager.GetString("ring_groupCat", resourceCulture);
            }
        }

        internal static string ring_groupDescription {
            get {
                return ResourceManager.GetString("ring_groupDescription", resourceCulture);
            }
        }

        internal static string ring_user {
            get {
                return ResourceManager.GetString("ring_user", resourceCulture);
            }
        }

        internal static string ring_userCat {
            get {
                return ResourceManager.GetString("ring_userCat", resourceCulture);
            }
        }

        internal static string ring_userDescription {
            get {
                return ResourceManager.GetString("ring_userDescription", resourceCulture);
            }
        }

        internal static string use_single_user {
            get {
                return ResourceManager.GetString("use_single_user", resourceCulture);
            }
        }

        internal static string use_single_userCat {
            get {
                return ResourceManager.GetString("use_single_userCat", resourceCulture);
            }
        }

        internal static string use_single_userDescription {
            get {
                return ResourceManager.GetString("use_single_userDescription", resourceCulture);
            }
        }
        
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysIntercomDevice {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysIntercomDevice() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysIntercomDevice", typeof(SysIntercomDevice).Assembly);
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
        
        internal static string buttons {
            get {
                return ResourceManager.GetString("buttons", resourceCulture);
            }
        }
        
        internal static string buttonsCat {
            get {
                return ResourceManager.GetString("buttonsCat", resourceCulture);
            }
        }
        
        internal static string buttonsDescription {
            get {
                return ResourceManager.GetString("buttonsDescription", resourceCulture);
            }
        }
        
        internal static string ip_address {
            get {
                return ResourceManager.GetString("ip_address", resourceCulture);
            }
        }
        
        internal static string ip_addressCat {
            get {
                return ResourceManager.GetString("ip_addressCat", resourceCulture);
            }
        }
        
        internal static string ip_addressDescription {
            get {
                return ResourceManager.GetString("ip_addressDescription", resourceCulture);
            }
        }

        internal static string name {
            get {
                return ResourceManager.GetString("name", resourceCulture);
            }
        }

        internal static string nameCat {
            get {
                return ResourceManager.GetString("nameCat", resourceCulture);
            }
        }

        internal static string nameDescription {
            get {
                return ResourceManager.GetString("nameDescription", resourceCulture);
            }
        }
        
        internal static string password_web {
            get {
                return ResourceManager.GetString("password_web", resourceCulture);
            }
        }
        
        internal static string password_webCat {
            get {
                return ResourceManager.GetString("password_webCat", resourceCulture);
            }
        }
        
        internal static string password_webDescription {
            get {
                return ResourceManager.GetString("password_webDescription", resourceCulture);
            }
        }
        
        internal static string port {
            get {
                return ResourceManager.GetString("port", resourceCulture);
            }
        }
        
        internal static string portCat {
            get {
                return ResourceManager.GetString("portCat", resourceCulture);
            }
        }
        
        internal static string portDescription {
            get {
                return ResourceManager.GetString("portDescription", resourceCulture);
            }
        }
        
        internal static string ring_command {
            get {
                return ResourceManager.GetString("ring_command", resourceCulture);
            }
        }
        
        internal static string ring_commandCat {
            get {
                return ResourceManager.GetString("ring_commandCat", resourceCulture);
            }
        }
        
        internal static string ring_commandDescription {
            get {
                return ResourceManager.GetString("ring_commandDescription", resourceCulture);
            }
        }
        
        internal static string type {
            get {
                return ResourceManager.GetString("type", resourceCulture);
            }
        }
        
        internal static string typeCat {
            get {
                return ResourceManager.GetString("typeCat", resourceCulture);
            }
        }
        
        internal static string typeDescription {
            get {
                return ResourceManager.GetString("typeDescription", resourceCulture);
            }
        }
        
        internal static string username_reg {
            get {
                return ResourceManager.GetString("username_reg", resourceCulture);
            }
        }
        
        internal static string username_regCat {
            get {
                return ResourceManager.GetString("username_regCat", resourceCulture);
            }
        }
        
        internal static string username_regDescription {
            get {
                return ResourceManager.GetString("username_regDescription", resourceCulture);
            }
        }
        
        internal static string username_web {
            get {
                return ResourceManager.GetString("username_web", resourceCulture);
            }
        }
        
        internal static string username_webCat {
            get {
                return ResourceManager.GetString("username_webCat", resourceCulture);
            }
        }
        
        internal static string username_webDescription {
            get {
                return ResourceManager.GetString("username_webDescription", resourceCulture);
            }
        }
        
        internal static string default_name {
            get {
                return ResourceManager.GetString("default_name", resourceCulture);
            }
        }

        internal static string has_video {
            get {
                return ResourceManager.GetString("has_video", resourceCulture);
            }
        }

        internal static string has_videoCat {
            get {
                return ResourceManager.GetString("has_videoCat", resourceCulture);
            }
        }

        internal static string has_videoDescription {
            get {
                return ResourceManager.GetString("has_videoDescription", resourceCulture);
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysPBX {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysPBX() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysPBX", typeof(SysPBX).Assembly);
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
        
        internal static string AccountName {
            get {
                return ResourceManager.GetString("AccountName", resourceCulture);
            }
        }
        
        internal static string ButtonName {
            get {
                return ResourceManager.GetString("ButtonName", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap default_img {
            get {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap default_img_32 {
            get {
                object obj = ResourceManager.GetObject("default_img_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string DeviceName {
            get {
                return ResourceManager.GetString("DeviceName", resourceCulture);
            }
        }

        internal static string devices {
            get {
                return ResourceManager.GetString("devices", resourceCulture);
            }
        }

        internal static string devicesCat {
            get {
                return ResourceManager.GetString("devicesCat", resourceCulture);
            }
        }

        internal static string devicesDescription {
            get {
                return ResourceManager.GetString("devicesDescription", resourceCulture);
            }
        }
        
        internal static string EditorTitle {
            get {
                return ResourceManager.GetString("EditorTitle", resourceCulture);
            }
        }
        
        internal static string GroupName {
            get {
                return ResourceManager.GetString("GroupName", resourceCulture);
            }
        }

        internal static string groups {
            get {
                return ResourceManager.GetString("groups", resourceCulture);
            }
        }

        internal static string groupsCat {
            get {
                return ResourceManager.GetString("groupsCat", resourceCulture);
            }
        }

        internal static string groupsDescription {
            get {
                return ResourceManager.GetString("groupsDescription", resourceCulture);
            }
        }
        
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        internal static string pbx_port {
            get {
                return ResourceManager.GetString("pbx_port", resourceCulture);
            }
        }
        
        internal static string pbx_portCat {
            get {
                return ResourceManager.GetString("pbx_portCat", resourceCulture);
            }
        }
        
        internal static string pbx_portDescription {
            get {
                return ResourceManager.GetString("pbx_portDescription", resourceCulture);
            }
        }

        internal static string users {
            get {
                return ResourceManager.GetString("users", resourceCulture);
            }
        }

        internal static string usersCat {
            get {
                return ResourceManager.GetString("usersCat", resourceCulture);
            }
        }

        internal static string usersDescription {
            get {
                return ResourceManager.GetString("usersDescription", resourceCulture);
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysSerialGateway {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysSerialGateway() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysSerialGateway", typeof(SysSerialGateway).Assembly);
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
        
        internal static string baudRate {
            get {
                return ResourceManager.GetString("baudRate", resourceCulture);
            }
        }
        
        internal static string baudRateCat {
            get {
                return ResourceManager.GetString("baudRateCat", resourceCulture);
            }
        }
        
        internal static string baudRateDescription {
            get {
                return ResourceManager.GetString("baudRateDescription", resourceCulture);
            }
        }
        
        internal static string com_port_num {
            get {
                return ResourceManager.GetString("com_port_num", resourceCulture);
            }
        }
        
        internal static string com_port_numCat {
            get {
                return ResourceManager.GetString("com_port_numCat", resourceCulture);
            }
        }
        
        internal static string com_port_numDescription {
            get {
                return ResourceManager.GetString("com_port_numDescription", resourceCulture);
            }
        }
        
        internal static string data {
            get {
                return ResourceManager.GetString("data", resourceCulture);
            }
        }
        
        internal static string dataBits {
            get {
                return ResourceManager.GetString("dataBits", resourceCulture);
            }
        }
        
        internal static string dataBitsCat {
            get {
                return ResourceManager.GetString("dataBitsCat", resourceCulture);
            }
        }
        
        internal static string dataBitsDescription {
            get {
                return ResourceManager.GetString("dataBitsDescription", resourceCulture);
            }
        }
        
        internal static string dataCat {
            get {
                return ResourceManager.GetString("dataCat", resourceCulture);
            }
        }
        
        internal static string DataCollectionEditorTitle {
            get {
                return ResourceManager.GetString("DataCollectionEditorTitle", resourceCulture);
            }
        }
        
        internal static string dataDescription {
            get {
                return ResourceManager.GetString("dataDescription", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap default_img {
            get {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap default_img_32 {
            get {
                object obj = ResourceManager.GetObject("default_img_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        internal static string parity {
            get {
                return ResourceManager.GetString("parity", resourceCulture);
            }
        }
        
        internal static string parityCat {
            get {
                return ResourceManager.GetString("parityCat", resourceCulture);
            }
        }
        
        internal static string parityDescription {
            get {
                return ResourceManager.GetString("parityDescription", resourceCulture);
            }
        }
        
        internal static string Send_hexadecimal_string_with_CR_termination {
            get {
                return ResourceManager.GetString("Send_hexadecimal_string_with_CR_termination", resourceCulture);
            }
        }
        
        internal static string Send_hexadecimal_string_with_no_termination {
            get {
                return ResourceManager.GetString("Send_hexadecimal_string_with_no_termination", resourceCulture);
            }
        }
        
        internal static string Send_string_with_CR_termination {
            get {
                return ResourceManager.GetString("Send_string_with_CR_termination", resourceCulture);
            }
        }
        
        internal static string Send_string_with_no_termination {
            get {
                return ResourceManager.GetString("Send_string_with_no_termination", resourceCulture);
            }
        }
        
        internal static string stopBits {
            get {
                return ResourceManager.GetString("stopBits", resourceCulture);
            }
        }
        
        internal static string stopBitsCat {
            get {
                return ResourceManager.GetString("stopBitsCat", resourceCulture);
            }
        }
        
        internal static string stopBitsDescription {
            get {
                return ResourceManager.GetString("stopBitsDescription", resourceCulture);
            }
        }
        
        internal static string string_to_send {
            get {
                return ResourceManager.GetString("string_to_send", resourceCulture);
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SysGatewayTiemme {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SysGatewayTiemme() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sysComponents.Resources.SysGatewayTiemme", typeof(SysGatewayTiemme).Assembly);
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
        
        internal static string baudRate {
            get {
                return ResourceManager.GetString("baudRate", resourceCulture);
            }
        }
        
        internal static string baudRateCat {
            get {
                return ResourceManager.GetString("baudRateCat", resourceCulture);
            }
        }
        
        internal static string baudRateDescription {
            get {
                return ResourceManager.GetString("baudRateDescription", resourceCulture);
            }
        }
        
        internal static string com_port_num {
            get {
                return ResourceManager.GetString("com_port_num", resourceCulture);
            }
        }
        
        internal static string com_port_numCat {
            get {
                return ResourceManager.GetString("com_port_numCat", resourceCulture);
            }
        }
        
        internal static string com_port_numDescription {
            get {
                return ResourceManager.GetString("com_port_numDescription", resourceCulture);
            }
        }
        
        internal static string data {
            get {
                return ResourceManager.GetString("data", resourceCulture);
            }
        }
        
        internal static string dataBits {
            get {
                return ResourceManager.GetString("dataBits", resourceCulture);
            }
        }
        
        internal static string dataBitsCat {
            get {
                return ResourceManager.GetString("dataBitsCat", resourceCulture);
            }
        }
        
        internal static string dataBitsDescription {
            get {
                return ResourceManager.GetString("dataBitsDescription", resourceCulture);
            }
        }
        
        internal static string dataCat {
            get {
                return ResourceManager.GetString("dataCat", resourceCulture);
            }
        }
        
        internal static string DataCollectionEditorTitle {
            get {
                return ResourceManager.GetString("DataCollectionEditorTitle", resourceCulture);
            }
        }
        
        internal static string dataDescription {
            get {
                return ResourceManager.GetString("dataDescription", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap default_img {
            get {
                object obj = ResourceManager.GetObject("default_img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap default_img_32 {
            get {
                object obj = ResourceManager.GetObject("default_img_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string DeviceName {
            get {
                return ResourceManager.GetString("DeviceName", resourceCulture);
            }
        }
        
        internal static string object_default_label {
            get {
                return ResourceManager.GetString("object_default_label", resourceCulture);
            }
        }
        
        internal static string object_description {
            get {
                return ResourceManager.GetString("object_description", resourceCulture);
            }
        }
        
        internal static string object_name_in_html {
            get {
                return ResourceManager.GetString("object_name_in_html", resourceCulture);
            }
        }
        
        internal static string parity {
            get {
                return ResourceManager.GetString("parity", resourceCulture);
            }
        }
        
        internal static string parityCat {
            get {
                return ResourceManager.GetString("parityCat", resourceCulture);
            }
        }
        
        internal static string parityDescription {
            get {
                return ResourceManager.GetString("parityDescription", resourceCulture);
            }
        }
        
        internal static string poll_rate_base_time {
            get {
                return ResourceManager.GetString("poll_rate_base_time", resourceCulture);
            }
        }
        
        internal static string poll_rate_base_timeCat {
            get {
                return ResourceManager.GetString("poll_rate_base_timeCat", resourceCulture);
            }
        }
        
        internal static string poll_rate_base_timeDescription {
            get {
                return ResourceManager.GetString("poll_rate_base_timeDescription", resourceCulture);
            }
        }
        
        internal static string stopBits {
            get {
                return ResourceManager.GetString("stopBits", resourceCulture);
            }
        }
        
        internal static string stopBitsCat {
            get {
                return ResourceManager.GetString("stopBitsCat", resourceCulture);
            }
        }
        
        internal static string stopBitsDescription {
            get {
                return ResourceManager.GetString("stopBitsDescription", resourceCulture);
            }
        }
    }
}
