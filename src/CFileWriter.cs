/*
 * Persists data as files under Application.persistentDataPath in three formats: key/value pairs
 * written as alternating lines, integer lists written one per line, and text XORed byte by byte
 * with a static key and stored under a ".gz" name. Every path goes through MakeFilename, which
 * adds the persistent data folder unless the name already starts with it or contains a registered
 * ignore path. An instance holds a filename plus parallel key and value lists that Add, Remove,
 * Read, Save and GetData keep in step, so Read must run before GetData can see what is on disk.
 * Static helpers create short-lived instances for the text and integer formats and handle
 * existence checks, deletion and prefix-based cleanup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Security;
using System.Security.Cryptography;
using UnityEngine;

public class CFileWriter {
    /// <summary>
    /// Shared by every caller of MakeFilename: any filename containing one of these strings is used
    /// exactly as given, with no persistent data folder added.
    /// </summary>
    public static List<string> m_ignorePaths = new List<string>();
    /// <summary>
    /// The same key bytes are used both to write in SaveTextMessy and to read in LoadTextEncrypted,
    /// so changing them makes existing encrypted files decode to different text.
    /// </summary>
    private static byte[] m_key = Encoding.ASCII.GetBytes("KEY_PLACEHOLDER");

    /// <summary>
    /// Parallel lists: the key at index i belongs with the value at index i. They are public, so
    /// any outside edit must keep both lists the same length or Save and GetData will pair the
    /// wrong entries.
    /// </summary>
    public List<string> m_keys = new List<string>();
    public List<string> m_values = new List<string>();
    private string m_filename;

    //=============================================================================================
    /// Constructor
    /// Arguments:
    ///	 filename - 
    //=============================================================================================
    public CFileWriter(string filename) {
        m_filename = filename;
    }

    /// Adds data to the arrays that will be saved later
    public void Add(string key, string value) {
        // Duplicate keys are not checked, so GetData only ever returns the first of them.
        m_keys.Add(key);
        m_values.Add(value);
    }
    
    /// Removes data from the arrays that will be saved later
    public void Remove(string key) {
        int index = m_keys.IndexOf(key);
        if (index < 0) return;
        // List.Remove drops the first matching key, which is the same entry IndexOf found, so the
        // value removed at that index stays aligned with it.
        m_keys.Remove(key);
        m_values.RemoveAt(index);
    }

    public static void AddIgnorePath(string path) {
        m_ignorePaths.Add(path);
    }

    public static bool FileExists(string filename) {
        string fullName = MakeFilename(filename);
        bool result = File.Exists(fullName);
        return result;
    }

    public static void FileDelete(string filename) {
        string fullName = MakeFilename(filename);
        // Any exception from the delete is swallowed, so callers get no signal when the file could
        // not be removed.
        try {
            File.Delete(fullName);
        }
        catch {
            //Do nothing if file doesn't exist
        }
    }

    public static bool FileExistsEncrypted(string filename) {
        string fullName = MakeFilename(filename);
        bool result = File.Exists(fullName);
        if( !result ) {
            fullName = fullName + ".gz";
            result = File.Exists(fullName);
        }
        return result;
    }

    public void Save() {
        string filename = MakeFilename(m_filename);
        Debug.Log("=============== Save file " + filename);
        // File.CreateText truncates an existing file, so the file on disk is replaced by exactly
        // the pairs now in memory.
        StreamWriter writer = File.CreateText(filename);
        if ( writer == null ) {
            Debug.LogWarning("CFileWriter::Save() opening file for writing failed: " + filename);
            return;
        }

        for (int i = 0; i < m_keys.Count; i++) {
            // Each pair takes two lines, key then value. A key or value that contains a newline
            // would shift every later pair when Read loads the file.
            writer.WriteLine(m_keys[i]);
            writer.WriteLine(m_values[i]);
        }

        writer.Close();
    }

    /// Reads a file and stores it as key/value pairs in m_keys and m_values
    /// It just strings the data, DOES NOT split it.  To get the actual value is ((string)m_values[key]).Split(splitKey)[0]
    public void Read() {
        // Fresh lists throw away unsaved entries. If the file is missing, the lists are simply
        // left empty.
        m_keys = new List<string>();
        m_values = new List<string>();

        string filename = MakeFilename(m_filename);
        if( File.Exists(filename) ) {
            StreamReader reader = new StreamReader(filename);
            string key;
            while ((key = reader.ReadLine()) != null) {
                m_keys.Add(key);
                // With an odd number of lines, ReadLine returns null here, so the last key is
                // stored with a null value.
                string val = reader.ReadLine();
                m_values.Add(val);
            }
            reader.Close();
        }
    }

    /// Clears the key/values in this object, but does NOT alter the file on disk
    public void Clear() {
        if ( m_keys != null ) {
            m_keys.Clear();
        }

        if (m_values != null) {
            m_values.Clear();
        }
    }

    /// Removes this file on disk, but does NOT alter the key/values in memory
    public void RemoveFile() {
        string filename = MakeFilename(m_filename);
        if( File.Exists(filename) ) {
            File.Delete(filename);
        }
    }

    public static string[] FindFiles(string prefix) {
        // Directory.GetFiles returns full paths and searches only the top folder, so
        // RemoveStragglers compares suffixes against complete paths.
        string[] files = Directory.GetFiles(Application.persistentDataPath, prefix + "*");

        return files;
    }

    public static void RemoveStragglers(string prefix, List<string> keepSuffixes) {
        string[] files = FindFiles(prefix);

        foreach (string file in files) {
            bool found = false;

            for (int i = 0; i < keepSuffixes.Count; i++) {
                // Example: with prefix "save" and keepSuffixes ["_a.dat"], "save_a.dat" is kept
                // and "save_b.dat" is deleted. An empty suffix list deletes every file that
                // matches the prefix.
                if ( file.EndsWith(keepSuffixes[i]) ) {
                    found = true;
                    break;
                }
            }

            if (found) continue;

            File.Delete(file);
        }
    }

    public static void RemoveFile(string fileToRemove) {
        string filename = MakeFilename(fileToRemove);
        if( File.Exists(filename) ) {
            File.Delete(filename);
        }
    }

    public static string MakeFilename(string filename) {
        // An absolute path already inside the persistent data folder is returned unchanged, so
        // calling this twice never doubles the folder. Example: "save.txt" becomes
        // persistentDataPath + "/save.txt".
        if ( filename.StartsWith( Application.persistentDataPath ) ) {
            return filename;
        }

        for (int i = 0; i < m_ignorePaths.Count; i++) {
            if ( filename.Contains(m_ignorePaths[i]) ) {
                return filename;
            }
        }

        return Application.persistentDataPath + "/" + filename;
    }

    public string GetData(string key) {
        for (int i = 0; i < m_keys.Count; i++) {
            // Returns the value of the first key that matches, or null when there is none. A null
            // key throws here.
            if (key.Equals(m_keys[i])) {
                return m_values[i];
            }
        }

        return null;	// not found
    }
 
    private void SaveText(string text) {
        string filename = MakeFilename(m_filename);
        Debug.Log("=============== Save text file " + filename);
        StreamWriter writer = File.CreateText(filename);
        if ( writer == null ) {
            Debug.LogWarning("CFileWriter::Save() opening file for writing failed: " + filename);
            return;
        }

        // WriteLine adds a line ending after the text, and ReadText reads back only the first
        // line, so multi-line text does not round-trip.
        writer.WriteLine(text);

        writer.Close();
    }

    private void SaveBytes(byte[] data) {
        string filename = MakeFilename(m_filename);
        Debug.Log("=============== Save text file " + filename);
        BinaryWriter writer = new BinaryWriter(File.Create(filename));
        
        if ( writer == null ) {
            Debug.LogWarning("CFileWriter::Save() opening file for writing failed: " + filename);
            return;
        }

        writer.Write(data);

        writer.Close();
    }

    private void SaveTextMessy(string text) {
        // Key bytes are cycled by index modulo this length. For a 5-byte key, len is 4, data bytes
        // 0–3 use key bytes 0–3, and byte 4 wraps back to key byte 0.
        int len = m_key.Length - 1;

        // UTF-16 encoding uses two bytes per character, so "ab" becomes 4 bytes before the XOR.
        // LoadTextEncrypted decodes with the same encoding.
        byte[] data = System.Text.Encoding.Unicode.GetBytes(text);
        for (int i = 0; i < data.Length; i++) {
            data[i] ^= m_key[i % len];
        }

        SaveBytes(data);
    }

    public static void SaveTextEncrypted(string filename, string text) {
        string encryptedName = filename;
        // This uses the same extension test as LoadTextEncrypted, so saving and loading agree on
        // which file name to use.
        if ( !Path.GetExtension(filename).Equals("gz") ) {
            encryptedName = filename + ".gz";
        }

        CFileWriter writer = new CFileWriter(encryptedName);
        writer.SaveTextMessy(text);
    }

    private static void SaveText(string filename, string text) {
        CFileWriter writer = new CFileWriter(filename);
        writer.SaveText(text);
    }

    private void SaveInts(List<int> ints) {
        string filename = MakeFilename(m_filename);
        Debug.Log("=============== Save ints file " + filename);
        StreamWriter writer = File.CreateText(filename);
        if ( writer == null ) {
            Debug.LogWarning("CFileWriter::SaveInts() opening file for writing failed: " + filename);
            return;
        }

        for (int i = 0; i < ints.Count; i++) {
            writer.WriteLine(ints[i].ToString());
        }

        writer.Close();
    }

    public static void SaveInts(string filename, List<int> ints) {
        CFileWriter ss = new CFileWriter(filename);
        ss.SaveInts(ints);
    }

    private List<int> ReadInts() {
        string filename = MakeFilename(m_filename);
        Debug.Log("=============== Load ints file " + filename);
        // Returning null when the file is missing lets callers tell that case apart from an
        // existing empty file, which gives an empty list.
        if( !File.Exists(filename) ) return null;

        // Open the file containing the data that you want to read.
        StreamReader reader = new StreamReader(filename);

        if ( reader == null ) {
            Debug.LogWarning("CFileWriter::ReadInts() opening file for reading failed: " + filename);
            return null;
        }

        List<int> ints = new List<int>();

        string text;
        while ((text = reader.ReadLine()) != null) {
            // Convert.ToInt32 throws on any line that is not a whole number, including a blank
            // line.
            ints.Add(System.Convert.ToInt32(text));
        }

        reader.Close();

        return ints;
    }

    public static List<int> ReadInts(string filename) {
        CFileWriter reader = new CFileWriter(filename);
        return reader.ReadInts();
    }

    private string ReadText() {
        string filename = MakeFilename(m_filename);
        if( !File.Exists(filename) ) return null;

        // Open the file containing the data that you want to read.
        StreamReader reader = new StreamReader(filename);

        if ( reader == null ) {
            Debug.LogWarning("CFileWriter::ReadText() opening file for reading failed: " + filename);
            return null;
        }

        string text = reader.ReadLine();

        reader.Close();
        
        return text;
    }

    private static byte[] ReadBytes(string filename) {
        string fullName = MakeFilename(filename);
        if( !File.Exists(fullName) ) return null;

        return File.ReadAllBytes(fullName);
    }

    public static string LoadTextEncrypted(string filename) { 
        string encryptedName = filename;

        if (!Path.GetExtension(filename).Equals("gz")) {
            encryptedName = filename + ".gz";
            // If only the plain file exists, its first line is re-saved encrypted and only then is
            // the plain file deleted, so the text is still on disk if the encrypted write throws.
            // If neither file exists, an empty string is returned.
            if( !FileExists(encryptedName) ) {
                if( FileExists(filename) ) {
                    string backCompatFileContents = ReadText(filename);
                    SaveTextEncrypted(filename, backCompatFileContents);
                    FileDelete(filename);
                    return backCompatFileContents;
                }
                return string.Empty;
            }
        }
        
        byte[] data = ReadBytes(encryptedName);
        // A missing or zero-length encrypted file is logged and treated as empty text rather than
        // causing an error.
        if(data == null || data.Length == 0) {
            GameLog.Msg("encrypted text is null/empty: " + encryptedName);
            return string.Empty;
        }

        int len = m_key.Length - 1;
        // XOR with the same key bytes at the same indices reverses the loop in SaveTextMessy
        // exactly, which restores the original UTF-16 bytes.
        for (int i = 0; i < data.Length; i++) {
            data[i] ^= m_key[i % len];
        }

        return System.Text.Encoding.Unicode.GetString(data, 0, data.Length);
    }

    private static string ReadText(string filename) {
        CFileWriter reader = new CFileWriter(filename);
        return reader.ReadText();
    }

    private static string DecryptStringFromBytes(byte[] cipherText, byte[] key, byte[] iv) {
        // Check arguments.
        if (cipherText == null || cipherText.Length <= 0) throw new ArgumentNullException("cipherText");
        if (key == null || key.Length <= 0) throw new ArgumentNullException("Key");
        if (iv == null || iv.Length <= 0) throw new ArgumentNullException("Key");

        // Declare the string used to hold
        // the decrypted text.
        string plaintext = null;
        // Create an Rijndael object
        // with the specified key and IV.
        using (System.Security.Cryptography.Rijndael rijAlg = System.Security.Cryptography.Rijndael.Create()) {
            rijAlg.Key = key;
            rijAlg.IV = iv;

            // Create a decrytor to perform the stream transform.
            ICryptoTransform decryptor = rijAlg.CreateDecryptor(rijAlg.Key, rijAlg.IV);
            // Create the streams used for decryption. 
            using (MemoryStream msDecrypt = new MemoryStream(cipherText)) {
                using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read)) {
                    using (StreamReader srDecrypt = new StreamReader(csDecrypt)) {
                        // Read the decrypted bytes from the decrypting stream
                        // and place them in a string.
                        plaintext = srDecrypt.ReadToEnd();
                    }
                }
            }
        }
        return plaintext;
    }

    private static byte[] EncryptStringToBytes(string plainText, byte[] key, byte[] iv) {
        // Check arguments.
        if (plainText == null || plainText.Length <= 0) throw new ArgumentNullException("plainText");
        if (key == null || key.Length <= 0) throw new ArgumentNullException("Key");
        if (iv == null || iv.Length <= 0) throw new ArgumentNullException("Key");
        byte[] encrypted;

        // Create an Rijndael object
        // with the specified key and IV.
        using (System.Security.Cryptography.Rijndael rijAlg = System.Security.Cryptography.Rijndael.Create()) {
            rijAlg.Key = key;
            rijAlg.IV = iv;

            // Create an encryptor to perform the stream transform.
            ICryptoTransform encryptor = rijAlg.CreateEncryptor(rijAlg.Key, rijAlg.IV);

            // Create the streams used for encryption. 
            using (MemoryStream msEncrypt = new MemoryStream()) {
                using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write)) {
                    using (StreamWriter swEncrypt = new StreamWriter(csEncrypt)) {
                        //Write all data to the stream.
                        swEncrypt.Write(plainText);
                    }
                    encrypted = msEncrypt.ToArray();
                }
            }
        }
        
        // Return the encrypted bytes from the memory stream.
        return encrypted;
    }
}
