/*
 * Walks a directory tree depth first and raises OnFoundDirectory or OnFoundFile for each entry
 * whose name passes the include patterns and no exclude pattern. DoWhere compiles both pattern
 * lists, clears the inherited stop flag and starts the recursive Scan. Scan reports each directory
 * it enters through ReportCurrentFile, handles the subdirectories before the files of that
 * directory, and checks the stop flag before each entry. A subdirectory matching an exclude
 * pattern is neither reported nor entered, so its whole subtree is skipped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace Shell.NET.Core.Engines
{
    public class WhereEngine : ScannerEngine
    {
        // Finds the directories and files whose names match include patterns and no exclude pattern

        public delegate void FoundDirectory(string name);
        public delegate void FoundFile(string name);
        public event FoundDirectory OnFoundDirectory;
        public event FoundFile OnFoundFile;

        private List<Regex> m_include;
        private List<Regex> m_exclude;

        public void DoWhere(string baseDirectory, string include, string exclude)
        {
            m_include = ParsePatterns(include);
            m_exclude = ParsePatterns(exclude);
            // Cleared here so that a Stop issued before or during an earlier run does not end this
            // one at once.
            m_stopRequested = false;
            // Errors from listing the base directory itself, such as a missing folder, are not
            // caught here and reach the caller; only nested folders are guarded.
            Scan(baseDirectory);
        }

        private void Scan(string directory)
        {
            ReportCurrentFile(directory);
            foreach (string subdirectory in Directory.GetDirectories(directory))
            {
                // Returning ends only this level; each caller up the recursion sees the same flag
                // at its next entry and returns in turn.
                if (m_stopRequested)
                    return;
                string name = Path.GetFileName(subdirectory);
                if (Matches(m_exclude, name))
                    continue;
                // A directory that is not included is still searched; the include patterns only
                // decide whether it is reported.
                if (Included(name) && OnFoundDirectory != null)
                    OnFoundDirectory(subdirectory);
                try
                {
                    // A folder that may not be listed is left out, and the search goes on
                    Scan(subdirectory);
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
            foreach (string file in Directory.GetFiles(directory))
            {
                if (m_stopRequested)
                    return;
                string name = Path.GetFileName(file);
                if (Included(name) && !Matches(m_exclude, name) && OnFoundFile != null)
                    OnFoundFile(file);
            }
        }

        private static List<Regex> ParsePatterns(string patterns)
        {
            // Patterns separated by ';', with the wildcards '*' and '?', matching a whole name in any case
            List<Regex> list = new List<Regex>();
            // An empty string yields an empty list, because Split gives one empty part, which is
            // skipped.
            foreach (string part in patterns.Split(';'))
            {
                string pattern = part.Trim();
                if (pattern.Length == 0)
                    continue;
                // Escape turns '*' into '\*' and '?' into '\?', so the replacements look for those
                // forms; '*.txt' becomes ^.*\.txt$, which matches a.TXT but not x.txt.bak, and
                // 'DOC?' becomes ^DOC.$, which matches Docs.
                string regex = Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".");
                list.Add(new Regex("^" + regex + "$", RegexOptions.IgnoreCase));
            }
            return list;
        }

        private bool Included(string name)
        {
            // An empty include list matches every name
            return m_include.Count == 0 || Matches(m_include, name);
        }

        /// <summary>
        /// False for an empty list, so an empty exclude list excludes nothing.
        /// </summary>
        private static bool Matches(List<Regex> patterns, string name)
        {
            foreach (Regex pattern in patterns)
                if (pattern.IsMatch(name))
                    return true;
            return false;
        }
    }
}
