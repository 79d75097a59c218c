/*
 * Sends named commands to a gateway's HTTP action endpoint and returns the raw reply strings. Each
 * public method puts its arguments into a query string, sometimes adds a JSON body, and goes
 * through one of four helpers: blocking GET, blocking POST, or their callback forms. The blocking
 * helpers read a reply prefix: "1|" is success, "2|" is failure with a payload, and "0|" causes
 * one re-login and a resend. ControllerMakeLogin sets the resolver host that GetCallURI uses and
 * creates the cookie container that every later request shares, so it must run before commands are
 * sent.
 */
using Zenbeto.HappyHome20;
using Zenbeto.HappyHome20.ObjModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using sysComponents.Resources;
using sysComponents.Support;
using Utils;

namespace sysComponents
{
    /// <summary>
    /// One instance holds one session: the cookie container from the last login, the source of
    /// address and password, and the integration-kit switch. It has no locking, and
    /// ControllerMakeLogin replaces cookiesJar while other requests read it. Sharing an instance
    /// across threads therefore means a re-login in one call swaps the jar that concurrent calls
    /// are using.
    /// </summary>
    public class SysGWSmartHomeServerCall
    {
        //external server utilization
        public bool useIntegrationKit;
        /// <summary>
        /// Only GetCallURI reads useIntegrationKit and integrationKitKey. When the flag is true,
        /// each command goes to an external HTTPS address built from the key and the command name
        /// instead of the gateway's action script. That address does not end in "&amp;", so the
        /// helpers start the query with "?". CheckConnection still probes the gateway's host and
        /// resolver port first, so in this mode a request is sent only when the gateway itself is
        /// reachable.
        /// </summary>
        public string integrationKitKey;

        #region Private attributes

        /// <summary>
        /// The constructor sets this once. getIPAddress and getPassword read its local_IP_addr and
        /// service_pass on every lookup while _internal_server_ctrl is true, so a change on the
        /// node takes effect at the next connection check or login.
        /// </summary>
        private SysComp _system_node;

        #region Call definition

        //enabled
        public const string CALL_IsEnabled = "gwsmarthome-isEnabled";
        /// <summary>
        /// The CALL_ strings are the cmd values that GetCallURI places in the URI, either as the
        /// cmd query parameter or as the last path segment in integration-kit mode. Changing one
        /// renames the command sent on the wire, so the value has to match what the controller
        /// accepts.
        /// </summary>
        public const string CALL_CheckStatus = "gwsmarthome-checkStatus";
        /// <summary>
        /// GetLoadedHubs sends this with no parameters and returns the reply unparsed through its
        /// ref argument.
        /// </summary>
        public const string CALL_GetLoadedHubs = "gwsmarthome-getLoadedHubs";

        //backup/restore language
        public const string CALL_FirstOpen = "gwsmarthome-firstOpen";
        /// <summary>
        /// GetServer and GetInfo both send these with no parameters and the short TIMEOUT_5 wait,
        /// instead of the default TIMEOUT_30 used by most other blocking calls.
        /// </summary>
        public const string CALL_GetServer = "gwsmarthome-getServer";
        public const string CALL_GetInfo = "gwsmarthome-getInfo";
        public const string CALL_GetTranslations = "gwsmarthome-getTranslations";
        /// <summary>
        /// SetLanguage sends the language as a query parameter. GetLanguage sends nothing and
        /// writes the reply into its ref argument.
        /// </summary>
        public const string CALL_SetLanguage = "gwsmarthome-setLanguage";
        public const string CALL_GetLanguage = "gwsmarthome-getLanguage";

        //hubs
        public const string CALL_CheckSysObject = "gwsmarthome-checkSysObject";
        /// <summary>
        /// InitConfiguration sends the current configuration inside a JSON body under the key
        /// "config". The hub is identified by a query parameter.
        /// </summary>
        public const string CALL_InitConfiguration = "gwsmarthome-initConfiguration";
        public const string CALL_PingPlant = "gwsmarthome-pingPlant";
        /// <summary>
        /// SetLogin and SetPlantToken send values whose parameter names begin with "token_".
        /// HideTokens relies on that prefix to mask them in the console log, so a parameter renamed
        /// without the prefix would be printed in clear.
        /// </summary>
        public const string CALL_SetLogin = "gwsmarthome-setLogin";
        public const string CALL_SetPlantToken = "gwsmarthome-setPlantToken";

        /// <summary>
        /// Call to retrieve a list of actuator attached to the plant
        /// </summary>
        public const string CALL_GetActuator = "gwsmarthome-getActuator";

        /// <summary>
        /// The method that sends this is named GetNetworkChannels, not after the constant.
        /// </summary>
        public const string CALL_GetNetwork = "gwsmarthome-getNetwork";

        /// <summary>
        /// Call to retrieve a list of sensor attached to the plant
        /// </summary>
        public const string CALL_GetSensor = "gwsmarthome-getSensor";

        /// <summary>
        /// Call to retrieve a list of battery sensor
        /// </summary>
        public const string CALL_GetBatterySensor = "gwsmarthome-getBatterySensor";

        /// <summary>
        /// Call to perform localization of a device in the network
        /// </summary>
        public const string CALL_IdentifyDevice = "gwsmarthome-identifyDevice";

        #region Read Analog Values

        /// <summary>
        /// GetReportedProperties and GetAvailableAnalogValue are scoped to one device by hub and
        /// ieee. GetAvailableAnalogValues takes only the hub and has both a blocking and a callback
        /// wrapper.
        /// </summary>
        public const string CALL_GetReportedProperties = "gwsmarthome-getReportedProperties";
        public const string CALL_GetAvailableAnalogValue = "gwsmarthome-getAvailableAnalogValue";
        public const string CALL_GetAvailableAnalogValues = "gwsmarthome-getAvailableAnalogValues";

        #endregion

        #region device exposures

        /// <summary>
        /// Call to get the parameters value of an exposed channel
        /// </summary>
        public const string CALL_GetParameters = "gwsmarthome-getParameters";

        /// <summary>
        /// Call to set the parameters value of an exposed channel
        /// </summary>
        public const string CALL_SetParameters = "gwsmarthome-setParameters";

        #endregion

        #region device commands

        /// <summary>
        /// Call to get the commands of an exposed channel
        /// </summary>
        public const string CALL_GetCommands = "gwsmarthome-getCommands";

        /// <summary>
        /// Call to set the command of an exposed channel
        /// </summary>
        public const string CALL_SendCommand = "gwsmarthome-sendCommand";

        #endregion

        /// <summary>
        /// Call to retrieve a list of smarthome comptabile plants attached to server Cloud
        /// </summary>
        public const string CALL_GetPlants = "gwsmarthome-getPlants";


        //plant and networkconfigurations
        public const string CALL_CreateConfiguration = "gwsmarthome-createConfiguration";
        /// <summary>
        /// ResetConfiguration and DeleteConfiguration take the hub identifier. RestoreConfiguration
        /// sends no parameters at all and exists only in callback form.
        /// </summary>
        public const string CALL_ResetConfiguration = "gwsmarthome-resetConfiguration";
        public const string CALL_DeleteConfiguration = "gwsmarthome-deleteConfiguration";
        public const string CALL_RestoreConfiguration = "gwsmarthome-restoreConfiguration";

        /// <summary>
        /// Call to write any modification to the local network configruation.
        /// This call should be executed only after saving any changes done to the binds/lights or thermos
        /// </summary>
        public const string CALL_WriteConfiguration = "gwsmarthome-writeConfiguration";

        /// <summary>
        /// Call to write any modification to the Cloud configuration.
        /// This call should be executed only after saving any changes done to the binds/lights or thermos
        /// </summary>
        public const string CALL_WriteCloudConfiguration = "gwsmarthome-writeCloudConfiguration";

        /// <summary>
        /// Call to read the local plant configuraiton
        /// </summary>
        public const string CALL_ReadLocalConfiguration = "gwsmarthome-readLocalConfiguration";

        /// <summary>
        /// Call to send events and have them displayed by the controller
        /// </summary>
        public const string CALL_EnableAuxEvents = "gwsmarthome-enableAuxEvents";

        #region Binds

        /// <summary>
        /// Call to retrieve the device bindable with another
        /// </summary>
        public const string CALL_GetBindableTargets = "gwsmarthome-getBindableTargets";

        /// <summary>
        /// Call to retrieve the commands listeble by the target device based on the selcted source
        /// </summary>
        public const string CALL_GetBindableCommands = "gwsmarthome-getBindableCommands";

        /// <summary>
        /// Call to add a bind between source and targets
        /// </summary>
        public const string CALL_AddBind = "gwsmarthome-addBind";

        /// <summary>
        /// Call to remove a bind
        /// </summary>
        public const string CALL_RemoveBind = "gwsmarthome-removeBind";

        /// <summary>
        /// RemoveAllBind sends the source list in a JSON body under "sources". RemoveBind sends one
        /// source, target and command as query parameters.
        /// </summary>
        public const string CALL_RemoveAllBinds= "gwsmarthome-removeAllBinds";

        /// <summary>
        /// Call to retrieve the list of exsisting binds
        /// </summary>
        public const string CALL_GetAllBinds = "gwsmarthome-getAllBinds";

        /// <summary>
        /// Call to retrieve the bindsof a device
        /// </summary>
        public const string CALL_GetChannelBindings = "gwsmarthome-getChannelBindings";
        #endregion

        #region Gateway and commissioning

        /// <summary>
        /// Call to set the controller in diagnostic mode providng feedback 
        /// about the retrieved repsonse form device during wramup phase
        /// </summary>
        public const string CALL_LogWarmup = "gwsmarthome-logWarmUp";

        /// <summary>
        /// Call to set the controller in diagnostic mode providng feedback 
        /// about any device joining the zigbee network
        /// </summary>
        public const string CALL_OpenPermit = "gwsmarthome-openPermit";

        /// <summary>
        /// Call to forcibly obtain a direct response (eg. no diagnostic results) 
        /// from the device which have just announce itself
        /// </summary>
        public const string CALL_FetchAnnouncedDevices = "gwsmarthome-fetchAnnouncedDevices";

        /// <summary>
        /// Call to clean any announced device which have not been asked to joined the zigbee
        /// network by the user.
        /// </summary>
        public const string CALL_CleanAnnouncedDevice = "gwsmarthome-cleanAnnouncedDevices";

        /// <summary>
        /// Call to send request to cloud layer to accpet the joining of an already announced device's ieee address
        /// </summary>
        public const string CALL_ReleaseAnnouncedDevice = "gwsmarthome-releaseAnnouncedDevice";

