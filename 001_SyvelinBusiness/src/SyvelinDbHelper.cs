/*
 * Exposes static checks and actions on the SyvelinDb database: initialization, detection of
 * whether creation or upgrade is needed, a backup before upgrading and discarding pending changes.
 */
using System;
using Syvelin.Model;

namespace Syvelin.Business
{
    public class SyvelinDbHelper
    {
        public static void Initialize()
        {
            // The true argument is passed straight to SyvelinDb.Initialize. Any exception is
            // rethrown unchanged.
            try { SyvelinDb.Initialize(true); }
            catch (Exception) { throw; }
        }

        public static bool RequiresLongInitialization()
        {
            // Any exception while probing is treated as needing work, so a failed check leads
            // callers down the long creation or upgrade path. The upgrade check is skipped when
            // creation is already required.
            try { return SyvelinDb.RequiresCreation() || SyvelinDb.NeedsUpgrade(); }
            catch (Exception) { return true; }
        }

        public static bool RequiresCreation()
        {
            try { return SyvelinDb.RequiresCreation(); }
            catch (Exception) { return true; }
        }

        public static bool RequiresUpgrade()
        {
            try { return SyvelinDb.NeedsUpgrade(); }
            catch (Exception) { return true; }
        }

        public static void BackupBeforeUpgrade()
        {
            SyvelinDb.BackupBeforeUpgrade();
        }

        public static void CancelaAlteracoes()
        {
            SyvelinDb.Instance.CancelChanges();
        }
    }
}
