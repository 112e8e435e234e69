/*
 * Saves objects to files, using XmlSerializer with Cp1256 text or DataContractSerializer, and
 * loads them back. Both save methods first write a temporary file in the target folder, then swap
 * it over the real file with File.Replace. They create an empty target beforehand because
 * File.Replace needs one to exist. The XML save swallows failures after reporting them, the
 * data-contract save and load report and rethrow, and the XML load does not catch.
 */
namespace VeltaLor.Infrastructure.Utilities.FileUtilities
{
    using System;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;

    public class FileHandler
    {
        private const string Cp1256Encoding = "Cp1256";

        public static void saveObject(string folderPath, string fileName, object savedObject)
        {
            try
            {
                // The suffix is the current millisecond, 0 to 999, so "settings" is first written
                // as, for example, "settings.temp417".
                string newFileName = fileName + ".temp" + DateTime.Now.Millisecond;
                XmlSerializer Serialiser = new XmlSerializer(savedObject.GetType());
                Directory.CreateDirectory(folderPath);

                TextWriter writer = new StreamWriter(folderPath + "\\" + newFileName, false, Encoding.GetEncoding(Cp1256Encoding));
                Serialiser.Serialize(writer, savedObject);
                writer.Close();

                if (!File.Exists(folderPath + "\\" + fileName))
                {
                    File.Create(folderPath + "\\" + fileName).Close();
                }

                // Passing null keeps no backup of the replaced file.
                File.Replace(folderPath + "\\" + newFileName, folderPath + "\\" + fileName, null);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
        }

        public static ObjectType loadObject<ObjectType>(string filePath)
        {
            XmlSerializer Serialiser = new XmlSerializer(typeof(ObjectType));
            // Must use the same code page that saveObject writes with, or non-ASCII text reads
            // back wrongly.
            TextReader reader = new StreamReader(filePath, Encoding.GetEncoding(Cp1256Encoding));

            ObjectType Result = (ObjectType)Serialiser.Deserialize(reader);
            reader.Close();

            return Result;
        }

        public static void saveDataContractObject(string folderPath, string fileName, object savedObject, Type[] extraTypes)
        {
            try
            {
                string newFileName = fileName + ".temp" + DateTime.Now.Millisecond;
                Directory.CreateDirectory(folderPath);

                FileStream FileStream = new
                    FileStream(folderPath + "\\" + newFileName, FileMode.Create);
                // extraTypes are passed as known types, so other runtime types inside the object
                // graph can be serialized.
                var Serialiser = new DataContractSerializer(savedObject.GetType(), extraTypes);
                Serialiser.WriteObject(FileStream, savedObject);
                FileStream.Close();

                if (!File.Exists(folderPath + "\\" + fileName))
                {
                    File.Create(folderPath + "\\" + fileName).Close();
                }

                File.Replace(folderPath + "\\" + newFileName, folderPath + "\\" + fileName, null);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                // Unlike in saveObject, the failure reaches the caller after being reported.
                throw;
            }
        }

        public static ObjectType loadDataContractObject<ObjectType>(string filePath, Type[] extraTypes)
        {
            ObjectType Result = default(ObjectType);

            try
            {
                FileStream FileStream =
                    new FileStream(filePath, FileMode.Open);

                // The default quotas apply, which limit things such as string length and nesting
                // depth while reading.
                XmlDictionaryReaderQuotas quotas = new XmlDictionaryReaderQuotas();

                XmlDictionaryReader reader =
                    XmlDictionaryReader.CreateTextReader(FileStream, quotas);
                var Serialiser = new DataContractSerializer(typeof(ObjectType), extraTypes);
                // Passing true makes the serializer check that the root element's name matches the
                // expected type's contract before reading.
                Result = (ObjectType)Serialiser.ReadObject(reader, true);

                reader.Close();
                FileStream.Close();
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                throw;
            }

            return Result;
        }
    }
}