        /// <summary>
        /// LogPermit sends this with only the hub identifier and returns the reply unparsed.
        /// </summary>
        public const string CALL_LogPermit = "gwsmarthome-logPermit";

        /// <summary>
        /// Call to close the zigbee-network to new devices
        /// </summary>
        public const string CALL_ClosePermit = "gwsmarthome-closePermit";

        /// <summary>
        /// Call to retrieve the list of device which have announce themselfes to the zigbee-network
        /// </summary>
        public const string CALL_GetAnnouncedDevices = "gwsmarthome-getAnnouncedDevices";

        /// <summary>
        /// Call to make devices join the zigbee network and configure them if possibile
        /// </summary>
        public const string CALL_AddDevices = "gwsmarthome-addDevices";

        #endregion

        #region DeviceWarmup

        /// <summary>
        /// Call to retrieve warmup status of the selecetd device
        /// </summary>
        public const string CALL_WarmupDevice = "gwsmarthome-warmupDevice";

        /// <summary>
        /// Call to retrieve list of reset allowed device
        /// </summary>
        public const string CALL_ResetDevice = "gwsmarthome-resetDevice";

        /// <summary>
        /// Call to retrieve the outcome of the resetting of the plant's device
        /// </summary>
        public const string CALL_ResetDeviceList = "gwsmarthome-resetDeviceList";

        /// <summary>
        /// Call to reset all the announced or failed device 
        /// </summary>
        public const string CALL_ResetAllDevices = "gwsmarthome-resetAllDevices";

        #endregion

        /// <summary>
        /// RemoveDevice has a blocking and a callback form. Each sends forceDelete, which defaults
        /// to True.
        /// </summary>
        public const string CALL_RemoveDevice = "gwsmarthome-removeDevice";

        /// <summary>
        /// RenameDevice puts the new name in the JSON body under "name" rather than in the query
        /// string, in both its blocking and callback forms.
        /// </summary>
        public const string CALL_RenameDevice = "gwsmarthome-renameDevice";

        /// <summary>
        /// Call to request device leaving the zigbee-network
        /// </summary>
        public const string CALL_RequestLeave = "gwsmarthome-requestLeave";
        #endregion
        #region Device reading

        #region Thermoregulation (e.g. thermostat)
        /// <summary>
        /// Call to retrieve the configuration of a thermoregulator device
        /// </summary>
        public const string CALL_GetThermoConfiguration = "gwsmarthome-getThermoConfiguration";

        /// <summary>
        /// Call t write the modified configuration of a thermoregulator device
        /// </summary>
        public const string CALL_WriteThermoConfiguration = "gwsmarthome-writeThermoConfiguration";
        #endregion
        /// <summary>
        /// Call to retrieve the configuration of a meter channel
        /// </summary>
        public const string CALL_GetMeterConfiguration = "gwsmarthome-getMeterConfiguration";

        /// <summary>
        /// Call t write the modified configuration of a meter channel
        /// </summary>
        public const string CALL_WriteMeterConfiguration = "gwsmarthome-writeMeterConfiguration";
        
        /// <summary>
        /// Call to obtain the channels whihc have role ONOFF associated
        /// </summary>
        public const string CALL_GetOnOffChannels = "gwsmarthome-getOnOffChannels";

        /// <summary>
        /// GetSensorConfiguration identifies the device by sensorChannelId, while the thermo and
        /// meter reads use ieee.
        /// </summary>
        public const string CALL_GetSensorConfiguration = "gwsmarthome-getSensorConfiguration";

        /// <summary>
        /// Call to get the candidate all related targets sensor for a sensorChannelId
        /// </summary>
        public const string CALL_GetSensorCandidateTarget = "gwsmarthome-getSensorCandidateTarget";

        /// <summary>
        /// Call to write the sensor configuration
        /// </summary>
        public const string CALL_WriteSensorConfiguration = "gwsmarthome-writeSensorConfiguration";
        #endregion

        #region SmartPlate Specific call

        /// <summary>
        /// Call to get the driver channels paired
        /// </summary>
        public const string CALL_GetConfiguredDrivers = "gwsmarthome-getConfiguredDrivers";

        /// <summary>
        /// Call to get the driver channels news
        /// </summary>
        public const string CALL_GetUnconfiguredDrivers = "gwsmarthome-getUnconfiguredDrivers";

        /// <summary>
        /// Call to create new plate setting
        /// </summary>
		public const string CALL_CreateSmartPlate= "gwsmarthome-createSmartPlate";

        /// <summary>
        /// Call to get the configuration of a given smartPlate finded by its channelId
        /// </summary>
        public const string CALL_ReadSmartPlate = "gwsmarthome-readSmartPlate";

        /// <summary>
        /// Call to write new plate configuration
        /// </summary>
		public const string CALL_WriteSmartPlate = "gwsmarthome-writeSmartPlate";

        /// <summary>
        /// Call to reset the plat setting from given channel Id
        /// </summary>
        public const string CALL_ResetSmartPlate = "gwsmarthome-resetSmartPlate";

        /// <summary>
        /// Call to get the alarms active/not active status in a given smartplate channel
        /// </summary>
        public const string CALL_GetSmartplateAlarmsStatus = "gwsmarthome-getSmartplateAlarmsStatus";

        /// <summary>
        /// Call to set the alarms enable status in a given smartplate channel if specifi driver alarm are activated
        /// </summary>
        public const string CALL_SetSmartplateAlarmsStatus = "gwsmarthome-setSmartplateAlarmsStatus";

        /// <summary>
        /// Call to get the sibling candiate channel to use when we need to add a device/shift to a smartplate
        /// </summary>
        public const string CALL_GetSiblingsCandidate = "gwsmarthome-getSiblingsCandidate";


        /// <summary>
        /// Call to remove a plateSibling from a smart plate device along with its shape,icon,channelsComponents
        /// </summary>
        public const string CALL_RemovePlateSibling = "gwsmarthome-removePlateSibling";

        /// <summary>
        /// Call to add a plateSibling from a smart plate device along with its shape,icon,channelsComponents
        /// </summary>
        public const string CALL_AddPlateSibling = "gwsmarthome-addPlateSibling";

        /// <summary>
        /// Call to add a new traditinal device along with its shape,icon,channelsComponents
        /// </summary>
        public const string CALL_AddTraditionalDevice = "gwsmarthome-addTraditionalDevice";
        
        /// <summary>
        /// Call to get the role of the given channelId
        /// </summary>
        public const string CALL_GetChannelRole = "gwsmarthome-getChannelRole";
        
        /// <summary>
        /// Call to get the shape of the given channelIdd
        /// </summary>
        public const string CALL_GetChannelShape = "gwsmarthome-getChannelShape";
        
        /// <summary>
        /// Call to get the icon of the derivce channel  from/by channelId
        /// </summary>
        public const string CALL_GetChannelIcon = "gwsmarthome-getChannelIcon";

        
        
        
        /// <summary>
        /// Call to get the sibling candiate channel and the target for a given shift function
        /// </summary>
        public const string CALL_GetShiftCompatibleChannels = "gwsmarthome-getShiftCompatibleChannels";

        /// <summary>
        /// Call to get the current compatible target commands for a given shift function
        /// </summary>
        public const string CALL_GetShiftCompatibleTargetCommands = "gwsmarthome-getShiftCompatibleTargetCommands";
        
        /// <summary>
        /// Call to add a shift channel target from a given target
        /// </summary>
        public const string CALL_AddShiftTarget = "gwsmarthome-addShiftTarget";
        /// <summary>
        /// This is the multi-target form of CALL_AddShiftTarget. The targets go in the JSON body as
        /// "targetChannelIds", next to the plate settings, instead of in a single "target" query
        /// parameter.
        /// </summary>
        public const string CALL_AddShiftTargets= "gwsmarthome-addShiftTargets";

        /// <summary>
        /// Call to set the main icon
        /// </summary>
        public const string CALL_SetMainIcon = "gwsmarthome-setMainIcon";
        
        /// <summary>
        /// Call to set the traditional device icon
        /// </summary>
        public const string CALL_SetTraditionalDeviceIcon = "gwsmarthome-setTraditionalDeviceIcon";
        
        /// <summary>
        /// Call to set the shift device icon
        /// </summary>
        public const string CALL_SetShiftIcon = "gwsmarthome-setShiftIcon";
        
        /// <summary>
        /// Call to update the shift command
        /// </summary>
        public const string CALL_UpdateShiftCommand = "gwsmarthome-updateShiftCommand";

        
        /// <summary>
        /// Call to remove target from a given target
        /// </summary>
        public const string CALL_RemoveShiftTarget = "gwsmarthome-removeShiftTarget";

        /// <summary>
        /// Call to remove the whole shift configuration from a given index
        /// </summary>
        public const string CALL_RemoveShiftConfiguration = "gwsmarthome-removeShiftConfiguration";

        /// <summary>
        ///  Call to get the avalaible settings for displaying general inoformation when device is in standbu
        /// </summary>
        public const string CALL_GetAvailableDisplaySettings = "gwsmarthome-getAvailableDisplaySettings";

        /// <summary>
        /// Call to get the sensors which are compatible 
        /// with the sensor used by the selected temperature display type
        /// </summary>
        public const string CALL_GetAvailableTemperatureSensorChannels = "gwsmarthome-getAvailableTemperatureSensorChannels";

        /// <summary>
        /// Call to set the display of general information when sensor is in standby
        /// </summary>
		public const string CALL_SetStandbyDisplay = "gwsmarthome-setStandbyDisplay";
        #endregion

        #region devices Localization

        /// <summary>
        /// Call to instruct controller to start listening to all IN-Led_status change to map the device to devIndex.epIndex
        /// </summary>
        public const string CALL_LogLocalizeDevice = "gwsmarthome-logLocalizeDevice";
        

        /// <summary>
        /// Call to instruct controller to start listening to all IN-Led_status change to map the device to devIndex.epIndex
        /// </summary>
        public const string CALL_EnableLocalizeDevice = "gwsmarthome-enableLocalizeDevice";
        #endregion

        #region smartPlate Localization

        /// <summary>
        /// Call to instruct controller to start listening to all IN-Led_status change to map the acturs inside a SP provieded
        /// </summary>
        public const string CALL_LogLocalizeSmartPlate= "gwsmarthome-logLocalizeSmartPlate";
        

        /// <summary>
        /// Call to instruct controller to start listening to all IN-Led_status change to map the acturs inside a SP
        /// </summary>
        public const string CALL_EnableLocalizeSmartPlate= "gwsmarthome-enableLocalizeSmartPlate";
        #endregion

