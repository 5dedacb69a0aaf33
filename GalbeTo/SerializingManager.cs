/*
 * Reads and writes IBrivelorObject graphs with BinaryFormatter, from files, streams and byte
 * arrays, and makes deep copies. Each load holds a shared lock and runs in a fixed order:
 * prepareGuidDictionary moves earlier registrations aside, the formatter runs while
 * RegisterSerializedObject fills GuidDictionary, rebuildCompositeTree links objects to their
 * owners by parent GUID and swaps in registered pointer objects, and resetGuidDictionary merges
 * the load into OldGuidDictionary. When a loaded object's UniqueID matches a pointer object, the
 * load counts as a clone: its GUIDs are renewed, it is deleted and the pointer is returned
 * instead. If reading from a path yields null, the file is backed up, read again through the
 * selector that SetupUpgrader built, and saved back.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;





using System.Windows.Forms;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


using GalbeTo;


namespace GalbeTo
{
	#region SerializingManager

	public class SerializingManager
	{

        /// <summary>
        /// Held around each load so that two loads cannot mix their entries in the shared
        /// dictionaries. prepareGuidDictionary and resetGuidDictionary lock it again inside that
        /// section, which works because Monitor locks are reentrant.
        /// </summary>
        private static object locker = new Object();
        /// <summary>
        /// Set only while upgradeObject runs. While it is set, the private path loader rethrows
        /// instead of returning null, so an upgrade failure reaches the caller.
        /// </summary>
        private static bool upgrading = false;
        /// <summary>
        /// Objects registered during the load in progress, keyed by UniqueID. It is emptied when
        /// each load starts and when it ends.
        /// </summary>
        private static Dictionary<string, IBrivelorObject> GuidDictionary = new Dictionary<string, IBrivelorObject>();
        /// <summary>
        /// Entries kept from earlier loads. GetDeserializedObject falls back to it, and
        /// resetGuidDictionary merges each finished load into it.
        /// </summary>
        private static Dictionary<string, IBrivelorObject> OldGuidDictionary = new Dictionary<string, IBrivelorObject>();
        /// <summary>
        /// Objects registered through RegisterPointerObject, keyed by UniqueID. A loaded object
        /// with the same ID is either replaced by the entry here or treated as a clone of it.
        /// </summary>
        private static Dictionary<string, IBrivelorObject> PointerObjects = new Dictionary<string, IBrivelorObject>();
        /// <summary>
        /// Object count per type from the last rebuildCompositeTree, kept only until LogTypeCount
        /// writes it out.
        /// </summary>
        private static Dictionary<Type, int> typeCount = new Dictionary<Type, int>();
        /// <summary>
        /// While this is true, pointer registration and pointer swapping are skipped and each
        /// loaded object counts as an original. resetGuidDictionary and restoreObjectPointers set
        /// it back to false, so it lasts for one load.
        /// </summary>
        public static bool SuspendPointers = false;

        private static System.Version version = null;

        private static System.Version PackageVersion
        {
            get
            {
                if (version == null)
                {
                    try
                    {
                        string info = StringLib.GetPackageVersion();
                        int index = info.IndexOf(' ');
                        version = new System.Version(info.Substring(0, (index > 0) ? index : info.Length));
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex);
                        version = new System.Version(0, 0, 0, 0);
                    }
                }
                return version;
            }
        }

        /// <summary>
        /// Built by SetupUpgrader and handed to the path loader by upgradeObject. If SetupUpgrader
        /// has not run, it is null and the upgrade pass reads without surrogates.
        /// </summary>
        private static SurrogateSelector upgradeSurrogateSelector;

        public SerializingManager() { }

        /// <summary>
        /// Registers one shared UpgradeSurrogate, for all streaming contexts, on each type in
        /// rootType's assembly that rootType is assignable from, rootType included. It must run
        /// before a load falls back to upgradeObject. Calling it again replaces the whole selector.
        /// </summary>
        public static void SetupUpgrader(Type rootType)
        {
            UpgradeSurrogate upgradeSurrogate = new UpgradeSurrogate();
            upgradeSurrogateSelector = new SurrogateSelector();
            StreamingContext upgradeContext = new StreamingContext(StreamingContextStates.All);
            Type[] typeList = System.Reflection.Assembly.GetAssembly(rootType).GetTypes();

            foreach (Type type in typeList)
            {
                if (rootType.IsAssignableFrom(type))
                {
                    upgradeSurrogateSelector.AddSurrogate(type, upgradeContext, upgradeSurrogate);
                }
            }

        }

        /// <summary>
        /// The private overload returns null instead of throwing when a read fails, and null is
        /// taken to mean the file needs upgrading, so a second pass through upgradeObject follows.
        /// A missing file also returns null from the first pass and reaches upgradeObject.
        /// Exceptions from the second pass are logged and rethrown.
        /// </summary>
        public static IBrivelorObject DeserializeIBrivelorObjectFromPath(string filePath)
		{
            IBrivelorObject retObject = DeserializeIBrivelorObjectFromPath(filePath, null);
            if (retObject == null) // if returned object is null, then project may need upgrading
            {
                try
                {
                    // Collects the garbage left by the failed first pass before the file is read a
                    // second time.
                    GC.Collect();
                    retObject = upgradeObject(filePath);
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                    Logger.Log(ex.StackTrace);
                    throw; // pass exception to caller for handling
                }
                finally
                {
                    // Cleared here as well, because upgradeObject resets the flag only when it
                    // finishes without throwing.
                    upgrading = false;
                }
            }
            return retObject;
        }

        /// <summary>
        /// Casting through object lets any T compile. A result that is not a T throws
        /// InvalidCastException, and a null result gives null when T is a reference type.
        /// </summary>
        public static T DeserializeIBrivelorObjectFromPath<T>(string filePath)
        {
            return (T)(object)DeserializeIBrivelorObjectFromPath(filePath);
        }

        /// <summary>
        /// The stream is rewound first, so it must be seekable and the caller's position does not
        /// matter. Unlike the byte-array loaders, this one makes no pointer or clone check, and the
        /// load is always linked as an original.
        /// </summary>
        public static IBrivelorObject DeserializeObjectFromStream(Stream stream)
        {
            if (stream == null)
            {
                return null;
            }
            try
            {
                IBrivelorObject retObject;
                lock (locker)
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    // The steps must run in this order: rebuildCompositeTree sees only what this
                    // load put into GuidDictionary, and resetGuidDictionary empties it afterwards.
                    prepareGuidDictionary();
                    BinaryFormatter binFormatter = new BinaryFormatter();
                    retObject = binFormatter.Deserialize(stream) as IBrivelorObject;
                    rebuildCompositeTree();
                    resetGuidDictionary();
                }
                return retObject;
            }
            catch (Exception ex)
            {
                Logger.Log(MethodInfo.GetCurrentMethod() + " " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Loads one object from bytes. If its UniqueID is already a registered pointer object, the
        /// load is a clone: each object registered in this load gets a new GUID, the loaded root is
        /// deleted, and the existing pointer object is returned. Otherwise the load is linked and
        /// the new object is returned.
        /// </summary>
        public static IBrivelorObject DeserializeObjectFromBytes(byte[] bytes)
        {
            IBrivelorObject retObject = null;
            try
            {
                using (MemoryStream memoryStream = new MemoryStream(bytes, false))
                {
                    lock (locker)
                    {
                        prepareGuidDictionary();
                        
                        BinaryFormatter binFormatter = new BinaryFormatter();
                        retObject = binFormatter.Deserialize(memoryStream) as IBrivelorObject;
                        IBrivelorObject brivelorObject;
                        if (SuspendPointers || !PointerObjects.TryGetValue(retObject.UniqueID, out brivelorObject)) // this is an original object
                        {
                            rebuildCompositeTree();
                            brivelorObject = retObject;
                        }
                        else // this is a clone of an original object, so set variables as needed
                        {
                            // The clone branch skips rebuildCompositeTree, so the temporary
                            // objects are never given owners or swapped for pointers.
                            changeGuids();
                            retObject.Delete(); // temp object no longer needed
                        }
                        resetGuidDictionary();
                        return brivelorObject;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(MethodInfo.GetCurrentMethod() + " " + ex.Message);
                throw; //pass exception to caller for handling
            }
        }

        /// <summary>
        /// Keeps only the IBrivelorObject items of the deserialized list, and leaves out any item
        /// whose result is marked Deleting. Each item is checked on its own, so one list can mix
        /// originals and clones. Data that does not deserialize to an IList gives an empty list.
        /// </summary>
        public static List<IBrivelorObject> DeserializeListFromBytes(byte[] bytes)
        {
            List<IBrivelorObject> retList = new List<IBrivelorObject>();
            try
            {
                using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(bytes, false))
                {
                    lock (locker)
                    {
                        prepareGuidDictionary();
                        
                        BinaryFormatter binFormatter = new BinaryFormatter();
                        IList list = binFormatter.Deserialize(memoryStream) as IList;
                        if (list != null)
                        {
                            foreach (Object obj in list)
                            {
                                if (obj is IBrivelorObject)
                                {
                                    IBrivelorObject deserialized = obj as IBrivelorObject;
                                    IBrivelorObject brivelorObject = deserialized;
                                    if (SuspendPointers || !PointerObjects.TryGetValue(deserialized.UniqueID, out brivelorObject)) // this is an original object
                                    {
                                        brivelorObject = deserialized;
                                    }
                                    else // this is a clone of an original object, so set variables as needed
                                    {
                                        // Only this item's subtree gets new GUIDs, unlike the
                                        // parameterless overload, which renews every object in the
                                        // load.
                                        changeGuids(deserialized);
                                        deserialized.Delete(); // temp object no longer needed
                                    }
                                    // Tests the object that will be returned, which for a clone is
                                    // the pointer object rather than the temporary that was just
                                    // deleted.
                                    if (!brivelorObject.Deleting)
                                    {
                                        retList.Add(brivelorObject);
                                    }
                                }
                            }
                            // Linking and merging run once for the whole list after every item has
                            // been handled, and only when the list has entries.
                            if (list.Count > 0)
                            {
                                rebuildCompositeTree();
                                resetGuidDictionary();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(MethodInfo.GetCurrentMethod() + " " + ex.Message);
                throw; //pass exception to caller for handling
            }
            return retList;
        }

        /// <summary>
        /// The whole file is read into memory and its handle, opened with FileShare.None, is closed
        /// before deserializing. The header handler reads the Version header that
        /// SerializeObjectToPath writes. Any failure, a missing file included, is logged and gives
        /// null, unless upgrading is set, in which case it is rethrown. resetGuidDictionary runs in
        /// finally on every path.
        /// </summary>
        private static IBrivelorObject DeserializeIBrivelorObjectFromPath(string filePath, SurrogateSelector surrogateSelector)
        {
            // deserializes from the given path using the given surrogate selector
            IBrivelorObject retObject = null;
            byte[] bytes = null;
            BinaryFormatter binFormatter = new BinaryFormatter();
            FileStream fileStream = null;
            MemoryStream memoryStream = null;
            try
            {
                if (!File.Exists(filePath))
                {
                    throw new FileNotFoundException("File " + filePath + " does not exist", filePath);
                }
                lock (locker)
                {
                    prepareGuidDictionary();
                    
                    using (fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None, 1024*512, FileOptions.SequentialScan))
                    {
                        int dataReadPos = 0;
                        // The whole file is buffered at once, so its size must fit in an int.
                        int length = (int)fileStream.Length;
                        bytes = new byte[length];
                        // Read may return fewer bytes than asked for, so the loop moves on by n
                        // until the buffer is full or Read returns 0. For example, a 1000-byte
                        // file read as 600 and then 400 ends with dataReadPos 1000 and length 0.
                        while (length > 0)
                        {
                            int n = fileStream.Read(bytes, dataReadPos, length);
                            if (n == 0 || length == 0)
                            {
                                break;
                            }
                            dataReadPos += n;
                            length -= n;
                        }
                        fileStream.Close();

                        using (memoryStream = new MemoryStream(bytes, false))
                        {
                            binFormatter.SurrogateSelector = surrogateSelector;
                            // A root that is not an IBrivelorObject gives null, which the public
                            // overload takes as a request to upgrade.
                            retObject = binFormatter.Deserialize(memoryStream, new HeaderHandler(readVersionHeader)) as IBrivelorObject;
                            memoryStream.Close();
                        }
                    }
                    // Linking runs only after a successful deserialize, while the lock is still
                    // held.
                    rebuildCompositeTree();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                Logger.Log(ex.StackTrace);
                retObject = null; // nothing half read or half linked is handed out
                if (upgrading)  // if we are in the process of upgrading do not swallow the exception
                {
                    throw; //pass exception to the Upgrader
                }
            }
            finally
            {
                bytes = null;
                binFormatter = null;
                fileStream = null;
                memoryStream = null;
                // This runs after success and failure alike, so entries from a failed read still
                // move into OldGuidDictionary, and GuidDictionary is left empty.
                resetGuidDictionary();
                
            }
            return retObject;
        }

        /// <summary>
        /// Logs the count for each type and their sum, then clears the counts. For example, 3
        /// objects of one type and 2 of another give two lines and a total of 5.
        /// </summary>
        private static void LogTypeCount()
        {
            int objectCount = 0;
            foreach(Type key in typeCount.Keys)
            {
                objectCount += typeCount[key];
                Logger.Log(typeCount[key] + " objects for type " + key.Name);
            }
            Logger.Log("Total objects in project: " + objectCount);
            typeCount.Clear();
        }

        /// <summary>
        /// Returns the first header's value as a Version. It returns null when there are no headers
        /// or when that value is not a Version.
        /// </summary>
        private static object readVersionHeader(Header[] headers)
        {
            if (headers != null && headers.Length>0)
            {
                Header versionHeader = headers[0];
                return versionHeader.Value as System.Version;
            }
            return null;
        }

        /// <summary>
        /// Sets upgrading so that load errors propagate, copies the file to the path plus "_BAK",
        /// reads it again through upgradeSurrogateSelector, and writes the result over the original
        /// path with a new version header. If the read throws, upgrading stays set here and the
        /// caller's finally clears it.
        /// </summary>
        private static IBrivelorObject upgradeObject(string filePath)
        {
            upgrading = true;
            string backupPath = filePath + "_BAK";
            Logger.Log("Attempting to upgrade file " + filePath);
            Logger.Log("Saving backup copy of file to " + backupPath);
            DriveInfo drive = new DriveInfo(Path.GetPathRoot(filePath));
            FileInfo fileInfo = new FileInfo(filePath);
            // The free space must be strictly larger than the file: a 40 MB file needs more than
            // 40 MB free. If the space is equal or smaller, no backup is made and the original is
            // still overwritten.
            if (drive.AvailableFreeSpace > fileInfo.Length)
            {
                copyFile(fileInfo, backupPath);
            }
            else
            {
                Logger.Log("Not enough free space to backup project file... overwriting original file!");
            }
            GC.Collect();
            IBrivelorObject retObject = DeserializeIBrivelorObjectFromPath(filePath, upgradeSurrogateSelector);
            Logger.Log("Upgrade complete.  Saving upgraded file to original filepath " + filePath);
            GC.Collect();
            SerializeObjectToPath(retObject, filePath);
            upgrading = false;
            return retObject;

        }

        /// <summary>
        /// Copies in 1 MB chunks, creating or truncating dest. The loop stops at a read of 0 bytes
        /// or at the first read shorter than a chunk; for example, a 2.5 MB file is written as 1
        /// MB, 1 MB and 0.5 MB.
        /// </summary>
        private static void copyFile(FileInfo source, string dest)
        {
                long filesize = source.Length;
                int chunkSize = 1024 * 1024;
                byte[] bytes = new byte[chunkSize];
                using (FileStream readStream = source.OpenRead())
                {
                    using (FileStream writeStream = new FileStream(dest, FileMode.Create))
                    {
                        while (true)
                        {
                            int bytesRead = readStream.Read(bytes, 0, chunkSize);
                            if (bytesRead == 0)
                            {
                                break;
                            }
                            writeStream.Write(bytes, 0, bytesRead);
                            if (bytesRead < chunkSize)
                            {
                                break;
                            }
                        }
                    }
                }
                bytes = null;
        }

		/// <summary>
		/// If GuidDictionary still holds entries, they replace OldGuidDictionary as a whole,
		/// dropping its earlier entries, and GuidDictionary is emptied. After a completed load
		/// GuidDictionary is already empty, so nothing changes and OldGuidDictionary keeps the
		/// merged entries.
		/// </summary>
		private static void prepareGuidDictionary()
		{
          lock(locker)
          {
            if(GuidDictionary.Count>0)
            {
                OldGuidDictionary.Clear();
                OldGuidDictionary = new Dictionary<string, IBrivelorObject>(GuidDictionary);
                GuidDictionary.Clear();
            }
          }
        }

        /// <summary>
        /// Merges this load into OldGuidDictionary: a live entry overwrites its key and a Deleting
        /// entry removes its key. For example, old {A, B} plus a live B and a deleting A gives {new
        /// B}. When OldGuidDictionary is empty, it becomes a copy of every entry, Deleting ones
        /// included. Then the load is ended by emptying GuidDictionary and clearing
        /// SuspendPointers.
        /// </summary>
        private static void resetGuidDictionary()
		{
          lock(locker)
          {
            if(OldGuidDictionary.Count>0)
            {
                foreach(KeyValuePair<string, IBrivelorObject> pair in GuidDictionary)
                {
                    if (!pair.Value.Deleting)
                    {
                        OldGuidDictionary[pair.Key] = pair.Value;// replace any old guids
                    }
                    else
                    {
                        if (OldGuidDictionary.ContainsKey(pair.Key))
                        {
                            OldGuidDictionary.Remove(pair.Key);
                        }
                    }
                }
            }
            else
            {
                OldGuidDictionary = new Dictionary<string, IBrivelorObject>(GuidDictionary);
            }
            GuidDictionary.Clear();
            SuspendPointers = false;
          }
         }

        /// <summary>
        /// Pointer objects that are Deleting are dropped. For each remaining pointer, an object
        /// this load registered under the same UniqueID that is a different object and not Deleting
        /// is replaced by the pointer in each owner, at the same index, and then deleted. Owners
        /// are visited from the last to the first.
        /// </summary>
        private static void restoreObjectPointers()
        {
            if (PointerObjects.Count > 0 && !SuspendPointers)
            {
                string[] keys = new string[PointerObjects.Count];
                // The keys are copied first because removing entries from a Dictionary while
                // enumerating it throws.
                PointerObjects.Keys.CopyTo(keys, 0);
                for (int i = 0; i < keys.Length; i++)
                {
                    IBrivelorObject pointer = PointerObjects[keys[i]];
                    if (pointer.Deleting)
                    {
                        PointerObjects.Remove(keys[i]);
                        continue;
                    }
                    IBrivelorObject target;
                    if (GuidDictionary.TryGetValue(keys[i], out target))
                    {
                        if (pointer != target && !target.Deleting)
                        {
                            if (target.CollectionOwners.Count > 0)
                            {
                                for (int o = target.CollectionOwners.Count - 1; o >= 0; o--)
                                {
                                    IBrivelorObject owner = target.CollectionOwners[o];
                                    // For example, a loaded object at index 3 of an owner is
                                    // removed and the pointer is inserted at index 3, so the order
                                    // of the owner's items is kept.
                                    int index = owner.IndexOf(target);
                                    owner.RemoveAtSilently(index);
                                    owner.InsertItem(pointer, index);
                                }
                            }
                            target.Delete();
                            target = pointer;
                        }
                    }
                }
            }  
            // Cleared even when the pass was skipped, so suspension covers a single load.
            SuspendPointers = false;
        }

        /// <summary>
        /// Works on a snapshot of this load's registrations. The first pass adds to each live
        /// object's CollectionOwners every parent in its ParentGuidList that was registered in the
        /// same load, without duplicates; parents from earlier loads are not looked up. The second
        /// pass calls each live object's RebuildCompositeTree, counts its type, and logs any object
        /// without a CollectionOwner other than the first object in the snapshot.
        /// </summary>
        private static void rebuildCompositeTree()
        {
            IBrivelorObject[] objects = new IBrivelorObject[GuidDictionary.Count];
            GuidDictionary.Values.CopyTo(objects, 0);
            try
            {
                foreach(IBrivelorObject iObj in objects)
                {
                    if (!iObj.Deleting)
                    {
                        if(iObj.ParentGuidList!=null)
                        {
                          foreach(string parentGuid in iObj.ParentGuidList)
                          {
                            IBrivelorObject iObjParent = null;
                            if(GuidDictionary.TryGetValue(parentGuid, out iObjParent))
                            {
                                if (!iObj.CollectionOwners.Contains(iObjParent))
                                {
                                    iObj.CollectionOwners.Add(iObjParent);
                                }
                            }
                          }
                        }
                    }
                }

                // Must follow the first pass, because it reads CollectionOwners to find where each
                // pointer goes. It comes before the second pass, which skips objects marked
                // Deleting.
                restoreObjectPointers();

                typeCount.Clear();
                foreach (IBrivelorObject iObj in objects)
                {
                    if (!iObj.Deleting)
                    {
                        iObj.RebuildCompositeTree();

                        if (!typeCount.ContainsKey(iObj.GetType()))
                        {
                            typeCount[iObj.GetType()] = 1;
                        }
                        else
                        {
                            typeCount[iObj.GetType()] = typeCount[iObj.GetType()] + 1;
                        }
                        if (iObj.CollectionOwner == null && iObj != objects[0])
                        {
                            Logger.Log(iObj.Name + " with type " + iObj.GetType() + " has a null CollectionOwner after deserialization");
                        }
                    }
                }

                LogTypeCount();
            }
            catch(Exception ex)
            {
                Logger.Log(ex);
                throw;
            }
        }

        /// <summary>
        /// Gives every object registered in this load a new GUID. The GuidDictionary keys keep the
        /// old IDs, so resetGuidDictionary still files these objects under the old IDs.
        /// </summary>
        private static void changeGuids()
        {
            IBrivelorObject[] objects = new IBrivelorObject[GuidDictionary.Count];
            GuidDictionary.Values.CopyTo(objects, 0);
            foreach (IBrivelorObject iObj in objects)
            {
                iObj.UniqueID = SystemTools.CreateGUID();
            }
        }

        /// <summary>
        /// Renews the GUID of one object and then, recursively and depth first, of each item its
        /// ObjectCollection yields. Objects outside this subtree keep their IDs.
        /// </summary>
        private static void changeGuids(IBrivelorObject ieObject)
        {
            ieObject.UniqueID = SystemTools.CreateGUID();
            if (ieObject.Count > 0)
            {
                GalbeTo.Collections.IElanObjectCollectionEnumerator enumerator = ieObject.ObjectCollection;
                while (enumerator.MoveNext())
                {
                    changeGuids(enumerator.Current);
                }
            }
        }

		/// <summary>
		/// Creates the target directory if needed, then serializes the whole graph with a File
		/// context and a Version header holding PackageVersion. The file is opened only after that,
		/// so a serialization failure leaves any existing file as it was. FileMode.Create truncates
		/// the file, and SetLength sizes it to exactly the serialized length.
		/// </summary>
		public static void SerializeObjectToPath(IBrivelorObject iBrivelorObject, string filePath)
		{
            try
            {
                if (!Directory.Exists(Path.GetDirectoryName(filePath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                }
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    BinaryFormatter binFormatter = new BinaryFormatter();
                    binFormatter.Context = new StreamingContext(StreamingContextStates.File);
                    binFormatter.Serialize(memoryStream, iBrivelorObject, new Header[] { new Header("Version", PackageVersion) });
                    using (FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None, 1024 * 512, FileOptions.SequentialScan))
                    {
                        fileStream.SetLength(memoryStream.Position);
                        memoryStream.WriteTo(fileStream);
                        fileStream.Close();
                    }
                    memoryStream.Close();
                }
            }
            catch(Exception ex)
            {
                Logger.Log(MethodInfo.GetCurrentMethod() + " " + ex.Message);
                throw;
            }
		}

        /// <summary>
        /// Deep-copies by serializing to memory with a Clone context and no header, then
        /// deserializing. As in DeserializeObjectFromBytes, if the copy's UniqueID is a registered
        /// pointer object, the copy is given new GUIDs, deleted, and that pointer object is
        /// returned, so the result may be an existing object rather than a new one.
        /// </summary>
        public static IBrivelorObject Copy(IBrivelorObject iBrivelorObject)
        {
            try
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    BinaryFormatter binFormatter = new BinaryFormatter();
                    binFormatter.Context = new StreamingContext(StreamingContextStates.Clone);
                    binFormatter.Serialize(memoryStream, iBrivelorObject);
                    memoryStream.Seek(0, SeekOrigin.Begin);
                    IBrivelorObject deserialized;
                    lock (locker)
                    {
                        prepareGuidDictionary();
                        deserialized = binFormatter.Deserialize(memoryStream) as IBrivelorObject;
                        memoryStream.Close();
                        IBrivelorObject brivelorObject;
                        if (SuspendPointers || !PointerObjects.TryGetValue(deserialized.UniqueID, out brivelorObject)) // this is an original object
                        {
                            rebuildCompositeTree();
                            brivelorObject = deserialized;
                        }
                        else // this is a clone of an original object, so set variables as needed
                        {
                            changeGuids();
                            deserialized.Delete(); // temp object no longer needed
                        }
                        resetGuidDictionary();
                        return brivelorObject;
                    }
                }
            }
            catch(Exception ex)
            {
                Logger.Log(MethodInfo.GetCurrentMethod() + " " + ex.Message);
                throw ex;//pass exception to caller for handling
            }
        }

        /// <summary>
        /// Uses an Other context, with no header and no GUID bookkeeping. ToArray still works on a
        /// closed MemoryStream, so taking the bytes after Close is valid.
        /// </summary>
        public static byte[] SerializeToBytes(object obj)
        {
            try
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    BinaryFormatter binFormatter = new BinaryFormatter();
                    binFormatter.Context = new StreamingContext(StreamingContextStates.Other);
                    binFormatter.Serialize(memoryStream, obj);
                    memoryStream.Close();
                    return memoryStream.ToArray();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(MethodInfo.GetCurrentMethod() + " " + ex.Message);
                throw;
            }
        }

		/// <summary>
		/// Records an object for the load in progress, keyed by UniqueID; a later object with the
		/// same ID overwrites the earlier one. No other method here adds entries to GuidDictionary.
		/// </summary>
		public static void RegisterSerializedObject(IBrivelorObject brivelorObject)
		{   
            lock (locker)
			{
				GuidDictionary[brivelorObject.UniqueID] = brivelorObject;
			}
		}
		
		/// <summary>
		/// Looks in PointerObjects first, then in this load, then in earlier loads, so a pointer
		/// object hides any loaded object with the same ID. It returns null when none of them holds
		/// the GUID, and it reads without taking locker.
		/// </summary>
		public static IBrivelorObject GetDeserializedObject(string guid)
		{
            IBrivelorObject target = null;
            PointerObjects.TryGetValue(guid, out target);
            if (target == null)
            {
                GuidDictionary.TryGetValue(guid, out target);
            }
            if (target == null)
            {
                OldGuidDictionary.TryGetValue(guid, out target);
            }
            return target;
		}

        /// <summary>
        /// Does nothing while SuspendPointers is set. Otherwise it replaces any earlier pointer
        /// with the same UniqueID.
        /// </summary>
        public static void RegisterPointerObject(IBrivelorObject pointerObject)
        {
            if (!SuspendPointers)
            {
                PointerObjects[pointerObject.UniqueID] = pointerObject;
            }
        }

        /// <summary>
        /// ContainsValue checks every value with the default equality comparer, so the cost grows
        /// with the number of pointer objects.
        /// </summary>
        public static bool IsPointerObject(IBrivelorObject viaObject)
        {
            return PointerObjects.ContainsValue(viaObject);
        }
    }

	#endregion
}
