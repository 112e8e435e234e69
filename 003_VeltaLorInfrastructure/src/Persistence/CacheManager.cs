/*
 * Stores serializable objects of one type T through an IPersistenceConnector, one file per
 * identifier and context under a per-user or shared folder, with optional AES encryption of the
 * serialized bytes. For each closed type, the static constructor loads two index objects: a
 * dictionary from "user_|_context" keys to lists of saved identifiers, and a list of
 * "identifier_context" markers for entries written encrypted. SaveByContext writes the object file
 * and, after a successful write, updates both indexes and rewrites them through
 * UpdatePersistentStorage. LoadByContext builds the same path, and GetSavedObject checks the
 * marker list to choose between decryption and plain deserialization.
 * RemoveItemFromStorageByContext deletes the file and its index entries, and RefreshEncryptedCache
 * re-encrypts a user's marked entries under a new key. When InfrastructureFacade.IsXbap is set,
 * the indexes are never loaded from or written to storage.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Collections;
using System;
using System.IO.Compression;
using System.Windows;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Persistence.Exception;
using System.Security;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.Infrastructure.Controls.Dialog;

namespace VeltaLor.Infrastructure.Persistence
{
    public static class CacheManager<T>
    {
        private static readonly string _rootFolder = "DataCache";

        /// <summary>
        /// Used in place of a user name when none is given, both as a folder name and as the user
        /// part of index keys.
        /// </summary>
        private static readonly string _allUserFolder = "AllUser";

        private static readonly string _storageDictionaryFolderName = "SD";

        /// <summary>
        /// Suffix of the identifier-dictionary file. It is prefixed with typeof(T).Name, so each
        /// closed type has its own index file.
        /// </summary>
        private static readonly string _userIdentifierDictionaryFileName = "UD.dat";

        /// <summary>
        /// Suffix of the encrypted-marker file, also prefixed with typeof(T).Name for each closed
        /// type.
        /// </summary>
        private static readonly string _encryptedObjectIdentifiersListFileName = "EL.dat";

        /// <summary>
        /// Index from "user_|_context" to the identifiers saved under that user and context. For
        /// example, no user and context "Layout" give the key "AllUser_|_Layout". Being a static
        /// field of a generic class, there is one per closed T.
        /// </summary>
        private static Dictionary<string, BindingList<object>> _userIdentifiersDictionary = new Dictionary<string, BindingList<object>>();

        /// <summary>
        /// Markers built as identifier.ToString() + "_" + context. A marker's presence makes
        /// GetSavedObject decrypt the file for that identifier and context instead of deserializing
        /// it directly.
        /// </summary>
        private static List<string> _encryptedObjectIdentifiers = new List<string>();

        /// <summary>
        /// Default connector taken from InfrastructureFacade during type initialization. Every
        /// method uses it when its persistenceManager argument is null.
        /// </summary>
        private static IPersistenceConnector _persistenceManager;

        private static readonly Encoding encoding = new UnicodeEncoding();

        /// <summary>
        /// Serializes saves, loads, identifier-list access, removals and re-encryption for this
        /// closed type. Monitor locks are reentrant, so RefreshEncryptedCache can hold this lock
        /// while SaveByContext takes it again.
        /// </summary>
        private static object lockObject = new object();

        /// <summary>
        /// Runs once per closed T before first use. Throwing on a non-serializable T makes the type
        /// initializer fail, so every later use of CacheManager&lt;T&gt; for that T throws
        /// TypeInitializationException.
        /// </summary>
        static CacheManager()
        {
            _persistenceManager = InfrastructureFacade.Instance.PersistenceManager;
            if (!typeof(T).IsSerializable)
                throw new InvalidOperationException("The type " + typeof(T) + " is not serializable and cannot be stored by Application Storage Manager");

            if (!InfrastructureFacade.IsXbap)
            {
                LoadPersistentStorage();
            }
        }

        /// <summary>
        /// Loads both indexes from root\SD\TypeName_UD.dat and TypeName_EL.dat. A missing file
        /// (null bytes), unreadable bytes (StoredObject returns null) or an object of another type
        /// leaves the existing empty index in place.
        /// </summary>
        private static void LoadPersistentStorage()
        {
            string dictionaryPath = _rootFolder + "\\" + _storageDictionaryFolderName + "\\" + (typeof(T).Name + "_" + _userIdentifierDictionaryFileName);
            // The same '-' and ':' to '_' replacement is applied on every load, save and remove,
            // so these paths match what UpdatePersistentStorage writes.
            byte[] dictionaryBytes = _persistenceManager.Load(dictionaryPath.Replace("-","_").Replace(":", "_"));

            if (dictionaryBytes != null)
                {
                    object obj = StoredObject(dictionaryBytes);
                    if (obj is Dictionary<string, BindingList<object>>)
                    {
                        lock (_userIdentifiersDictionary)
                        {
                            _userIdentifiersDictionary = (Dictionary<string, BindingList<object>>)obj;
                        }
                    }
                }

            string encryptedObjectsIdentifiersPath = _rootFolder + "\\" + _storageDictionaryFolderName + "\\" + (typeof(T).Name + "_" + _encryptedObjectIdentifiersListFileName);
            dictionaryBytes = _persistenceManager.Load(encryptedObjectsIdentifiersPath.Replace("-", "_").Replace(":", "_"));

            if (dictionaryBytes != null)
                {
                    object obj = StoredObject(dictionaryBytes);
                    if (obj is List<string>)
                    {
                        lock (_userIdentifiersDictionary)
                        {
                            _encryptedObjectIdentifiers = (List<string>)obj;
                        }
                    }
                }
        }

        private static string GetStorageFilePath(string username, object identifier, string savingContextIdentifier)
        {
            string userDirectory = string.Empty;
            if (string.IsNullOrEmpty(username))
                userDirectory = _allUserFolder;
            else
                userDirectory = username;

            return _rootFolder + "\\" + userDirectory + "\\" + typeof(T).Name + "\\" + (identifier.ToString() + "_" + savingContextIdentifier + ".dat");
        }

        /// <summary>
        /// Rewrites both index files in full from the in-memory objects, using the given connector
        /// or the default one. Connectors with SavesAsPath receive SaveInPath with "\\" as the
        /// separator; the others receive Save with the whole path string.
        /// </summary>
        private static void UpdatePersistentStorage(IPersistenceConnector persistenceManager)
        {
            IPersistenceConnector connector = persistenceManager == null ? _persistenceManager : persistenceManager;
            string dictionaryPath = _rootFolder + "\\" + _storageDictionaryFolderName + "\\" + (typeof(T).Name + "_" + _userIdentifierDictionaryFileName);
            using (MemoryStream ms = new MemoryStream())
            {
                var bf = new BinaryFormatter();
                bf.Serialize(ms, _userIdentifiersDictionary);

                if (connector.SavesAsPath)
                    connector.SaveInPath(dictionaryPath.Replace("-", "_").Replace(":", "_"), ms.ToArray(), "\\");
                else
                    connector.Save(dictionaryPath.Replace("-", "_").Replace(":", "_"), ms.ToArray());
            }

            string encryptedObjectsIdentifiersPath = _rootFolder + "\\" + _storageDictionaryFolderName + "\\" + (typeof(T).Name + "_" + _encryptedObjectIdentifiersListFileName);
            using (MemoryStream ms = new MemoryStream())
            {
                var bf = new BinaryFormatter();
                bf.Serialize(ms, _encryptedObjectIdentifiers);

                if (connector.SavesAsPath)
                    connector.SaveInPath(encryptedObjectsIdentifiersPath.Replace("-", "_").Replace(":", "_"), ms.ToArray(), "\\");
                else
                    connector.Save(encryptedObjectsIdentifiersPath.Replace("-", "_").Replace(":", "_"), ms.ToArray());
            }
        }

        /// <summary>
        /// Returns the object stored at storageFilePath, or default(T). A missing file, or a result
        /// of another type from either branch, yields default(T). Any exception, including one from
        /// decrypting with a wrong key, is passed to HandleException and shown as an error dialog,
        /// and the caller then receives default(T) instead of an exception.
        /// </summary>
        private static T GetSavedObject(string storageFilePath, object identifier, string savingContextIdentifier, IPersistenceConnector persistenceManager, string encryptionKey = null)
        {
            
            if (storageFilePath != string.Empty)
            {
                MemoryStream ms = null;
                try
                {
                    IPersistenceConnector connector = persistenceManager == null ? _persistenceManager : persistenceManager;

                    // In XBAP mode with no explicit connector, shared-folder entries are not read,
                    // which matches SaveByContext skipping such saves.
                    if (InfrastructureFacade.IsXbap && persistenceManager == null && storageFilePath.Contains(_allUserFolder))
                        return default(T);

                    byte[] objBytes = connector.Load(storageFilePath.Replace("-", "_").Replace(":", "_"));

                    if (objBytes != null)
                    {
                        ms = new MemoryStream(objBytes);
                        // A null identifier concatenates as nothing, so the marker looked up
                        // becomes "_context".
                        string identifierStr = identifier == null ? null : identifier.ToString();
                        if (_encryptedObjectIdentifiers.Contains(identifierStr + "_" + savingContextIdentifier))
                        {
                            // The stream wraps objBytes, so ms.Length equals the file length and
                            // the whole file is passed to DecryptObject.
                            var encryptedBytes = new byte[ms.Length];
                            ms.Read(encryptedBytes, 0, encryptedBytes.Length);
                            ms.Close();
                            var decryptedObject = DecryptObject(encryptedBytes, encryptionKey);
                            if (decryptedObject is T)
                                return (T)decryptedObject;
                        }
                        else
                        {
                            var bf = new BinaryFormatter();
                            var obj = bf.Deserialize(ms);
                            ms.Close();
                            if (obj is T)
                                return (T)obj;
                            else
                                return default(T);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    InfrastructureFacade.Instance.HandleException(ex);
                    CustomMessageBox box = new CustomMessageBox();
                    box.Buttons = MessageBoxButton.OK;
                    box.Message = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.Infrastructure.Resources.Resources", "ErrorLoading");
                    CustomMessageBox.ShowMessage(InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.Infrastructure.Resources.Resources", "Error"), InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.Infrastructure.Properties.Resources", "ErrorLoading"), MessageBoxButton.OK);
                    
                    return default(T);
                }
                finally
                {
                    // Closing a MemoryStream that is already closed has no effect, so this is
                    // harmless after the closes in the branches above.
                    if (ms != null)
                        ms.Close();
                }
            }
            return default(T);
        }

        /// <summary>
        /// Returns an array of newSize bytes filled by repeating the source from its start. For
        /// example, {1,2,3} with newSize 7 gives {1,2,3,1,2,3,1}, and newSize 0 returns an empty
        /// array.
        /// </summary>
        private static byte[] ReDim(byte[] array, int newSize)
        {
            var _ReDimBytes = new byte[newSize];
            int tocopy = array.Length;
            int travelCount = 0;
            while (travelCount < newSize)
            {
                if ((travelCount + tocopy) <= newSize)
                {
                    Buffer.BlockCopy(array, 0, _ReDimBytes, travelCount, tocopy);
                    travelCount = travelCount + tocopy;
                }
                else
                {
                    Buffer.BlockCopy(array, 0, _ReDimBytes, travelCount, newSize - travelCount);
                    travelCount = newSize;
                }
            }

            return _ReDimBytes;
        }

        /// <summary>
        /// Both encryption and decryption build their transforms from this, so its padding, mode
        /// and key size must stay the same for stored files to remain readable. In ECB mode the IV
        /// is not used, and the IV is not stored with the data, so changing the mode would make
        /// existing encrypted files undecryptable.
        /// </summary>
        private static Aes GetUnifiedAES()
        {
            var Algorithm = new AesManaged();
            Algorithm.Padding = PaddingMode.PKCS7;
            Algorithm.Mode = CipherMode.ECB;

            // A 256-bit key matches the 32-byte SHA-256 hash that callers assign as the key.
            if (Algorithm.ValidKeySize(256))
                Algorithm.KeySize = 256;

            return Algorithm;
        }

        /// <summary>
        /// Returns the BinaryFormatter bytes of obj, or null for a null object.
        /// </summary>
        private static byte[] ObjectToByteArray(object obj)
        {
            if (obj == null)
                return null;

            BinaryFormatter bf = new BinaryFormatter();
            using (MemoryStream ms = new MemoryStream())
            {
                bf.Serialize(ms, obj);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Reads a stored object; one that cannot be read is reported and taken as missing.
        /// </summary>
        private static object StoredObject(byte[] bytes)
        {
            try
            {
                return ByteArrayToObject(bytes);
            }
            catch (System.Exception ex)
            {
                // Used only for the index files, so a corrupt index is reported but does not stop
                // type initialization.
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// The bytes are written into a new stream, which is rewound because Write leaves the
        /// position at the end, where Deserialize would find no data.
        /// </summary>
        private static object ByteArrayToObject(byte[] arrBytes)
        {
            using (var memStream = new MemoryStream())
            {
                var binForm = new BinaryFormatter();
                memStream.Write(arrBytes, 0, arrBytes.Length);
                memStream.Seek(0, SeekOrigin.Begin);

                return binForm.Deserialize(memStream);
            }
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of input with the given algorithm. With SHA-256 the result is 32
        /// bytes, which is exactly a 256-bit AES key.
        /// </summary>
        public static byte[] GetHashedKey(string input, HashAlgorithm algorithm)
        {
            Byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(input);
            return algorithm.ComputeHash(inputBytes);
        }

        /// <summary>
        /// The key is the SHA-256 hash of encryptionKey, or of the default secret from
        /// InfrastructureFacade when encryptionKey is null. The key and generated IV are passed to
        /// a second instance from GetUnifiedAES to create the encryptor. PKCS7 padding adds 1 to 16
        /// bytes, so 100 plain bytes give 112 and 96 give 112.
        /// </summary>
        private static byte[] EncryptByteArray(byte[] plainTextBuffer, string encryptionKey = null)
        {
            Aes aesAlg = GetUnifiedAES();

            aesAlg.GenerateIV();

            if (encryptionKey != null)
                aesAlg.Key = GetHashedKey(encryptionKey, new SHA256Managed());
            else
                aesAlg.Key = GetHashedKey(InfrastructureFacade.Instance.DecryptSecureString(Constants.Constants.CLIENT_PASSWORD_FOR_DEMO), new SHA256Managed());

            byte[] rezBytes = null;

            using (var encryptor = GetUnifiedAES().CreateEncryptor(aesAlg.Key, aesAlg.IV))
            using (MemoryStream ms = new MemoryStream())
            using (var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
            {
                cs.Write(plainTextBuffer, 0, plainTextBuffer.Length);
                // Writes the padded final block. Reading ms before this call would drop that
                // block.
                cs.FlushFinalBlock();
                rezBytes = ms.ToArray();
            }

            return rezBytes;
        }

        /// <summary>
        /// Any failure, from serialization through encryption, is rethrown as
        /// PersistenceEncryptionException with the original as the inner exception.
        /// </summary>
        private static byte[] EncryptObject(object obj, string encryptionKey = null)
        {
            try
            {
                return EncryptByteArray(ObjectToByteArray(obj), encryptionKey);
            }
            catch (System.Exception ex)
            {
                throw new PersistenceEncryptionException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Derives the key exactly as EncryptByteArray does, so the same encryptionKey, or null on
        /// both sides, is needed to read a file back. A different key can fail the padding check
        /// with a CryptographicException, which DecryptObject wraps.
        /// </summary>
        private static byte[] DecryptByteArray(byte[] cipherTextBuffer, string encryptionKey = null)
        {
            Aes aesAlg = GetUnifiedAES();

            aesAlg.GenerateIV();

            if (encryptionKey != null)
                aesAlg.Key = GetHashedKey(encryptionKey, new SHA256Managed());
            else
                aesAlg.Key = GetHashedKey(InfrastructureFacade.Instance.DecryptSecureString(Constants.Constants.CLIENT_PASSWORD_FOR_DEMO), new SHA256Managed());

            // Plaintext can never be longer than the ciphertext, so the ciphertext length serves
            // as both the ArrayList capacity and the read buffer size.
            var finalPlainTextbuffer = new ArrayList(cipherTextBuffer.Length);
            using (var decryptor = GetUnifiedAES().CreateDecryptor(aesAlg.Key, aesAlg.IV))
            using (MemoryStream ms = new MemoryStream(cipherTextBuffer))
            using (var cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
            {
                byte[] buffer = new byte[cipherTextBuffer.Length];
                int read;

                // Reads until the CryptoStream returns 0, copying only the bytes actually read
                // from each chunk.
                do
                {
                    read = cs.Read(buffer, 0, buffer.Length);
                    if (read > 0)
                    {
                        byte[] partialBuffer = new byte[read];
                        Array.Copy(buffer, 0, partialBuffer, 0, read);
                        finalPlainTextbuffer.AddRange(partialBuffer);
                    }
                } while (read > 0);
            }

            // ToArray(typeof(byte)) unboxes the collected bytes into a byte[].
            return (byte[])finalPlainTextbuffer.ToArray(typeof(byte));
        }

        private static object DecryptObject(byte[] cipherTextBuffer, string encryptionKey = null)
        {
            try
            {
                return ByteArrayToObject(DecryptByteArray(cipherTextBuffer, encryptionKey));
            }
            catch (System.Exception ex)
            {
                throw new PersistenceEncryptionException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Re-encryption path: a save with encrypt set to true. SaveByContext maps an empty newKey
        /// to null, which selects the default key.
        /// </summary>
        private static void EncryptandSaveObject(object identifier, string savingContextIdentifier, T objToPersist, string newKey, string userName, IPersistenceConnector persistenceManager)
        {
            CacheManager<T>.SaveByContext(identifier, savingContextIdentifier, objToPersist, true, userName, newKey, persistenceManager);
        }

        /// <summary>
        /// Passes encryptionKey unchanged, without the empty-to-null mapping that LoadByContext
        /// applies.
        /// </summary>
        private static T LoadDecryptedObject(string storagePath, object identifier, string savingContextIdentifier, string encryptionKey, IPersistenceConnector persistenceManager)
        {
            return GetSavedObject(storagePath, identifier, savingContextIdentifier, persistenceManager, encryptionKey);
        }

        /// <summary>
        /// Returns false for a null object or a failed write, and true on success. A null
        /// identifier or an empty context throws ArgumentException before the try block, so those
        /// exceptions reach the caller. In XBAP mode with no connector and no user name, the method
        /// returns true without writing.
        /// </summary>
        public static bool SaveByContext(object identifier, string savingContextIdentifier, T objectToPersist, bool encrypt = false, string username = null, string encryptionKey = null, IPersistenceConnector persistenceManager = null)
        {
            if (objectToPersist == null)
                return false;

            if (InfrastructureFacade.IsXbap && persistenceManager == null && string.IsNullOrEmpty(username))
            {                
                return true;
            }

            if (identifier == null)
                throw new System.ArgumentException("identifier in ApplicationStorageManager cannot be null");
            if (string.IsNullOrEmpty(savingContextIdentifier))
                throw new System.ArgumentException("context identifier in ApplicationStorageManager cannot be null or empty");

            IPersistenceConnector connector = persistenceManager == null ? _persistenceManager : persistenceManager;
            
            string userDirectory = string.Empty;
            if (string.IsNullOrEmpty(username))
                userDirectory = _allUserFolder;
            else
                userDirectory = username;

            // The object bytes are built here and passed to the connector in one array.
            MemoryStream ms = new MemoryStream();
            try
            {
                lock (lockObject)
                {
                    string dictionaryFolder = string.Empty;
                    dictionaryFolder = _rootFolder + "\\" + userDirectory + "\\" + typeof(T).Name;
                    string storagePath = dictionaryFolder + "\\" + (identifier.ToString() + "_" + savingContextIdentifier + ".dat");

                    BinaryFormatter bf = new BinaryFormatter();

                    // In XBAP mode the encrypt flag is ignored: the object is written plainly and
                    // no marker is added.
                    if (encrypt && !InfrastructureFacade.IsXbap)
                    {
                        // An empty key is treated as null, so the default secret is used, matching
                        // LoadByContext.
                        byte[] encryptedObj = CacheManager<T>.EncryptObject(objectToPersist, encryptionKey == "" ? null : encryptionKey);
                        ms.Write(encryptedObj, 0, encryptedObj.Length);
                        // The marker is added in memory here and reaches storage only through the
                        // index rewrite after a successful write.
                        if (!_encryptedObjectIdentifiers.Contains(identifier == null ? null : identifier.ToString() + "_" + savingContextIdentifier))
                        {
                            _encryptedObjectIdentifiers.Add(identifier == null ? null : identifier.ToString() + "_" + savingContextIdentifier);
                        }
                    }
                    else
                        bf.Serialize(ms, objectToPersist);

                    bool response = false;
                    if (connector.SavesAsPath)
                        response = connector.SaveInPath(storagePath.Replace("-", "_").Replace(":", "_"), ms.ToArray(), "\\");
                    else
                        response = connector.Save(storagePath.Replace("-", "_").Replace(":", "_"), ms.ToArray());

                    ms.Close();
                    // On a failed write, an error dialog is shown and neither index is rewritten.
                    if (!response)
                    {
                        CustomMessageBox box = new CustomMessageBox();
                        box.Buttons = MessageBoxButton.OK;
                        box.Message = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.Infrastructure.Resources.Resources", "ErrorSaving");
                        CustomMessageBox.ShowMessage(InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.Infrastructure.Resources.Resources", "Error"), InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.Infrastructure.Properties.Resources", "ErrorSaving"), MessageBoxButton.OK);
                        return false;
                    }
                    else

                        if (!InfrastructureFacade.IsXbap)
                    {
                        lock (_userIdentifiersDictionary)
                        {
                            BindingList<object> boundList = null;
                            bool listExists = false;

                            // Key format is user + "_|_" + context, for example
                            // "AllUser_|_Layout". RefreshEncryptedCache splits keys on that
                            // separator.
                            if (_userIdentifiersDictionary.ContainsKey(userDirectory + "_|_" + savingContextIdentifier))
                            {
                                boundList = _userIdentifiersDictionary[userDirectory + "_|_" + savingContextIdentifier];
                                listExists = true;
                            }
                            else
                            {
                                boundList = new BindingList<object>();
                                listExists = false;
                            }

                            // Contains uses Equals, so a boxed 5 already in the list matches a new
                            // boxed 5, and each identifier is stored once.
                            if (!boundList.Contains(identifier))
                                boundList.Add(identifier);

                            lock (_userIdentifiersDictionary)
                            {
                                if (!listExists)
                                    _userIdentifiersDictionary.Add(userDirectory + "_|_" + savingContextIdentifier, boundList);
                                // Both index files are rewritten in full on every successful save
                                // outside XBAP mode.
                                UpdatePersistentStorage(connector);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions from serialization, encryption, the connector or the index rewrite
                // are reported, shown as a dialog, and turned into a false return.
                InfrastructureFacade.Instance.HandleException(ex);
                if (ms != null)
                {
                    ms.Close();
                    ms.Dispose();
                }
                CustomMessageBox box = new CustomMessageBox();
                box.Buttons = MessageBoxButton.OK;
                box.Message = InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.Infrastructure.Resources.Resources", "ErrorSaving");
                CustomMessageBox.ShowMessage(InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.Infrastructure.Resources.Resources", "Error"), InfrastructureFacade.Instance.Localization.GetResourceValue<string>("VeltaLor.Infrastructure.Properties.Resources", "ErrorSaving"), MessageBoxButton.OK);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Unlike SaveByContext, a null identifier or an empty context returns default(T) instead
        /// of throwing. The file path is logged at debug level before reading.
        /// </summary>
        public static T LoadByContext(object identifier, string savingContextIdentifier, string username = null, string encryptionKey = null, IPersistenceConnector persistenceManager = null)
        {
            if (identifier == null)
                return default(T);
            if (string.IsNullOrEmpty(savingContextIdentifier))
                return default(T);

            lock (lockObject)
            {
                var path = GetStorageFilePath(username, identifier, savingContextIdentifier);
                
                InfrastructureFacade.Instance.Logger.Log("Storage File Path: " + path, Microsoft.Practices.Prism.Logging.Category.Debug, Microsoft.Practices.Prism.Logging.Priority.Medium);

                // An empty key is treated as null, so the default secret is used, matching
                // SaveByContext.
                return GetSavedObject(path, identifier, savingContextIdentifier, persistenceManager, encryptionKey == "" ? null : encryptionKey);
            }
        }

        /// <summary>
        /// Returns the live list held in the index, not a copy, so changes made to it alter the
        /// in-memory index and are persisted at the next index rewrite. An unknown key gets an
        /// empty list added in memory only. An empty context throws.
        /// </summary>
        public static BindingList<object> GetStoredItemIdentifiersForUserByContext(string savingContextIdentifier, string userName = null, IPersistenceConnector persistenceManager = null)
        {
            if (string.IsNullOrEmpty(savingContextIdentifier))
                throw new System.ArgumentException("context identifier in ApplicationStorageManager cannot be null or empty");

            lock (lockObject)
            {
                var usr = string.IsNullOrEmpty(userName) ? _allUserFolder : userName;
                BindingList<object> identifiers = new BindingList<object>();
                if (_userIdentifiersDictionary.ContainsKey(usr + "_|_" + savingContextIdentifier))
                    identifiers = _userIdentifiersDictionary[usr + "_|_" + savingContextIdentifier];
                else
                    _userIdentifiersDictionary.Add(usr + "_|_" + savingContextIdentifier, identifiers);
                return identifiers;
            }
        }

        /// <summary>
        /// In XBAP mode with no connector and no user name, the method returns before any checks.
        /// Otherwise an empty context throws, a null identifier returns silently, and a null user
        /// means the shared folder.
        /// </summary>
        public static void RemoveItemFromStorageByContext(object identifier, string savingContextIdentifier, string userName = null, IPersistenceConnector persistenceManager = null)
        {
            if (InfrastructureFacade.IsXbap && persistenceManager == null && string.IsNullOrEmpty(userName))
            {
                
                return;
            }

            if (string.IsNullOrEmpty(userName))
                userName = _allUserFolder;

            if (string.IsNullOrEmpty(savingContextIdentifier))
                throw new System.ArgumentException("context identifier in ApplicationStorageManager cannot be null or empty");

            IPersistenceConnector connector = persistenceManager == null ? _persistenceManager : persistenceManager;
            if (identifier == null) return;
            lock (lockObject)
            {
                string path = GetStorageFilePath(userName, identifier, savingContextIdentifier);
                if (path != string.Empty)
                    try
                    {
                        // The encrypted marker is removed only when the connector reports that the
                        // file was removed. A connector exception is reported and rethrown,
                        // leaving both indexes unchanged.
                        if (connector.Remove(path.Replace("-", "_").Replace(":", "_")))
                        {
                            if (!InfrastructureFacade.IsXbap)
                            {
                                if (_encryptedObjectIdentifiers.Contains(identifier == null ? null : identifier.ToString() + "_" + savingContextIdentifier))
                                {
                                    _encryptedObjectIdentifiers.Remove(identifier == null ? null : identifier.ToString() + "_" + savingContextIdentifier);
                                }
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        InfrastructureFacade.Instance.HandleException(ex);
                        throw;
                    }

                // The identifier is removed from the index list and the index files are rewritten
                // even when the connector returned false.
                if (!InfrastructureFacade.IsXbap)
                {
                    lock (_userIdentifiersDictionary)
                    {
                        if (_userIdentifiersDictionary.ContainsKey(userName + "_|_" + savingContextIdentifier))
                            _userIdentifiersDictionary[userName + "_|_" + savingContextIdentifier].Remove(identifier);
                        UpdatePersistentStorage(connector);
                    }
                }
            }
        }

        /// <summary>
        /// Goes through the index keys for the user, or for the shared folder when userName is
        /// empty. For each non-null identifier with a marker, it loads the object with oldKey and
        /// saves it encrypted with newKey. A failed load shows a dialog and yields default(T); for
        /// a reference type that is null, and SaveByContext then returns false, so that entry keeps
        /// its old encryption.
        /// </summary>
        public static void RefreshEncryptedCache(string oldKey, string newKey, string userName, IPersistenceConnector persistenceManager = null)
        {
            // The lock covers the whole loop. SaveByContext finds each identifier already listed
            // under an existing key, so the dictionary and list being enumerated are not changed.
            lock (lockObject)
            foreach (string dictionaryKey in _userIdentifiersDictionary.Keys)
            {
                // Ordinal prefix match on "user_|_", so the user "Ann" does not match keys of the
                // user "Anna".
                if (dictionaryKey.StartsWith((string.IsNullOrEmpty(userName) ? _allUserFolder : userName) + "_|_", StringComparison.Ordinal))
                {
                    // "AllUser_|_Layout" splits into {"AllUser", "Layout"}. Keys whose parts
                    // contain the separator again, or whose context is empty, do not give two
                    // tokens and are skipped.
                    string[] tokens = dictionaryKey.Trim().Split(new string[] { "_|_" }, StringSplitOptions.RemoveEmptyEntries);
                    if (tokens.Length == 2)
                    {
                        var contextIdentifier = tokens[1];
                        foreach (object identifier in _userIdentifiersDictionary[dictionaryKey])
                        {
                            if (identifier == null)
                                continue;

                            if (_encryptedObjectIdentifiers.Contains(identifier.ToString() + "_" + contextIdentifier))
                            {
                                var decryptedObj = LoadDecryptedObject(GetStorageFilePath(userName, identifier, contextIdentifier), identifier, contextIdentifier, oldKey, persistenceManager);
                                EncryptandSaveObject(identifier, contextIdentifier, decryptedObj, newKey, userName, persistenceManager);
                            }                            
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Serializable key made of an identifier, a user name and a type name. It is its own IComparer
    /// and orders by ordinal comparison of the type name, then the user name, then the identifier
    /// text.
    /// </summary>
    [Serializable]
    public class StorageKey : IComparer<StorageKey>
    {
        public object Identifier { get; set; }

        public string Username { get; set; }

        public string PersistedTypeName { get; set; }
        #region IComparer Members

        /// <summary>
        /// Returns 0 only when all three members are equal, with identifiers compared by
        /// object.Equals. When the texts tie but the identifiers are not equal, for example the int
        /// 1 and the string "1", it returns 1 for both argument orders. A null x or y throws.
        /// </summary>
        public int Compare(StorageKey x, StorageKey y)
        {
            if (object.Equals(x.Identifier, y.Identifier) && x.PersistedTypeName == y.PersistedTypeName && x.Username == y.Username)
                return 0;

            int result = string.CompareOrdinal(x.PersistedTypeName, y.PersistedTypeName);
            if (result == 0)
                result = string.CompareOrdinal(x.Username, y.Username);
            if (result == 0)
                result = string.CompareOrdinal(Convert.ToString(x.Identifier), Convert.ToString(y.Identifier));
            return result == 0 ? 1 : result;
        }

        #endregion
    }
}