        #region Batteryless
      
        /// <summary>
        /// Call to get the list of the batteryless device linked to the hub
        /// </summary>
		public const string CALL_GetBatterylessList = "gwsmarthome-getBatterylessList"; 

		/// <summary>
		/// Call to get the setting of a given batteyless object
		/// </summary>
		public const string CALL_GetBatterylessSetting = "gwsmarthome-getBatterylessSetting";

        /// <summary>
        /// Call to get the availabel channels to add to a given batteylessdevice
        /// </summary>
        public const string CALL_GetBatterylessChannels = "gwsmarthome-getBatterylessChannels";

        /// <summary>
        /// Call to get the availabel commands to add to a given batteylesschannel
        /// </summary>
        public const string CALL_GetBatterylessCommands = "gwsmarthome-getBatterylessCommands";

        /// <summary>
        /// Call to save the batterless specified by the PohGpSetting object (can be new/modified)
        /// </summary>
        public const string CALL_SaveBatteryless = "gwsmarthome-saveBatteryless";

        /// <summary>
        /// Call to delete the batteryless with the given gpdDevice
        /// </summary>
        public const string CALL_DeleteBatteryless = "gwsmarthome-deleteBatteryless";
        #endregion 

        /// <summary>
        /// ReplaceDevice sends both the old and the new IEEE address as query parameters in one
        /// GET.
        /// </summary>
        public const string CALL_ReplaceDevice = "gwsmarthome-replaceDevice";

        /// <summary>
        /// getIPAddress and getPassword read _ip_address and _password only when
        /// _internal_server_ctrl is false. In that case a null _password becomes an empty string
        /// before hashing.
        /// </summary>
        public string _ip_address;
        public string _password;
        public bool _ping_nodes;
        public bool _enable_healing;
        /// <summary>
        /// Null until the first ControllerMakeLogin. Each login replaces it with a new container,
        /// so cookies from an earlier session are dropped. All four request helpers pass the
        /// current instance, which carries the session into every command.
        /// </summary>
        private CookieContainer cookiesJar;

        #endregion

        /// <summary>
        /// Chooses where the address and password come from. It starts as true, so getIPAddress and
        /// getPassword use the system node's values.
        /// </summary>
        private bool _internal_server_ctrl = true;

        /// <summary>
        /// Only stores the node. No host is set, no connection is probed and no login is made here,
        /// so callers must run ControllerMakeLogin before sending commands.
        /// </summary>
        public SysGWSmartHomeServerCall(SysComp sys_node)
        {
            _system_node = sys_node;
        }

        /// <summary>
        /// Returns the address that CheckConnection and CheckMosquitto probe and that
        /// ControllerMakeLogin passes to the endpoint resolver as the host.
        /// </summary>
        private string getIPAddress()
        {
            if (_internal_server_ctrl)
                return _system_node.local_IP_addr;
            else
                return _ip_address;
        }

        /// <summary>
        /// A null password is replaced by an empty string so that MD5c in the login always receives
        /// a non-null string.
        /// </summary>
        private string getPassword()
        {
            var passwd = _internal_server_ctrl ? _system_node.service_pass : _password;
            passwd = passwd == null ? "" : passwd;
            return passwd;
        }

        /// <summary>
        /// Builds the request URI for a command. Gateway form: GetCallURI("gwsmarthome-getSensor")
        /// gives "&lt;base&gt;action.cgi?cmd=gwsmarthome-getSensor&amp;no_redirect=1&amp;". The
        /// trailing "&amp;" lets the helpers append parameters directly. The base comes from
        /// EndpointResolver, which ControllerMakeLogin points at the gateway host. In
        /// integration-kit mode the whole string is replaced by the external form, which has no
        /// query.
        /// </summary>
        public string GetCallURI(string cmd)
        {
            string retVal = Utils.EndpointResolver.GetBaseUriAsString() + "action.cgi?cmd=" + cmd + "&no_redirect=1&";
            if (useIntegrationKit)
                retVal = $"https://data.integrationkit.example/{integrationKitKey}/api/V1/{cmd}";

            return retVal;
        }

        /// <summary>
        /// Logs in with a form POST and returns whether the controller accepted it. Before the POST
        /// it sets the resolver host, probes the port, and starts a new cookie jar. A rejected
        /// login sets last_error to NET_LOGIN_ERROR and a null reply sets NET_NO_RESPONSE. A failed
        /// probe returns false and leaves last_error unchanged. HttpCallPost and HttpCall call this
        /// themselves when a reply starts with "0|".
        /// </summary>
        public bool ControllerMakeLogin()
        {
            // Each session starts here: the resolver learns the gateway's address for this and the later calls.
            Utils.EndpointResolver.SetHostAsync(getIPAddress()).Wait();
            // simulated post data
            var uri = Utils.EndpointResolver.GetBaseUriAsString() + "login.html";

            // The probe runs after the host is set but before the jar is replaced. An unreachable
            // gateway therefore keeps the previous session's cookies and returns false.
            if (!CheckConnection())
                return false;

            // A new container per login, so the session cookie stored during this POST is the one
            // later commands use.
            cookiesJar = new CookieContainer();
            // The form sends two digests from Utilities.MD5c: "hash" of the fixed text "service"
            // and "hash2" of the password. The password itself is never sent.
            string postData = "login=login&" +
                "hash=" + Utils.Utilities.MD5c("service") + "&" +
                "hash2=" + Utils.Utilities.MD5c(getPassword()) + "&" +
                "no_redirect=1";
            // The login POST uses a 10000 timeout and no content type. It receives the new jar,
            // which every later command reuses. The headers output is not read.
            var response = Utils.Utilities.HttpPost(uri, null, null, 10000, false, postData, null, cookiesJar, out string headers);
         
            if (response != null)
            {
                // Only a "0|" prefix counts as a rejection. Any other non-null reply counts as a
                // successful login, including an empty one or one with an unknown prefix.
                if (response.StartsWith("0|"))
                {
                    last_error = NET_LOGIN_ERROR;
                    return false;
                }
                else
                    return true;
            }
            last_error = NET_NO_RESPONSE;
            return false;
        }

        /// <summary>
        /// Used by commands whose callers need only the success flag. The reply text goes into a
        /// local that is then discarded.
        /// </summary>
        private bool HttpCallPost(string cmd, Dictionary<string, string> param, object contentObj)
        {
            string s = "";
            return HttpCallPost(cmd, param, contentObj, ref s);
        }

        /// <summary>
        /// Sends cmd as a POST with the parameters in the query string and contentObj serialized as
        /// a JSON body. It returns true only for a "1|" reply, and response receives the text after
        /// the prefix. The default timeout is TIMEOUT_30, and AddDevices passes a longer one.
        /// Failure leaves response as serverDisconnected when the probe fails, responseTimeout when
        /// the reply is null, the payload for "2|", or an empty string.
        /// </summary>
        private bool HttpCallPost(string cmd, Dictionary<string, string> param, object contentObj, ref string response, int timeout = SysGWSmartHomeUtility.TIMEOUT_30)
        {
            // The reachability probe runs first. An offline gateway therefore gets the localized
            // serverDisconnected text and false, and no URI is built and no request is sent.
            if (!CheckConnection())
            {
                response = SysGWSmartHomeCustomLanguages.serverDisconnected;
                return false;
            }
            response = "";
            String uri = GetCallURI(cmd);

            // contentParam serves two purposes: its text is appended to the URI, and the same
            // text, with the JSON added later, is what gets logged.
            string contentParam = "";
            if (param != null)
            {
                // When the URI already ends with "&" (gateway form), the pairs are appended
                // directly. Otherwise (integration-kit form), "?" opens the query. With a null
                // param nothing is added, not even "?".
                if (!uri.EndsWith("&"))
                    uri += "?";
                bool first = true;
                foreach (KeyValuePair<string, string> p in param)
                {
                    // Each pair after the first is preceded by "&". Example: {hubIdentifier=H1,
                    // ieee=00:11} gives "hubIdentifier=H1&ieee=00%3A11", because EncodeQueryParam
                    // escapes the colon. Order follows the dictionary's enumeration, which for
                    // these freshly built dictionaries is insertion order in practice.
                    contentParam += first ? EncodeQueryParam(p) : "&" + EncodeQueryParam(p);
                    first = false;
                }
                uri += contentParam;
            }

            // The body object is serialized with Json.NET. The anonymous wrappers used by callers
            // turn each argument into a JSON string value. For example, a config argument of
            // {"a":1} is sent as {"config":"{\"a\":1}"}, escaped, not embedded as an object.
            // contentParam gets the JSON appended with no separator, e.g. "hubIdentifier=H1{...}".
            // This is used only for logging.
            var jsonParam = JsonConvert.SerializeObject(contentObj);
            contentParam += jsonParam;

            // HideTokens runs before CompressIfJson so that token values are masked before
            // anything is printed. When query parameters come before the JSON, the text does not
            // start with "{", so CompressIfJson returns it unchanged. Only a call with no
            // parameters has its body compacted.
            System.Console.WriteLine("CALL\r\n#" + cmd + "\r\n" + CompressIfJson(HideTokens(contentParam)) + "\r\n");

            // The request is resent until a reply other than "0|" arrives. "0|" means the session
            // has expired, so the loop logs in again and repeats the same call with the refreshed
            // cookies. It stops when that login fails, when the controller answers with some
            // other prefix, or when "0|" arrives again after one re-login.
            bool relogged = false;
            while (true)
            {
                // Each pass sends the same URI and body with the current cookiesJar. If the
                // previous pass logged in again, that is the new jar. The body is labelled
                // application/json.
                var result = Utils.Utilities.HttpPost(uri, null, null, timeout, false, jsonParam, "application/json", cookiesJar, out string headers);

                if (result != null)
                {
                    // Example: "1|{\"ok\":true}" returns true with response set to {"ok":true}.
                    // "2|busy" returns false with response "busy". Only the success payload is
                    // echoed to the console.
                    if (result.StartsWith("1|") || result.StartsWith("2|"))
                    {
                        // A bare "1|" or "2|" with nothing after it returns the prefix's outcome
                        // with an empty response.
                        if (result.Length > 2)
                        {
                            // Everything after the two-character prefix is kept as is. A payload
                            // that starts with another "1|" is not stripped a second time.
                            response = result.Substring(2);
                            if (result.StartsWith("1|"))
                                System.Console.WriteLine("RESPONSE\r\n#" + cmd + "\r\n" + CompressIfJson(response) + "\r\n");
                            return result.StartsWith("1|");
                        }
                        return result.StartsWith("1|");
                    }
                    else if (result.StartsWith("0|"))
                    {
                        // On the first "0|", a successful re-login sets relogged and the loop
                        // sends again. A second "0|", or a failed login, ends the loop. At most
                        // two requests go out per call. Note that ControllerMakeLogin sets the
                        // resolver host again and probes the port again.
                        if (relogged || !ControllerMakeLogin())
                            break;
                        relogged = true;
                    }
                    else
                        break;
                }
                else
                {
                    // A null reply is treated as a timeout and is not retried, even when it comes
                    // right after a re-login.
                    response = SysGWSmartHomeCustomLanguages.responseTimeout;
                    return false;
                }
            }

            // This is reached after a break: an unrecognised prefix, a failed re-login, or a
            // repeated "0|" after a re-login. In all of these cases the result is false and the
            // response is "".
            return false;
        }

