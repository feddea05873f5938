/*
 * Stores ModelItem values as binary-serialized .hpm files in a Hyperion folder under the user's
 * application data directory, which the constructor creates if needed. Saving serializes the
 * struct to a byte array and writes it whole; loading reads a file whole and deserializes it
 * through ModelItemBinder. A model's tagID is its file name stem: SaveModel with a null
 * modelNumber assigns a fresh GUID, and LoadModel takes that stem back. SaveModelAs and
 * LoadModelFile do the same work at any path the caller gives.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Hyperion.Model
{
    public class ModelHandler
    {
        string m_MyPath; // MyPath is unique for every user
        public ModelHandler()
        {
            // The folder sits under the current user's application data directory; CreateDirectory
            // runs only when the folder is missing.
            m_MyPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Hyperion");
            if (Directory.Exists((m_MyPath)) == false)
                Directory.CreateDirectory((m_MyPath));
        }

        /// <summary>
        /// Returns false only when the new-model branch fails; in the other branch, exceptions from
        /// opening or writing propagate to the caller. The ref parameter lets the caller see the
        /// tagID assigned to a new model.
        /// </summary>
        public bool SaveModel(ref ModelItem mObject, string modelNumber)
        {
            FileStream myModelFileStream;
            if (modelNumber == null)
            {
                try
                {
                    // A new GUID string becomes both the model's tagID and its file name stem, so
                    // each new save makes a distinct file.
                    mObject.tagID = Guid.NewGuid().ToString();
                    myModelFileStream = new FileStream(Path.Combine(m_MyPath, mObject.tagID + ".hpm"), FileMode.Create);
                    int dataToWrite = 0;
                    // The struct is boxed when passed, so ObjectToByteArray never gets null here.
                    Byte[] myByteArray = ObjectToByteArray(mObject);
                    dataToWrite = myByteArray.Length;
                    myModelFileStream.Write(myByteArray, 0, dataToWrite);
                    myModelFileStream.Close();
                    myModelFileStream.Dispose();
                }

                catch
                {
                    return false;
                }
            }
            else
            {
                // modelNumber is only tested for null; the file written here is named from
                // mObject.tagID, and FileMode.Create truncates any existing file of that name.
                myModelFileStream = new FileStream(Path.Combine(m_MyPath, mObject.tagID + ".hpm"), FileMode.Create, FileAccess.Write);
                int dataToWrite = 0;
                Byte[] myByteArray = ObjectToByteArray(mObject);
                dataToWrite = myByteArray.Length;
                myModelFileStream.Write(myByteArray, 0, dataToWrite);
                myModelFileStream.Close();
                myModelFileStream.Dispose();
            }
            return true;
        }
        /// <summary>
        /// Writes to a caller-chosen path, overwriting any existing file; any failure, including
        /// one during serialization, returns false instead of throwing. tagID is left unchanged.
        /// </summary>
        public bool SaveModelAs(ModelItem mObject, string fileName)
        {
            try
            {
                FileStream myModelFileStream = new FileStream(fileName, FileMode.Create);
                int dataToWrite = 0;
                Byte[] myByteArray = ObjectToByteArray(mObject);
                dataToWrite = myByteArray.Length;
                myModelFileStream.Write(myByteArray, 0, dataToWrite);
                myModelFileStream.Close();
                myModelFileStream.Dispose();
            }
            catch { return false; }
            return true;
        }
        /// <summary>
        /// modelNumber is the file name stem, i.e. a tagID; a missing file, or one holding another
        /// type, throws to the caller.
        /// </summary>
        public ModelItem LoadModel(string modelNumber)
        {
            // This default value is always replaced by the deserialized one.
            ModelItem mObject = new ModelItem();
            Byte[] myByteArray = File.ReadAllBytes(Path.Combine(m_MyPath, modelNumber + ".hpm"));
            mObject = (ModelItem) ByteArrayToObject(myByteArray);
            return mObject;
        }
        /// <summary>
        /// Reads any path the caller gives; errors from reading or deserializing propagate.
        /// </summary>
        public ModelItem LoadModelFile(string fileName)
        {
            ModelItem mObject = new ModelItem();
            Byte[] myByteArray = File.ReadAllBytes(fileName);
            mObject = (ModelItem)ByteArrayToObject(myByteArray);
            return mObject;
        }

        /// <summary>
        /// Returns one item per .hpm file, in the order Directory.GetFiles gives, or an empty array
        /// when there are none; a single unreadable file throws and fails the whole call.
        /// </summary>
        public ModelItem[] LoadAllModels()
        {
            string[] myFilePaths = Directory.GetFiles(m_MyPath, "*.hpm");
            ModelItem[] myModelItems = new ModelItem[myFilePaths.Length];
            for (int i = 0; i < myFilePaths.Length; i++)
            {
                Byte[] myByteArray = File.ReadAllBytes(myFilePaths[i]);
                myModelItems[i] = (ModelItem)ByteArrayToObject(myByteArray);
            }
            return myModelItems;
        }

        /// <summary>
        /// Matches by modelName, not tagID: each file is deserialized in turn, and the first whose
        /// name equals mItem.modelName is deleted and true is returned. With no match nothing is
        /// deleted and the result is false; if several models share a name, only the first one
        /// found goes.
        /// </summary>
        public bool RemoveModel(ModelItem mItem)
        {
            string[] myFilePaths = Directory.GetFiles(m_MyPath, "*.hpm");
            for (int i = 0; i < myFilePaths.Length; i++)
            {
                Byte[] myByteArray = File.ReadAllBytes(myFilePaths[i]);
                ModelItem myModelItem = (ModelItem)ByteArrayToObject(myByteArray);
                if (mItem.modelName == myModelItem.modelName)
                {
                    File.Delete(myFilePaths[i]);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the BinaryFormatter image of obj; null input gives null.
        /// </summary>
        private byte[] ObjectToByteArray(Object obj)
        {
            if (obj == null)
                return null;
            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms = new MemoryStream();
            bf.Serialize(ms, obj);
            return ms.ToArray();
        }

        /// <summary>
        /// The bytes are copied into a stream that is rewound before deserializing, because
        /// Deserialize reads from the current position.
        /// </summary>
        private object ByteArrayToObject(Byte[] arrBytes)
        {
            MemoryStream memStream = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter();
            // Setting Binder sends the type lookups of Deserialize through ModelItemBinder.
            bf.Binder = new ModelItemBinder();
            memStream.Write(arrBytes, 0, arrBytes.Length);
            memStream.Seek(0, SeekOrigin.Begin);
            return bf.Deserialize(memStream);
        }

        // Only model items may be read back from model files.
        private sealed class ModelItemBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the full type name is compared; assemblyName is ignored, so the assembly
                // recorded in the file doesn't affect the match.
                if (typeName == typeof(ModelItem).FullName)
                    return typeof(ModelItem);
                throw new SerializationException("Unexpected type in model file: " + typeName);
            }
        }
    }
}
