/*
 * Loads infrared remote definitions into the remotes table, keyed by remote name, where each
 * remote holds its commands keyed by command name. It reads two formats: .rem files with [REMOTE],
 * [TIMING] and [COMMANDS] sections, and extensionless GC files that open with a "function" line
 * followed by quoted, comma-separated command lines. init reads the XML settings and decides
 * whether files are copied from the configured folder into a project "remotes" folder. It then
 * loads the remotes for the chosen model and only after that builds the SysIRTransCommand list.
 * Property setters write changes back into my_node, and generateCommunicationObj registers an IR
 * communication object and serializes the commands.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Net.Sockets;
using System.IO;
using System.Xml;
using System.Threading;
using System.Text;
using System.Windows.Forms;
using commComponents;
using commComponents.CustomAttributes;
using Utils;

namespace sysComponents
{
    [UIComponentPriority(20, 60, true, true)]
    public class SysIRTrans : SysGenericObj 
    {
        #region IR Data

        /// <summary>
        /// Bits 0 to 3 of a timing flag byte, as set by readRemoteFileIRTrans: START_BIT and
        /// REPEAT_START describe the start behaviour, and RC5_DATA and RC6_DATA mark the protocol.
        /// </summary>
        private const byte START_BIT = 0x01; // bit 0 -> start
        private const byte REPEAT_START = 0x02; // bit 1 -> repeat
        /// <summary>
        /// START_MASK equals 0x03, and it is set as a whole on RC6 timings that carry no [NOTOG]
        /// tag.
        /// </summary>
        private const byte START_MASK = START_BIT | REPEAT_START; // maschera per ottenere il valore di start
        private const byte RC5_DATA = 0x04; // bit 2 -> rc5
        private const byte RC6_DATA = 0x08; // bit 3 -> rc6
        private const byte IRDA_DATA = RC5_DATA | RC6_DATA; // bit 2,3 -> irda
        /// <summary>
        /// NO_TOGGLE has the same value as REPEAT_START (0x02), so a flag byte holding 0x02 does
        /// not show which of the two was meant; NO_TOGGLE_H uses bit 6 instead.
        /// </summary>
        private const byte NO_TOGGLE = 0x02; // bit 1 -> notoggle
        private const byte NO_TOGGLE_H = 0x40; // bit 6 -> notoggle

        private const byte MACRO_DATA = 0x20; // data e' una macro

        /// <summary>
        /// SPECIAL_IR_FLAG is ORed into the first byte of packed command data by the
        /// IRTrans_Command_Data parser; TIMECOUNT_18 shares the same bit 7 value.
        /// </summary>
        private const byte SPECIAL_IR_FLAG = 0x80; // data is a special data
        private const byte SPECIAL_IR_MODE = 0x9F; // maschera

        private const byte RAW_DATA = 0x10; // data is raw data
        private const byte TIMECOUNT_18 = 0x80; // Last 3 bits used for 18kHz Clock inside an IR Command!

        /// <summary>
        /// RCMM through RECS80_NO_TOGGLE_H are the consecutive values 0x81 to 0x86, not single
        /// bits, and each of them has bit 7 set.
        /// </summary>
        private const byte RCMM = 0x81; // RCMM Protocol support
        private const byte RCMM_TOGGLE_MODE = 0x82; // RCMM Protocol Toggle mode (b0 = bit central, b1 = bit-duration, b2..b3 = number of tgl bits)

        private const byte PULSE_200 = 0x83;

        private const byte RECS80 = 0x84; // Rec80 Protocol support
        private const byte RECS80_NO_TOGGLE = 0x85;
        private const byte RECS80_NO_TOGGLE_H = 0x86;


        /// <summary>
        /// Holds the fields of a single IR transmission record: lengths, checksum, command and
        /// address, target mask, frequency and mode, per-timing pause and pulse arrays, repeat
        /// settings and the data bytes.
        /// </summary>
        public struct IRTrans_IRDATA
        {
            public byte len;
            public byte checksumme;
            public byte command;
            public byte address;
            public ushort target_mask;
            public byte ir_length;
            public byte transmit_freq;
            public byte mode;
            public short[] pause_len;
            public short[] pulse_len;
            public byte time_cnt;
            public byte ir_repeat;
            public byte repeat_pause;
            public byte[]  data;
        }

        /// <summary>
        /// Holds one timing definition from a [TIMING] line or from a serialized "TIMING|..."
        /// string. When filled, pause and pulse each have num_timings entries.
        /// </summary>
        public struct IRTrans_Timing_Data
        {
            public byte num_timings;
            public byte ir_repeat;
            public byte repeat_pause;
            /// <summary>
            /// freq keeps values up to 127 as they are; readRemoteFileIRTrans encodes larger values
            /// as value/4 with bit 7 set, and uses 255 for anything above 500.
            /// </summary>
            public byte freq;
            public short[] pause;
            public short[] pulse;
            /// <summary>
            /// flag collects the START_BIT, REPEAT_START/NO_TOGGLE, RC5_DATA and RC6_DATA bits.
            /// </summary>
            public byte flag;
        }
        #endregion
        #region inner structure
        /// <summary>
        /// Base remote: commands maps a command name to a Command_Data subclass, and name is the
        /// key the remote is stored under in remotes.
        /// </summary>
        public class SysRemote
        {
 
            public Hashtable commands;
            public string name;
           
            public SysRemote()
            {
                commands = new Hashtable();
            }
        }

        public class IRTrans_SysRemote : SysRemote
        {

            /// <summary>
            /// timings maps the timing name taken from a [TIMING] line (the first bracketed text)
            /// to an IRTrans_Timing_Data value, which is looked up again by the [T] field of each
            /// command.
            /// </summary>
            public Hashtable timings;
            public IRTrans_SysRemote()
                : base()
            {
                timings = new Hashtable();
            }
        }

        public class GC_SysRemote : SysRemote
        {
            public GC_SysRemote()
            {

            }
        }
        /// <summary>
        /// Shared command fields. The string constructor ignores its argument, so remote_name and
        /// command_name stay null unless a subclass or the caller sets them.
        /// </summary>
        public class Command_Data
        {
            public string remote_name;
            public string command_name;

            public Command_Data(string source)
            {

            }
            public Command_Data()
            {

            }
        }

        /// <summary>
        /// IRTrans command built either by readRemoteFileIRTrans, with data holding the ASCII text
        /// after [D], or from a serialized "TIMING|...&amp;&amp;COMMAND|..." string by the
        /// constructor below.
        /// </summary>
        public class IRTrans_Command_Data : Command_Data
        {
            public IRTrans_Timing_Data timing;
            public byte[] data;
            public IRTrans_Command_Data(string source)
                : base(source)
            {
                if (source != null)
                {
                    timing = new IRTrans_Timing_Data();

                    // The source must hold at least two non-empty parts separated by "&&". A null
                    // source or a single part leaves timing at its default and data null.
                    string[] splitted = source.Split(new string[] { "&&" }, StringSplitOptions.RemoveEmptyEntries);
                    if (splitted.Length >= 2)
                    {
                        // If the first part lacks "TIMING", the constructor returns before any
                        // command data is read, so data stays null.
                        if (splitted[0].Contains("TIMING"))
                        {
                            // Expected fields after the tag: repeat count, repeat pause,
                            // frequency, number of timings, dash-separated pauses, dash-separated
                            // pulses and flag. Fewer than eight fields skip all of them.
                            string[] timing_string = splitted[0].Split( new char[]{ '|'});
                            if (timing_string.Length >= 8)
                            {
                                timing.ir_repeat = byte.Parse(timing_string[1]);
                                timing.repeat_pause = byte.Parse(timing_string[2]);
                                timing.freq = byte.Parse(timing_string[3]);
                                timing.num_timings = byte.Parse(timing_string[4]);
                                string[] pauses = timing_string[5].Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                                string[] pulses = timing_string[6].Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                                // The pause and pulse arrays are created only when both lists have
                                // exactly num_timings entries; otherwise they stay null while the
                                // other timing fields are still set.
                                if (pulses.Length == pauses.Length && pulses.Length == timing.num_timings)
                                {
                                    timing.pause = new short[pulses.Length];
                                    timing.pulse = new short[pulses.Length];
                                    for (int i = 0; i < pulses.Length; i++)
                                    {
                                        timing.pause[i] = short.Parse(pauses[i]);
                                        timing.pulse[i] = short.Parse(pulses[i]);
                                    }
                                }

                                // The flag field is read even when the pause and pulse counts did
                                // not match.
                                timing.flag = byte.Parse(timing_string[7]);
                            }

                        }
                        else return;
                        // Element 0 of command_string is the "COMMAND" tag; every later element is
                        // a decimal byte value, so a non-numeric entry makes byte.Parse throw out
                        // of the constructor.
                        if (splitted[1].Contains("COMMAND"))
                        {
                            string[] command_string = splitted[1].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                            int num_el = command_string.Length - 1; // from array are removed 2 elements (Command and len) but len is a single byte.
                            // Above 174 entries the command is packed two values per byte: e.g.
                            // 200 entries become 100 bytes, and 201 entries become 101,
                            // then 102 after the even rounding.
                            if (num_el > 174)
                            {
                                num_el = (num_el + 1) / 2; // data is compressed, 2 bytes == 1 byte
                                if (num_el % 2 != 0) num_el++; // num_el must be even
                                data = new byte[num_el];
                                int i = 0;
                                for (int j = 1; j < command_string.Length; j++)
                                {
                                    // Each entry is reduced by 48 and two entries share one byte,
                                    // the first in the low nibble and the second in the high
                                    // nibble. Entries 49 and 50, for example, give 1 | (2 << 4) =
                                    // 0x21. An odd last entry fills only the low nibble, and the
                                    // extra byte added by the even rounding stays zero.
                                    data[i] = (byte)(byte.Parse(command_string[j]) - 48);
                                    j++;
                                    if (j < command_string.Length)
                                        data[i] |= (byte)(byte.Parse(command_string[j]) - 48 << 4);

                                    i++;
                                }
                                // Bit 7 of the first byte marks the data as packed; this works
                                // because the first value fits in the low nibble.
                                data[0] |= SPECIAL_IR_FLAG;
                            }
                            else
                            {
                                // Up to 174 entries are stored one byte each, in their original
                                // order.
                                data = new byte[command_string.Length - 1];
                                for (int j = 1; j < command_string.Length; j++)
                                {
                                    data[j - 1] = byte.Parse(command_string[j]);
                                }
                            }
                        }
                        else return;

                    }
                }
            }
            public IRTrans_Command_Data()
            {

            }
        }

        /// <summary>
        /// GC command: gc_data is the text before the first '|' and hex_data the text after it.
        /// Empty parts are kept, so "a||b" gives gc_data "a" and hex_data "". Text after a second
        /// '|' is dropped.
        /// </summary>
        public class GC_Command_Data : Command_Data
        {
            public string gc_data;
            public string hex_data; // optional
            public GC_Command_Data(string source)
                : base(source)
            {
                string[] splitted = source.Split(new string[] { "|" }, StringSplitOptions.None);
                if (splitted.Length > 0)
                {
                    gc_data = splitted[0];
                    if (splitted.Length > 1)
                    {
                        hex_data = splitted[1];
                    }
                }

            }
            public GC_Command_Data()
            {

            }
        }

        #endregion
        // ultimo path di rem files
        public static string last_rem_dir = null;
        private string _ip_address;
        /// <summary>
        /// Source folder for remote files, from the "rem_directory" attribute; it is an empty
        /// string when the attribute is missing.
        /// </summary>
        private string _rem_dir;
        /// <summary>
        /// Set by init to the "remotes" subfolder of _currentDir; it is both the copy target and
        /// the read source while _copy_in_project is true.
        /// </summary>
        private string _proj_dir; // directory dove copiare i rem files
        /// <summary>
        /// Decides which loader runs, IRTrans or GC. It stays at IRTrans, the first enum member,
        /// when the XML gives no value.
        /// </summary>
        private SysIRTXModel _ir_tx_model;
        /// <summary>
        /// Filled by init from the IRcommands node and written back by generateCommunicationObj, in
        /// list order.
        /// </summary>
        private List<SysIRTransCommand> _IRcommands; // lista delle ir commands in esecuzione sul testbed
        public enum SysIRTXModel
        {
            IRTrans,
            GC
        };
        /// <summary>
        /// Created by generateCommunicationObj, or rebuilt by init for a non-main project from the
        /// stored "main_comm_object" index.
        /// </summary>
        public CommunicationObject _main_comm_object;
        private bool _copy_in_project = true;
        /// <summary>
        /// When true, the next update call compares the source folder with the project copies and
        /// may prompt. Each update clears it before scanning, so at most one comparison pass runs
        /// per request.
        /// </summary>
        private bool _check_for_update=true;
        public Type LocalResource = typeof(sysComponents.Resources.SysIRTrans);
        /// <summary>
        /// Replaced by a new Hashtable on every updateRemoteFile call, so references to an older
        /// table do not see the reload.
        /// </summary>
        public Hashtable remotes;
        public SysIRTrans()
        {
            _IRcommands = new List<SysIRTransCommand>();
        }
        #region utility        
        /// <summary>
        /// Rebuilds remotes from .rem files. When copying is on, it first creates the project
        /// folder, optionally syncs it from _rem_dir, then parses every file in the project folder.
        /// Otherwise it parses every file in _rem_dir directly. Any error, from a single file or
        /// the whole pass, is swallowed, so a partly filled table is possible.
        /// </summary>
        public void updateRemoteFileIRTrans()
        {
            try
            {

                remotes = new Hashtable();
                if (_copy_in_project)
                {
                    // se non è disponibile la cartella delle copie la creo
                    if (!Directory.Exists(_proj_dir)) Directory.CreateDirectory(_proj_dir);
                    // The flag is cleared before the scan, so a failure during the scan does not
                    // repeat the prompts on the next call.
                    if (_check_for_update)
                    {
                        _check_for_update = false;
                        bool checked_for_update = false;
                        bool copy_file = false;

                        // facciamo un primo check per l'update dei remoti (non si sa mai)
                        if (Directory.Exists(_rem_dir))
                        {
                            DirectoryInfo info = new DirectoryInfo(_rem_dir);
                            // A .rem file missing from the project folder is copied without
                            // asking. A present one is compared only by length and UTC last-write
                            // time, not by content.
                            foreach (FileInfo file in info.GetFiles("*.rem"))
                            {
                                try
                                {
                                string file_in_project = Path.Combine(_proj_dir,file.Name);
                                if (File.Exists(file_in_project))
                                {
                                    // VALUTO LA DATA in maniera veloce
                                    bool copy = true;
                                    FileInfo fileInfo = new FileInfo(file_in_project);
                                    if (fileInfo.Length != file.Length) copy = false;
                                    if (fileInfo.LastWriteTimeUtc != file.LastWriteTimeUtc) copy = false;
                                    // copy ends false when the size or the timestamp differs; only
                                    // then is the file a candidate for overwriting.
                                    if (!copy)
                                    {
                                        // se non ho scelto nessuna autonotazione allora lascio scelte
                                        if (!checked_for_update)
                                        {
                                            // The dialog asks about this one file. If the user
                                            // ticks same_action, later differing files reuse the
                                            // same yes/no answer in copy_file without asking
                                            // again.
                                            SysIRTransUpdateForm frm = new SysIRTransUpdateForm();
                                            frm.setFileName(file.Name);
                                            frm.ShowDialog();
                                            checked_for_update = frm.same_action;
                                            copy_file = frm.action_yes;
                                            if (copy_file)
                                            {
                                                file.CopyTo(file_in_project, true);
                                            }

                                        }
                                        else
                                        {
                                            if (copy_file)
                                            {
                                                file.CopyTo( file_in_project, true);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    file.CopyTo( file_in_project, true);
                                }
                                }
                                catch
                                { }
                            }
                        }
                    }
                    // Every file in the project folder is parsed, not only .rem files, including
                    // those copied earlier or left over from other runs.
                    remotes.Clear();
                    // leggo i file appena copiati e li mostro
                    foreach (string f in Directory.GetFiles(_proj_dir))
                    {
                        try
                        {
                            readRemoteFileIRTrans(f);
                        }
                        catch
                        { }
                    }
                }
                else
                {
                    // With copying off and a missing source folder, remotes stays empty.
                    if (Directory.Exists(_rem_dir))
                    {
                        remotes.Clear();
                        foreach (string f in Directory.GetFiles(_rem_dir))
                        {
                            try
                            {
                                readRemoteFileIRTrans(f);
                            }
                            catch
                            {

                            }
                        }
                    }
                }
                
                // ho fatto update
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same flow as updateRemoteFileIRTrans, but only files whose Extension is empty are synced
        /// and parsed, because GC remote files are stored without an extension.
        /// </summary>
        public void updateRemoteFileGC()
        {
            try
            {

                remotes = new Hashtable();
                if (_copy_in_project)
                {
                    // se non è disponibile la cartella delle copie la creo
                    if (!Directory.Exists(_proj_dir)) Directory.CreateDirectory(_proj_dir);
                    if (_check_for_update)
                    {
                        _check_for_update = false;
                        bool checked_for_update = false;
                        bool copy_file = false;

                        // facciamo un primo check per l'update dei remoti (non si sa mai)
                        if (Directory.Exists(_rem_dir))
                        {
                            DirectoryInfo info = new DirectoryInfo(_rem_dir);
                            foreach (FileInfo file in info.GetFiles("*.*"))
                            {
                                try
                                {
                                // The "*.*" pattern returns all files, so this check is what
                                // limits the GC sync to extensionless files.
                                if (file.Extension == "")
                                {
                                    string file_in_project = Path.Combine(_proj_dir, file.Name);
                                    if (File.Exists(file_in_project))
                                    {
                                        // VALUTO LA DATA in maniera veloce
                                        bool copy = true;
                                        FileInfo fileInfo = new FileInfo(file_in_project);
                                        if (fileInfo.Length != file.Length) copy = false;
                                        if (fileInfo.LastWriteTimeUtc != file.LastWriteTimeUtc) copy = false;
                                        if (!copy)
                                        {
                                            // se non ho scelto nessuna autonotazione allora lascio scelte
                                            if (!checked_for_update)
                                            {
                                                SysIRTransUpdateForm frm = new SysIRTransUpdateForm();
                                                frm.setFileName(file.Name);
                                                frm.ShowDialog();
                                                checked_for_update = frm.same_action;
                                                copy_file = frm.action_yes;
                                                if (copy_file)
                                                {
                                                    file.CopyTo(file_in_project, true);
                                                }

                                            }
                                            else
                                            {
                                                if (copy_file)
                                                {
                                                    file.CopyTo(file_in_project, true);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        file.CopyTo(file_in_project, true);
                                    }
                                }
                                }
                                catch
                                { }
                            }
                        }
                    }
                    remotes.Clear();
                    // leggo i file appena copiati e li mostro
                    DirectoryInfo info2 = new DirectoryInfo(_proj_dir);
                    // Files with an extension in the project folder are skipped, so a shared
                    // folder that also holds .rem files does not feed them to the GC parser.
                    foreach (FileInfo f in info2.GetFiles("*.*"))
                    {
                        if (f.Extension == "")
                        {
                            try
                            {
                                readRemoteFileGC(f.FullName);
                            }
                            catch
                            { }
                        }
                    }
                }
                else
                {
                    

                    if (Directory.Exists(_rem_dir))
                    {
                        remotes.Clear();
                        DirectoryInfo info2 = new DirectoryInfo(_rem_dir);
                        foreach (FileInfo f in info2.GetFiles("*.*"))
                        {
                            if (f.Extension == "")
                            {
                                try
                                {
                                    readRemoteFileGC(f.FullName);
                                }
                                catch
                                {

                                }
                            }
                        }
                    }
                }

                // ho fatto update
            }
            catch
            {
            }
        }

        #endregion
        #region public props & methods
        /// <summary>
        /// Order matters: the settings are read first, the copy decision is made, remotes are
        /// loaded, and only then are the IR commands created, so each command's init runs against a
        /// filled remotes table. Missing attributes get defaults that are written back into
        /// my_node, so the next save holds them.
        /// </summary>
        public override void init(XmlNode XmlCfg, string dir)
        {
            base.init(XmlCfg, dir);
            // _currentDir is expected to be set by base.init, which is why this line follows it.
            _proj_dir = Path.Combine(_currentDir , "remotes");
            XmlAttribute ir_tx_model_attribute = XmlCfg.Attributes["ir_tx_model"];
            if (ir_tx_model_attribute != null)
            {
                String ir_tx_model_string = ir_tx_model_attribute.Value;
                if (!String.IsNullOrEmpty(ir_tx_model_string))
                {
                    // The attribute holds the numeric enum value, 0 for IRTrans and 1 for GC. A
                    // non-numeric value makes int.Parse throw out of init.
                    this._ir_tx_model = (SysIRTXModel)int.Parse(ir_tx_model_string);
                }
            }

           
            if (XmlCfg.Attributes["ip_address"] != null)
            {
                this._ip_address = XmlCfg.Attributes["ip_address"].Value.ToString();
            }
            else
            {
                // The default address is also written back into the XML, so later loads find the
                // attribute.
                _ip_address = "127.0.0.1";
                ((XmlElement)my_node).SetAttribute("ip_address", _ip_address);
            }

           
            
            if (XmlCfg.Attributes["rem_directory"] != null)
            {
                _rem_dir = XmlCfg.Attributes["rem_directory"].Value.ToString();
            }
            else
            {
                _rem_dir = "";
            }

            // see if already chosen to copy files
            if (XmlCfg.Attributes["copy_in_project"] != null)
            {
                // Any value other than "1" means no copying.
                this._copy_in_project = XmlCfg.Attributes["copy_in_project"].Value == "1";
            }
            else
            {
                // The user is asked only when the attribute is missing and the source folder
                // exists. A missing or empty folder turns copying on without asking.
                if (_rem_dir.Length > 0)
                {
                    if (Directory.Exists(_rem_dir))
                    {
                        if (MessageBox.Show(sysComponents.Resources.SysIRTrans.questionCopyRemotes, global::sysComponents.Resources.SysIRTrans.questionCopyRemotesCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1 )== DialogResult.Yes)
                        { 
                            this._copy_in_project = true;
                            ((XmlElement)my_node).SetAttribute("copy_in_project", "1");
                            try
                            {
                                bool to_copy = true;
                                // last_rem_dir is static, so a second instance that points at the
                                // same folder skips the bulk copy.
                                if (last_rem_dir == _rem_dir) to_copy = false;
                                if (to_copy)
                                {
                                    last_rem_dir = _rem_dir;
                                    if (!Directory.Exists(_proj_dir)) Directory.CreateDirectory(_proj_dir);
                                    DirectoryInfo info = new DirectoryInfo(_rem_dir);
                                    // Every file in the folder is copied, whatever its extension,
                                    // and existing copies are overwritten.
                                    foreach (FileInfo file in info.GetFiles())
                                    {
                                        int n = 0;
                                        // Each file gets up to 10 attempts, 1 second apart.
                                        // Success breaks out with n below 10, so n == 10 means
                                        // every attempt failed; a file locked throughout costs
                                        // about 10 seconds.
                                        while (n < 10)
                                        {
                                            try
                                            {
                                                file.CopyTo(Path.Combine(_proj_dir, file.Name), true);
                                                break;
                                            }
                                            catch
                                            {
                                                n++;
                                                Thread.Sleep(1000);
                                            }
                                        }
                                        if (n == 10)
                                        {
                                            MessageBox.Show(commComponents.commonDefs.main_form, "Unable to copy : "+file.Name);
                                        }
                                    }
                                }

                            }
                            catch (Exception )
                            {
                                
                            }
                        }
                        else
                        {
                            this._copy_in_project = false;
                            ((XmlElement)my_node).SetAttribute("copy_in_project", "0");
                        }
                    }
                    else
                    {
                        this._copy_in_project = true;
                        ((XmlElement)my_node).SetAttribute("copy_in_project", "1");
                    }
                }
                else
                {
                    this._copy_in_project = true;
                    ((XmlElement)my_node).SetAttribute("copy_in_project", "1");
                }
            }
            // Cleared here so the loader called next reads the folders without the
            // compare-and-prompt pass; a later remote_dir change or check_for_update set to true
            // enables it again.
            _check_for_update = false;
            

            if (this._ir_tx_model == SysIRTXModel.IRTrans)
            {
                this.updateRemoteFileIRTrans();
            }
            else
            {
                this.updateRemoteFileGC();
            }

            // Only children named "IRcommand" are turned into commands; other child nodes are
            // skipped. Each command gets its parent before its own init runs.
            XmlNode lnode = XmlCfg["IRcommands"];
            if (lnode != null)
            {
                foreach (XmlNode og in lnode.ChildNodes)
                {
                    if (og.Name == "IRcommand")
                    {
                        SysIRTransCommand ir_command = new SysIRTransCommand();
                        ir_command.parent = this;
                        ir_command.init (og);
                        _IRcommands.Add(ir_command);
                    }
                }
            }
            // A non-main project only remembers the index written earlier by
            // generateCommunicationObj. The new object gets no type here, and the attribute is
            // ignored when it cannot be read as an integer.
            if (!is_main_project)
            {
                int index = -1;
                if (((XmlElement)XmlCfg).GetAttributeAsInt("main_comm_object", out index, -1))
                {
                    _main_comm_object = new CommunicationObject();
                    _main_comm_object._index = index;
                }
            }
            // Runs last, after remotes and commands exist.
            this.generateStatusAndCommandsAfterInit();
        }
        /// <summary>
        /// Adds nothing to the element and always reports success.
        /// </summary>
        public override bool AdditionalInitToXmlElem(ref XmlElement elem)
        {

            return true;

        }

        /// <summary>
        /// Old descriptors for this object are removed first, so repeated calls do not register
        /// duplicates. One command, "sendCommandForRemote", is registered with a single "command"
        /// parameter.
        /// </summary>
        public override void generateCommandDescs()
        {
            

            removeCommandDescs();
            // generate command to select a page modify to existing command and restore as overridable!
            new GenericCommandDesc("sendCommandForRemote", name + "-" + sysComponents.Resources.SysIRTrans.sendCommandForRemote, 1,
                new GenericCommandParam[]{
                    new GenericCommandParam(sysComponents.Resources.SysIRTrans.command,
                        "command",GenericCommandParam.GenericCommandParamType.cpt_SYSOBJ_VALUE)
                }
                , getHtmlName(), index, this, 799, 20, 60, 0, null, null, null, null).addCommandToSystem();
        }

        /// <summary>
        /// Descriptors are matched by this object's HTML name together with its index.
        /// </summary>
        public override void removeCommandDescs()
        {
            String html_name = getHtmlName();
            removeCommandsFromSystemByObjectHtmlNameAndIndex(html_name, index);

           
        }

        /// <summary>
        /// Valid only if an IRTrans license is stored, the same type that getRequiredLicense
        /// reports.
        /// </summary>
        public override bool IsLicenseValid(LicensesManager license)
        {
            return license.HasStoredLicense((LicensesManager.CfgLicenseTypes)(LicensesManager.CfgLicenseTypes.IRTrans));
        }

        /// returns the technology needed for this board
        public override LicensesManager.CfgLicenseTypes getRequiredLicense()
        {
            return (LicensesManager.CfgLicenseTypes)(LicensesManager.CfgLicenseTypes.IRTrans );
        }
        #endregion
        
        #region local

        /// <summary>
        /// Line-based parser with three section states. command covers the [REMOTE] section, uid
        /// the [TIMING] section and supp_uid the [COMMANDS] section. A line with no brackets ends a
        /// timing or command section, and the remote section lasts one line. Any exception stops
        /// parsing, removes the entry stored under this remote's name, if any, from remotes, and
        /// the reader is closed in finally.
        /// </summary>
        private void readRemoteFileIRTrans(string file_to_open)
        {

            bool uid = false;
            bool supp_uid = false;
            bool command = false;
            IRTrans_SysRemote remote = null;
            StreamReader sr =null;
            try
            {
                if (File.Exists(file_to_open))
                {
                    remote = new IRTrans_SysRemote();
                    sr = new StreamReader(file_to_open);
                    string line = sr.ReadLine();
                    while (line != null)
                    {
                        // Outside all sections, only a line that contains a section header
                        // matters; other lines are skipped.
                        if (!uid && !supp_uid && !command)
                        {
                            if (line.Contains("[REMOTE]"))
                            {
                                command = true;
                            }
                            else if (line.Contains("[TIMING]"))
                            {
                                uid = true;
                            }
                            else if (line.Contains("[COMMANDS]"))
                            {
                                supp_uid = true;
                            }
                        }
                        else if (command)
                        {
                            // The remote name is the text after [NAME] up to the next '[' or the
                            // end of the line: "[NAME]TV[X]" gives "TV". The remote is added to
                            // remotes here, before its timings and commands are read. A second
                            // remote with the same name makes Add throw.
                            int index = line.IndexOf("[NAME]");
                            if (index > -1)
                            {
                                int index2 = line.IndexOf("[", index + 6);
                                if (index2 > -1)
                                {
                                    remote.name = line.Substring(index + 6, index2 - index - 6);
                                }
                                else
                                {
                                    remote.name = line.Substring(index + 6);
                                }
                                remotes.Add(remote.name, remote);
                                command = false;
                            }
                            else
                            {
                                // A remote section line without [NAME] ends the section, so the
                                // remote is never added to remotes even though its commands are
                                // still parsed.
                                command = false;
                            }
                        }
                        else if (uid)
                        {
                            // In the timing section the first bracketed text is the timing name:
                            // "[0][N]2..." is stored under "0", which is the key that [T]0 in a
                            // command looks up.
                            int start = line.IndexOf('[');
                            int end = line.IndexOf(']');
                            if (end > -1 && start > -1)
                            {
                                string timing_name = line.Substring(start + 1, end - start - 1);
                                IRTrans_Timing_Data data;
                                data = new IRTrans_Timing_Data();
                                // A timing line without [N] is not stored at all, since the Add
                                // below is inside this block.
                                int index = line.IndexOf("[N]");
                                if (index > -1)
                                {
                                    int index2 = line.IndexOf("[", index + 3);
                                    if (index2 > -1)
                                    {
                                        data.num_timings = byte.Parse(line.Substring(index + 3, index2 - index - 3));
                                        data.pause = new short[data.num_timings];
                                        data.pulse = new short[data.num_timings];
                                        // After this cut the line starts at the first numbered
                                        // entry, for example "[1]400 600[2]800 1200[RC]5...".
                                        line = line.Substring(index2);
                                    }
                                    int i=0;
                                    // This loop advances only when the line starts with the
                                    // expected "[i+1]" entry followed by two values; a malformed
                                    // line stops the loop, leaving the remaining entries at zero.
                                    while (i < data.num_timings)
                                    {
                                        int i_before = i;
                                        int index_no_blank = line.IndexOf("]");
                                        if (index_no_blank > -1)
                                        {
                                            // The entry number must be exactly the expected one,
                                            // so entries have to run 1, 2, 3 in order; "[01]" does
                                            // not match "1".
                                            if (line.Substring(1,index_no_blank-1) == (i+1).ToString())
                                            {
                                                // The search starts at position 2 to skip this
                                                // entry's own '[' and find the bracket that ends its
                                                // values.
                                                index2 = line.IndexOf("[",2);
                                                if (index2 > -1)
                                                {
                                                    // The two space-separated values are pulse then
                                                    // pause, each divided by 8 with truncation: "400
                                                    // 600" gives pulse 50 and pause 75. An entry with
                                                    // only one value does not advance i.
                                                    string[] searched = line.Substring(index_no_blank+1,index2-index_no_blank-1).Split(new char[]{' '});
                                                    if (searched.Length >1)
                                                    {
                                                        // bit to bytes
                                                        data.pulse[i] = (short)(int.Parse(searched[0]) / 8 );
                                                        data.pause[i] = (short)(int.Parse(searched[1]) / 8);
                                                        line = line.Substring(index2);
                                                        i++;
                                                    }
                                                }
                                            }    
                                        }
                                        if (i == i_before) break;
                                    }
                                    // By now line holds only what follows the last parsed entry,
                                    // so the option tags are searched there.
                                    index = line.IndexOf("[RC]");
                                    if (index > -1)
                                    {
                                        index2 = line.IndexOf("[", index + 4);
                                        if (index2 > -1)
                                        {
                                            data.ir_repeat = byte.Parse(line.Substring(index + 4, index2 - index - 4));
                                        }
                                        else
                                        {
                                            data.ir_repeat = byte.Parse(line.Substring(index + 4));
                                        }
                                    }
                                    index = line.IndexOf("[RP]");
                                    if (index > -1)
                                    {
                                        index2 = line.IndexOf("[", index + 4);
                                        if (index2 > -1)
                                        {
                                            data.repeat_pause = byte.Parse(line.Substring(index + 4, index2 - index - 4));
                                        }
                                        else
                                        {
                                            data.repeat_pause = byte.Parse(line.Substring(index + 4));
                                        }
                                    }
                                    // [FL] also writes repeat_pause, replacing any [RP] value, and
                                    // adds 128 to ir_repeat with byte wrap-around: [RC]5 with
                                    // [FL]20 gives ir_repeat 133 and repeat_pause 20.
                                    index = line.IndexOf("[FL]");
                                    if (index > -1)
                                    {
                                        index2 = line.IndexOf("[", index + 4);
                                        if (index2 > -1)
                                        {
                                            data.repeat_pause = byte.Parse(line.Substring(index + 4, index2 - index - 4));
                                        }
                                        else
                                        {
                                            data.repeat_pause = byte.Parse(line.Substring(index + 4));
                                        }
                                        data.ir_repeat += 128;
                                    }
                                    index = line.IndexOf("[FREQ]");
                                    if (index > -1)
                                    {
                                        index2 = line.IndexOf("[", index + 6);
                                        if (index2 > -1)
                                        {
                                            int freq = int.Parse(line.Substring(index + 6, index2 - index - 6));
                                            // Frequencies above 127 cannot be stored directly: 455
                                            // becomes (455 / 4) | 0x80 = 113 | 128 = 241, 38 stays
                                            // 38, and 600 becomes 255.
                                            if (freq > 127)
                                            {
                                                if (freq > 500)
                                                {
                                                    data.freq = 255;
                                                }
                                                else
                                                {
                                                    data.freq = (byte)((freq / 4) | 0x80);
                                                }
                                            }
                                            else data.freq = (byte)freq;
                                        }
                                        else
                                        {
                                            int freq = int.Parse(line.Substring(index + 6));
                                            if (freq > 127)
                                            {
                                                if (freq > 500)
                                                {
                                                    data.freq = 255;
                                                }
                                                else
                                                {
                                                    data.freq = (byte)((freq / 4) | 0x80);
                                                }
                                            }
                                            else data.freq = (byte)freq;
                                        }
                                    }
                                    // [RC5] takes priority over [RC6]. On an RC5 line, [SB] and
                                    // [RS] are not checked; [NOTOG] adds NO_TOGGLE, giving flag
                                    // 0x06.
                                    if (line.Contains("[RC5]"))
                                    {
                                        data.flag |= RC5_DATA;
                                        if (line.Contains("[NOTOG]"))
                                        {
                                            data.flag |= NO_TOGGLE;
                                        }
                                    }
                                    else
                                    {
                                        if (line.Contains("[RC6]"))
                                        {
                                            data.flag |= RC6_DATA;
                                            if (line.Contains("[NOTOG]"))
                                            {
                                                data.flag |= NO_TOGGLE;
                                            }
                                            else
                                            {
                                                // RC6 without [NOTOG] sets both start bits, so the
                                                // flag is 0x08 | 0x03 = 0x0B.
                                                data.flag |= START_MASK;
                                            }
                                        }
                                        else if (line.Contains("[SB]"))
                                        {
                                            data.flag |= START_BIT;
                                        }
                                        // [RS] sets the same 0x02 bit as [NOTOG] and is checked
                                        // for RC6 and for plain timings alike.
                                        if (line.Contains("[RS]"))
                                        {
                                            data.flag |= NO_TOGGLE;
                                        }
                                    }
                                    // A timing name repeated within the file makes Add throw,
                                    // which ends parsing of the whole file through the catch
                                    // below.
                                    remote.timings.Add( timing_name , data);
                                }
                            }
                            else
                            {
                                
                                uid = false;
                            }
                        }
                        else if (supp_uid)
                        {
                            // Command lines have the form "[name]...[T]n...[D]text". Lines without
                            // [T], without a '[' after the timing number, or without [D] are
                            // skipped without error.
                            int start = line.IndexOf('[');
                            int end = line.IndexOf(']');

                            if (end > -1 && start > -1)
                            {
                              IRTrans_Command_Data cmd_data = new IRTrans_Command_Data();
                              cmd_data.command_name = line.Substring(start + 1, end - start - 1);
                                line = line.Substring(end + 1);
                                int timing_position = line.IndexOf("[T]");
                                if (timing_position > -1)
                                {
                                    int index = line.IndexOf("[", timing_position + 3);
                                    if (index > -1)
                                    {
                                        // The number goes through byte.Parse and back to text, so
                                        // "[T]01" looks up timing "1". An unknown timing leaves
                                        // cmd_data.timing at its default, all zeros with null
                                        // arrays.
                                        byte ndata = byte.Parse(line.Substring(timing_position+3,index-timing_position-3));
                                        if (remote.timings.ContainsKey(ndata.ToString()))
                                        {
                                            cmd_data.timing = (IRTrans_Timing_Data)remote.timings[ndata.ToString()];
                                        }
                                        int data_position = line.IndexOf("[D]");
                                        if (data_position > -1)
                                        {
                                            int index_2 = line.IndexOf("[", data_position + 3);
                                            if (index_2 > -1)
                                            {
                                                // The data is kept as the ASCII bytes of the text
                                                // after [D], not as parsed numbers.
                                                cmd_data.data = Encoding.ASCII.GetBytes(line.Substring(data_position + 3, index_2 - data_position - 3));
                                            }
                                            else
                                            {
                                                cmd_data.data = Encoding.ASCII.GetBytes(line.Substring(data_position + 3));
                                            }
                                            // A duplicate command name only shows a warning; the
                                            // assignment below still replaces the earlier command,
                                            // so the last one in the file wins.
                                            if (remote.commands.ContainsKey(cmd_data.command_name))
                                            {
                                                MessageBox.Show(commComponents.commonDefs.main_form,
                                                    Resources.SysIRTrans.command_already_present_1 +" \"" + cmd_data.command_name + "\" " + Resources.SysIRTrans.command_already_present_2+" \"" + remote.name + "\" " + Resources.SysIRTrans.command_already_present_3,
                                                    "Alert", MessageBoxButtons.OK);
                                            }
                                            remote.commands[cmd_data.command_name] = cmd_data;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                supp_uid = false;
                            }
                        }
                        line = sr.ReadLine();
                    }
                }
            }
            catch (Exception )
            {
                if (remote != null)
                {
                    if (remote.name != null)
                    {
                        if (remotes.Contains(remote.name)) remotes.Remove(remote.name);
                    }
                }
            }
            finally
            {
               if (sr !=null) sr.Close(); 
            }

        }

        /// <summary>
        /// GC format: the first non-empty line must start with "function", or reading stops and
        /// nothing is added. Each later non-empty line is split at '",' into a quoted name, the GC
        /// data and an optional hex field. The remote takes the file's name and is stored in
        /// remotes only after the whole file is read.
        /// </summary>
        private void readRemoteFileGC(string file_to_open)
        {


            const int GC_FILE_NOT_INIT = 0;
            const int GC_FILE_STARTED = 1;
            int stage = GC_FILE_NOT_INIT;
            GC_SysRemote remote = null;

            StreamReader sr = null;
            try
            {
                if (File.Exists(file_to_open))
                {
                    sr = new StreamReader(file_to_open);
                    string line = sr.ReadLine();
                    while (line != null)
                    {
                        if (stage == GC_FILE_NOT_INIT)
                        {
                            // ok search header
                            if (!String.IsNullOrEmpty(line))
                            {
                                // Blank lines before the header are skipped. A first text line
                                // that does not start with "function" leaves remote null, so the
                                // file contributes nothing.
                                if (!line.StartsWith("function")) break;
                                stage = GC_FILE_STARTED;
                                remote = new GC_SysRemote();
                                FileInfo fileInfo = new FileInfo(file_to_open);
                                remote.name = fileInfo.Name;
                            }
                        }
                        else
                        {
                            if (!String.IsNullOrEmpty(line))
                            {
                                // A line such as "POWER","0000 006D","AB" splits into "POWER,
                                // "0000 006D and "AB" and, after the surrounding quotes are
                                // trimmed, gives command POWER, gc_data 0000 006D and hex_data AB.
                                // A line without '",' is ignored.
                                string[] splitted = line.Split(new string[] { "\"," }, StringSplitOptions.None);
                                if (splitted.Length > 1)
                                {
                                    GC_Command_Data cmd = new GC_Command_Data();
                                    cmd.remote_name = remote.name;
                                    cmd.command_name = splitted[0].TrimEnd(new char[]{'"'}).TrimStart(new char[]{'"'});
                                    cmd.gc_data = splitted[1].TrimEnd(new char[]{'"'}).TrimStart(new char[]{'"'});
                                    if (splitted.Length > 2)
                                    {
                                        cmd.hex_data = splitted[2].TrimEnd(new char[]{'"'}).TrimStart(new char[]{'"'});
                                    }
                                    // Repeated command names overwrite earlier ones without
                                    // warning, unlike the IRTrans reader.
                                    remote.commands[cmd.command_name] = cmd;
                                } 
                            }
                        }
                        line = sr.ReadLine();
                    }
                    // The indexer replaces any remote already stored under the same file name
                    // instead of throwing.
                    if (remote != null)
                    remotes[remote.name] = remote;
                }

            }
            catch (Exception )
            {
                if (remote != null)
                {
                    if (remote.name != null)
                    {
                        if (remotes.Contains(remote.name)) remotes.Remove(remote.name);
                    }
                }
            }
            finally
            {
                if (sr != null) sr.Close();
            }

        }
        #endregion
        #region public properties
        /// <summary>
        /// Each row holds the command name, its command text, the resolved remote name and the
        /// resolved command name. The last two stay null when the command has no remote or no
        /// command data.
        /// </summary>
        public List<string[]> GetIRCommandsForSelector()
        {
            List<string[]> rc = new List<string[]>();
            foreach (SysIRTransCommand c in this._IRcommands)
            {
                string[] desc = new string[4];
                desc[0] = c.name;
                desc[1] = c.command;
                if (c.remote != null) desc[2] = c.remote.name;
                if (c.cmd != null) desc[3] = c.cmd.command_name;
                rc.Add(desc);
            }
            return rc;
        }

        public override void updatePropertyEditorWhenSelected()
        {
            base.updatePropertyEditorWhenSelected();
            // Reflection sets the private field of the Browsable attribute on check_for_update to
            // _copy_in_project, so the grid shows that property only while copying into the
            // project is on.
            System.ComponentModel.BrowsableAttribute modifyAttribute = (System.ComponentModel.BrowsableAttribute)System.ComponentModel.TypeDescriptor.GetProperties(this)["check_for_update"].Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
            modifyAttribute.GetType().GetField(commonDefs.BrowsableField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(modifyAttribute, _copy_in_project);
            this.propEditorRefresh();
        }
       
    
        
        [GlobalizedPropertyGrid.PropertyOrder(99)]
        [Browsable(true)]
        [TypeConverter(typeof(MyEnumExpandableConverter))]
        public SysIRTXModel ir_tx_model
        {
            get
            {
                return _ir_tx_model;
            }
            set
            {
                
                // Nothing happens when the same model is set again; a change reloads remotes for
                // the new format before the commands are touched.
                if (value != _ir_tx_model)
                {
                    _ir_tx_model = value;
                        if (this._ir_tx_model == SysIRTXModel.IRTrans)
                        {
                            this.updateRemoteFileIRTrans();
                        }
                        else
                        {
                            this.updateRemoteFileGC();
                        }
                        // The commands are reinitialised after remotes has been rebuilt, since the
                        // old table no longer exists.
                        foreach (SysIRTransCommand cmd in this._IRcommands)
                        {
                            cmd.reInit();
                        }
                        ((XmlElement)my_node).SetAttribute("ir_tx_model", ((int)value).ToString());
                }
            }
        }

        [GlobalizedPropertyGrid.PropertyOrder(100)]
        [Editor(typeof(System.Windows.Forms.Design.FolderNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        public string remote_dir
        {
            get
            {
                return _rem_dir;
            }
            set
            {
                // A new folder only arms _check_for_update. Nothing is reloaded here; the sync
                // happens on the next updateRemoteFile call. The attribute is written even when
                // the value did not change.
                if (value != _rem_dir)
                {
                    _rem_dir = value;
                    this._check_for_update = true;
                }
                ((XmlElement)my_node).SetAttribute("rem_directory", _rem_dir);
            }
        }
        [GlobalizedPropertyGrid.PropertyOrder(110)]
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool copy_in_project {
            get
            {
                return this._copy_in_project;
            }
            set
            {
                // Only persists the choice and refreshes the grid so check_for_update appears or
                // hides. Remotes are not reloaded by this setter.
                this._copy_in_project = value;
                ((XmlElement)my_node).SetAttribute("copy_in_project", this._copy_in_project ? "1" : "0");
                this.updatePropertyEditorWhenSelected();
            }
        }

        [GlobalizedPropertyGrid.PropertyOrder(111)]
        [Browsable(true)]
        [TypeConverter(typeof(MyBoolConverter))]
        public bool check_for_update
        {
            get
            {
                return this._check_for_update;
            }
            set
            {
                // This setting is not written to the XML, and init always clears it.
                this._check_for_update = value;
                this.updatePropertyEditorWhenSelected();
            }
        }
        [GlobalizedPropertyGrid.PropertyOrder(150)]
        [Browsable(true)]
        public string ip_address
        {
            get
            {
                return _ip_address;
            }
            set
            {
                // The address is written to the XML on every set, without any check of its format.
                _ip_address=value;
                ((XmlElement)my_node).SetAttribute("ip_address", _ip_address);
            }
        }

        [GlobalizedPropertyGrid.PropertyOrder(60)]
        [Browsable(true)]
        [Editor(typeof(SysIRTransCommandsCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [EvokeCollectionEditor]
        [GlobalizedPropertyGrid.IgnoreSetUndoAttribute]
        public List<SysIRTransCommand> IRcommands
        {
            get
            {
                return _IRcommands;
            }
            // Replacing the list is not persisted here; generateCommunicationObj writes whatever
            // list is current.
            set
            {
                _IRcommands = value;
            }
        }
        #endregion
        #region server method
        /// <summary>
        /// Registers a new IR communication object and records its index in the "main_comm_object"
        /// attribute, which a non-main project reads back in init. It then rewrites the IRcommands
        /// child from scratch, creating it if missing, with one IRcommand element per command in
        /// list order.
        /// </summary>
        public void generateCommunicationObj(XmlNode oggetto, ArrayList comm_objects, Hashtable ets_coll)
        {

            XmlElement elem = (XmlElement)oggetto;
            XmlDocument my_doc = oggetto.OwnerDocument;

            _main_comm_object = new CommunicationObject();
            _main_comm_object._type =CommunicationObject.ObjType.ot_IR;
            // ArrayList.Add returns the position of the new item, so the index equals the object's
            // place in comm_objects.
            _main_comm_object._index = comm_objects.Add(_main_comm_object);
            elem.SetAttribute("main_comm_object", _main_comm_object._index.ToString());
         

            
                XmlNode IRCommandsNode = oggetto["IRcommands"];
                if (IRCommandsNode == null)
                {
                    IRCommandsNode = my_doc.CreateElement("IRcommands");
                    oggetto.AppendChild(IRCommandsNode);
                }
                // Clearing first keeps repeated calls from piling up old IRcommand elements.
                IRCommandsNode.RemoveAll();
                foreach (SysIRTransCommand ir_cmd in _IRcommands)
                {

                    XmlElement cmdNode = my_doc.CreateElement("IRcommand");
                    ir_cmd.updateNodeForServer(ref cmdNode);
                    IRCommandsNode.AppendChild(cmdNode);
                }

        }
        #endregion
    }
}