        /// <summary>
        /// Used by commands that need only the success flag. The reply text goes into a local and
        /// is discarded.
        /// </summary>
        private bool HttpCall(string cmd, Dictionary<string, string> param)
        {
            string s = "";
            return HttpCall(cmd, param, ref s);
        }

        /// <summary>
        /// GET counterpart of HttpCallPost: the same URI building, logging and prefix loop, but no
        /// body. All arguments travel in the query string, so their length is limited by what the
        /// URI can carry.
        /// </summary>
        private bool HttpCall(string cmd, Dictionary<string, string> param, ref string response, int timeout = SysGWSmartHomeUtility.TIMEOUT_30)
        {
            // response is cleared before the probe here, whereas the POST variant clears it after.
            // In both, an offline gateway leaves serverDisconnected in response.
            response = "";
            if (!CheckConnection())
            {
                response = SysGWSmartHomeCustomLanguages.serverDisconnected;
                return false;
            }
            String uri = GetCallURI(cmd);

            string contentParam = "";
            if (param != null)
            {
                if (!uri.EndsWith("&"))
                    uri += "?";
                bool first = true;
                foreach (KeyValuePair<string, string> p in param)
                {
                    contentParam += first ? EncodeQueryParam(p) : "&" + EncodeQueryParam(p);
                    first = false;
                }
                uri += contentParam;
            }

            // A GET has no JSON to append, so what is logged is only the query text, with any
            // token_ values masked.
            System.Console.WriteLine("CALL\r\n#" + cmd + "\r\n" + CompressIfJson(HideTokens(contentParam)) + "\r\n");

            // The same reply rules as the POST variant apply here: "1|" succeeds, "2|" fails with
            // a payload, "0|" triggers one re-login and a resend, and anything else breaks out and
            // returns false.
            bool relogged = false;
            while (true)
            {
                // The GET helper takes the timeout and the shared jar but no body or content type.
                var result = Utils.Utilities.HttpGet(uri, null, null, timeout, cookiesJar);

                if (result != null)
                {
                    if (result.StartsWith("1|") || result.StartsWith("2|"))
                    {
                        if (result.Length > 2)
                        {
                            response = result.Substring(2);
                            if (result.StartsWith("1|"))
                                System.Console.WriteLine("RESPONSE\r\n#" + cmd + "\r\n" + CompressIfJson(response) + "\r\n");
                            return result.StartsWith("1|");
                        }
                        return result.StartsWith("1|");
                    }
                    else if (result.StartsWith("0|"))
                    {
                        if (relogged || !ControllerMakeLogin())
                            break;
                        relogged = true;
                    }
                    else
                        break;
                }
                else
                {
                    response = SysGWSmartHomeCustomLanguages.responseTimeout;
                    return false;
                }
            }

            // Reached for an unknown prefix, a failed re-login or a repeated "0|". It returns false
            // with an empty response.
            return false;

        }

        /// <summary>
        /// Applies the blocking helpers' prefix rules to a reply that a callback receives later.
        /// "1|" with a payload returns true and "2|" with a payload returns false, both with the
        /// payload in result. A null reply sets result to responseTimeout and returns false. "0|"
        /// sets makeLogin, because the async helpers do not re-login themselves, so the callback
        /// code must log in and resend if needed.
        /// </summary>
        public static bool ParseAsyncResponse(string cmd, string content, ref string result, out bool makeLogin)
        {
            makeLogin = false;
            if (content != null)
            {
                if (content.StartsWith("1|") || content.StartsWith("2|"))
                {
                    if (content.Length > 2)
                    {
                        result = content.Substring(2);
                        if (content.StartsWith("1|"))
                            Console.WriteLine("RESPONSE\r\n#" + cmd + "\r\n" + CompressIfJson(result) + "\r\n");
                        return content.StartsWith("1|");
                    }
                }
                else if (content.StartsWith("0|"))
                    makeLogin = true;
            }
            else
            {
                result = SysGWSmartHomeCustomLanguages.responseTimeout;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shortens logged text by reparsing anything that looks like a JSON object or array and
        /// writing it back without whitespace. For example, "{ \"a\": 1 }" becomes {"a":1}. Null,
        /// empty or whitespace-only input is returned unchanged. Text that only looks like JSON but
        /// fails to parse is returned as given.
        /// </summary>
        public static string CompressIfJson(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
                return input;

            // The bracket checks use the trimmed text, but the fallback returns the original
            // input, so padding is kept whenever parsing fails or the text is not bracketed.
            string trimmed = input.Trim();
            if ((trimmed.StartsWith("{") && trimmed.EndsWith("}")) ||
                (trimmed.StartsWith("[") && trimmed.EndsWith("]")))
            {
                try
                {
                    // JToken.Parse checks the whole text. Other exception types from parsing are
                    // not caught here and would reach the logging caller.
                    JToken parsed = JToken.Parse(trimmed);
                    return parsed.ToString(Newtonsoft.Json.Formatting.None); // compact JSON with no whitespace
                }
                catch (JsonReaderException)
                {
                    return input; // fallback if it’s JSON-like but invalid
                }
            }

            return input; // not JSON, return as-is
        }

        /// <summary>
        /// Masks token values before the request text is printed, e.g.
        /// "hubIdentifier=H1&amp;token_id=abc&amp;token_refresh=xyz" becomes
        /// "hubIdentifier=H1&amp;token_id=***&amp;token_refresh=***". The request itself is not
        /// changed, only the copy written to the console.
        /// </summary>
        private static string HideTokens(string content)
        {
            if (string.IsNullOrEmpty(content))
                return content;
            // After a "token_<letters>=" key, the match covers everything up to the next "&", "{"
            // or "[". The "{" and "[" stop it at the JSON that contentParam appends with no
            // separator. Values have already been escaped by EncodeQueryParam, so an "&" inside a
            // token becomes %26 and does not end the mask early.
            return Regex.Replace(content, @"(token_[A-Za-z]+=)[^&{\[]*", "$1***");
        }

        /// <summary>
        /// Escapes key and value with Uri.EscapeDataString, so spaces, "&amp;" and "=" inside
        /// values cannot split the query. A null value is sent as an empty value: a null command
        /// gives "command=". A null key would make EscapeDataString throw.
        /// </summary>
        private static string EncodeQueryParam(KeyValuePair<string, string> p)
        {
            return Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? "");
        }

        /// <summary>
        /// Dispatches a GET and returns at once. true means only that the request was handed to
        /// HttpGetAsync; the reply, including any "0|", reaches the callback, which can decode it
        /// with ParseAsyncResponse. false means the probe failed and nothing was sent, and the
        /// callback is not invoked by this method.
        /// </summary>
        private bool HttpCallAsync(string cmd, Dictionary<string, string> param, ICallback callback)
        {
            if (!CheckConnection())
                return false;

            string uri = GetCallURI(cmd);

            string contentParam = "";
            if (param != null)
            {
                if (!uri.EndsWith("&"))
                    uri += "?";
                bool first = true;
                foreach (KeyValuePair<string, string> p in param)
                {
                    contentParam += first ? EncodeQueryParam(p) : "&" + EncodeQueryParam(p);
                    first = false;
                }
                uri += contentParam;
            }

            System.Console.WriteLine("CALL\r\n#" + cmd + "\r\n" + CompressIfJson(HideTokens(contentParam)) + "\r\n");
            // No timeout is passed here, unlike the blocking GET, so waiting is left to
            // HttpGetAsync and the callback.
            Utils.Utilities.HttpGetAsync(uri, cookiesJar, callback);
            return true;
        }

        private bool HttpCallPostAsync(string cmd, Dictionary<string, string> param, object contentObj, ICallback callback)
        {
            if (!CheckConnection())
                return false;

            string uri = GetCallURI(cmd);

            string contentParam = "";
            if (param != null)
            {
                if (!uri.EndsWith("&"))
                    uri += "?";
                bool first = true;
                foreach (KeyValuePair<string, string> p in param)
                {
                    contentParam += first ? EncodeQueryParam(p) : "&" + EncodeQueryParam(p);
                    first = false;
                }
                uri += contentParam;
            }

            var jsonParam = JsonConvert.SerializeObject(contentObj);
            contentParam += jsonParam;

            System.Console.WriteLine("CALL\r\n#" + cmd + "\r\n" + CompressIfJson(HideTokens(contentParam)) + "\r\n");
            // The async POST receives the JSON text and the jar but no content-type argument,
            // unlike the blocking HttpPost, which labels the body application/json.
            Utils.Utilities.HttpPostAsync(uri, jsonParam, cookiesJar, callback);
            return true;
        }

        /// <summary>
        /// Uses TIMEOUT_5 instead of the default TIMEOUT_30, so an unresponsive controller fails
        /// this check sooner.
        /// </summary>
        public bool IsEnabled(ref string response)
        {
            return HttpCall(CALL_IsEnabled, null, ref response, SysGWSmartHomeUtility.TIMEOUT_5);
        }

        /// <summary>
        /// The only async call that builds optional parameters. hubIdentifier is sent only when it
        /// is non-empty. checkConflict is always sent, as bool.ToString gives it, "True" or
        /// "False".
        /// </summary>
        public bool CheckStatus(ICallback callback,
            string hubIdentifier = null, bool checkConflict = false)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(hubIdentifier) && !string.IsNullOrEmpty(hubIdentifier))
                param.Add("hubIdentifier", hubIdentifier);
            param.Add("checkConflict", checkConflict.ToString());

            return HttpCallAsync(CALL_CheckStatus, param, callback);
        }

        /// <summary>
        /// Same short TIMEOUT_5 as IsEnabled. The reply is returned unparsed.
        /// </summary>
        public bool GetServer(ref string response)
        {
            return HttpCall(CALL_GetServer, null, ref response, SysGWSmartHomeUtility.TIMEOUT_5);
        }

