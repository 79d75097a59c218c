namespace ServerMgr.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ServerMgr.Properties.Resources", typeof(Resources).Assembly);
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

        internal static System.Drawing.Bitmap add_custom_server {
            get {
                object obj = ResourceManager.GetObject("add_custom_server", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap firmware {
            get {
                object obj = ResourceManager.GetObject("firmware", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string FwUpd_Log_Client_Installing {
            get {
                return ResourceManager.GetString("FwUpd_Log_Client_Installing", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Client_Updated {
            get {
                return ResourceManager.GetString("FwUpd_Log_Client_Updated", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Client_Uploading {
            get {
                return ResourceManager.GetString("FwUpd_Log_Client_Uploading", resourceCulture);
            }
        }

        internal static string FwUpd_Log_No_Local_Interface {
            get {
                return ResourceManager.GetString("FwUpd_Log_No_Local_Interface", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Update_Error {
            get {
                return ResourceManager.GetString("FwUpd_Log_Update_Error", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Uploading {
            get {
                return ResourceManager.GetString("FwUpd_Log_Uploading", resourceCulture);
            }
        }

        internal static string Fw_match_failed_caption {
            get {
                return ResourceManager.GetString("Fw_match_failed_caption", resourceCulture);
            }
        }

        internal static string Fw_match_no_framework {
            get {
                return ResourceManager.GetString("Fw_match_no_framework", resourceCulture);
            }
        }

        internal static string Fw_match_no_packages {
            get {
                return ResourceManager.GetString("Fw_match_no_packages", resourceCulture);
            }
        }

        internal static string Fw_match_no_type {
            get {
                return ResourceManager.GetString("Fw_match_no_type", resourceCulture);
            }
        }

        internal static string Fw_repo_incomplete_text {
            get {
                return ResourceManager.GetString("Fw_repo_incomplete_text", resourceCulture);
            }
        }

        internal static string getServerVersion {
            get {
                return ResourceManager.GetString("getServerVersion", resourceCulture);
            }
        }

        internal static string input1 {
            get {
                return ResourceManager.GetString("input1", resourceCulture);
            }
        }

        internal static string input2 {
            get {
                return ResourceManager.GetString("input2", resourceCulture);
            }
        }

        internal static string input3 {
            get {
                return ResourceManager.GetString("input3", resourceCulture);
            }
        }

        internal static string input4 {
            get {
                return ResourceManager.GetString("input4", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap network {
            get {
                object obj = ResourceManager.GetObject("network", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string New_firmware_downloaded {
            get {
                return ResourceManager.GetString("New_firmware_downloaded", resourceCulture);
            }
        }

        internal static string No_locally_avail_capt {
            get {
                return ResourceManager.GetString("No_locally_avail_capt", resourceCulture);
            }
        }

        internal static string No_locally_avail_text {
            get {
                return ResourceManager.GetString("No_locally_avail_text", resourceCulture);
            }
        }

        internal static byte[] pulsar_pem {
            get {
                object obj = ResourceManager.GetObject("pulsar.pem", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static System.Drawing.Bitmap save_icon {
            get {
                object obj = ResourceManager.GetObject("save_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap search_icon {
            get {
                object obj = ResourceManager.GetObject("search_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string Searching_For_Servers {
            get {
                return ResourceManager.GetString("Searching_For_Servers", resourceCulture);
            }
        }

        internal static string servers_found_status_panel_message {
            get {
                return ResourceManager.GetString("servers_found_status_panel_message", resourceCulture);
            }
        }

        internal static string servers_not_found_status_panel_message {
            get {
                return ResourceManager.GetString("servers_not_found_status_panel_message", resourceCulture);
            }
        }

        internal static string SrvMgmt_Confirm_Update {
            get {
                return ResourceManager.GetString("SrvMgmt_Confirm_Update", resourceCulture);
            }
        }

        internal static string SrvMgmt_Confirm_Update_Caption {
            get {
                return ResourceManager.GetString("SrvMgmt_Confirm_Update_Caption", resourceCulture);
            }
        }

        internal static string SrvMgmt_Confirm_Update_File {
            get {
                return ResourceManager.GetString("SrvMgmt_Confirm_Update_File", resourceCulture);
            }
        }

        internal static string SrvMgmt_Version_Unknown {
            get {
                return ResourceManager.GetString("SrvMgmt_Version_Unknown", resourceCulture);
            }
        }

        internal static string SrvMgmt_Tunnel_RequestSent {
            get {
                return ResourceManager.GetString("SrvMgmt_Tunnel_RequestSent", resourceCulture);
            }
        }

        internal static string Update_avail_capt {
            get {
                return ResourceManager.GetString("Update_avail_capt", resourceCulture);
            }
        }

        internal static string Update_avail_text {
            get {
                return ResourceManager.GetString("Update_avail_text", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap vnc_connection {
            get {
                object obj = ResourceManager.GetObject("vnc_connection", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string Wait_internet_updates {
            get {
                return ResourceManager.GetString("Wait_internet_updates", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap website {
            get {
                object obj = ResourceManager.GetObject("website", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string AddSrv_Err_Duplicate_Serial {
            get {
                return ResourceManager.GetString("AddSrv_Err_Duplicate_Serial", resourceCulture);
            }
        }

        internal static string AddSrv_Err_Invalid_Ip {
            get {
                return ResourceManager.GetString("AddSrv_Err_Invalid_Ip", resourceCulture);
            }
        }

        internal static string AddSrv_Err_Missing_Fields {
            get {
                return ResourceManager.GetString("AddSrv_Err_Missing_Fields", resourceCulture);
            }
        }

        internal static string FwUpd_Confirm_UI_Update {
            get {
                return ResourceManager.GetString("FwUpd_Confirm_UI_Update", resourceCulture);
            }
        }

        internal static string FwUpd_Connect_Failed_text {
            get {
                return ResourceManager.GetString("FwUpd_Connect_Failed_text", resourceCulture);
            }
        }

        internal static string FwUpd_Envision_Incompatible_text {
            get {
                return ResourceManager.GetString("FwUpd_Envision_Incompatible_text", resourceCulture);
            }
        }

        internal static string FwUpd_Framework_Mismatch_text {
            get {
                return ResourceManager.GetString("FwUpd_Framework_Mismatch_text", resourceCulture);
            }
        }

        internal static string FwUpd_Fw_Not_Available {
            get {
                return ResourceManager.GetString("FwUpd_Fw_Not_Available", resourceCulture);
            }
        }

        internal static string FwUpd_Fw_Not_Checked {
            get {
                return ResourceManager.GetString("FwUpd_Fw_Not_Checked", resourceCulture);
            }
        }

        internal static string FwUpd_Insufficient_Space_capt {
            get {
                return ResourceManager.GetString("FwUpd_Insufficient_Space_capt", resourceCulture);
            }
        }

        internal static string FwUpd_Insufficient_Space_text {
            get {
                return ResourceManager.GetString("FwUpd_Insufficient_Space_text", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Checking_Reachability {
            get {
                return ResourceManager.GetString("FwUpd_Log_Checking_Reachability", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Comm_Aborted {
            get {
                return ResourceManager.GetString("FwUpd_Log_Comm_Aborted", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Connect_Error {
            get {
                return ResourceManager.GetString("FwUpd_Log_Connect_Error", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Connected {
            get {
                return ResourceManager.GetString("FwUpd_Log_Connected", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Connected_Short {
            get {
                return ResourceManager.GetString("FwUpd_Log_Connected_Short", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Connecting {
            get {
                return ResourceManager.GetString("FwUpd_Log_Connecting", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Corrupt_Abort {
            get {
                return ResourceManager.GetString("FwUpd_Log_Corrupt_Abort", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Current_Firmware {
            get {
                return ResourceManager.GetString("FwUpd_Log_Current_Firmware", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Device_Downloading {
            get {
                return ResourceManager.GetString("FwUpd_Log_Device_Downloading", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Done {
            get {
                return ResourceManager.GetString("FwUpd_Log_Done", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Done_Detail {
            get {
                return ResourceManager.GetString("FwUpd_Log_Done_Detail", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Download_Error {
            get {
                return ResourceManager.GetString("FwUpd_Log_Download_Error", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Envision_Restarted {
            get {
                return ResourceManager.GetString("FwUpd_Log_Envision_Restarted", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Extraction_Ok {
            get {
                return ResourceManager.GetString("FwUpd_Log_Extraction_Ok", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Extractor_Failed {
            get {
                return ResourceManager.GetString("FwUpd_Log_Extractor_Failed", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Fallback_Safe_Mode {
            get {
                return ResourceManager.GetString("FwUpd_Log_Fallback_Safe_Mode", resourceCulture);
            }
        }

        internal static string FwUpd_Log_File_Not_Found {
            get {
                return ResourceManager.GetString("FwUpd_Log_File_Not_Found", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Finish_Error_Detail {
            get {
                return ResourceManager.GetString("FwUpd_Log_Finish_Error_Detail", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Finish_Exception {
            get {
                return ResourceManager.GetString("FwUpd_Log_Finish_Exception", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Finish_Failed {
            get {
                return ResourceManager.GetString("FwUpd_Log_Finish_Failed", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Finishing {
            get {
                return ResourceManager.GetString("FwUpd_Log_Finishing", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Fw_Updated_Pending {
            get {
                return ResourceManager.GetString("FwUpd_Log_Fw_Updated_Pending", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Install_Generic_Failed {
            get {
                return ResourceManager.GetString("FwUpd_Log_Install_Generic_Failed", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Install_Ok {
            get {
                return ResourceManager.GetString("FwUpd_Log_Install_Ok", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Installing {
            get {
                return ResourceManager.GetString("FwUpd_Log_Installing", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Md5_Corrupt {
            get {
                return ResourceManager.GetString("FwUpd_Log_Md5_Corrupt", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Md5_Ok {
            get {
                return ResourceManager.GetString("FwUpd_Log_Md5_Ok", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Md5_Unverifiable {
            get {
                return ResourceManager.GetString("FwUpd_Log_Md5_Unverifiable", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Model_Not_Recognized {
            get {
                return ResourceManager.GetString("FwUpd_Log_Model_Not_Recognized", resourceCulture);
            }
        }

        internal static string FwUpd_Log_No_Comeback {
            get {
                return ResourceManager.GetString("FwUpd_Log_No_Comeback", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Not_Reachable {
            get {
                return ResourceManager.GetString("FwUpd_Log_Not_Reachable", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Package_Invalid {
            get {
                return ResourceManager.GetString("FwUpd_Log_Package_Invalid", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Prepare_Failed {
            get {
                return ResourceManager.GetString("FwUpd_Log_Prepare_Failed", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Preparing_Update {
            get {
                return ResourceManager.GetString("FwUpd_Log_Preparing_Update", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Read_Info_Failed {
            get {
                return ResourceManager.GetString("FwUpd_Log_Read_Info_Failed", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Read_Version_Failed {
            get {
                return ResourceManager.GetString("FwUpd_Log_Read_Version_Failed", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Reading_Fw_Version {
            get {
                return ResourceManager.GetString("FwUpd_Log_Reading_Fw_Version", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Reading_Server_Info {
            get {
                return ResourceManager.GetString("FwUpd_Log_Reading_Server_Info", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Restarting {
            get {
                return ResourceManager.GetString("FwUpd_Log_Restarting", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Server_Model_Fw {
            get {
                return ResourceManager.GetString("FwUpd_Log_Server_Model_Fw", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Server_Updated {
            get {
                return ResourceManager.GetString("FwUpd_Log_Server_Updated", resourceCulture);
            }
        }

        internal static string FwUpd_Log_UI_Upload_Aborted {
            get {
                return ResourceManager.GetString("FwUpd_Log_UI_Upload_Aborted", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Update_Completed {
            get {
                return ResourceManager.GetString("FwUpd_Log_Update_Completed", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Update_End {
            get {
                return ResourceManager.GetString("FwUpd_Log_Update_End", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Update_Error_Detail {
            get {
                return ResourceManager.GetString("FwUpd_Log_Update_Error_Detail", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Update_Exception {
            get {
                return ResourceManager.GetString("FwUpd_Log_Update_Exception", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Update_Start {
            get {
                return ResourceManager.GetString("FwUpd_Log_Update_Start", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Upload_Aborted {
            get {
                return ResourceManager.GetString("FwUpd_Log_Upload_Aborted", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Upload_Done {
            get {
                return ResourceManager.GetString("FwUpd_Log_Upload_Done", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Upload_Failed {
            get {
                return ResourceManager.GetString("FwUpd_Log_Upload_Failed", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Upload_Fast {
            get {
                return ResourceManager.GetString("FwUpd_Log_Upload_Fast", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Upload_Retry {
            get {
                return ResourceManager.GetString("FwUpd_Log_Upload_Retry", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Upload_Safe {
            get {
                return ResourceManager.GetString("FwUpd_Log_Upload_Safe", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Uploading_To_Screen {
            get {
                return ResourceManager.GetString("FwUpd_Log_Uploading_To_Screen", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Verifying_Integrity {
            get {
                return ResourceManager.GetString("FwUpd_Log_Verifying_Integrity", resourceCulture);
            }
        }

        internal static string FwUpd_Log_Wait_Before_Connect {
            get {
                return ResourceManager.GetString("FwUpd_Log_Wait_Before_Connect", resourceCulture);
            }
        }

        internal static string FwUpd_Md5_Mismatch_capt {
            get {
                return ResourceManager.GetString("FwUpd_Md5_Mismatch_capt", resourceCulture);
            }
        }

        internal static string FwUpd_Md5_Mismatch_text {
            get {
                return ResourceManager.GetString("FwUpd_Md5_Mismatch_text", resourceCulture);
            }
        }

        internal static string FwUpd_Not_Eligible_text {
            get {
                return ResourceManager.GetString("FwUpd_Not_Eligible_text", resourceCulture);
            }
        }

        internal static string FwUpd_Not_Reachable_capt {
            get {
                return ResourceManager.GetString("FwUpd_Not_Reachable_capt", resourceCulture);
            }
        }

        internal static string FwUpd_Not_Reachable_text {
            get {
                return ResourceManager.GetString("FwUpd_Not_Reachable_text", resourceCulture);
            }
        }

        internal static string FwUpd_Package_Not_Compatible_capt {
            get {
                return ResourceManager.GetString("FwUpd_Package_Not_Compatible_capt", resourceCulture);
            }
        }

        internal static string FwUpd_Type_Mismatch_text {
            get {
                return ResourceManager.GetString("FwUpd_Type_Mismatch_text", resourceCulture);
            }
        }

        internal static string IPChg_Applying_Settings {
            get {
                return ResourceManager.GetString("IPChg_Applying_Settings", resourceCulture);
            }
        }

        internal static string IPChg_Gateway_Out_Of_Subnet {
            get {
                return ResourceManager.GetString("IPChg_Gateway_Out_Of_Subnet", resourceCulture);
            }
        }

        internal static string IPChg_Invalid_Dns1 {
            get {
                return ResourceManager.GetString("IPChg_Invalid_Dns1", resourceCulture);
            }
        }

        internal static string IPChg_Invalid_Dns2 {
            get {
                return ResourceManager.GetString("IPChg_Invalid_Dns2", resourceCulture);
            }
        }

        internal static string IPChg_Invalid_Gateway {
            get {
                return ResourceManager.GetString("IPChg_Invalid_Gateway", resourceCulture);
            }
        }

        internal static string IPChg_Invalid_Ip {
            get {
                return ResourceManager.GetString("IPChg_Invalid_Ip", resourceCulture);
            }
        }

        internal static string IPChg_Invalid_Mask {
            get {
                return ResourceManager.GetString("IPChg_Invalid_Mask", resourceCulture);
            }
        }

        internal static string IPChg_No_Response_capt {
            get {
                return ResourceManager.GetString("IPChg_No_Response_capt", resourceCulture);
            }
        }

        internal static string IPChg_No_Response_text {
            get {
                return ResourceManager.GetString("IPChg_No_Response_text", resourceCulture);
            }
        }

        internal static string SrvMgmt_Download_Failed_text {
            get {
                return ResourceManager.GetString("SrvMgmt_Download_Failed_text", resourceCulture);
            }
        }

        internal static string SrvMgmt_Download_In_Progress_capt {
            get {
                return ResourceManager.GetString("SrvMgmt_Download_In_Progress_capt", resourceCulture);
            }
        }

        internal static string SrvMgmt_Download_In_Progress_text {
            get {
                return ResourceManager.GetString("SrvMgmt_Download_In_Progress_text", resourceCulture);
            }
        }

        internal static string SrvMgmt_Download_Partial_detail {
            get {
                return ResourceManager.GetString("SrvMgmt_Download_Partial_detail", resourceCulture);
            }
        }

        internal static string SrvMgmt_Fw_Repo_Create_Failed {
            get {
                return ResourceManager.GetString("SrvMgmt_Fw_Repo_Create_Failed", resourceCulture);
            }
        }

        internal static string SrvMgmt_Fw_Up_To_Date {
            get {
                return ResourceManager.GetString("SrvMgmt_Fw_Up_To_Date", resourceCulture);
            }
        }

        internal static string SrvMgmt_Manifest_Failed_text {
            get {
                return ResourceManager.GetString("SrvMgmt_Manifest_Failed_text", resourceCulture);
            }
        }

        internal static string SrvMgmt_No_Firmware_To_Download {
            get {
                return ResourceManager.GetString("SrvMgmt_No_Firmware_To_Download", resourceCulture);
            }
        }

        internal static string SrvMgmt_Node_Dhcp_Prefix {
            get {
                return ResourceManager.GetString("SrvMgmt_Node_Dhcp_Prefix", resourceCulture);
            }
        }

        internal static string SrvMgmt_Node_Discovered_Servers {
            get {
                return ResourceManager.GetString("SrvMgmt_Node_Discovered_Servers", resourceCulture);
            }
        }

        internal static string SrvMgmt_Node_FixedIp_Prefix {
            get {
                return ResourceManager.GetString("SrvMgmt_Node_FixedIp_Prefix", resourceCulture);
            }
        }

        internal static string SrvMgmt_Node_Saved_Servers {
            get {
                return ResourceManager.GetString("SrvMgmt_Node_Saved_Servers", resourceCulture);
            }
        }

        internal static string SrvMgmt_Operation_Aborted {
            get {
                return ResourceManager.GetString("SrvMgmt_Operation_Aborted", resourceCulture);
            }
        }

        internal static string SrvMgmt_Operation_Completed {
            get {
                return ResourceManager.GetString("SrvMgmt_Operation_Completed", resourceCulture);
            }
        }

        internal static string SrvMgmt_Fw_Notice_Incomplete {
            get {
                return ResourceManager.GetString("SrvMgmt_Fw_Notice_Incomplete", resourceCulture);
            }
        }

        internal static string SrvMgmt_Fw_Notice_NoLocal {
            get {
                return ResourceManager.GetString("SrvMgmt_Fw_Notice_NoLocal", resourceCulture);
            }
        }

        internal static string SrvMgmt_Fw_Notice_UpdateAvail {
            get {
                return ResourceManager.GetString("SrvMgmt_Fw_Notice_UpdateAvail", resourceCulture);
            }
        }

        internal static string SrvMgmt_Download_Btn_Text {
            get {
                return ResourceManager.GetString("SrvMgmt_Download_Btn_Text", resourceCulture);
            }
        }

        internal static string SrvMgmt_Unknown_Error {
            get {
                return ResourceManager.GetString("SrvMgmt_Unknown_Error", resourceCulture);
            }
        }
    }
}
