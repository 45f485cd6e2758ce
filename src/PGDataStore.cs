/*
 * Keeps a string-keyed dictionary of int, string, float and bool values in memory and persists it
 * as one JSON text, optionally passed through PGUtils.DES_Encrypt with EncKey. Load fills the
 * dictionary either from DefaultFolder/Filename.pds or from Provider when one is set, and Save
 * writes it back by the same route. The typed getters convert whatever value sits under a key and
 * fall back to a caller default when the key is absent.
 */
using System.Collections.Generic;
using System.IO;
using PGMiniJSON;

public class PGDataStore
{
    public string Filename;
    public string DefaultFolder;
    public bool UseEncryption;
    public string EncKey;

    public IPGDataStoreProvider Provider;

    /// <summary>
    /// Load replaces this with a new copy of the parsed dictionary rather than filling the existing
    /// one.
    /// </summary>
    Dictionary<string, object> Data = new Dictionary<string, object>();
    /// <summary>
    /// Set by Load, even when no file exists; the finalizer saves only when this is true.
    /// </summary>
    bool isLoaded;

    public PGDataStore(string _fileName, string _folder)
    {
        Init(_fileName, _folder, false, string.Empty, null);
    }

    public PGDataStore(string _fileName, string _folder, bool _useEncryption,string _EncKey)
    {
        Init(_fileName, _folder, _useEncryption, _EncKey, null);
    }

    public PGDataStore(string _fileName, string _folder, bool _useEncryption, string _EncKey, IPGDataStoreProvider _provider)
    {
        Init(_fileName, _folder, _useEncryption, _EncKey, _provider);
    }

    private void Init(string _filename, string _folder, bool _useEncryption, string _EncKey, IPGDataStoreProvider _provider)
    {
        Filename = _filename;
        DefaultFolder = _folder;
        UseEncryption = _useEncryption;
        EncKey = _EncKey;

        if (_provider != null) Provider = _provider;
    }

    // Only a loaded store is saved here, so a store never loaded writes nothing over the file,
    // and a finalizer must not throw.
    ~PGDataStore() {
        if (!isLoaded) return;
        try { Save(); } catch (System.Exception) { }
    }

    // SET
    public void SetInt(string key, int value)
    {
        Data[key] = value;
    }
    public void SetString(string key, string value)
    {
        Data[key] = value;
    }
    public void SetFloat(string key, float value)
    {
        Data[key] = value;
    }
    public void SetBool(string key, bool value)
    {
        Data[key] = value;
    }

    // GET

    public int GetInt(string key, int def = 0)
    {
        if (Data.ContainsKey(key))
        {
            // Convert accepts any stored numeric type, not only int, and rounds to even, so a
            // stored double 2.5 reads as 2.
            return System.Convert.ToInt32(Data[key]);
        }
        return def;
    }
    public string GetString(string key, string def = "")
    {
        if (Data.ContainsKey(key))
        {
            return Data[key].ToString();
        }
        return def;
    }
    public float GetFloat(string key, float def = 0f)
    {
        if (Data.ContainsKey(key))
        {
            return System.Convert.ToSingle(Data[key]);
        }
        return def;
    }
    public bool GetBool(string key, bool def = false)
    {
        if (Data.ContainsKey(key))
        {
            // Matches only the exact text bool.ToString produces, so a stored string "true" or an
            // int 1 reads as false.
            return Data[key].ToString() == "True" ? true:false;
        }
        return def;
    }

    public void Clear() {
        Data.Clear();
    }

    public void Delete(string key)
    {
        if (Data.ContainsKey(key)) Data.Remove(key);
    }

    public bool hasKey(string key)
    {
        return Data.ContainsKey(key);
    }

    // Save to file
    public void Save()
    {
        string fileName = GetFullPath(Filename);
        string json = Json.Serialize(Data);

        // Encryption wraps the whole serialized text, so Load must decrypt with the same EncKey
        // before parsing.
        if (UseEncryption) json = PGUtils.DES_Encrypt(json, EncKey);

        // A provider receives the bare Filename, without the folder or the .pds extension.
        if (Provider == null)
            File.WriteAllText(fileName, json);
        else
            Provider.Save(Filename,json);
    }

    // load from file system
    public void Load()
    {
        string sData;

        if (Provider == null) {
            string fileName = GetFullPath(Filename);

            // A missing file counts as a successful load of an empty store.
            if (!File.Exists(fileName)) {
                Data.Clear();
                isLoaded = true;
                return;
            }
            sData = File.ReadAllText(fileName);
            if (UseEncryption) sData = PGUtils.DES_Decrypt(sData, EncKey);
        }
        else {
            sData = Provider.Load(Filename);
            if (UseEncryption) sData = PGUtils.DES_Decrypt(sData,EncKey);
        }

        // Empty text leaves the current entries untouched instead of clearing them.
        if (!string.IsNullOrEmpty(sData)) {
            var loaded = Json.Deserialize(sData) as Dictionary<string, object>;
            Data.Clear();
            Data = new Dictionary<string, object>(loaded);
        }
        isLoaded = true;
    }

    string GetFullPath(string fname)
    {
        // For Filename "save" and folder "/data" this yields "/data/save.pds" with Unix-style
        // separators.
        fname += ".pds";
        return System.IO.Path.Combine(DefaultFolder, fname);
    }
}