        /// <summary>
        /// Sent with no parameters and TIMEOUT_5. The info text is returned as received, without
        /// the prefix.
        /// </summary>
        public bool GetInfo(ref string response)
        {
            return HttpCall(CALL_GetInfo, null, ref response, SysGWSmartHomeUtility.TIMEOUT_5);
        }

        /// <summary>
        /// Unlike the other no-parameter reads, this one keeps the default TIMEOUT_30.
        /// </summary>
        public bool GetTranslations(ref string response)
        {
            return HttpCall(CALL_GetTranslations, null, ref response);
        }

        /// <summary>
        /// The language string is escaped into the query. A null language is sent as "language=".
        /// </summary>
        public bool SetLanguage(string language, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("language", language);
            return HttpCall(CALL_SetLanguage, param, ref response);
        }

        /// <summary>
        /// The reply is written straight into language. On failure it holds serverDisconnected,
        /// responseTimeout, the "2|" payload or an empty string, not a language code.
        /// </summary>
        public bool GetLanguage(ref string language)
        {
            return HttpCall(CALL_GetLanguage, null, ref language);
        }

        /// <summary>
        /// Returns the raw reply listing the loaded hubs. The caller parses it.
        /// </summary>
        public bool GetLoadedHubs(ref string hubs)
        {
            return HttpCall(CALL_GetLoadedHubs, null, ref hubs);
        }

        /// <summary>
        /// A plain GET with no parameters. Its payload goes back through response.
        /// </summary>
        public bool FirstOpen(ref string response)
        {
            return HttpCall(CALL_FirstOpen, null, ref response);
        }

        /// <summary>
        /// Sent with TIMEOUT_5 and no parameters.
        /// </summary>
        public bool CheckSysObject(ref string response)
        {
            return HttpCall(CALL_CheckSysObject, null, ref response, SysGWSmartHomeUtility.TIMEOUT_5);
        }

        /// <summary>
        /// The configuration text goes in the JSON body under "config". The hub is identified in
        /// the query.
        /// </summary>
        public bool InitConfiguration(string hubIdentifier, string actualConfig, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            var cId = new { config = actualConfig };
            return HttpCallPost(CALL_InitConfiguration, param, cId, ref response);
        }

