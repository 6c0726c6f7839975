using System.Globalization;

namespace Selmetra.PQSetup.Helpers
{
    /// <summary>
    /// Revision constants built into the program; Revision is added to the version string shown in
    /// the log.
    /// </summary>
    internal static class CodeSourcesRevision
    {

        private const string _revision = "140133f";
        /// <summary>
        ///     Date and time of last commit in special format
        /// </summary>
        private const string _dateTime = "2026-07-21 13:37:05 +0200";

        /// <summary>
        ///     M = There are uncommitted code changes (code is modified), otherwise empty
        /// </summary>
        private const string _modifier = "M";

        /// <summary>
        ///     Revision (abbreviated sha-1 value shown as hex chars)
        /// </summary>
        internal static string Revision { get { return _revision; } }

        /// <summary>
        ///     Date and time of last code commit
        /// </summary>
        internal static System.DateTime CommitDate
        {
            get
            {
                // An empty date string makes this return the current time instead of throwing.
                if (string.IsNullOrEmpty(_dateTime))
                    return System.DateTime.Now;
                // The text is read with the current culture, so the result can depend on the
                // machine's settings.
                return System.DateTime.Parse(_dateTime, CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        ///     Letter M (modified) is needed when there are uncommited files
        /// </summary>  
        internal static string Modifier { get { return _modifier; } }
    }
}
