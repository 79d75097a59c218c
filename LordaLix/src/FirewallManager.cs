using NetFwTypeLib;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace LordaLix
{
    /// <summary>
    /// Windows Defender Firewall uzerinden uygulama icin TCP giris/cikis ve UDP giris/cikis izinlerini yonetir.
    /// </summary>
    internal class FirewallManager
    {
        private const string InboundTcpRuleName = "ElrivexConfiguratorUP(AUTO Inbound)";
        private const string OutboundTcpRuleName = "ElrivexConfiguratorUP(AUTO Outbound)";
        private const string InboundUdpRuleName = "ElrivexConfiguratorUP(AUTO Inbound UDP)";
        private const string OutboundUdpRuleName = "ElrivexConfiguratorUP(AUTO Outbound UDP)";

        /// <summary>4 kuralin da bekledigimiz exe'ye isaret edip etkin olup olmadigini dogrular.</summary>
        internal bool AreRulesHealthy()
        {
            try
            {
                // The assembly location is the exe the rules must name; the other methods use the
                // same value, so health checks and created rules agree.
                string exePath = Assembly.GetExecutingAssembly().Location;
                INetFwPolicy2 firewall = (INetFwPolicy2)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwPolicy2"));
                string[] ruleNames = { InboundTcpRuleName, OutboundTcpRuleName, InboundUdpRuleName, OutboundUdpRuleName };
                foreach (string name in ruleNames)
                {
                    INetFwRule rule = null;
                    // Rules.Item throws when no rule has that name, so the exception is turned
                    // into "missing".
                    try { rule = firewall.Rules.Item(name); } catch { rule = null; }
                    if (rule == null || !rule.Enabled) return false;
                    // A rule with an empty ApplicationName is accepted, so such a rule counts as
                    // healthy; only a different non-empty path fails the check. The comparison
                    // ignores case.
                    if (!string.IsNullOrEmpty(exePath) && !string.IsNullOrEmpty(rule.ApplicationName) &&
                        string.Compare(rule.ApplicationName, exePath, true) != 0) return false;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Uygulamanin ilk kez calisip calismadigini registry uzerinden kontrol eder.
        /// </summary>
        internal bool IsFirstRun()
        {
            // The subkey's presence alone marks a later run; the IsFirstRun value is only used to
            // flip it to false, and false is returned regardless.
            if (Registry.CurrentUser.GetSubKeyNames().Any((string subKey) => subKey == "GarvaVioIsFirstRun"))
            {
                using (RegistryKey regKey = Registry.CurrentUser.OpenSubKey("GarvaVioIsFirstRun", true))
                {
                    // Convert.ToBoolean accepts the stored "True" string and returns false for a
                    // missing value, so the write happens only once.
                    if (regKey != null && Convert.ToBoolean(regKey.GetValue("IsFirstRun")))
                    {
                        regKey.SetValue("IsFirstRun", false);
                    }
                }
                return false;
            }
            // Reached only when the subkey is absent, so the first call in each user profile
            // returns true and every later call returns false.
            RegistryKey registryKey2 = Registry.CurrentUser.CreateSubKey("GarvaVioIsFirstRun");
            registryKey2.SetValue("IsFirstRun", true);
            registryKey2.Close();
            return true;
        }

        /// <summary>
        /// Uygulama icin gerekli TCP (5050/6060) ve UDP exclusion kurallarini ekler.
        /// </summary>
        internal bool AddExclusion(out string message)
        {
            // message can also carry the "rule not found" text from a lookup below while the
            // method still returns true; callers should rely on the return value.
            message = string.Empty;
            try
            {
                string exePath = Assembly.GetExecutingAssembly().Location;
                INetFwPolicy2 firewall = (INetFwPolicy2)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwPolicy2"));
                // Read but never applied; every rule sets Profiles itself.
                Int32 currentProfiles = firewall.CurrentProfileTypes;

                // Inbound TCP 5050 or 6060, Platform: All
                string name = InboundTcpRuleName;
                INetFwRule firewallRule = null;
                // A lookup failure only means the rule is missing; the text is kept in message and
                // a new rule is created.
                try { firewallRule = firewall.Rules.Item(name); } catch (Exception ex) { message = ex.Message; }
                bool rmExists = false;
                // rmExists is true when the rule must be added. An existing rule is updated in
                // place, so rerunning this method never creates duplicates.
                if (firewallRule == null) { firewallRule = (INetFwRule2)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FWRule")); rmExists = true; }
                firewallRule.Enabled = true;
                firewallRule.Action = NET_FW_ACTION_.NET_FW_ACTION_ALLOW;
                firewallRule.Direction = NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN;
                firewallRule.InterfaceTypes = "All";
                // Int32.MaxValue sets every profile bit, so the rule applies on domain, private
                // and public networks alike.
                firewallRule.Profiles = Int32.MaxValue;
                firewallRule.ApplicationName = exePath;
                firewallRule.Protocol = (int)NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP;
                // Inbound TCP is opened only on local ports 5050 and 6060.
                firewallRule.LocalPorts = "5050,6060";
                firewallRule.Name = name;
                // Properties are set before Add because a rule is added to the policy with the
                // values it has at that moment.
                if (rmExists) firewall.Rules.Add(firewallRule);

                // Outbound TCP, Platform: All
                name = OutboundTcpRuleName;
                firewallRule = null;
                try { firewallRule = firewall.Rules.Item(name); } catch (Exception ex) { message = ex.Message; }
                rmExists = false;
                if (firewallRule == null) { firewallRule = (INetFwRule2)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FWRule")); rmExists = true; }
                firewallRule.Enabled = true;
                firewallRule.Action = NET_FW_ACTION_.NET_FW_ACTION_ALLOW;
                firewallRule.Direction = NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT;
                firewallRule.InterfaceTypes = "All";
                firewallRule.Profiles = Int32.MaxValue;
                firewallRule.ApplicationName = exePath;
                firewallRule.Protocol = (int)NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP;
                firewallRule.Name = name;
                if (rmExists) firewall.Rules.Add(firewallRule);

                // Inbound UDP any port, Platform: All
                name = InboundUdpRuleName;
                firewallRule = null;
                try { firewallRule = firewall.Rules.Item(name); } catch (Exception ex) { message = ex.Message; }
                rmExists = false;
                if (firewallRule == null) { firewallRule = (INetFwRule2)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FWRule")); rmExists = true; }
                firewallRule.Enabled = true;
                firewallRule.Action = NET_FW_ACTION_.NET_FW_ACTION_ALLOW;
                firewallRule.Direction = NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN;
                firewallRule.InterfaceTypes = "All";
                firewallRule.ApplicationName = exePath;
                firewallRule.Protocol = (int)NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP;
                // The "*" value allows inbound UDP on any local port for this exe.
                firewallRule.LocalPorts = "*";
                firewallRule.Name = name;
                // 0x7FFFFFFF equals Int32.MaxValue, giving the same all-profiles mask as the TCP
                // rules.
                firewallRule.Profiles = 0x7FFFFFFF;
                if (rmExists) firewall.Rules.Add(firewallRule);

                // Outbound UDP, Platform: All
                name = OutboundUdpRuleName;
                firewallRule = null;
                try { firewallRule = firewall.Rules.Item(name); } catch (Exception ex) { message = ex.Message; }
                rmExists = false;
                if (firewallRule == null) { firewallRule = (INetFwRule2)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FWRule")); rmExists = true; }
                firewallRule.Enabled = true;
                firewallRule.Action = NET_FW_ACTION_.NET_FW_ACTION_ALLOW;
                firewallRule.Direction = NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT;
                firewallRule.InterfaceTypes = "All";
                firewallRule.ApplicationName = exePath;
                firewallRule.Protocol = (int)NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP;
                firewallRule.Name = name;
                firewallRule.Profiles = 0x7FFFFFFF;
                if (rmExists) firewall.Rules.Add(firewallRule);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                // Any failure here, usually the rights needed to change firewall policy, aborts
                // the remaining rules; rules already added stay in place.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Exclusion ekleme islemini kendi process'i uzerinden admin (elevated) olarak ettirir.
        /// </summary>
        internal bool TryAddFirewallExclusionAsAdmin()
        {
            try
            {
                Process process = new Process();
                process.StartInfo.FileName = Assembly.GetExecutingAssembly().Location;
                // The relaunched exe is expected to handle this switch by running AddExclusion and
                // signalling the outcome through its exit code.
                process.StartInfo.Arguments = "--set-firewall";
                process.StartInfo.Verb = "runas";
                process.StartInfo.UseShellExecute = true;
                process.Start();
                // The 10-second limit covers the UAC prompt too; a slow confirmation returns false
                // while the elevated instance may still finish.
                if (!process.WaitForExit(10000)) return false;
                return process.ExitCode == 0;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
