using System.Collections.Generic;
using UnityEngine;

namespace Common.SystemManagement {
    /// <summary>
    /// Registers folder substitution tokens and converts filenames between absolute and token-relative forms.
    /// </summary>
    public class FilenameManager {
        private Dictionary<string, string> m_replaceStrings = new Dictionary<string, string>();

        public FilenameManager() {
        }

        /// <summary>
        /// Add a new substitution
        /// </summary>
        /// <param name="key">
        /// The key that you want to specify.  The bracket ("{}") delimiters are optional.
        /// </param>
        /// <param name="folder">
        /// The full path folder that you want the key to represent.  A trailing slash is stripped off.
        /// </param>
        public void RegisterReplaceString(string key, string folder) {
            // Backslashes become forward slashes so that folders given in either style match the
            // paths converted in MakeRelativeFilename.
            folder = folder.Replace('\\', '/');
            key = WrapKey(key);

            // Strip off trailing slash
            if( folder.EndsWith("/") ) folder = folder.Substring(0, folder.Length-1);

            // Registering the same key with the same folder again does nothing. A different folder
            // keeps the first one and only raises warnings.
            if( m_replaceStrings.ContainsKey(key) ) {
                if( !m_replaceStrings[key].Equals(folder) ) {
                    DebugAssert.Assert(false);
                    ErrorReporter.WarningMsg("Registering multiple values for the same root folder");
                    ErrorReporter.WarningMsg(key);
                    ErrorReporter.WarningMsg(m_replaceStrings[key]);
                    ErrorReporter.WarningMsg(folder);
                }
            }
            else {
                m_replaceStrings.Add(key, folder);
            }
        }

        private string WrapKey(string key) {
            // Keys are always stored wrapped in braces, so "Root" and "{Root}" refer to the same
            // entry.
            if(!key.StartsWith("{")) key = "{" + key;
            if(!key.EndsWith("}"))  key = key + "}";
            return key;
        }

        public void UnregisterReplaceString(string key) {
            key = WrapKey(key);
            if( m_replaceStrings.ContainsKey(key) ) {
                m_replaceStrings.Remove(key);
            }
        }

        /// <summary>
        /// Turn a filename with a directory and replace the directory with a substitution token
        /// </summary>
        /// <param name="filename">The filename to convert.</param>
        public string MakeRelativeFilename(string filename) {
            if (string.IsNullOrEmpty(filename)) return string.Empty;

            string result = filename.Replace('\\', '/');
            // Every folder that occurs anywhere in the path is replaced, not only a leading one.
            // When folders overlap, the result depends on dictionary enumeration order.
            foreach (KeyValuePair<string, string> pair in m_replaceStrings) {
                result = result.Replace(pair.Value, pair.Key);
            }

            return result;
        }

        /// <summary>
        /// Turns a replacement token in a filename back into an absolute path
        /// </summary>
        /// <param name="filename">The filename to convert.</param>
        public string MakeAbsoluteFilename(string filename) {
            if (string.IsNullOrEmpty(filename)) return string.Empty;
            
            // Unlike MakeRelativeFilename, this does not change backslashes.
            foreach (KeyValuePair<string, string> pair in m_replaceStrings) {
                filename = filename.Replace(pair.Key, pair.Value);
            }

            return filename;
        }

        public bool HasReplaceString(string key) {
            key = WrapKey(key);
            return m_replaceStrings.ContainsKey(key);
        }

        public string GetReplaceString(string key) {
            key = WrapKey(key);
            if (m_replaceStrings.ContainsKey(key)) {
                return m_replaceStrings[key];
            }
            return string.Empty;
        }

        public Dictionary<string, string> GetPairs() {
            // The live dictionary is returned, so callers that change it also change the
            // registrations.
            return m_replaceStrings;
        }
    }
}