        /// <summary>
        /// isConnected receives the reply text, not a parsed bool. The method's own result only
        /// says whether the controller answered "1|" within TIMEOUT_5.
        /// </summary>
        public bool PingPlant(string hubIdentifier, ref string isConnected)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            return HttpCall(CALL_PingPlant, param, ref isConnected, SysGWSmartHomeUtility.TIMEOUT_5);
        }

        /// <summary>
        /// Returns whether the gateway accepts a TCP connection on the resolver's port. Every
        /// blocking and async call checks this before sending. The port comes from
        /// EndpointResolver, while the host comes from getIPAddress, not from the resolver.
        /// </summary>
        public bool CheckConnection()
        {
            string host = getIPAddress();

            if (getIPAddress() == "127.0.0.1") host = "localhost";

            return Support.Utils.CheckTCPPort(host, Utils.EndpointResolver.GetPort());

        }

        /// <summary>
        /// Probes a fixed TCP port (48883) on the same host with a 1000 timeout. It does not use
        /// the resolver's port and sends no request. The result only reports whether the port
        /// accepts connections.
        /// </summary>
        public bool CheckMosquitto()
        {
            string host = getIPAddress();

            if (getIPAddress() == "127.0.0.1") host = "localhost";

            return Support.Utils.CheckTCPPort(host, 48883, 1000);
        }
        /// <summary>
        /// The two tokens go in the query string. Their token_ names make HideTokens mask them in
        /// the log. Only the success flag comes back, because the reply goes through the discarding
        /// overload.
        /// </summary>
        public bool SetLogin(string hubIdentifier, string token_id, string token_refresh)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("token_id", token_id);
            param.Add("token_refresh", token_refresh);

            return HttpCall(CALL_SetLogin, param);
        }

        /// <summary>
        /// token_device is masked in the log by the same "token_" rule. Only the success flag is
        /// returned.
        /// </summary>
        public bool SetPlantToken(string hubIdentifier, string token_device)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("token_device", token_device);
            return HttpCall(CALL_SetPlantToken, param);
        }

        /// <summary>
        /// Call to retrieve a list of actuator attached to the plant
        /// </summary>
        public bool GetActuator(string hubIdentifier, ref string response)
        {
            // Like most reads here, the hub identifier is the only parameter. The device list
            // comes back unparsed in response.
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            return HttpCall(CALL_GetActuator, param, ref response);
        }

        /// <summary>
        /// Sends CALL_GetNetwork. The method name differs from the constant name.
        /// </summary>
        public bool GetNetworkChannels(string hubIdentifier, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            return HttpCall(CALL_GetNetwork, param, ref response);
        }

        /// <summary>
        /// Call to retrieve a list of sensor attached to the plant
        /// </summary>
        public bool GetSensor(string hubIdentifier, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            return HttpCall(CALL_GetSensor, param, ref response);
        }

        /// <summary>
        /// Same form as GetSensor, sending CALL_GetBatterySensor with only the hub.
        /// </summary>
        public bool GetBatterySensor(string hubIdentifier, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            return HttpCall(CALL_GetBatterySensor, param, ref response);
        }

        /// <summary>
        /// Call to perform localization of a device in the network
        /// </summary>
        public bool IdentifyDevice(string hubIdentifier, string ieee, UInt16 identifyTime, ref string response)
        {
            // identifyTime is a UInt16, so it is sent as a decimal from 0 to 65535, e.g. 10 gives
            // "identifyTime=10".
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("ieee", ieee);
            param.Add("identifyTime", identifyTime.ToString());
            return HttpCall(CALL_IdentifyDevice, param, ref response);
        }

        /// <summary>
        /// Callback form of IdentifyDevice with the same three parameters. The reply goes to
        /// delCallback, and any "0|" must be handled there.
        /// </summary>
        public bool IdentifyDevice(string hubIdentifier, string ieee, UInt16 identifyTime, DelegatingCallback delCallback)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("ieee", ieee);
            param.Add("identifyTime", identifyTime.ToString());
            return HttpCallAsync(CALL_IdentifyDevice, param, delCallback);
        }

        #region ReadingAnalogValues

        /// <summary>
        /// The device is chosen by ieee, and the reply is returned as received.
        /// </summary>
        public bool GetReportedProperties(string hubIdentifier, string ieee, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("ieee", ieee);
            return HttpCall(CALL_GetReportedProperties, param, ref response);
        }

        public bool GetAvailableAnalogValue(string hubIdentifier, string ieee, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("ieee", ieee);
            return HttpCall(CALL_GetAvailableAnalogValue, param, ref response);
        }

        /// <summary>
        /// Callback form. true only means the GET was dispatched.
        /// </summary>
        public bool GetAvailableAnalogValues(string hubIdentifier, DelegatingCallback delCallback)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            return HttpCallAsync(CALL_GetAvailableAnalogValues, param, delCallback);
        }

        /// <summary>
        /// Blocking form of the same hub-wide request. It uses the default timeout.
        /// </summary>
        public bool GetAvailableAnalogValues(string hubIdentifier, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            return HttpCall(CALL_GetAvailableAnalogValues, param, ref response);
        }

        #endregion

        #region Exposures

        /// <summary>
        /// Hub and channelId select the exposed channel. The parameter values come back unparsed.
        /// </summary>
        public bool GetParameters(string hubIdentifier, string channelId, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("channelId", channelId);
            return HttpCall(CALL_GetParameters, param, ref response);
        }

        /// <summary>
        /// parameters is sent as a JSON string value under "moduleParameters", so JSON text passed
        /// in arrives escaped inside that string.
        /// </summary>
        public bool SetParameters(string hubIdentifier, string channelId, string parameters, ref string response)
        {  
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("channelId", channelId);
            var objsParameters = new { moduleParameters = parameters };
            return HttpCallPost(CALL_SetParameters, param, objsParameters, ref response);
        }


        #endregion

        #region commands

        /// <summary>
        /// Reads the commands of one channel, selected by hub and channelId.
        /// </summary>
        public bool GetCommands(string hubIdentifier, string channelId, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("channelId", channelId);
            return HttpCall(CALL_GetCommands, param, ref response);
        }

        /// <summary>
        /// All four values travel in the query string. A null value is sent as "value=", because
        /// EncodeQueryParam replaces null with an empty string.
        /// </summary>
        public bool SendCommand(string hubIdentifier, string channelId, string commandId, string value, ref string response)
        { 
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("channelId", channelId);
            param.Add("commandId", commandId);
            param.Add("value", value);
            return HttpCall(CALL_SendCommand, param, ref response);
        }

        /// <summary>
        /// The only plant-level read without a hub. checkConnected is sent as "True" or "False" and
        /// defaults to "False".
        /// </summary>
        public bool GetPlants(ref string response, bool checkConnected = false)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("checkConnected", checkConnected.ToString());
            return HttpCall(CALL_GetPlants, param, ref response);
        }


        #endregion

        /// <summary>
        /// Blocking form. CALL_CreateConfiguration also has a callback overload that takes the
        /// callback first.
        /// </summary>
        public bool CreateConfiguration(string hubIdentifier, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            return HttpCall(CALL_CreateConfiguration, param, ref response);
        }

        /// <summary>
        /// Sends only the hub identifier. The reply text goes back through response.
        /// </summary>
        public bool ResetConfiguration(string hubIdentifier, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            return HttpCall(CALL_ResetConfiguration, param, ref response);
        }

        /// <summary>
        /// Callback form. Note that the argument order is callback before hubIdentifier, unlike
        /// most overloads here.
        /// </summary>
        public bool CreateConfiguration(ICallback callback, string hubIdentifier)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            return HttpCallAsync(CALL_CreateConfiguration, param, callback);
        }

        /// <summary>
        /// Same shape as ResetConfiguration, sending CALL_DeleteConfiguration.
        /// </summary>
        public bool DeleteConfiguration(string hubIdentifier, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            return HttpCall(CALL_DeleteConfiguration, param, ref response);
        }

        /// <summary>
        /// Sends no parameters, so the URI is the bare command URI. Success or failure is known
        /// only to the callback.
        /// </summary>
        public bool RestoreConfiguration(DelegatingCallback delCallback)
        {
            return HttpCallAsync(CALL_RestoreConfiguration, null, delCallback);
        }

        /// <summary>
        /// The configuration text is wrapped as {"config": "..."} in the body, the same wrapper
        /// InitConfiguration uses.
        /// </summary>
        public bool WriteConfiguration(string hubIdentifier, string configuration, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            var cId = new { config = configuration };
            return HttpCallPost(CALL_WriteConfiguration, param, cId, ref response);
        }

        /// <summary>
        /// Async POST. Both tokens are in the query, so they are masked in the log. The
        /// configuration goes in the body under "config". A "0|" reply is not retried here; the
        /// callback receives it.
        /// </summary>
        public bool WriteCloudConfiguration(DelegatingCallback delCallback, string token_id, string token_refresh, string hubIdentifier, string configuration)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("token_id", token_id);
            param.Add("token_refresh", token_refresh);
            var cId = new { config = configuration };
            return HttpCallPostAsync(CALL_WriteCloudConfiguration, param, cId, delCallback);
        }
       
        /// <summary>
        /// Sends the hub identifier and returns the controller's reply as received.
        /// </summary>
        public bool EnableAuxEvents(string hubIdentifier, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            return HttpCall(CALL_EnableAuxEvents, param, ref response);
        }


        /// <summary>
        /// Blocking read of the local configuration. The default timeout applies.
        /// </summary>
        public bool ReadLocalConfiguration(string hubIdentifier, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            return HttpCall(CALL_ReadLocalConfiguration, param, ref response);
        }

        /// <summary>
        /// Callback form with the same single parameter. The callback comes first in the argument
        /// list.
        /// </summary>
        public bool ReadLocalConfiguration(ICallback callback, string hubIdentifier)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            return HttpCallAsync(CALL_ReadLocalConfiguration, param, callback);
        }

        #region Binds management

        /// <summary>
        /// Both flags default to true and are sent as "True" or "False". Passing asSource false
        /// asks about givenChannelId on the other side of a bind.
        /// </summary>
        public bool GetBindableTargets(string hubIdentifier, string givenChannelId, ref string response,
            bool considerPreExistentBinds = true, bool asSource = true)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("givenChannelId", givenChannelId);
            param.Add("considerPreExistentBinds", considerPreExistentBinds.ToString());
            param.Add("asSource", asSource.ToString());


            return HttpCall(CALL_GetBindableTargets, param, ref response);
        }

        /// <summary>
        /// The source goes in the query. targetChannelIds is a single string placed in the body as
        /// a JSON string value.
        /// </summary>
        public bool GetBindableCommands(string hubIdentifier, string sourceChannelId, string targetChannelIds, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("sourceChannelId", sourceChannelId); 
            var targetIdsobj = new { targetChannelIds = targetChannelIds };
            return HttpCallPost(CALL_GetBindableCommands, param, targetIdsobj, ref response);
        }

        /// <summary>
        /// The source is sent under the key "channelId", not "sourceId". The targets go in the body
        /// under "targetChannelIds". The result reaches delCallback, and true only means
        /// dispatched.
        /// </summary>
        public bool AddBind(string hubIdentifier, string sourceId, string targetIds, string commandId, DelegatingCallback delCallback)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("channelId", sourceId);
            param.Add("commandId", commandId);
            var targetIdsobj = new { targetChannelIds = targetIds };
            return HttpCallPostAsync(CALL_AddBind, param, targetIdsobj, delCallback);
        }


        /// <summary>
        /// Removes one bind. All four identifiers are query parameters, and the source is again
        /// sent as "channelId".
        /// </summary>
        public bool RemoveBind(string hubIdentifier, string sourceId, string targetId, string commandId, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("channelId", sourceId);
            param.Add("targetId", targetId);
            param.Add("commandId", commandId);

            return HttpCall(CALL_RemoveBind, param, ref response);
        }
        /// <summary>
        /// The method name is singular but it sends CALL_RemoveAllBinds. sourceList goes in the
        /// body under "sources".
        /// </summary>
        public bool RemoveAllBind(string hubIdentifier, string sourceList, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            var objToSend = new { sources = sourceList };
            return HttpCallPost(CALL_RemoveAllBinds, param, objToSend, ref response);
        }

        /// <summary>
        /// Returns every bind of the hub as the unparsed reply.
        /// </summary>
        public bool GetAllBinds(string hubIdentifier, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            return HttpCall(CALL_GetAllBinds, param, ref response);
        }

        /// <summary>
        /// asSource is sent as "True" or "False". It defaults to "True", which selects the
        /// channel's binds as source.
        /// </summary>
        public bool GetChannelBindings(string hubIdentifier, string givenChannelId, ref string response, bool asSource = true)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("givenChannelId", givenChannelId);
            param.Add("asSource", asSource.ToString());

            return HttpCall(CALL_GetChannelBindings, param, ref response);
        }

        #endregion

        #region Gateway

        /// <summary>
        /// Reads the warm-up log for the hub. The text is returned unparsed.
        /// </summary>
        public bool LogWarmup(string hubIdentifier, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            return HttpCall(CALL_LogWarmup, param, ref response);
        }
        /// <summary>
        /// Opem permit on the controllerà
        /// </summary>
        /// <param name="hubIdentifier"></param>
        /// <param name="timeOn">Time in seconds between 5 and 300</param>
        /// <param name="localOnly">Restrice rule only for errouter/gatweay router</param>
        /// <param name="response"></param>
        /// <returns></returns>
        public bool OpenPermit(string hubIdentifier, int timeOn, bool localOnly, ref string response)
        {
            // timeOn is sent as given. A value outside the range in the doc comment reaches the
            // controller unchanged, and the controller decides how to handle it.
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("timeOn", timeOn.ToString());
            param.Add("localOnly", localOnly.ToString());
            return HttpCall(CALL_OpenPermit, param, ref response);
        }

        /// <summary>
        /// Blocking GET with only the hub identifier. The announced devices come back as reply
        /// text.
        /// </summary>
        public bool FetchAnnouncedDevices(string hubIdentifier, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);

            return HttpCall(CALL_FetchAnnouncedDevices, param, ref response);
        }

        /// <summary>
        /// Sends only the hub. The outcome is reported by the prefix and the reply text.
        /// </summary>
        public bool CleanAnnouncedDevice(string hubIdentifier, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);

            return HttpCall(CALL_CleanAnnouncedDevice, param, ref response);
        }
        /// <summary>
        /// Instruct hub to release or ban one or more devices from the join queue
        /// </summary>
        /// <param name="hubIdentifier">The unique identifier of the hub to operate on</param>
        /// <param name="ieeeList">Comma-separated list of device IEEE addresses to release or reject</param>
        /// <param name="response">Outputs the server call response</param>
        /// <returns>True if the release request succeeded; otherwise, <c>false</c></returns>
        public bool ReleaseAnnouncedDevice(string hubIdentifier, string ieeeList, ref string response)
        {
            Dictionary<string,string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            // The IEEE list goes in the body under "ieeeList". Only the hub is in the query.
            var ieeeListObj = new { ieeeList = ieeeList };
            return HttpCallPost(CALL_ReleaseAnnouncedDevice, param, ieeeListObj, ref response);
        }

        /// <summary>
        /// Returns the permit log as unparsed reply text.
        /// </summary>
        public bool LogPermit(string hubIdentifier, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            return HttpCall(CALL_LogPermit, param, ref response);
        }

        /// <summary>
        /// A hub-scoped GET, like OpenPermit but without the time parameters.
        /// </summary>
        public bool ClosePermit(string hubIdentifier, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            return HttpCall(CALL_ClosePermit, param, ref response);
        }

        /// <summary>
        /// Reads the list kept by the controller. FetchAnnouncedDevices and CleanAnnouncedDevice
        /// are the related calls.
        /// </summary>
        public bool GetAnnouncedDevices(string hubIdentifier, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);

            return HttpCall(CALL_GetAnnouncedDevices, param, ref response);
        }

        public bool AddDevices(string hubIdentifier, string ieeeList, ref string response,int timeoutMultiplier = 1)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            var ieeeListobject = new { ieeeList = ieeeList };

            // The wait grows with timeoutMultiplier: 30 * 1000 + 5000 * m. For m = 1 it is 35000,
            // for m = 4 it is 50000, against the 10000 the login uses. A zero or negative
            // multiplier shortens it, e.g. m = 0 gives 30000.
            int timeOut = 30 * 1000 + 5000 * timeoutMultiplier;


            return HttpCallPost(CALL_AddDevices, param, ieeeListobject, ref response, timeOut);
        }

        /// <summary>
        /// Callback form. No timeout is computed, because the async POST takes none.
        /// </summary>
        public bool AddDevices(string hubIdentifier, string ieeeList, DelegatingCallback delCallback)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            var ieeeListobject = new { ieeeList = ieeeList };
            return HttpCallPostAsync(CALL_AddDevices, param, ieeeListobject, delCallback);
        }

        /// <summary>
        /// The reply text is discarded and only the success flag is returned. retryAll and readOnly
        /// are sent as "True" or "False" and both default to "False".
        /// </summary>
        public bool WarmupDevice(string hubIdentifier, string ieee, bool retryAll=false, bool readOnly=false)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("ieee", ieee);
            param.Add("retryAll", retryAll.ToString());
            param.Add("readOnly", readOnly.ToString());
            return HttpCall(CALL_WarmupDevice, param);
        }

        /// <summary>
        /// Async GET. The reset outcome for the device reaches delCallback.
        /// </summary>
        public bool ResetDevice(string hubIdentifier, string ieee, DelegatingCallback delCallback)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("ieee", ieee);

            return HttpCallAsync(CALL_ResetDevice, param, delCallback);
        }

        /// <summary>
        /// The result of HttpCallAsync is dropped. When the probe fails nothing is sent,
        /// delCallback is not called by this method, and the caller is not told.
        /// </summary>
        public void ResetAllDevices(string hubIdentifier, DelegatingCallback delCallback)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);

            HttpCallAsync(CALL_ResetAllDevices, param, delCallback);
        }

        /// <summary>
        /// Blocking form. The IEEE list is in the body under "ieeeList".
        /// </summary>
        public bool ResetDeviceList(string hubIdentifier, string ieeeList, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            var ieeeListObj = new { ieeeList = ieeeList };

            return HttpCallPost(CALL_ResetDeviceList, param, ieeeListObj, ref response);
        }

        /// <summary>
        /// Callback form with the same body. true only means dispatched.
        /// </summary>
        public bool ResetDeviceList(string hubIdentifier, string ieeeList, DelegatingCallback delCallback)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            var ieeeListObj = new { ieeeList = ieeeList };

            return HttpCallPostAsync(CALL_ResetDeviceList, param, ieeeListObj, delCallback);
        }

        /// <summary>
        /// force is sent under the key "forceDelete" as "True" or "False". It defaults to "True".
        /// </summary>
        public bool RemoveDevice(string hubIdentifier, string ieee, ref string response, bool force = true)
        {

            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("ieee", ieee);
            param.Add("forceDelete", force.ToString());


            return HttpCall(CALL_RemoveDevice, param, ref response);
        }

        /// <summary>
        /// Callback form with the callback first. As with ResetAllDevices, the dispatch result is
        /// not returned.
        /// </summary>
        public void RemoveDevice(ICallback delCallback, string hubIdentifier, string ieee, bool force = true)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("ieee", ieee);
            param.Add("forceDelete", force.ToString());

           HttpCallAsync(CALL_RemoveDevice, param, delCallback);
        }

        /// <summary>
        /// The name goes in the JSON body. Hub and channelId are in the query.
        /// </summary>
        public bool RenameDevice(string hubIdentifier, string channelId, string name,
            ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("channelId", channelId);
            var objName = new { name = name };


            return HttpCallPost(CALL_RenameDevice, param, objName, ref response);
        }

        /// <summary>
        /// Async counterpart with the same parameters. The reply arrives at delCallback.
        /// </summary>
        public bool RenameDevice(string hubIdentifier, string channelId, string name, 
            DelegatingCallback delCallback)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("channelId", channelId);
            var objName = new { name = name };

            return HttpCallPostAsync(CALL_RenameDevice, param, objName, delCallback);
        }

        #endregion

        #region Device reading

        /// <summary>
        /// The thermoregulator is selected by ieee, and its configuration comes back unparsed.
        /// </summary>
        public bool GetThermoConfiguration(string hubIdentifier, string ieee, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier); 
            param.Add("ieee", ieee);
            return HttpCall(CALL_GetThermoConfiguration, param, ref response);
        }

        /// <summary>
        /// The settings go in the body under "standardPlateSettings", the same key the smart-plate
        /// writes use, not a thermo-specific one.
        /// </summary>
        public bool WriteThermoConfiguration(string hubIdentifier, string ieee, string plateSettings, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("ieee", ieee);
            var pSettigns = new { standardPlateSettings = plateSettings };
            return HttpCallPost(CALL_WriteThermoConfiguration, param, pSettigns, ref response);
        }

        /// <summary>
        /// Meter reads use ieee, like the thermo read.
        /// </summary>
        public bool GetMeterConfiguration(string hubIdentifier, string ieee, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("ieee", ieee);
            return HttpCall(CALL_GetMeterConfiguration, param, ref response);
        }

        /// <summary>
        /// The meter settings go in the body under "meteredSensorSettings".
        /// </summary>
        public bool WriteMeterConfiguration(string hubIdentifier, string ieee, string meterSettings, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("ieee", ieee);
            var paramMeterSet = new { meteredSensorSettings = meterSettings };
            return HttpCallPost(CALL_WriteMeterConfiguration, param, paramMeterSet, ref response);
        }

        /// <summary>
        /// Selected by sensorChannelId instead of ieee.
        /// </summary>
        public bool GetSensorConfiguration(string hubIdentifier, string sensorChannelId, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("sensorChannelId", sensorChannelId);
            return HttpCall(CALL_GetSensorConfiguration, param, ref response);
        }

        /// <summary>
        /// Same parameters as GetSensorConfiguration. It returns the candidate targets as unparsed
        /// text.
        /// </summary>
        public bool GetSensorCandidateTarget(string hubIdentifier, string sensorChannelId, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("sensorChannelId", sensorChannelId);
            return HttpCall(CALL_GetSensorCandidateTarget, param, ref response);
        }

        /// <summary>
        /// Only the hub is in the query. The sensor settings go in the body under "sensorSettings".
        /// </summary>
        public bool WriteSensorConfiguration(string hubIdentifier, string sensorSettings, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            var sensorSetObj = new { sensorSettings = sensorSettings };

            return HttpCallPost(CALL_WriteSensorConfiguration, param, sensorSetObj, ref response);
        }


        /// <summary>
        /// Returns the channels with the on/off role for the hub, unparsed.
        /// </summary>
        public bool GetOnOffChannels(string hubIdentifier, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            return HttpCall(CALL_GetOnOffChannels, param, ref response);
        }


        #endregion

        /// <summary>
        /// Returns the paired drivers. The hub is the only parameter.
        /// </summary>
        public bool GetConfiguredDrivers(string hubIdentifier, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            return HttpCall(CALL_GetConfiguredDrivers, param, ref response);
        }

        /// <summary>
        /// Same shape as GetConfiguredDrivers, sending CALL_GetUnconfiguredDrivers.
        /// </summary>
        public bool GetUnconfiguredDrivers(string hubIdentifier, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            
            return HttpCall(CALL_GetUnconfiguredDrivers, param, ref response);
        }

        /// <summary>
        /// A GET keyed by driverChannelId. The new plate settings come back in response.
        /// </summary>
        public bool CreateSmartPlate(string hubIdentifier, string driverChannelId, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("driverChannelId" , driverChannelId);
            
            return HttpCall(CALL_CreateSmartPlate, param, ref response);
        }

		/// <summary>
		/// Reads the plate settings for the given driver channel. This is the usual source of the
		/// plateSettings text that the editing calls below take and return.
		/// </summary>
		public bool ReadSmartPlate(string hubIdentifier, string driverChannelId, ref string response)
		{
			Dictionary<string, string> param = new Dictionary<string, string>();
			param.Add("hubIdentifier", hubIdentifier);
			param.Add("driverChannelId", driverChannelId);
			
			return HttpCall(CALL_ReadSmartPlate, param, ref response);
		}

		/// <summary>
		/// The settings go in the body under "standardPlateSettings".
		/// </summary>
		public bool WriteSmartPlate(string hubIdentifier, string plateSettings , ref string response)
		{
			Dictionary<string, string> param = new Dictionary<string, string>();
			param.Add("hubIdentifier", hubIdentifier);
            var pSettigns = new { standardPlateSettings = plateSettings };
            return HttpCallPost(CALL_WriteSmartPlate, param, pSettigns,  ref response);
		}

        /// <summary>
        /// Only the success flag is returned, and the reply text is discarded.
        /// </summary>
        public bool ResetSmartPlate(string hubIdentifier, string channelId)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("channelId", channelId);
            
            return HttpCall(CALL_ResetSmartPlate, param);
        }

        /// <summary>
        /// Returns the alarm state for the hub's smart plates, unparsed.
        /// </summary>
        public bool GetSmartPlateAlarmStatus(string hubIdentifier, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            
            return HttpCall(CALL_GetSmartplateAlarmsStatus, param, ref response);
        }

        /// <summary>
        /// alarmType and enableValue are sent as given in the query. The drivers list goes in the
        /// body under the key "enabledDriver".
        /// </summary>
        public bool SetSmartPlateAlarmStatus(string hubIdentifier, string alarmType, 
            string enableValue, string enabledDrivers ,ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("alarmType", alarmType);
            param.Add("enableValue", enableValue);
            var enabledDriv = new { enabledDriver = enabledDrivers };
            return HttpCallPost(CALL_SetSmartplateAlarmsStatus, param, enabledDriv, ref response);
        }
        
        
        
        /// <summary>
        /// Returns the sibling candidates for the hub as reply text.
        /// </summary>
        public bool GetSiblingsCandidate(string hubIdentifier, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            return HttpCall(CALL_GetSiblingsCandidate, param, ref response);
        }

        /// <summary>
        /// The plate-editing calls from here on send no hub identifier. The current settings go in
        /// the body, and the reply replaces them in plateSettings. On failure plateSettings holds
        /// error text or an empty string instead of the settings sent, so callers should keep a
        /// copy.
        /// </summary>
        public bool RemovePlateSibling(int index, ref string plateSettings)
        {
            
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("index", index.ToString());
			
			var pSettigns = new { standardPlateSettings = plateSettings };
			return HttpCallPost(CALL_RemovePlateSibling, param, pSettigns, ref plateSettings);
        }

        public bool AddPlateSibling(string channleId, int index, SmartPlateDeviceShape shape, 
            SmartPlateStandardIconEnum? icon, ref string plateSettings)
        {
            
            Dictionary<string, string> param = new Dictionary<string, string>();
            // The key is sent as "channleId", exactly as written.
            param.Add("channleId", channleId);
            param.Add("index", index.ToString());
            // shape and icon are sent as their integer enum values. icon must have a value:
            // casting a null nullable enum to int throws InvalidOperationException before any
            // request is built.
            param.Add("shape", ((int)shape).ToString());
            param.Add("icon", ((int)icon).ToString());
            
            var pSettigns = new { standardPlateSettings = plateSettings };
            return HttpCallPost(CALL_AddPlateSibling, param, pSettigns, ref plateSettings);
        }

        /// <summary>
        /// Same pattern as AddPlateSibling without a channel. index, shape and icon identify the
        /// slot, and plateSettings is both input and output.
        /// </summary>
        public bool AddTraditionalDevice(int index, SmartPlateDeviceShape shape, 
            SmartPlateStandardIconEnum? icon, ref string plateSettings)
        {
            
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("index", index.ToString());
            param.Add("shape", ((int)shape).ToString());
            param.Add("icon", ((int)icon).ToString());
           
            var pSettings = new { standardPlateSettings = plateSettings };
            return HttpCallPost(CALL_AddTraditionalDevice, param,pSettings, ref plateSettings);
        }

        /// <summary>
        /// role receives the reply text. On failure it receives the error text or an empty string,
        /// as with every ref reply here.
        /// </summary>
        public bool GetChannelRole(string hubIdentifier, string channelId,  ref string role)
        {
            
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("channelId", channelId);
            return HttpCall(CALL_GetChannelRole, param, ref role);
        }

        /// <summary>
        /// Same parameters as GetChannelRole. The shape comes back as text, not as a
        /// SmartPlateDeviceShape value.
        /// </summary>
        public bool GetChannelShape(string hubIdentifier, string channelId, ref string shape)
        {
            
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("channelId", channelId);
            return HttpCall(CALL_GetChannelShape, param, ref shape);
        }

        /// <summary>
        /// Returns the channel's icon as reply text.
        /// </summary>
        public bool GetChannelIcon(string hubIdentifier, string channelId, ref string response)
        {
            
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("channelId", channelId);
            return HttpCall(CALL_GetChannelIcon, param, ref response);
        }

        /// <summary>
        /// plateSettings is only read here. The result goes to the separate channels argument, so
        /// the caller's settings are not changed.
        /// </summary>
        public bool GetShiftCompatibleChannels(int index, ShiftFunction shift, 
            string plateSettings,  ref string channels)
        {
            
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("index", index.ToString());
            param.Add("shift", ((int)shift).ToString());
            var ps = new { standardPlateSettings = plateSettings };
            return HttpCallPost(CALL_GetShiftCompatibleChannels, param, ps,  ref channels);
        }

        /// <summary>
        /// Like GetShiftCompatibleChannels, the settings are sent but not overwritten. The commands
        /// come back in commands.
        /// </summary>
        public bool GetShiftCompatibleTargetCommands(int index, ShiftFunction shift , 
            string plateSettings,  ref string commands)
        {
            
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("index", index.ToString());
            param.Add("shift", ((int)shift).ToString());
            var ps = new { standardPlateSettings = plateSettings };

            return HttpCallPost(CALL_GetShiftCompatibleTargetCommands, param, ps,  ref commands);
        }

        public bool AddShiftTarget(int index, string targetChannelId, ShiftFunction shift, 
            SmartPlateStandardIconEnum? icon,
            ref string plateSettings,string command = null)
        {
            
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("index", index.ToString());
            param.Add("shift", ((int)shift).ToString());
            param.Add("icon", ((int)icon).ToString());
            param.Add("target", targetChannelId);
            // command defaults to null and is then sent as "command=". icon must have a value, for
            // the cast above.
            param.Add("command",command);

            var pSettigns = new { standardPlateSettings = plateSettings };
            return HttpCallPost(CALL_AddShiftTarget, param, pSettigns, ref plateSettings);
        }
        public bool AddShiftTargets(int index, string targetChannelIds, ShiftFunction shift,
            SmartPlateStandardIconEnum? icon, ref string plateSettings, string command = null)
        {

            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("index", index.ToString());
            param.Add("shift", ((int)shift).ToString());
            param.Add("icon", ((int)icon).ToString());
            param.Add("command", command);

            // The body has two string fields, "standardPlateSettings" and "targetChannelIds".
            // There is no target query parameter, unlike AddShiftTarget.
            var pSettingsObj = new { standardPlateSettings = plateSettings, targetChannelIds = targetChannelIds };
            return HttpCallPost(CALL_AddShiftTargets, param, pSettingsObj, ref plateSettings);
        }

        /// <summary>
        /// Changes the icon at index. The updated settings replace plateSettings on success.
        /// </summary>
        public bool SetMainIcon(int index,SmartPlateStandardIconEnum? icon,  ref string plateSettings)
        {
            
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("index", index.ToString());
            param.Add("icon", ((int)icon).ToString());
           
           var pSettigns = new { standardPlateSettings = plateSettings };
           return HttpCallPost(CALL_SetMainIcon, param, pSettigns, ref plateSettings);
        }

        /// <summary>
        /// Same form as SetMainIcon, sending CALL_SetTraditionalDeviceIcon.
        /// </summary>
        public bool SetTraditionalDeviceIcon(int index,SmartPlateStandardIconEnum? icon,  
            ref string plateSettings)
        {
            
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("index", index.ToString());
            param.Add("icon", ((int)icon).ToString());
           
            var pSettigns = new { standardPlateSettings = plateSettings };
            return HttpCallPost(CALL_SetTraditionalDeviceIcon, param, pSettigns, ref plateSettings);
        }

        /// <summary>
        /// Same form again, for the shift icon.
        /// </summary>
        public bool SetShiftIcon(int index,SmartPlateStandardIconEnum? icon,  ref string plateSettings)
        {
            
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("index", index.ToString());
            param.Add("icon", ((int)icon).ToString());
            
            var pSettigns = new { standardPlateSettings = plateSettings };
            return HttpCallPost(CALL_SetShiftIcon, param, pSettigns,  ref plateSettings);
        }
        
        /// <summary>
        /// A null command is sent as "command=". shift is sent as its integer value.
        /// </summary>
        public bool UpdateShiftCommand(int index, string command, ShiftFunction shift,
            ref string plateSettings)
        {
            
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("index", index.ToString());
            param.Add("command", command);
            param.Add("shift", ((int)shift).ToString());
            var pSettigns = new { standardPlateSettings = plateSettings };
            return HttpCallPost(CALL_UpdateShiftCommand, param, pSettigns, ref plateSettings);
        }
        
        /// <summary>
        /// Removes one target from the shift at index. target goes in the query as "target".
        /// </summary>
        public bool RemoveShiftTarget(int index, string target, ShiftFunction shift, 
            ref string plateSettings)
        {
        
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("index", index.ToString());
            param.Add("shift", ((int)shift).ToString());
            param.Add("target", target);
            var pSettigns = new { standardPlateSettings = plateSettings };
            return HttpCallPost(CALL_RemoveShiftTarget, param, pSettigns, ref plateSettings);
        }
        
        /// <summary>
        /// Drops the whole shift configuration at index for the given shift function.
        /// </summary>
        public bool RemoveShiftConfiguration(int index, ShiftFunction  shift, ref string plateSettings)
        {
            
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("index", index.ToString());
            param.Add("shift", ((int)shift).ToString());
            var pSettigns = new { standardPlateSettings = plateSettings };
            return HttpCallPost(CALL_RemoveShiftConfiguration, param, pSettigns, ref plateSettings);
        }

        public bool GetAvailableDisplaySettings(string hubIdentifier, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            // hubIdentifier.ToString() requires a non-null hub: a null throws
            // NullReferenceException here, while the other methods would send an empty value.
            param.Add("hubIdentifier", hubIdentifier.ToString());

            return HttpCall(CALL_GetAvailableDisplaySettings, param, ref response);


        }

        public bool GetAvailableTemperatureSensorChannels(string hubIdentifier, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            // The same non-null requirement applies to hubIdentifier, because of the ToString
            // call.
            param.Add("hubIdentifier", hubIdentifier.ToString());

            return HttpCall(CALL_GetAvailableTemperatureSensorChannels, param, ref response);


        }

        public bool SetStandbyDisplay(DisplayInformationWhenStandby displayInfo, string channelId, ref string plateSettings)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            // displayInfo is sent as its integer value. channelId must not be null, because
            // ToString is called on it. No hub is sent, and plateSettings is replaced by the
            // reply.
            param.Add("displayInfo", ((int)displayInfo).ToString());
            param.Add("channelId", channelId.ToString());

            var pSettigns = new { standardPlateSettings = plateSettings };
            return HttpCallPost(CALL_SetStandbyDisplay, param, pSettigns, ref plateSettings);
        }

        #region devices Localization 
        /// <summary>
        /// The reply listing the localized devices is written into localizedDevices.
        /// </summary>
        public bool LogLocalizeDevice(string hubIdentifier, ref string localizedDevices)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
         
            return HttpCall(CALL_LogLocalizeDevice, param, ref localizedDevices);
        }

        /// <summary>
        /// localizeTimeSecs is sent as given, in decimal, with no range check here.
        /// </summary>
        public bool EnableLocalizeDevice(string hubIdentifier, int localizeTimeSecs, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("localizeTimeSecs", localizeTimeSecs.ToString());

            return HttpCall(CALL_EnableLocalizeDevice, param, ref response);
        }
        #endregion

        #region smart Plate Localization
        /// <summary>
        /// Smart-plate counterpart of LogLocalizeDevice. The reply goes to localizedSmartPlates.
        /// </summary>
        public bool LogLocalizeSmartPlate(string hubIdentifier, ref string localizedSmartPlates)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);

            return HttpCall(CALL_LogLocalizeSmartPlate, param, ref localizedSmartPlates);
        }

        /// <summary>
        /// Same form as EnableLocalizeDevice, sending CALL_EnableLocalizeSmartPlate.
        /// </summary>
        public bool EnableLocalizeSmartPlate(string hubIdentifier, int localizeTimeSecs, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("localizeTimeSecs", localizeTimeSecs.ToString());

            return HttpCall(CALL_EnableLocalizeSmartPlate, param, ref response);
        }
        #endregion

        #region Batteryless

        /// <summary>
        /// Lists the hub's batteryless devices as unparsed reply text.
        /// </summary>
        public bool GetBatterylessList(string hubIdentifier, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            return HttpCall(CALL_GetBatterylessList, param, ref response);
        }

        /// <summary>
        /// The device is selected by gpdDevice in the query.
        /// </summary>
        public bool GetBatterylessSetting(string hubIdentifier, string gpdDevice, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("gpdDevice", gpdDevice);
            
            return HttpCall(CALL_GetBatterylessSetting, param, ref response);
        }

        /// <summary>
        /// Takes only the hub and returns the channels available to batteryless devices.
        /// </summary>
        public bool GetBatterylessChannels(string hubIdentifier, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            
            return HttpCall(CALL_GetBatterylessChannels, param, ref response);
        }

        /// <summary>
        /// The channel is selected by channelId, and the commands come back unparsed.
        /// </summary>
        public bool GetBatterylessCommands(string hubIdentifier, string channelId, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("channelId", channelId);
            
            return HttpCall(CALL_GetBatterylessCommands, param, ref response);
        }

        public bool SaveBatteryless(string hubIdentifier, string gpSetting, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            // The setting text goes in the body under "gpSetting". The same call covers new and
            // modified entries.
            var gpSett = new { gpSetting = gpSetting };
            
            return HttpCallPost(CALL_SaveBatteryless, param, gpSett,  ref response);
        }

        /// <summary>
        /// A GET with hub and gpdDevice. It returns the reply text and the success flag.
        /// </summary>
        public bool DeleteBatteryless(string hubIdentifier, string gpdDevice, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("gpdDevice", gpdDevice);

            return HttpCall(CALL_DeleteBatteryless, param, ref response);
        }
        #endregion

        public bool ReplaceDevice(string hubIdentifier, string oldIeee, string newIeee, ref string response)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("hubIdentifier", hubIdentifier);
            param.Add("oldIeee", oldIeee);
            param.Add("newIeee", newIeee);
            return HttpCall(CALL_ReplaceDevice, param, ref response);
        }


        #region NET_ERROR
        /// <summary>
        /// These codes are stored in last_error by ControllerMakeLogin: NET_LOGIN_ERROR for a "0|"
        /// login reply, NET_NO_RESPONSE for a null one.
        /// </summary>
        public const int NET_LOGIN_ERROR = 1;
        public const int NET_NO_RESPONSE = 2;

        /// <summary>
        /// Only ControllerMakeLogin writes this, and only on failure, so it keeps the last login
        /// failure code and is not cleared by a later successful call.
        /// </summary>
        public int last_error;
        #endregion

    }
}
