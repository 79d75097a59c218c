/*
 * Chooses which scanned local firmware package to install for a server model and a target
 * framework. Match keeps only the packages whose VersionInfo server type equals the model,
 * ignoring case. It then takes the highest-versioned package of the wanted framework. When nothing
 * fits, it throws FwMatchException carrying a resource message, and TryMatch turns that into a
 * null result. Packages without VersionInfo are skipped at every step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServerMgr.Properties;

namespace ServerMgr
{
    public class FwMatchException : Exception
    {
        public FwMatchException(string userMessage) : base(userMessage) { }
    }

    public static class FwMatchmaker
    {
        public static LocalFwPackage TryMatch(string serverType, FwFramework target, List<LocalFwPackage> packages, bool allowUpgrade = false)
        {
            try { return Match(serverType, target, packages, allowUpgrade); }
            catch (FwMatchException) { return null; }
        }

        public static LocalFwPackage Match(string serverType, FwFramework target, List<LocalFwPackage> packages, bool allowUpgrade = false)
        {
            if (packages == null || packages.Count == 0)
                throw new FwMatchException(Resources.Fw_match_no_packages);

            List<LocalFwPackage> matching = FilterByType(packages, serverType);
            if (matching.Count == 0)
                throw new FwMatchException(Resources.Fw_match_no_type);

            LocalFwPackage chosen;
            // A New target, and Envision20 when upgrading is allowed, prefers the highest New
            // package but falls back to the highest Legacy one. A Legacy target never falls back
            // to New. For example, Envision20 with a Legacy target, allowUpgrade true, and
            // packages Legacy 2.1 and New 1.0 picks New 1.0.
            if (target == FwFramework.New || (allowUpgrade && string.Equals(serverType, "Envision20", StringComparison.OrdinalIgnoreCase)))
            {
                chosen = PickHighest(matching, FwFramework.New) ?? PickHighest(matching, FwFramework.Legacy);
            }
            else
            {
                chosen = PickHighest(matching, FwFramework.Legacy);
            }

            if (chosen == null)
                throw new FwMatchException(Resources.Fw_match_no_framework);

            return chosen;
        }

        private static List<LocalFwPackage> FilterByType(List<LocalFwPackage> packages, string type)
        {
            return packages.Where(p => p.Info != null && string.Equals(p.Info.ServerType, type, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        private static LocalFwPackage PickHighest(List<LocalFwPackage> packages, FwFramework fw)
        {
            return packages
                .Where(p => p.Info != null && p.Info.FrameworkEnum == fw)
                .OrderByDescending(p => p.Info.ParsedVersion ?? new Version(0, 0))
                .FirstOrDefault();
        }
    }
}
