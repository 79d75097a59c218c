/*
 * Holds the configuration of an access-control system: reader prototypes, readers, areas, wallet
 * services, remote domains and roles, each kept in a dictionary keyed by the child's own index,
 * plus the code-entry settings. init loads all of it from the object's XML node, and the property
 * setters write every later change straight back into that node. generateCommandDescs registers
 * one code-check command per reader and one stop command per wallet service, and
 * removeCommandDescs withdraws them by the same keys. At build time generateCommunicationObj first
 * turns configured KNX groups into communication objects, then generateCommunicationObjPost
 * resolves command targets and writes the server-side XML sections. ContainsOldCommand and
 * MigrateOldCommands find and rewrite legacy output commands through one shared key format.
 */
using commComponents;
using commComponents.CustomAttributes;
using commComponents.GlobalizedPropertyGrid;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Resources;
using System.Xml;
using Utils;

namespace sysComponents
{
    /// <summary>
    /// The base SysGenericObj supplies my_node, index, name, is_main_project and the
    /// command-registration helpers used throughout. The six child dictionaries are created empty
    /// by the constructor, so code that iterates them after construction meets a null dictionary
    /// only if a setter was given one.
    /// </summary>
    [UIComponentPriority(3, 1, 1, true, true)]
    public class SysAccessControl : SysGenericObj
    {

        /// <summary>
        /// Number of digits in an access code. init keeps this value when the code_length attribute
        /// is missing and restores 4 when it does not parse; the property limits edits to 4 through
        /// 8.
        /// </summary>
        private int _code_length = 4;
        /// <summary>
        /// Upper digit bound for codes. Default 10, restored when the attribute does not parse; the
        /// property accepts 3 through 10.
        /// </summary>
        private int _code_max_digits = 10;
        /// <summary>
        /// Re-forced to true at the start of every init, so a node without the attribute always
        /// reads as zero-included.
        /// </summary>
        private bool _is_zero_included = true;
        /// <summary>
        /// Confirmation delay in milliseconds, 1500 by default; the property accepts 500 through
        /// 10000.
        /// </summary>
        private int _confirm_time = 1500;
        /// <summary>
        /// When this is false the property editor hides the wrong-code count and interval, but both
        /// values stay in memory and in the XML.
        /// </summary>
        private bool _guard_wrong_codes = false;
        /// <summary>
        /// Wrong codes tolerated before the guard acts; default 5, editable range 1 to 100.
        /// </summary>
        private int _num_of_wrong_codes = 5;
        /// <summary>
        /// Guard interval, default 30, editable range 30 to 120.
        /// </summary>
        private int _wrong_codes_interval = 30;
        /// <summary>
        /// Every child collection is keyed by the child's own index, so loading two children with
        /// the same index keeps only the last one read.
        /// </summary>
        private Dictionary<int, SysAccessControlArea> _areas;
        private Dictionary<int, SysAccessControlCheckerPrototype> _checker_protos;
        private Dictionary<int, SysAccessControlChecker> _checkers;
        private Dictionary<int, SysAccessControlRole> _roles;
        /// <summary>
        /// Each wallet service gets a stopService command and, at build time, an internal
        /// READ_WRITE communication object of its own.
        /// </summary>
        private Dictionary<int, SysAccessControlWalletService> _wlt_services;
        /// <summary>
        /// Controls only the editor visibility of wlt_services; init, generateCommandDescs and
        /// generateCommunicationObj process wallet services whatever this flag holds.
        /// </summary>
        private bool _enable_wallet = false;
        private Dictionary<int, SysAccessControlRemoteDomain> _remotes;
        /// <summary>
        /// Filled in init from the storage_id attribute, or generated and written back into the
        /// node when that attribute is absent or empty, so the same id survives later loads of the
        /// saved XML.
        /// </summary>
        public string _storage_id; // public so it can be serialized by SysCollection_data
        /// <summary>
        /// Both flags are read in init with GetAttributeAsBoolean, defaulting to false, from
        /// attributes spelled enable_carPlate and enable_cardCode; the setters have to keep those
        /// exact spellings for values to round-trip.
        /// </summary>
        private bool _enable_carplate;
        private bool _enable_cardcode;

        /// <summary>
        /// Creates the six empty child dictionaries before init runs, so init can assign into them
        /// by index and an object that is never initialised still reports zero readers to the
        /// licence checks.
        /// </summary>
        public SysAccessControl():base()
        {
            _areas = new Dictionary<int, SysAccessControlArea>();
            _checker_protos = new Dictionary<int, SysAccessControlCheckerPrototype>();
            _checkers = new Dictionary<int, SysAccessControlChecker>();
            _roles = new Dictionary<int, SysAccessControlRole>();
            _wlt_services = new Dictionary<int, SysAccessControlWalletService>();
            _remotes = new Dictionary<int, SysAccessControlRemoteDomain>();
        }

        /// <summary>
        /// Chooses the licence tier from the reader count alone: up to 2 readers need nothing, 3 to
        /// 10 need SYSTEM_ACCESS_CONTROL, 11 to 49 the _E variant and 50 or more the _F variant.
        /// For example 12 readers fail the first two tests, pass the third and require
        /// SYSTEM_ACCESS_CONTROL_E. The thresholds must stay identical to those in
        /// getRequiredLicense.
        /// </summary>
        public override bool IsLicenseValid(LicensesManager license)
        {
            if (this.checkers.Count < 3)
                return true;
            else if (this.checkers.Count < 11)
                return license.HasStoredLicense(LicensesManager.CfgLicenseTypes.SYSTEM_ACCESS_CONTROL);
            else if (this.checkers.Count < 50)
                return license.HasStoredLicense(LicensesManager.CfgLicenseTypes.SYSTEM_ACCESS_CONTROL_E);
            else
                return license.HasStoredLicense(LicensesManager.CfgLicenseTypes.SYSTEM_ACCESS_CONTROL_F);
        }
        /// <summary>
        /// Same thresholds as IsLicenseValid, returning the licence type instead of testing it: 2
        /// readers give NOLIC, 3 give SYSTEM_ACCESS_CONTROL, 49 give SYSTEM_ACCESS_CONTROL_E and
        /// exactly 50 give SYSTEM_ACCESS_CONTROL_F.
        /// </summary>
        public override LicensesManager.CfgLicenseTypes getRequiredLicense()
        {
            if (this.checkers.Count < 3)
                return LicensesManager.CfgLicenseTypes.NOLIC;
            else if (this.checkers.Count < 11)
                return LicensesManager.CfgLicenseTypes.SYSTEM_ACCESS_CONTROL;
            else if (this.checkers.Count < 50)
                return LicensesManager.CfgLicenseTypes.SYSTEM_ACCESS_CONTROL_E;
            else
                return LicensesManager.CfgLicenseTypes.SYSTEM_ACCESS_CONTROL_F;
        }

        /// <summary>
        /// Loads settings and children from the configuration node. Scalar settings are read first,
        /// then children in a fixed order: remote domains, prototypes, readers, areas, wallet
        /// services and roles. Each child gets its parent set before its own init runs. The
        /// dictionaries are not cleared here, so entries read from the node overwrite existing ones
        /// by index while entries with other indexes remain.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);

            // The cast means the node passed in has to be an XmlElement; any other node kind fails
            // here with an InvalidCastException.
            XmlElement my_node = (XmlElement)XmlCfg;

            // A present, non-empty value is used as is; a missing attribute leads to a newly
            // generated id that is also stored in the node, so the saved XML carries it from then
            // on.
            if (my_node.Attributes["storage_id"] != null)
            {
                _storage_id = my_node.Attributes["storage_id"].Value;
            }
            else
            {
                _storage_id = Utils.Utilities.GenerateId();
                my_node.SetAttribute("storage_id", this._storage_id);
            }
            // Covers an attribute that exists but is empty, which the branch above accepted
            // unchanged; it too gets a generated id written back.
            if (_storage_id == "")
            {
                _storage_id = Utils.Utilities.GenerateId();
                my_node.SetAttribute("storage_id", this._storage_id);
            }

            _enable_carplate = my_node.GetAttributeAsBoolean("enable_carPlate", false);
            _enable_cardcode = my_node.GetAttributeAsBoolean("enable_cardCode", false);

            XmlAttribute _att_code_length = my_node.Attributes["code_length"];
            if (_att_code_length != null)
            {
                // Int32.TryParse writes 0 into the field when parsing fails, so the default has to
                // be put back explicitly: a value such as "abc" ends as 4, while a missing
                // attribute leaves the current value untouched. No range check runs at load time.
                if (!Int32.TryParse(_att_code_length.Value, out _code_length))
                    _code_length = 4;
            }

            XmlAttribute _att_code_max_digits = my_node.Attributes["code_max_digits"];
            if (_att_code_max_digits != null)
            {
                // Same pattern as code_length: an unparsable value is reset to 10, and a parsed
                // value outside the property's 3 to 10 range is kept as read.
                if (!Int32.TryParse(_att_code_max_digits.Value, out _code_max_digits))
                    _code_max_digits = 10;
            }

            // Reset before the attribute lookup, so a missing attribute yields true regardless of
            // any value left from an earlier init.
            _is_zero_included = true;
            XmlAttribute _att_is_zero_included = my_node.Attributes["is_zero_included"];
            if (_att_is_zero_included != null)
            {
                _is_zero_included = false; // forse non serve
                // Only "1" or any casing of "true" sets the flag (true.ToString() gives "True",
                // lowered to "true", and the input is lowered too); "0", "yes" or any other text
                // leaves it false.
                switch (_att_is_zero_included.Value)
                {
                    case "1":
                        _is_zero_included = true;
                        break;
                    case string s when s.ToLower() == true.ToString().ToLower():
                        _is_zero_included = true;
                        break;
                }
            }

