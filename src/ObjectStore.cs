/*
 * Stores objects as DataContract XML files in one folder of the application's isolated storage.
 * The constructor makes sure that folder exists, so Load and Save can build their paths under it.
 * Load falls back to a fresh instance, and Save replaces the whole file.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Runtime.Serialization;

namespace TwoHundredSitups
{
    public class ObjectStore
    {
        private readonly IsolatedStorageFile _storageArea = IsolatedStorageFile.GetUserStoreForApplication();

        private readonly string _folderName = App.Strings.IsolatedStorageName;

        public ObjectStore()
        {
            if (!_storageArea.DirectoryExists(_folderName))
            {
                _storageArea.CreateDirectory(_folderName);
            }
        }

        public T Load<T>(string filename) where T : new()
        {
            var serializer = new DataContractSerializer(typeof(T));
            try
            {
                var path = Path.Combine(_folderName, filename);
                // A missing file is not an error: the caller gets a new, default T.
                if (!_storageArea.FileExists(path))
                    return new T();
                using (var stream = new IsolatedStorageFileStream(path, FileMode.Open, _storageArea))
                {
                    return (T)serializer.ReadObject(stream);
                }
            }
            catch (Exception)
            {
                // Any failure while opening or deserializing also yields a new T rather than an
                // exception, for example a file that no longer matches the type.
                return new T();
            }
        }

        public void Save<T>(T obj, string filename)
        {
            var serializer = new DataContractSerializer(typeof(T));
            try
            {
                // FileMode.Create replaces any earlier file whole; a failed write is passed on to
                // the caller, though a partly written file may be left behind.
                using (var stream = new IsolatedStorageFileStream(Path.Combine(_folderName, filename), FileMode.Create, _storageArea))
                {
                    serializer.WriteObject(stream, obj);
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }
    }
}