            XmlAttribute _att_confirm_time = my_node.Attributes["confirm_time"];
            if (_att_confirm_time != null)
            {
                // An unparsable confirm_time falls back to 1500 milliseconds; a missing one keeps
                // the current value.
                if (!Int32.TryParse(_att_confirm_time.Value, out _confirm_time))
                    _confirm_time = 1500;
            }

            // Unlike is_zero_included, this flag is not reset first, so a missing attribute keeps
            // whatever the field already holds, false on a fresh object.
            XmlAttribute _att_guard_wrong_codes = my_node.Attributes["guard_wrong_codes"];
            if (_att_guard_wrong_codes != null)
            {
                // "1" means true; any other text goes through Boolean.TryParse, which accepts
                // "true" or "false" in any casing and sets false for anything else, for example
                // "0" or "on".
                switch (_att_guard_wrong_codes.Value)
                {
                    case "1":
                        _guard_wrong_codes = true;
                        break;
                    default:
                        Boolean.TryParse(_att_guard_wrong_codes.Value, out _guard_wrong_codes);
                        break;
                }
            }

            XmlAttribute _att_wrong_codes_interval = my_node.Attributes["wrong_codes_interval"];
            if (_att_wrong_codes_interval != null)
            {
                if (!Int32.TryParse(_att_wrong_codes_interval.Value, out _wrong_codes_interval))
                    _wrong_codes_interval = 0;
            }

            XmlAttribute _att_wrong_codes_interval_ms = my_node.Attributes["num_of_wrong_codes"];
            if (_att_wrong_codes_interval_ms != null)
            {
                // The count of tolerated wrong codes comes from the num_of_wrong_codes attribute
                // and falls back to 5 when that does not parse.
                if (!Int32.TryParse(_att_wrong_codes_interval_ms.Value, out _num_of_wrong_codes))
                    _num_of_wrong_codes = 5;
            }

            XmlAttribute _att_enable_wallet = my_node.Attributes["enable_wallet"];
            // Reset to false first, then the same "1" or case-insensitive "true" test as
            // is_zero_included turns it on; a missing attribute therefore means false.
            _enable_wallet = false;
            if (_att_enable_wallet != null)
            {
                switch (_att_enable_wallet.Value)
                {
                    case "1":
                        _enable_wallet = true;
                        break;
                    case string s when s.ToLower() == true.ToString().ToLower():
                        _enable_wallet = true;
                        break;
                }
            }

            // XmlCfg["RemoteDoms"] returns the first child element of that name or null. Inside it
            // only children named RemoteDom are read; other nodes, comments or whitespace for
            // instance, are skipped by the name test.
            XmlNode remoteDomsNode = XmlCfg["RemoteDoms"];
            if (remoteDomsNode != null)
            {
                foreach (XmlNode node in remoteDomsNode.ChildNodes)
                {
                    if (node.Name == "RemoteDom")
                    {
                        // The parent link is set before init so the child's own loading can
                        // already reach this object.
                        SysAccessControlRemoteDomain remDom = new SysAccessControlRemoteDomain();
                        remDom.parent = this;
                        remDom.init(node);
                        // Assigning through the indexer replaces an earlier entry with the same
                        // index instead of throwing as Add would.
                        _remotes[remDom.index] = remDom;
                    }
                }
            }

            // Prototypes are read before readers, so the prototype dictionary is complete by the
            // time any reader is initialised.
            XmlNode prototypesNode = XmlCfg["CheckerProtos"];
            if (prototypesNode != null)
            {
                foreach (XmlNode node in prototypesNode.ChildNodes)
                {
                    if (node.Name == "CheckerProto")
                    {
                        SysAccessControlCheckerPrototype cProto = new SysAccessControlCheckerPrototype();
                        cProto.parent = this;
                        cProto.init(node);
                        _checker_protos[cProto.index] = cProto;
                    }
                }
            }

            XmlNode checkersNode = XmlCfg["Checkers"];
            if (checkersNode != null)
            {
                foreach (XmlNode node in checkersNode.ChildNodes)
                {
                    if (node.Name == "Checker")
                    {
                        SysAccessControlChecker checker = new SysAccessControlChecker();
                        checker.parent = this;
                        checker.init(node);
                        // Only outside the main project does a reader also read its main
                        // communication object back from its own node; wallet services below
                        // follow the same rule.
                        if (!is_main_project)
                            checker.readMainCommObjFromXml(node);
                        _checkers[checker.index] = checker;
                    }
                }
            }

            XmlNode areasNode = XmlCfg["Areas"];
            if (areasNode != null)
            {
                foreach (XmlNode node in areasNode.ChildNodes)
                {
                    if (node.Name == "Area")
                    {
                        SysAccessControlArea area = new SysAccessControlArea();
                        area.parent = this;
                        area.init(node);
                        _areas[area.index] = area;
                    }
                }
            }

            // Wallet services are loaded whether or not enable_wallet is set; the flag only
            // affects what the editor shows.
            XmlNode wltServicesNode = XmlCfg["WltServices"];
            if (wltServicesNode != null)
            {
                foreach (XmlNode node in wltServicesNode.ChildNodes)
                {
                    if (node.Name == "WltService")
                    {
                        SysAccessControlWalletService wltService = new SysAccessControlWalletService();
                        wltService.parent = this;
                        wltService.init(node);
                        if (!is_main_project)
                            wltService.readMainCommObjFromXml(node);
                        _wlt_services[wltService.index] = wltService;
                    }
                }
            }

            // Roles are loaded last and take no part in command registration or
            // communication-object generation in this class.
            XmlNode rolesNode = XmlCfg["Roles"];
            if (rolesNode != null)
            {
                foreach (XmlNode node in rolesNode.ChildNodes)
                {
                    if (node.Name == "Role")
                    {
                        SysAccessControlRole role = new SysAccessControlRole();
                        role.parent = this;
                        role.init(node);
                        _roles[role.index] = role;
                    }
                }
            }

            // Called only after every child dictionary is filled; the editor refresh that follows
            // applies the visibility rules to the flags just read.
            this.generateStatusAndCommandsAfterInit();
            this.updatePropertyEditorWhenSelected();
        }

        /// <summary>
        /// Shows num_of_wrong_codes and wrong_codes_interval only while guard_wrong_codes is on,
        /// and wlt_services only while enable_wallet is on, then refreshes the editor. The two
        /// boolean setters call this method, so toggling either flag updates the editor at once.
        /// </summary>
        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            this.SetPropertyVisibility("num_of_wrong_codes", this._guard_wrong_codes);
            this.SetPropertyVisibility("wrong_codes_interval", this._guard_wrong_codes);
            this.SetPropertyVisibility("wlt_services", this._enable_wallet);
            this.propEditorRefresh();
        }

        /// <summary>
        /// Adds nothing to the element and reports success, because the property setters already
        /// keep the node's attributes and child sections current.
        /// </summary>
        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {
            return true;
        }

        /// <summary>
        /// Rebuilds the commands this object offers: one sendCode command per reader, taking a
        /// single codeToSend parameter with type CHECK_CODE, and one parameterless stopService
        /// system command per wallet service. It starts with removeCommandDescs, so calling it
        /// twice leaves no duplicates.
        /// </summary>
        public override void generateCommandDescs()
        {
            this.removeCommandDescs();

            // Commands are filed under this name plus a collection suffix and the child's index:
            // an object whose HTML name is X and whose index is 3 files reader 5's command under
            // X@3|Checkers with index 5. removeCommandDescs must build exactly the same keys to
            // find them again.
            String html_name = this.getHtmlName() + "@" + this.index;
            String obj_description = this.getDescription();

            foreach (SysAccessControlChecker chk in this._checkers.Values)
            {
                // The label joins the reader name and a localized suffix, the reader is passed as
                // the command's target, the command comes from the web and either destination is
                // allowed.
                GenericCommandDesc cmd_sendCode = new GenericCommandDesc("sendCode",
                    chk.name + "-" + Resources.SysAccessControlChecker.sendCodeCommand,
                    1,
                    new String[] { Resources.SysAccessControlChecker.codeToSend },
                    new String[] { "codeToSend" },
                    html_name + "|Checkers", chk.index, chk,
                    (int)CommissioningServer.Commands.COMMAND_TYPE.CHECK_CODE,
                    (int)GenericCommandDesc.CommandDirection.FROM_WEB,
                    (int)GenericCommandDesc.MessageDestinationAllowed.BOTH, (int)GenericCommandDesc.CommandType.NORMAL, this, this.name, null, obj_description);
                // Grouped under the localized checkers category of the desktop category set before
                // it is added to the system.
                cmd_sendCode.SetCategory((int)CommissioningServer.CommandCategoryGenerator.Categories.DESKTOP, Resources.SysAccessControl.checkers);
                cmd_sendCode.addCommandToSystem();
            }

            // No enable_wallet test here, so every configured service gets its stop command even
            // while the wallet feature is off.
            foreach (SysAccessControlWalletService wltSvc in this._wlt_services.Values)
            {
                // With zero parameters both the label array and the name array are null;
                // SYSTEM_COMMAND sets it apart from the reader commands, which use NORMAL.
                GenericCommandDesc cmd_stopService = new GenericCommandDesc("stopService",
                    wltSvc.name + "-" + Resources.SysAccessControlWalletService.stopService,
                    0,
                    null,
                    null,
                    html_name + "|Services", wltSvc.index, wltSvc,
                    (int)CommissioningServer.Commands.COMMAND_TYPE.STOP_WALLET_SERVICE,
                    (int)GenericCommandDesc.CommandDirection.FROM_WEB,
                    (int)GenericCommandDesc.MessageDestinationAllowed.BOTH, (int)GenericCommandDesc.CommandType.SYSTEM_COMMAND, this, this.name, null, obj_description);
                cmd_stopService.SetCategory((int)CommissioningServer.CommandCategoryGenerator.Categories.DESKTOP, Resources.SysAccessControl.Services);
                cmd_stopService.addCommandToSystem();
            }
        }

        /// <summary>
        /// Withdraws commands by the same name-and-index keys generateCommandDescs used. It walks
        /// the current dictionaries, so it only reaches commands of children still present; the
        /// collection setters therefore call it while the old dictionary is still assigned.
        /// </summary>
        public override void removeCommandDescs()
        {
            String html_name = this.getHtmlName() + "@" + this.index;

            foreach (SysAccessControlChecker chk in this._checkers.Values)
            {
                this.removeCommandsFromSystemByObjectHtmlNameAndIndex(html_name + "|Checkers", chk.index);
            }

            foreach (SysAccessControlWalletService wltSvc in this._wlt_services.Values)
            {
                this.removeCommandsFromSystemByObjectHtmlNameAndIndex(html_name + "|Services", wltSvc.index);
            }
        }

        /// <summary>
        /// First build pass: turns configured KNX groups into communication objects and stores each
        /// one on its owner. For every group set the first address creates the object and each
        /// later address has to come back as that same object, merging them. The first failure
        /// returns false at once, leaving the objects built so far in comm_objects. Prototypes are
        /// handled first, then readers, areas and wallet services.
        /// </summary>
        public Boolean generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement xmlDevCfg = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;

            foreach (SysAccessControlCheckerPrototype proto in this.checker_protos.Values)
            {
                switch (proto.knx_data_type)
                {
                    // With bit, every key gets its own object from its own group. The other
                    // data types share one byte object per prototype.
                    case SysAccessControlCheckerPrototype.SysAccessControlCheckerKnxDataTypeForKeys.bit:
                        foreach (SysAccessControlCheckerKey key in proto.keys.Values)
                        {
                            // A key with no group set, or an empty one, gets no object and is
                            // skipped without failing the pass.
                            if (key.group_for_key != null && key.group_for_key.groups.Count > 0)
                            {
                                // The first address creates the key's object; the last argument
                                // tells the helper whether further addresses will be attached, so
                                // 3 groups pass true and a single group passes false.
                                CommunicationObject commObj = KnxGroupIntoCommObjExt(this, key.group_for_key.groups[0].RawAddress, key.group_for_key.groups[0].ToString(),
                                    true, CommunicationObject.ObjFunctionType.WRITE_FROM_KNX,
                                    comm_objects, ets_coll, null, key.group_for_key.groups.Count > 1);
                                if (commObj != null)
                                    key._key_comm_obj = commObj;
                                else
                                    return false;
                                // Each extra address is passed the first object; any other return
                                // value means it could not be merged, and the whole pass fails.
                                for (int i = 1; i < key.group_for_key.groups.Count; i++)
                                {
                                    if (KnxGroupIntoCommObjExt(this, key.group_for_key.groups[i].RawAddress, key.group_for_key.groups[i].ToString(),
                                        true, CommunicationObject.ObjFunctionType.WRITE_FROM_KNX,
                                        comm_objects, ets_coll, commObj, true) != commObj)
                                        return false;
                                }
                            }
                        }
                        break;
                    // The three multi-byte types share this branch, so the chosen width does not
                    // change the object type: a prototype's keys all use one DPT_5 object.
                    case SysAccessControlCheckerPrototype.SysAccessControlCheckerKnxDataTypeForKeys.unsignedbyte:
                    case SysAccessControlCheckerPrototype.SysAccessControlCheckerKnxDataTypeForKeys.unsigned2bytes:
                    case SysAccessControlCheckerPrototype.SysAccessControlCheckerKnxDataTypeForKeys.unsigned4bytes:
                        if (proto.group_for_keys != null && proto.group_for_keys.groups.Count > 0)
                        {
                            // All keys of a byte, 2-byte or 4-byte prototype arrive through
                            // one DPT_5 object.
                            CommunicationObject commObj = KnxGroupIntoCommObjExt(this, proto.group_for_keys.groups[0].RawAddress, proto.group_for_keys.groups[0].ToString(),
                                true, CommunicationObject.ObjFunctionType.DPT_5, // REPLICATE... else it won't work
                                comm_objects, ets_coll, null, proto.group_for_keys.groups.Count > 1);
                            // Stored on the prototype, not on its keys, unlike the bit case above.
                            if (commObj != null)
                                proto._keys_byte_comm_obj = commObj;
                            else
                                return false;
                            for (int i = 1; i < proto.group_for_keys.groups.Count; i++)
                            {
                                if (KnxGroupIntoCommObjExt(this, proto.group_for_keys.groups[i].RawAddress, proto.group_for_keys.groups[i].ToString(),
                                    true, CommunicationObject.ObjFunctionType.DPT_5, // REPLICATE... else it won't work
                                    comm_objects, ets_coll, commObj, true) != commObj)
                                    return false;
                            }
                        }
                        break;
                }
            }

            foreach (SysAccessControlChecker chk in this.checkers.Values)
            {
                // Cleared first so a reader whose technology or groups changed since an earlier
                // pass does not keep an object left over from it.
                chk.kb_comm_obj = null;
                chk._good_code_comm_obj = null;
                chk._knx_log_comm_obj = null;
                // A reader without a prototype makes the switch value null, which matches no case
                // and falls to default, so it gets no objects.
                switch (chk.prototype?.technology)
                {
                    case SysAccessControlCheckerPrototype.SysAccessControlCheckerTech.BLUMOTIX:
                        // BLUMOTIX readers map their good-code group as a WRITE_FROM_KNX object; a
                        // missing or empty group set is simply skipped.
                        if (chk.group_good_code != null && chk.group_good_code.groups.Count > 0)
                        {
                            CommunicationObject commObj = KnxGroupIntoCommObjExt(this, chk.group_good_code.groups[0].RawAddress, chk.group_good_code.groups[0].ToString(),
                                true, CommunicationObject.ObjFunctionType.WRITE_FROM_KNX,
                                comm_objects, ets_coll, null, chk.group_good_code.groups.Count > 1);
                            if (commObj != null)
                                chk._good_code_comm_obj = commObj;
                            else
                                return false;
                            for (int i = 1; i < chk.group_good_code.groups.Count; i++)
                            {
                                if (KnxGroupIntoCommObjExt(this, chk.group_good_code.groups[i].RawAddress, chk.group_good_code.groups[i].ToString(),
                                    true, CommunicationObject.ObjFunctionType.WRITE_FROM_KNX,
                                    comm_objects, ets_coll, commObj, true) != commObj)
                                    return false;
                            }
                        }
                        break;
                    case SysAccessControlCheckerPrototype.SysAccessControlCheckerTech.ZENNIO_IWAC:
                        // ZENNIO_IWAC readers map their log group as EN_4BYTE_REAL, while
                        // EELECTRON_KP10C02KNX readers below map the same log group as EN_4BYTE.
                        if (chk.knx_log_group != null && chk.knx_log_group.groups.Count > 0)
                        {
                            CommunicationObject commObj = KnxGroupIntoCommObjExt(this, chk.knx_log_group.groups[0].RawAddress, chk.knx_log_group.groups[0].ToString(),
                                true, CommunicationObject.ObjFunctionType.EN_4BYTE_REAL, // EN == WRITE_FROM_DEVICE
                                comm_objects, ets_coll, null, chk.knx_log_group.groups.Count > 1);
                            if (commObj != null)
                                chk._knx_log_comm_obj = commObj;
                            else
                                return false;
                            for (int i = 1; i < chk.knx_log_group.groups.Count; i++)
                            {
                                if (KnxGroupIntoCommObjExt(this, chk.knx_log_group.groups[i].RawAddress, chk.knx_log_group.groups[i].ToString(),
                                    true, CommunicationObject.ObjFunctionType.EN_4BYTE_REAL, // EN == WRITE_FROM_DEVICE
                                    comm_objects, ets_coll, commObj, true) != commObj)
                                    return false;
                            }
                        }
                        break;
                    case SysAccessControlCheckerPrototype.SysAccessControlCheckerTech.EELECTRON_KP10C02KNX:
                        if (chk.knx_log_group != null && chk.knx_log_group.groups.Count > 0)
                        {
                            CommunicationObject commObj = KnxGroupIntoCommObjExt(this, chk.knx_log_group.groups[0].RawAddress, chk.knx_log_group.groups[0].ToString(),
                                true, CommunicationObject.ObjFunctionType.EN_4BYTE,
                                comm_objects, ets_coll, null, chk.knx_log_group.groups.Count > 1);
                            if (commObj != null)
                                chk._knx_log_comm_obj = commObj;
                            else
                                return false;
                            for (int i = 1; i < chk.knx_log_group.groups.Count; i++)
                            {
                                if (KnxGroupIntoCommObjExt(this, chk.knx_log_group.groups[i].RawAddress, chk.knx_log_group.groups[i].ToString(),
                                    true, CommunicationObject.ObjFunctionType.EN_4BYTE,
                                    comm_objects, ets_coll, commObj, true) != commObj)
                                    return false;
                            }
                        }
                        break;
                    case SysAccessControlCheckerPrototype.SysAccessControlCheckerTech.VIRTUAL:
                        // VIRTUAL readers have no KNX group; they get a new READ_WRITE object
                        // whose index is the position ArrayList.Add returns, for example 12 when
                        // the list already held 12 objects.
                        chk.kb_comm_obj = new CommunicationObject();
                        chk.kb_comm_obj._type = CommunicationObject.ObjType.READ_WRITE;
                        chk.kb_comm_obj._index = comm_objects.Add(chk.kb_comm_obj);
                        break;
                    default:
                        break;
                }
            }

            // Each area may map three group sets, force_open, force_closed and
            // force_reset_n_persons, handled independently with the same first-then-merge pattern,
            // so any subset of them can be configured.
            foreach (SysAccessControlArea area in this.areas.Values)
            {
                if (area.force_open != null && area.force_open.groups.Count > 0)
                {
                    CommunicationObject commObj = KnxGroupIntoCommObjExt(this, area.force_open.groups[0].RawAddress, area.force_open.groups[0].ToString(),
                        true, CommunicationObject.ObjFunctionType.WRITE_FROM_KNX,
                        comm_objects, ets_coll, null, area.force_open.groups.Count > 1);
                    if (commObj != null)
                        area._force_open_comm_obj = commObj;
                    else
                        return false;
                    for (int i = 1; i < area.force_open.groups.Count; i++)
                    {
                        if (KnxGroupIntoCommObjExt(this, area.force_open.groups[i].RawAddress, area.force_open.groups[i].ToString(),
                            true, CommunicationObject.ObjFunctionType.WRITE_FROM_KNX,
                            comm_objects, ets_coll, commObj, true) != commObj)
                            return false;
                    }
                }
                if (area.force_closed != null&& area.force_closed.groups.Count > 0)
                {
                    CommunicationObject commObj = KnxGroupIntoCommObjExt(this, area.force_closed.groups[0].RawAddress, area.force_closed.groups[0].ToString(),
                        true, CommunicationObject.ObjFunctionType.WRITE_FROM_KNX,
                        comm_objects, ets_coll, null, area.force_closed.groups.Count > 1);
                    if (commObj != null)
                        area._force_closed_comm_obj = commObj;
                    else
                        return false;
                    for (int i = 1; i < area.force_closed.groups.Count; i++)
                    {
                        if (KnxGroupIntoCommObjExt(this, area.force_closed.groups[i].RawAddress, area.force_closed.groups[i].ToString(),
                            true, CommunicationObject.ObjFunctionType.WRITE_FROM_KNX,
                            comm_objects, ets_coll, commObj, true) != commObj)
                            return false;
                    }
                }
                if (area.force_reset_n_persons != null && area.force_reset_n_persons.groups.Count > 0)
                {
                    CommunicationObject commObj = KnxGroupIntoCommObjExt(this, area.force_reset_n_persons.groups[0].RawAddress, area.force_reset_n_persons.groups[0].ToString(),
                        true, CommunicationObject.ObjFunctionType.WRITE_FROM_KNX,
                        comm_objects, ets_coll, null, area.force_reset_n_persons.groups.Count > 1);
                    if (commObj != null)
                        area._force_reset_n_persons_comm_obj = commObj;
                    else
                        return false;
                    for (int i = 1; i < area.force_reset_n_persons.groups.Count; i++)
                    {
                        if (KnxGroupIntoCommObjExt(this, area.force_reset_n_persons.groups[i].RawAddress, area.force_reset_n_persons.groups[i].ToString(),
                            true, CommunicationObject.ObjFunctionType.WRITE_FROM_KNX,
                            comm_objects, ets_coll, commObj, true) != commObj)
                            return false;
                    }
                }
            }

            // Every wallet service gets its own READ_WRITE object appended to comm_objects, with
            // no group address, before its measure group is considered.
            foreach (SysAccessControlWalletService wltService in this.wlt_services.Values)
            {
                // we don't use knx group for dev_to_ui
                wltService._main_comm_object = new CommunicationObject();
                wltService._main_comm_object._type = CommunicationObject.ObjType.READ_WRITE;
                wltService._main_comm_object._index = comm_objects.Add(wltService._main_comm_object);

                if (wltService.measure_knx_group != null)// may be != null due to Pre 3.9.5 project
                {
                    // The measure object is reset only when the group set exists; with an empty
                    // group list it stays null and nothing is created.
                    wltService._measure_comm_obj = null;
                    if (wltService.measure_knx_group.groups.Count > 0)
                    {
                        // Measurements are mapped as EN_4BYTE objects, with any further addresses
                        // merged into the first one by the loop below.
                        CommunicationObject commObj = KnxGroupIntoCommObjExt(this, wltService.measure_knx_group.groups[0].RawAddress, wltService.measure_knx_group.groups[0].ToString(),
                            true, CommunicationObject.ObjFunctionType.EN_4BYTE,
                            comm_objects, ets_coll, null, false);
                        if (commObj != null)
                            wltService._measure_comm_obj = commObj;
                        else
                            return false;
                        for (int i = 1; i < wltService.measure_knx_group.groups.Count; i++)
                        {
                            if (KnxGroupIntoCommObjExt(this, wltService.measure_knx_group.groups[i].RawAddress, wltService.measure_knx_group.groups[i].ToString(),
                                true, CommunicationObject.ObjFunctionType.EN_4BYTE,
                                comm_objects, ets_coll, commObj, true) != commObj)
                                return false;
                        }
                    }
                }
            }
            return true; // no issue found.. return true
        }

        /// <summary>
        /// Second build pass. For every reader, area and wallet service it resolves each configured
        /// command to the main communication object of that command's parent, then rewrites the
        /// CheckerProtos, CheckersUI, Checkers, Areas and WltServices sections of the given node in
        /// server form. Each section is created when missing and emptied before children are
        /// appended again in dictionary order.
        /// </summary>
        public void generateCommunicationObjPost(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {
            XmlElement elemCfg = (XmlElement)oggetto;
            XmlDocument doc = oggetto.OwnerDocument;

            // RemoveAll below clears this section's attributes as well as its children, so only
            // what updateNodeForServer writes ends up in it and prototypes deleted in the editor
            // do not survive.
            XmlNode prototypesNode = oggetto["CheckerProtos"];
            if (prototypesNode == null)
            {
                prototypesNode = doc.CreateElement("CheckerProtos");
                oggetto.AppendChild(prototypesNode);
            }
            prototypesNode.RemoveAll();
            foreach (SysAccessControlCheckerPrototype proto in this.checker_protos.Values)
            {
                XmlElement cProtoNode = doc.CreateElement("CheckerProto");
                proto.updateNodeForServer(ref cProtoNode);
                prototypesNode.AppendChild(cProtoNode);
            }

            // CheckersUI is emptied even when no VIRTUAL reader exists, which leaves an empty
            // element in the node.
            XmlNode checkersUINode = oggetto["CheckersUI"];
            if (checkersUINode == null)
            {
                checkersUINode = doc.CreateElement("CheckersUI");
                oggetto.AppendChild(checkersUINode);
            }
            checkersUINode.RemoveAll();
            XmlNode checkersNode = oggetto["Checkers"];
            if (checkersNode == null)
            {
                checkersNode = doc.CreateElement("Checkers");
                oggetto.AppendChild(checkersNode);
            }
            checkersNode.RemoveAll();
            foreach (SysAccessControlChecker chk in this.checkers.Values)
            {
                GenericCommandDesc _cmd;
                // The lookup uses reflection for a field named _main_comm_object; GetField without
                // binding flags finds only public fields, so a parent without such a public field,
                // or one holding null in it, leaves _success_comm_obj with whatever it held
                // before. The fail and tone commands go through the same steps.
                _cmd = chk.success_command;
                if (_cmd != null) if (_cmd.parent != null)
                    {
                        FieldInfo tipo_oggetto_field = _cmd.parent.GetType().GetField("_main_comm_object");
                        if (tipo_oggetto_field != null)
                        {
                            CommunicationObject _cmdObj = (CommunicationObject)tipo_oggetto_field.GetValue(_cmd.parent);
                            if (_cmdObj != null)
                                chk._success_comm_obj = _cmdObj;
                        }
                    }
                _cmd = chk.fail_command;
                if (_cmd != null) if (_cmd.parent != null)
                    {
                        FieldInfo tipo_oggetto_field = _cmd.parent.GetType().GetField("_main_comm_object");
                        if (tipo_oggetto_field != null)
                        {
                            CommunicationObject _cmdObj = (CommunicationObject)tipo_oggetto_field.GetValue(_cmd.parent);
                            if (_cmdObj != null)
                                chk._fail_comm_obj = _cmdObj;
                        }
                    }
                _cmd = chk.tone_command;
                if (_cmd != null) if (_cmd.parent != null)
                    {
                        FieldInfo tipo_oggetto_field = _cmd.parent.GetType().GetField("_main_comm_object");
                        if (tipo_oggetto_field != null)
                        {
                            CommunicationObject _cmdObj = (CommunicationObject)tipo_oggetto_field.GetValue(_cmd.parent);
                            if (_cmdObj != null)
                                chk._tone_comm_obj = _cmdObj;
                        }
                    }

                XmlElement chkNode = doc.CreateElement("Checker");
                chk.updateNodeForServer(ref chkNode);
                checkersNode.AppendChild(chkNode);

                // Only VIRTUAL readers get an extra entry in CheckersUI; a reader without a
                // prototype makes the null-conditional comparison false and is skipped.
                if (chk.prototype?.technology == SysAccessControlCheckerPrototype.SysAccessControlCheckerTech.VIRTUAL)
                {
                    XmlElement chkNodeUI = doc.CreateElement("CheckerUI");
                    chk.updateNodeForUI(ref chkNodeUI);
                    checkersUINode.AppendChild(chkNodeUI);
                }
            }

            XmlNode areasNode = oggetto["Areas"];
            if (areasNode == null)
            {
                areasNode = doc.CreateElement("Areas");
                oggetto.AppendChild(areasNode);
            }
            areasNode.RemoveAll();
            foreach (SysAccessControlArea area in this.areas.Values)
            {
                GenericCommandDesc _cmd;
                // Areas resolve five command targets this way, successEnter, successExit, nobody,
                // activecodes and inactivecodes, each into its own area field, before the area
                // node is written.
                _cmd = area.successEnter_command;
                if (_cmd != null) if (_cmd.parent != null)
                    {
                        FieldInfo tipo_oggetto_field = _cmd.parent.GetType().GetField("_main_comm_object");
                        if (tipo_oggetto_field != null)
                        {
                            CommunicationObject _cmdObj = (CommunicationObject)tipo_oggetto_field.GetValue(_cmd.parent);
                            if (_cmdObj != null)
                                area._successEnter_comm_obj = _cmdObj;
                        }
                    }
                _cmd = area.successExit_command;
                if (_cmd != null) if (_cmd.parent != null)
                    {
                        FieldInfo tipo_oggetto_field = _cmd.parent.GetType().GetField("_main_comm_object");
                        if (tipo_oggetto_field != null)
                        {
                            CommunicationObject _cmdObj = (CommunicationObject)tipo_oggetto_field.GetValue(_cmd.parent);
                            if (_cmdObj != null)
                                area._successExit_comm_obj = _cmdObj;
                        }
                    }
                _cmd = area.nobody_command;
                if (_cmd != null) if (_cmd.parent != null)
                    {
                        FieldInfo tipo_oggetto_field = _cmd.parent.GetType().GetField("_main_comm_object");
                        if (tipo_oggetto_field != null)
                        {
                            CommunicationObject _cmdObj = (CommunicationObject)tipo_oggetto_field.GetValue(_cmd.parent);
                            if (_cmdObj != null)
                                area._nobody_comm_obj = _cmdObj;
                        }
                    }
                _cmd = area.activecodes_command;
                if (_cmd != null) if (_cmd.parent != null)
                    {
                        FieldInfo tipo_oggetto_field = _cmd.parent.GetType().GetField("_main_comm_object");
                        if (tipo_oggetto_field != null)
                        {
                            CommunicationObject _cmdObj = (CommunicationObject)tipo_oggetto_field.GetValue(_cmd.parent);
                            if (_cmdObj != null)
                                area._activecodes_comm_obj = _cmdObj;
                        }
                    }
                _cmd = area.inactivecodes_command;
                if (_cmd != null) if (_cmd.parent != null)
                    {
                        FieldInfo tipo_oggetto_field = _cmd.parent.GetType().GetField("_main_comm_object");
                        if (tipo_oggetto_field != null)
                        {
                            CommunicationObject _cmdObj = (CommunicationObject)tipo_oggetto_field.GetValue(_cmd.parent);
                            if (_cmdObj != null)
                                area._inactivecodes_comm_obj = _cmdObj;
                        }
                    }

                XmlElement areaNode = doc.CreateElement("Area");
                area.updateNodeForServer(ref areaNode);
                areasNode.AppendChild(areaNode);
            }

            XmlNode wltSvcsNode = oggetto["WltServices"];
            if (wltSvcsNode == null)
            {
                wltSvcsNode = doc.CreateElement("WltServices");
                oggetto.AppendChild(wltSvcsNode);
            }
            wltSvcsNode.RemoveAll();
            foreach (SysAccessControlWalletService wltSvc in this.wlt_services.Values)
            {
                GenericCommandDesc _cmd;
                // Wallet services resolve their starting and stopping commands the same way before
                // their server node is written.
                _cmd = wltSvc.starting_command;
                if (_cmd != null) if (_cmd.parent != null)
                    {
                        FieldInfo tipo_oggetto_field = _cmd.parent.GetType().GetField("_main_comm_object");
                        if (tipo_oggetto_field != null)
                        {
                            CommunicationObject _cmdObj = (CommunicationObject)tipo_oggetto_field.GetValue(_cmd.parent);
                            if (_cmdObj != null)
                                wltSvc._starting_comm_obj = _cmdObj;
                        }
                    }
                _cmd = wltSvc.stopping_command;
                if (_cmd != null) if (_cmd.parent != null)
                    {
                        FieldInfo tipo_oggetto_field = _cmd.parent.GetType().GetField("_main_comm_object");
                        if (tipo_oggetto_field != null)
                        {
                            CommunicationObject _cmdObj = (CommunicationObject)tipo_oggetto_field.GetValue(_cmd.parent);
                            if (_cmdObj != null)
                                wltSvc._stopping_comm_obj = _cmdObj;
                        }
                    }

                XmlElement wltSvcNode = doc.CreateElement("WltService");
                wltSvc.updateNodeForServer(ref wltSvcNode);
                wltSvcsNode.AppendChild(wltSvcNode);
            }

        }
        /// <summary>
        /// Reports whether any part of this object refers to the given group address, returning at
        /// the first hit. Per reader it checks the fail command's target when that target's runtime
        /// type is exactly SysComp, since a subclass fails the GetType comparison, then the
        /// reader's own groups; afterwards areas, each prototype's shared key group and every
        /// per-key group.
        /// </summary>
        public override bool HasKNXGroup(string knxGroup)
        {
            if (this.checkers != null)
            {
                foreach (SysAccessControlChecker chk in this.checkers.Values)
                {
                    if (chk.fail_command != null&& chk.fail_command.parent != null && chk.fail_command.parent.GetType() == typeof(SysComp))
                    {
                        SysComp _syscmp = (SysComp)chk.fail_command.parent;
                        // A match counts either when the SysComp itself holds the group or when
                        // the reader's fail command code and parameters lead to that group through
                        // MatchKnxCommand.
                        if (_syscmp.HasKNXGroup(knxGroup))
                            return true;
                        else if (_syscmp.MatchKnxCommand(chk.fail_command.command_code, chk.fail_parameters, knxGroup))
                            return true;
                    }

                    if (chk.HasKNXGroup(knxGroup))
                        return true;
                }
            }
            // riferimento a due knxgroup 
            if (this.areas != null)
            {
                foreach (SysAccessControlArea area in this.areas.Values)
                {
                    if (area.HasKNXGroup(knxGroup))
                        return true;
                }
            }

            // riferiemtno checkerProto

            if (this._checker_protos != null)
            {
                foreach (var idx_proto in this._checker_protos)
                {
                    // The null-conditional call yields null when no group set is configured, and
                    // comparing with true turns that into a miss instead of an exception.
                    if (idx_proto.Value.group_for_keys?.hasKNXGroup(knxGroup) == true)
                        return true;
                    foreach (var idx_key in idx_proto.Value.keys)
                    {
                        if (idx_key.Value.group_for_key?.hasKNXGroup(knxGroup) == true)
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Collects legacy output commands with codes 1011 and 1013 from four area slots (nobody,
        /// somebody, successEnter, successExit) and three reader slots (fail, success, tone). Each
        /// entry is keyed by the code, a bar and the raw parameter text, and holds the parsed port
        /// number and value; MigrateOldCommands rebuilds exactly this key. When two slots share a
        /// key, the first one found is kept.
        /// </summary>
        public override Dictionary<string, Tuple<int, int>> ContainsOldCommand()
        {
            Dictionary<string, Tuple<int, int>> ret = new Dictionary<string, Tuple<int, int>>();
            if (_areas != null)
            {
                foreach (KeyValuePair<int, SysAccessControlArea> idx in _areas)
                {
                    // evaluate nobody commands
                    if (idx.Value._nobody_command_code == 1011/*Set IO Port*/ ||
                        idx.Value._nobody_command_code == 1013/*On-Off Request*/)
                    {
                        // Parameters have the form port|value; an empty text, or one split into
                        // fewer than two parts, is ignored.
                        if (!String.IsNullOrEmpty(idx.Value._nobody_command_parameters))
                        {
                            string[] compound_parameters = idx.Value._nobody_command_parameters.Split(new string[] { "|" }, StringSplitOptions.None);
                            if (compound_parameters.Length >= 2)
                            {
                                // Int32.TryParse sets its output to 0 when the text is not a
                                // number, so these -1 start values are overwritten in every case;
                                // the check below excludes only a port given literally as -1, and
                                // "abc|1" yields the pair (0, 1).
                                int port_number = -1;
                                int port_value = -1;

                                Int32.TryParse(compound_parameters[0], out port_number);
                                Int32.TryParse(compound_parameters[1], out port_value);

                                if (port_number != -1)
                                {
                                    // For example code 1011 with parameters "4|1" gives the key
                                    // "1011|4|1" and the pair (4, 1); a longer text such as
                                    // "4|1|x" stays whole in the key, but only its first two parts
                                    // are parsed.
                                    string _code_parameters = idx.Value._nobody_command_code.ToString() + "|" + idx.Value._nobody_command_parameters;
                                    Tuple<int, int> _param = new Tuple<int, int>(port_number, port_value);
                                    if (!ret.ContainsKey(_code_parameters))
                                    {
                                        ret.Add(_code_parameters, _param);
                                    }
                                }
                            }

                        }
                    }
                    // evaluate somebody commands
                    if (idx.Value._somebody_command_code == 1011/*Set IO Port*/ ||
                       idx.Value._somebody_command_code == 1013/*On-Off Request*/)
                    {
                        if (!String.IsNullOrEmpty(idx.Value._somebody_command_parameters))
                        {
                            string[] compound_parameters = idx.Value._somebody_command_parameters.Split(new string[] { "|" }, StringSplitOptions.None);
                            if (compound_parameters.Length >= 2)
                            {
                                int port_number = -1;
                                int port_value = -1;

                                Int32.TryParse(compound_parameters[0], out port_number);
                                Int32.TryParse(compound_parameters[1], out port_value);

                                if (port_number != -1)
                                {
                                    Tuple<int, int> _param = new Tuple<int, int>(port_number, port_value);
                                    string _code_parameters = idx.Value._somebody_command_code.ToString() + "|" + idx.Value._somebody_command_parameters;
                                    if (!ret.ContainsKey(_code_parameters))
                                    {
                                        ret.Add(_code_parameters, _param);
                                    }
                                }
                            }

                        }
                    }
                    //evaluate successEnter commands
                    if (idx.Value._successEnter_command_code == 1011/*Set IO Port*/ ||
                        idx.Value._successEnter_command_code == 1013/*On-Off Request*/)
                    {
                        if (!String.IsNullOrEmpty(idx.Value._successEnter_command_parameters))
                        {
                            string[] compound_parameters = idx.Value._successEnter_command_parameters.Split(new string[] { "|" }, StringSplitOptions.None);
                            if (compound_parameters.Length >= 2)
                            {
                                int port_number = -1;
                                int port_value = -1;

                                Int32.TryParse(compound_parameters[0], out port_number);
                                Int32.TryParse(compound_parameters[1], out port_value);

                                if (port_number != -1)
                                {
                                    Tuple<int, int> _param = new Tuple<int, int>(port_number, port_value);
                                    string _code_parameters = idx.Value._successEnter_command_code.ToString() + "|" + idx.Value._successEnter_command_parameters;
                                    if (!ret.ContainsKey(_code_parameters))
                                    {
                                        ret.Add(_code_parameters, _param);
                                    }
                                }
                            }
                        }
                    }
                    //evaluate successExit commands
                    if (idx.Value._successExit_command_code == 1011/*Set IO Port*/ ||
                        idx.Value._successExit_command_code == 1013/*On-Off Request*/)
                    {
                        if (!String.IsNullOrEmpty(idx.Value._successExit_command_parameters))
                        {
                            string[] compound_parameters = idx.Value._successExit_command_parameters.Split(new string[] { "|" }, StringSplitOptions.None);
                            if (compound_parameters.Length >= 2)
                            {
                                int port_number = -1;
                                int port_value = -1;

                                Int32.TryParse(compound_parameters[0], out port_number);
                                Int32.TryParse(compound_parameters[1], out port_value);

                                if (port_number != -1)
                                {
                                    Tuple<int, int> _param = new Tuple<int, int>(port_number, port_value);
                                    string _code_parameters = idx.Value._successExit_command_code.ToString() + "|" + idx.Value._successExit_command_parameters;
                                    if (!ret.ContainsKey(_code_parameters))
                                    {
                                        ret.Add(_code_parameters, _param);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (_checkers != null)
            {
                // Reader slots use the same splitting, parsing and key rules as the area slots
                // above.
                foreach (KeyValuePair<int, SysAccessControlChecker> idx in _checkers)
                {
                    // evaluate fail commands
                    if (idx.Value._fail_command_code == 1011/*Set IO Port*/ ||
                        idx.Value._fail_command_code == 1013/*On-Off Request*/)
                    {
                        if (!String.IsNullOrEmpty(idx.Value._fail_command_parameters))
                        {
                            string[] compound_parameters = idx.Value._fail_command_parameters.Split(new string[] { "|" }, StringSplitOptions.None);
                            if (compound_parameters.Length >= 2)
                            {
                                int port_number = -1;
                                int port_value = -1;

                                Int32.TryParse(compound_parameters[0], out port_number);
                                Int32.TryParse(compound_parameters[1], out port_value);

                                if (port_number != -1)
                                {
                                    Tuple<int, int> _param = new Tuple<int, int>(port_number, port_value);
                                    string _code_parameters = idx.Value._fail_command_code.ToString() + "|" + idx.Value._fail_command_parameters;
                                    if (!ret.ContainsKey(_code_parameters))
                                    {
                                        ret.Add(_code_parameters, _param);
                                    }
                                }
                            }

                        }
                    }
                    // evaluate successCommands
                    if (idx.Value._success_command_code == 1011/*Set IO Port*/ ||
                       idx.Value._success_command_code == 1013/*On-Off Request*/)
                    {
                        if (!String.IsNullOrEmpty(idx.Value._success_command_parameters))
                        {
                            string[] compound_parameters = idx.Value._success_command_parameters.Split(new string[] { "|" }, StringSplitOptions.None);
                            if (compound_parameters.Length >= 2)
                            {
                                int port_number = -1;
                                int port_value = -1;

                                Int32.TryParse(compound_parameters[0], out port_number);
                                Int32.TryParse(compound_parameters[1], out port_value);

                                if (port_number != -1)
                                {
                                    Tuple<int, int> _param = new Tuple<int, int>(port_number, port_value);
                                    string _code_parameters = idx.Value._success_command_code.ToString() + "|" + idx.Value._success_command_parameters;
                                    if (!ret.ContainsKey(_code_parameters))
                                    {
                                        ret.Add(_code_parameters, _param);
                                    }
                                }
                            }

                        }
                    }

                    // evaluate toneCommands
                    if (idx.Value._tone_command_code == 1011/*Set IO Port*/ ||
                        idx.Value._tone_command_code == 1013/*On-Off Request*/)
                    {
                        if (!String.IsNullOrEmpty(idx.Value._tone_command_parameters))
                        {
                            string[] compound_parameters = idx.Value._tone_command_parameters.Split(new string[] { "|" }, StringSplitOptions.None);
                            if (compound_parameters.Length >= 2)
                            {
                                int port_number = -1;
                                int port_value = -1;

                                Int32.TryParse(compound_parameters[0], out port_number);
                                Int32.TryParse(compound_parameters[1], out port_value);

                                if (port_number != -1)
                                {
                                    Tuple<int, int> _param = new Tuple<int, int>(port_number, port_value);
                                    string _code_parameters = idx.Value._tone_command_code.ToString() + "|" + idx.Value._tone_command_parameters;
                                    if (!ret.ContainsKey(_code_parameters))
                                    {
                                        ret.Add(_code_parameters, _param);
                                    }
                                }
                            }

                        }
                    }
                }
            }

            // An object without legacy commands returns an empty dictionary, never null.
            return ret;
        }

        /// <summary>
        /// Rewrites legacy commands using a map from the keys ContainsOldCommand produced to new
        /// parameter pairs. A slot whose key is found gets code SET_IO_PORT if it held 1011 or
        /// ON_OFF if it held 1013, and parameters Item1|Item2. Slots without a map entry are left
        /// untouched, and the key is tested before indexing, so a missing key never throws.
        /// </summary>
        public override void MigrateOldCommands(Dictionary<string, Tuple<string, string>> new_parameters)
        {
            if (_areas != null)
            {
                foreach (KeyValuePair<int, SysAccessControlArea> idx in _areas)
                {
                    // evaluate nobody commands
                    if (idx.Value._nobody_command_code == 1011/*Set IO Port*/)
                    {
                        // The key is rebuilt from the current code and raw parameters, so it must
                        // match ContainsOldCommand's format exactly: code 1011 with "4|1" looks up
                        // "1011|4|1".
                        string _key = idx.Value._nobody_command_code.ToString() + "|" + idx.Value._nobody_command_parameters;
                        if (new_parameters.ContainsKey(_key))
                        {
                            Tuple<string, string> _val = new_parameters[_key];
                            idx.Value._nobody_command_code = (int)MainControllersCommandsHelper.OUTPUT_COMMANDS.SET_IO_PORT;
                            // With the pair ("2", "0") the parameters become "2|0"; updateNode
                            // then writes the changed slot into the area's own XML element
                            // straight away.
                            idx.Value._nobody_command_parameters = _val.Item1 + "|" + _val.Item2;
                            idx.Value.updateNode(ref idx.Value.XmlElement);
                        }
                    }
                    else if (idx.Value._nobody_command_code == 1013/*On-Off Request*/)
                    {
                        string _key = idx.Value._nobody_command_code.ToString() + "|" + idx.Value._nobody_command_parameters;
                        if (new_parameters.ContainsKey(_key))
                        {
                            Tuple<string, string> _val = new_parameters[_key];
                            idx.Value._nobody_command_code = (int)MainControllersCommandsHelper.OUTPUT_COMMANDS.ON_OFF;
                            idx.Value._nobody_command_parameters = _val.Item1 + "|" + _val.Item2;
                            idx.Value.updateNode(ref idx.Value.XmlElement);
                        }
                    }

                    // evaluate somebody commands
                    if (idx.Value._somebody_command_code == 1011/*Set IO Port*/)
                    {
                        string _key = idx.Value._somebody_command_code.ToString() + "|" + idx.Value._somebody_command_parameters;
                        if (new_parameters.ContainsKey(_key))
                        {
                            Tuple<string, string> _val = new_parameters[_key];
                            idx.Value._somebody_command_code = (int)MainControllersCommandsHelper.OUTPUT_COMMANDS.SET_IO_PORT;
                            idx.Value._somebody_command_parameters = _val.Item1 + "|" + _val.Item2;
                            idx.Value.updateNode(ref idx.Value.XmlElement);
                        }
                    }
                    else if (idx.Value._somebody_command_code == 1013/*On-Off Request*/)
                    {
                        string _key = idx.Value._somebody_command_code.ToString() + "|" + idx.Value._somebody_command_parameters;
                        if (new_parameters.ContainsKey(_key))
                        {
                            Tuple<string, string> _val = new_parameters[_key];
                            idx.Value._somebody_command_code = (int)MainControllersCommandsHelper.OUTPUT_COMMANDS.ON_OFF;
                            idx.Value._somebody_command_parameters = _val.Item1 + "|" + _val.Item2;
                            idx.Value.updateNode(ref idx.Value.XmlElement);
                        }
                    }

                    //evaluate successEnter commands
                    if (idx.Value._successEnter_command_code == 1011/*Set IO Port*/)
                    {
                        string _key = idx.Value._successEnter_command_code.ToString() + "|" + idx.Value._successEnter_command_parameters;
                        if (new_parameters.ContainsKey(_key))
                        {
                            Tuple<string, string> _val = new_parameters[_key];
                            idx.Value._successEnter_command_code = (int)MainControllersCommandsHelper.OUTPUT_COMMANDS.SET_IO_PORT;
                            idx.Value._successEnter_command_parameters = _val.Item1 + "|" + _val.Item2;
                            idx.Value.updateNode(ref idx.Value.XmlElement);
                        }
                    }
                    else if (idx.Value._successEnter_command_code == 1013/*On-Off Request*/)
                    {
                        string _key = idx.Value._successEnter_command_code.ToString() + "|" + idx.Value._successEnter_command_parameters;
                        if (new_parameters.ContainsKey(_key))
                        {
                            Tuple<string, string> _val = new_parameters[_key];
                            idx.Value._successEnter_command_code = (int)MainControllersCommandsHelper.OUTPUT_COMMANDS.ON_OFF;
                            idx.Value._successEnter_command_parameters = _val.Item1 + "|" + _val.Item2;
                            idx.Value.updateNode(ref idx.Value.XmlElement);
                        }
                    }
                    //evaluate successExit commands
                    if (idx.Value._successExit_command_code == 1011/*Set IO Port*/)
                    {
                        string _key = idx.Value._successExit_command_code.ToString() + "|" + idx.Value._successExit_command_parameters;
                        if (new_parameters.ContainsKey(_key))
                        {
                            Tuple<string, string> _val = new_parameters[_key];
                            idx.Value._successExit_command_code = (int)MainControllersCommandsHelper.OUTPUT_COMMANDS.SET_IO_PORT;
                            idx.Value._successExit_command_parameters = _val.Item1 + "|" + _val.Item2;
                            idx.Value.updateNode(ref idx.Value.XmlElement);
                        }
                    }
                    else if (idx.Value._successExit_command_code == 1013/*On-Off Request*/)
                    {
                        string _key = idx.Value._successExit_command_code.ToString() + "|" + idx.Value._successExit_command_parameters;
                        if (new_parameters.ContainsKey(_key))
                        {
                            Tuple<string, string> _val = new_parameters[_key];
                            idx.Value._successExit_command_code = (int)MainControllersCommandsHelper.OUTPUT_COMMANDS.ON_OFF;
                            idx.Value._successExit_command_parameters = _val.Item1 + "|" + _val.Item2;
                            idx.Value.updateNode(ref idx.Value.XmlElement);
                        }
                    }
                }
            }
            if (_checkers != null)
            {
                // Reader slots fail, success and tone follow the same mapping as the area slots,
                // each saved through the reader's own element.
                foreach (KeyValuePair<int, SysAccessControlChecker> idx in _checkers)
                {
                    // evaluate fail commands
                    if (idx.Value._fail_command_code == 1011/*Set IO Port*/)
                    {
                        string _key = idx.Value._fail_command_code.ToString() + "|" + idx.Value._fail_command_parameters;
                        if (new_parameters.ContainsKey(_key))
                        {
                            Tuple<string, string> _val = new_parameters[_key];
                            idx.Value._fail_command_code = (int)MainControllersCommandsHelper.OUTPUT_COMMANDS.SET_IO_PORT;
                            idx.Value._fail_command_parameters = _val.Item1 + "|" + _val.Item2;
                            idx.Value.updateNode(ref idx.Value.XmlElement);
                        }
                    }
                    else if (idx.Value._fail_command_code == 1013/*On-Off Request*/)
                    {
                        string _key = idx.Value._fail_command_code.ToString() + "|" + idx.Value._fail_command_parameters;
                        if (new_parameters.ContainsKey(_key))
                        {
                            Tuple<string, string> _val = new_parameters[_key];
                            idx.Value._fail_command_code = (int)MainControllersCommandsHelper.OUTPUT_COMMANDS.ON_OFF;
                            idx.Value._fail_command_parameters = _val.Item1 + "|" + _val.Item2;
                            idx.Value.updateNode(ref idx.Value.XmlElement);
                        }
                    }

                    // evaluate successCommands
                    if (idx.Value._success_command_code == 1011/*Set IO Port*/)
                    {
                        string _key = idx.Value._success_command_code.ToString() + "|" + idx.Value._success_command_parameters;
                        if (new_parameters.ContainsKey(_key))
                        {
                            Tuple<string, string> _val = new_parameters[_key];
                            idx.Value._success_command_code = (int)MainControllersCommandsHelper.OUTPUT_COMMANDS.SET_IO_PORT;
                            idx.Value._success_command_parameters = _val.Item1 + "|" + _val.Item2;
                            idx.Value.updateNode(ref idx.Value.XmlElement);
                        }
                    }
                    else if (idx.Value._success_command_code == 1013/*On-Off Request*/)
                    {
                        string _key = idx.Value._success_command_code.ToString() + "|" + idx.Value._success_command_parameters;
                        if (new_parameters.ContainsKey(_key))
                        {
                            Tuple<string, string> _val = new_parameters[_key];
                            idx.Value._success_command_code = (int)MainControllersCommandsHelper.OUTPUT_COMMANDS.ON_OFF;
                            idx.Value._success_command_parameters = _val.Item1 + "|" + _val.Item2;
                            idx.Value.updateNode(ref idx.Value.XmlElement);
                        }

                    }
                    // evaluate toneCommands
                    if (idx.Value._tone_command_code == 1011/*Set IO Port*/)
                    {
                        string _key = idx.Value._tone_command_code.ToString() + "|" + idx.Value._tone_command_parameters;
                        if (new_parameters.ContainsKey(_key))
                        {
                            Tuple<string, string> _val = new_parameters[_key];
                            idx.Value._tone_command_code = (int)MainControllersCommandsHelper.OUTPUT_COMMANDS.SET_IO_PORT;
                            idx.Value._tone_command_parameters = _val.Item1 + "|" + _val.Item2;
                            idx.Value.updateNode(ref idx.Value.XmlElement);
                        }
                    }
                    else if (idx.Value._tone_command_code == 1013/*On-Off Request*/)
                    {
                        string _key = idx.Value._tone_command_code.ToString() + "|" + idx.Value._tone_command_parameters;
                        if (new_parameters.ContainsKey(_key))
                        {
                            Tuple<string, string> _val = new_parameters[_key];
                            idx.Value._tone_command_code = (int)MainControllersCommandsHelper.OUTPUT_COMMANDS.ON_OFF;
                            idx.Value._tone_command_parameters = _val.Item1 + "|" + _val.Item2;
                            idx.Value.updateNode(ref idx.Value.XmlElement);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checked by RangeValidate against 4 to 8 before the field changes; the value is then
        /// written straight into the node's code_length attribute, which init reads on the next
        /// load.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(41)]
        [RangeValidation(4, 8)]
        public int code_length
        {
            get { return _code_length; }
            set
            {
                RangeValidate.doValidate(this, "code_length", value);
                this._code_length = value;
                ((XmlElement)this.my_node).SetAttribute("code_length", this._code_length.ToString());
            }
        }
        /// <summary>
        /// Checked against 3 to 10 before it is stored and written to code_max_digits.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(42)]
        [RangeValidation(3, 10)]
        public int code_max_digits
        {
            get { return _code_max_digits; }
            set
            {
                RangeValidate.doValidate(this, "code_max_digits", value);
                this._code_max_digits = value;
                ((XmlElement)this.my_node).SetAttribute("code_max_digits", this._code_max_digits.ToString());
            }
        }
        /// <summary>
        /// Saved as "1" or "0"; init reads "1" back as true and "0" as false.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(43)]
        public Boolean is_zero_included //se 1 include lo zero
        {
            get { return _is_zero_included; }
            set
            {
                this._is_zero_included = value;
                ((XmlElement)this.my_node).SetAttribute("is_zero_included", this._is_zero_included ? "1" : "0");
            }
        }
        /// <summary>
        /// Checked against 500 to 10000 milliseconds before it is stored and written to
        /// confirm_time.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(44)]
        [RangeValidation(500, 10000)]
        public int confirm_time //millisecondi
        {
            get { return _confirm_time; }
            set
            {
                RangeValidate.doValidate(this, "confirm_time", value);
                this._confirm_time = value;
                ((XmlElement)this.my_node).SetAttribute("confirm_time", this._confirm_time.ToString());
            }
        }
        /// <summary>
        /// Written as "1" or "0", which init reads back through its "1" case and its
        /// Boolean.TryParse fallback; the editor refresh then shows or hides the count and the
        /// interval.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(50)]
        public Boolean guard_wrong_codes
        {
            get { return _guard_wrong_codes; }
            set
            {
                this._guard_wrong_codes = value;
                ((XmlElement)this.my_node).SetAttribute("guard_wrong_codes", value ? "1" : "0");
                this.updatePropertyEditorWhenSelected();
            }
        }
        /// <summary>
        /// Valid range is 1 to 100. init reads this attribute back; when it is missing the value
        /// after loading is the default of 5.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(51)]
        [RangeValidation(1, 100)]
        public int num_of_wrong_codes
        {
            get { return _num_of_wrong_codes; }
            set
            {
                RangeValidate.doValidate(this, "num_of_wrong_codes", value);
                this._num_of_wrong_codes = value;
                ((XmlElement)this.my_node).SetAttribute("num_of_wrong_codes", value.ToString());
            }
        }
        /// <summary>
        /// Checked against 30 to 120 before it is stored and written to wrong_codes_interval.
        /// </summary>
        [Browsable(true)]
        [PropertyOrder(52)]
        [RangeValidation(30, 120)]
        public int wrong_codes_interval
        {
            get { return _wrong_codes_interval; }
            set
            {
                RangeValidate.doValidate(this, "wrong_codes_interval", value);
                this._wrong_codes_interval = value;
                ((XmlElement)this.my_node).SetAttribute("wrong_codes_interval", value.ToString());
            }
        }
        /// <summary>
        /// Stored as "1" or "0" and refreshes the editor so wlt_services appears or disappears with
        /// it.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(55)]
        public Boolean enable_wallet
        {
            get { return _enable_wallet; }
            set
            {
                this._enable_wallet = value;
                ((XmlElement)this.my_node).SetAttribute("enable_wallet", value ? "1" : "0");
                this.updatePropertyEditorWhenSelected();
            }
        }
        /// <summary>
        /// The attribute name keeps the capital P that init reads, so a saved value is found again
        /// on the next load.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(56)]
        public Boolean enable_carplate// this attribute is used to show/hide reading services on front-end
        {
            get { return _enable_carplate; }
            set
            {
                this._enable_carplate = value;
                ((XmlElement)this.my_node).SetAttribute("enable_carPlate", value ? "1" : "0");
            }
        }
        /// <summary>
        /// The attribute name keeps the capital C that init reads, so a saved value is found again
        /// on the next load.
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        [PropertyOrder(57)]
        public Boolean enable_cardcode// if 1 splits keycode into card_code (making up the 1st 2 digits of the keycode) as card_id (making up last remaining)
        {
            get { return _enable_cardcode; }
            set
            {
                this._enable_cardcode = value;
                ((XmlElement)this.my_node).SetAttribute("enable_cardCode", value ? "1" : "0");
            }
        }
        /// <summary>
        /// Replacing the dictionary also rebuilds the RemoteDoms section, one RemoteDom element per
        /// entry written by updateNode. The dictionary is stored by reference, and while the object
        /// has no node only the field changes.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(SysAccessControlRemoteDomainCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(65)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public Dictionary<int, SysAccessControlRemoteDomain> remotes
        {
            get
            {
                return this._remotes;
            }
            set
            {
                this._remotes = value;
                if (this.my_node != null)
                {
                    XmlDocument doc = this.my_node.OwnerDocument;
                    XmlNode remsNode = this.my_node["RemoteDoms"];
                    if (remsNode == null)
                    {
                        remsNode = doc.CreateElement("RemoteDoms");
                        this.my_node.AppendChild(remsNode);
                    }
                    // Emptying the section first keeps domains removed in the editor from
                    // lingering in the node.
                    remsNode.RemoveAll();
                    foreach (SysAccessControlRemoteDomain rem in value.Values)
                    {
                        XmlElement remNode = doc.CreateElement("RemoteDom");
                        rem.updateNode(ref remNode);
                        remsNode.AppendChild(remNode);
                    }
                }
            }
        }

        /// <summary>
        /// Same rebuild for CheckerProtos; here prototypes write their editor form through
        /// updateNode, while generateCommunicationObjPost writes the server form.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(SysAccessControlCheckerPrototypeCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(70)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public Dictionary<int, SysAccessControlCheckerPrototype> checker_protos
        {
            get
            {
                return this._checker_protos;
            }
            set
            {
                this._checker_protos = value;
                if (this.my_node != null)
                {
                    XmlDocument doc = this.my_node.OwnerDocument;
                    XmlNode checkersNode = this.my_node["CheckerProtos"];
                    if (checkersNode == null)
                    {
                        checkersNode = doc.CreateElement("CheckerProtos");
                        this.my_node.AppendChild(checkersNode);
                    }
                    checkersNode.RemoveAll();
                    foreach (SysAccessControlCheckerPrototype cProto in value.Values)
                    {
                        XmlElement cProtoNode = doc.CreateElement("CheckerProto");
                        cProto.updateNode(ref cProtoNode);
                        checkersNode.AppendChild(cProtoNode);
                    }
                }
            }
        }

        /// <summary>
        /// Besides rebuilding the Checkers section, this setter re-registers commands, since each
        /// reader owns a sendCode command; changing the reader count here also changes the licence
        /// tier derived from checkers.Count.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(SysAccessControlCheckerCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(80)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public Dictionary<int, SysAccessControlChecker> checkers
        {
            get
            {
                return this._checkers;
            }
            set
            {
                this.removeCommandDescs();
                this._checkers = value;
                if (this.my_node != null)
                {
                    XmlDocument doc = this.my_node.OwnerDocument;
                    XmlNode checkersNode = this.my_node["Checkers"];
                    if (checkersNode == null)
                    {
                        checkersNode = doc.CreateElement("Checkers");
                        this.my_node.AppendChild(checkersNode);
                    }
                    checkersNode.RemoveAll();
                    foreach (SysAccessControlChecker chk in value.Values)
                    {
                        XmlElement chkNode = doc.CreateElement("Checker");
                        chk.updateNode(ref chkNode);
                        checkersNode.AppendChild(chkNode);
                    }
                }
                // The previous commands are removed before the assignment, so readers that were
                // dropped lose their sendCode command.
                this.generateCommandDescs();
            }
        }
        /// <summary>
        /// Rebuilds the Areas section from the new dictionary; areas own no registered commands, so
        /// no command work is needed.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(SysAccessControlAreaCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(90)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public Dictionary<int, SysAccessControlArea> areas
        {
            get
            {
                return this._areas;
            }
            set
            {
                this._areas = value;
                if (this.my_node != null)
                {
                    XmlDocument doc = this.my_node.OwnerDocument;
                    XmlNode areasNode = this.my_node["Areas"];
                    if (areasNode == null)
                    {
                        areasNode = doc.CreateElement("Areas");
                        this.my_node.AppendChild(areasNode);
                    }
                    areasNode.RemoveAll();
                    foreach (SysAccessControlArea area in value.Values)
                    {
                        XmlElement areaNode = doc.CreateElement("Area");
                        area.updateNode(ref areaNode);
                        areasNode.AppendChild(areaNode);
                    }
                }
            }
        }
        /// <summary>
        /// Hidden by Browsable(false). Replacing the services withdraws the old stopService
        /// commands while the old dictionary is still assigned, rewrites WltServices and then
        /// registers commands for the new set.
        /// </summary>
        [Browsable(false)]
        [Editor(typeof(SysAccessControlWalletServicesCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(100)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public Dictionary<int, SysAccessControlWalletService> wlt_services
        {
            get
            {
                return this._wlt_services;
            }
            set
            {
                this.removeCommandDescs();
                this._wlt_services = value;
                if (this.my_node != null)
                {
                    XmlDocument doc = this.my_node.OwnerDocument;
                    XmlNode wltSvcsNode = this.my_node["WltServices"];
                    if (wltSvcsNode == null)
                    {
                        wltSvcsNode = doc.CreateElement("WltServices");
                        this.my_node.AppendChild(wltSvcsNode);
                    }
                    wltSvcsNode.RemoveAll();
                    foreach (SysAccessControlWalletService wltSvc in value.Values)
                    {
                        XmlElement wltSvcNode = doc.CreateElement("WltService");
                        wltSvc.updateNode(ref wltSvcNode);
                        wltSvcsNode.AppendChild(wltSvcNode);
                    }
                }
                this.removeCommandDescs();
                this.generateCommandDescs();
            }
        }

        /// <summary>
        /// Only the field is replaced; unlike the other collection setters, no Roles section is
        /// written to the node here.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(SysAccessControlRoleCollectionEditor), typeof(UITypeEditor))]
        [PropertyOrder(110)]
        [IgnoreSetUndo]
        [EvokeCollectionEditor]
        public Dictionary<int, SysAccessControlRole> roles
        {
            get
            {
                return this._roles;
            }
            set
            {
                this._roles = value;
            }
        }
    }
}
