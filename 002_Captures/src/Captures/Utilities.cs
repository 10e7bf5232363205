using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Xml;
using System.Collections.Generic;

namespace Captures
{
    internal static class Utilities
    {
        public static void WriteToBinaryFile<T>(string filePath, T objectToWrite, bool append = false)
        {
            using (Stream stream = File.Open(filePath, append ? FileMode.Append : FileMode.Create))
            {
                var binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                binaryFormatter.Serialize(stream, objectToWrite);
            }
        }

        public static T ReadFromBinaryFile<T>(string filePath)
        {
            using (Stream stream = File.Open(filePath, FileMode.Open))
            {
                var binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                return (T)binaryFormatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// Serializes and stores Highlight list (BOLD, italic, etc) to the 'Tools.xml'
        /// </summary>
        /// <param name="list"></param>
        public static void SaveHighlightList(List<Highlight> list)
        {
            using (MemoryStream mStream = new MemoryStream())
            {
                BinaryFormatter binFormatter = new BinaryFormatter();

                // Serialize
                binFormatter.Serialize(mStream, list);

                // Restore memory stream position for reading
                mStream.Position = 0;

                // Read stream into byte[]
                byte[] encodedList = new byte[mStream.Length];
                mStream.Read(encodedList, 0, encodedList.Length);

                string src = GlobalVariables.UserToolsFile;

                // Ensure Tools.xml exists:
                if (!File.Exists(src))
                {
                    CreateToolsFile();
                }

                // Create an XmlDocument from the src
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(GlobalVariables.UserToolsFile);

                XmlNode xNd = xmlDoc.SelectSingleNode("//Tools/CustomTools/HighlightList");
                if (xNd != null)
                    // Convert byte[] to Base64, then save
                    xNd.InnerText = Convert.ToBase64String(encodedList);

                // Save it
                xmlDoc.Save(GlobalVariables.UserToolsFile);
            }
        }

        /// <summary>
        /// Loads the 'Tools.xml' which contains the serialized Highlight list saved to the xml file
        /// </summary>
        /// <returns></returns>
        public static List<Highlight> LoadHighlightList(bool adminList = false)
        {
            string filePath = adminList ? GlobalVariables.AdminToolsFile : GlobalVariables.UserToolsFile;

            // Tools file should exist:
            if (!File.Exists(filePath))
                return null;

            // Load the xml file to an XmlDocument
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(filePath);

            XmlNode xNd = xmlDoc.SelectSingleNode("//Tools/CustomTools/HighlightList");
            if (xNd == null)
                return null;

            string encodedList = xNd.InnerText;

            // Stream it:
            using (var destStream = new MemoryStream(Convert.FromBase64String(encodedList)))
            {
                // Ensure we got something:
                if (destStream.Length == 0)
                    return null;

                // Deserialize and return
                BinaryFormatter bfmt = new BinaryFormatter { Binder = new ToolsBinder() };
                return (List<Highlight>)bfmt.Deserialize(destStream);
            }
        }

        /// <summary>
        /// Serializes and stores DrawBox list 
        /// </summary>
        /// <param name="list"></param>
        public static void SaveDrawBoxList(List<Box> list)
        {
            using (MemoryStream mStream = new MemoryStream())
            {
                BinaryFormatter binFormatter = new BinaryFormatter();

                // Serialize
                binFormatter.Serialize(mStream, list);

                // Restore memory stream position for reading
                mStream.Position = 0;

                // Read stream into byte[]
                byte[] encodedList = new byte[mStream.Length];
                mStream.Read(encodedList, 0, encodedList.Length);

                string src = GlobalVariables.UserToolsFile;

                // Ensure Tools.xml exists:
                if (!File.Exists(src))
                {
                    CreateToolsFile();
                }

                // Create an XmlDocument from the src
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(GlobalVariables.UserToolsFile);

                XmlNode xNd = xmlDoc.SelectSingleNode("//Tools/CustomTools/DrawboxList");

                if (xNd != null)
                    // Convert byte[] to Base64, then save
                    xNd.InnerText = Convert.ToBase64String(encodedList);

                // Save it
                xmlDoc.Save(GlobalVariables.UserToolsFile);
            }
        }

        /// <summary>
        /// Loads the 'Tools.xml' which contains the serialized DrawBox list saved to the xml file
        /// </summary>
        /// <returns></returns>
        public static List<Box> LoadDrawBoxList(bool adminList = false)
        {
            string filePath = adminList ? GlobalVariables.AdminToolsFile : GlobalVariables.UserToolsFile;

            // Tools file should exist:
            if (!File.Exists(filePath))
                return null;

            // Load the xml file to an XmlDocument
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(filePath);

            XmlNode xNd = xmlDoc.SelectSingleNode("//Tools/CustomTools/DrawboxList");

            if (xNd == null)
                return null;

            string encodedList = xNd.InnerText;

            // Stream it:
            using (var destStream = new MemoryStream(Convert.FromBase64String(encodedList)))
            {
                // Ensure we got something:
                if (destStream.Length == 0)
                    return null;

                // Deserialize and return
                BinaryFormatter bfmt = new BinaryFormatter { Binder = new ToolsBinder() };
                return (List<Box>)bfmt.Deserialize(destStream);
            }
        }

        /// <summary>
        /// Serializes and stores DrawLine list 
        /// </summary>
        /// <param name="list"></param>
        public static void SaveDrawLineList(List<DrawLine> list)
        {
            using (MemoryStream mStream = new MemoryStream())
            {
                BinaryFormatter binFormatter = new BinaryFormatter();

                // Serialize
                binFormatter.Serialize(mStream, list);

                // Restore memory stream position for reading
                mStream.Position = 0;

                // Read stream into byte[]
                byte[] encodedList = new byte[mStream.Length];
                mStream.Read(encodedList, 0, encodedList.Length);

                string src = GlobalVariables.UserToolsFile;

                // Ensure Tools.xml exists:
                if (!File.Exists(src))
                {
                    CreateToolsFile();
                }

                // Create an XmlDocument from the src
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(GlobalVariables.UserToolsFile);

                XmlNode xNd = xmlDoc.SelectSingleNode("//Tools/CustomTools/DrawLineList");

                if (xNd != null)
                    // Convert byte[] to Base64, then save
                    xNd.InnerText = Convert.ToBase64String(encodedList);

                // Save it
                xmlDoc.Save(GlobalVariables.UserToolsFile);
            }
        }

        /// <summary>
        /// Loads the 'Tools.xml' which contains the serialized DrawLine list saved to the xml file
        /// </summary>
        /// <returns></returns>
        public static List<DrawLine> LoadDrawLineList(bool adminList = false)
        {
            string filePath = adminList ? GlobalVariables.AdminToolsFile : GlobalVariables.UserToolsFile;

            // Tools file should exist:
            if (!File.Exists(filePath))
                return null;

            // Load the xml file to an XmlDocument
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(filePath);

            XmlNode xNd = xmlDoc.SelectSingleNode("//Tools/CustomTools/DrawLineList");
            if (xNd == null)
                return null;
            string encodedList = xNd.InnerText;

            // Stream it:
            using (var destStream = new MemoryStream(Convert.FromBase64String(encodedList)))
            {
                // Ensure we got something:
                if (destStream.Length == 0)
                    return null;

                // Deserialize and return
                BinaryFormatter bfmt = new BinaryFormatter { Binder = new ToolsBinder() };
                return (List<DrawLine>)bfmt.Deserialize(destStream);
            }
        }

        /// <summary>
        /// Serializes and stores WriteText list 
        /// </summary>
        /// <param name="list"></param>
        public static void SaveWriteTextList(List<WriteText> list)
        {
            using (MemoryStream mStream = new MemoryStream())
            {
                BinaryFormatter binFormatter = new BinaryFormatter();

                // Serialize
                binFormatter.Serialize(mStream, list);

                // Restore memory stream position for reading
                mStream.Position = 0;

                // Read stream into byte[]
                byte[] encodedList = new byte[mStream.Length];
                mStream.Read(encodedList, 0, encodedList.Length);

                string src = GlobalVariables.UserToolsFile;

                // Ensure Tools.xml exists:
                if (!File.Exists(src))
                {
                    CreateToolsFile();
                }

                // Create an XmlDocument from the src
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(GlobalVariables.UserToolsFile);

                XmlNode xNd = xmlDoc.SelectSingleNode("//Tools/CustomTools/WriteTextList");
                if (xNd != null)
                    // Convert byte[] to Base64, then save
                    xNd.InnerText = Convert.ToBase64String(encodedList);

                // Save it
                xmlDoc.Save(GlobalVariables.UserToolsFile);
            }
        }

        /// <summary>
        /// Loads the 'Tools.xml' which contains the serialized WriteText list saved to the xml file
        /// </summary>
        /// <returns></returns>
        public static List<WriteText> LoadWriteTextList(bool adminList = false)
        {
            string filePath = adminList ? GlobalVariables.AdminToolsFile : GlobalVariables.UserToolsFile;

            // Tools file should exist:
            if (!File.Exists(filePath))
                return null;

            // Load the xml file to an XmlDocument
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(filePath);

            XmlNode xNd = xmlDoc.SelectSingleNode("//Tools/CustomTools/WriteTextList");
            if (xNd == null)
                return null;
            string encodedList = xNd.InnerText;

            // Stream it:
            using (var destStream = new MemoryStream(Convert.FromBase64String(encodedList)))
            {
                // Ensure we got something:
                if (destStream.Length == 0)
                    return null;

                // Deserialize and return
                BinaryFormatter bfmt = new BinaryFormatter { Binder = new ToolsBinder() };
                return (List<WriteText>)bfmt.Deserialize(destStream);
            }
        }

        /// <summary>
        /// Serializes and stores the WriteTextWithLine list 
        /// </summary>
        /// <param name="list"></param>
        public static void SaveWriteTextWithLineList(List<WriteTextWithLine> list)
        {
            using (MemoryStream mStream = new MemoryStream())
            {
                BinaryFormatter binFormatter = new BinaryFormatter();

                // Serialize
                binFormatter.Serialize(mStream, list);

                // Restore memory stream position for reading
                mStream.Position = 0;

                // Read stream into byte[]
                byte[] encodedList = new byte[mStream.Length];
                mStream.Read(encodedList, 0, encodedList.Length);

                string src = GlobalVariables.UserToolsFile;

                // Ensure Tools.xml exists:
                if (!File.Exists(src))
                {
                    CreateToolsFile();
                }

                // Create an XmlDocument from the src
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(GlobalVariables.UserToolsFile);

                XmlNode xNd = xmlDoc.SelectSingleNode("//Tools/CustomTools/WriteTextWithLineList");
                if (xNd != null)
                    // Convert byte[] to Base64, then save
                    xNd.InnerText = Convert.ToBase64String(encodedList);

                // Save it
                xmlDoc.Save(GlobalVariables.UserToolsFile);
            }
        }

        /// <summary>
        /// Loads the 'Tools.xml' which contains the serialized WriteTextWithLine list saved to the xml file
        /// </summary>
        /// <returns></returns>
        public static List<WriteTextWithLine> LoadWriteTextWithLineList(bool adminList = false)
        {
            string filePath = adminList ? GlobalVariables.AdminToolsFile : GlobalVariables.UserToolsFile;

            // Tools file should exist:
            if (!File.Exists(filePath))
                return null;

            // Load the xml file to an XmlDocument
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(filePath);

            XmlNode xNd = xmlDoc.SelectSingleNode("//Tools/CustomTools/WriteTextWithLineList");
            if (xNd == null)
                return null;
            string encodedList = xNd.InnerText;

            // Stream it:
            using (var destStream = new MemoryStream(Convert.FromBase64String(encodedList)))
            {
                // Ensure we got something:
                if (destStream.Length == 0)
                    return null;

                // Deserialize and return
                BinaryFormatter bfmt = new BinaryFormatter { Binder = new ToolsBinder() };
                return (List<WriteTextWithLine>)bfmt.Deserialize(destStream);
            }
        }

        /// <summary>
        /// Create the User (initial) Tools file
        /// </summary>
        public static void CreateToolsFile()
        {
            XmlDocument xmlDoc = new XmlDocument();

            // Build the Tools node
            XmlNode rootNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmlDoc.AppendChild(rootNode);
            rootNode = xmlDoc.CreateElement(@"CustomTools");

            // Add place holders which will be assigned values by the various tools
            rootNode.AppendChild(xmlDoc.CreateElement(@"HighlightList"));
            rootNode.AppendChild(xmlDoc.CreateElement(@"DrawboxList"));
            rootNode.AppendChild(xmlDoc.CreateElement(@"DrawLineList"));
            rootNode.AppendChild(xmlDoc.CreateElement(@"WriteTextList"));
            rootNode.AppendChild(xmlDoc.CreateElement(@"WriteTextWithLineList"));

            XmlElement elm = xmlDoc.CreateElement("Tools");
            elm.AppendChild(rootNode);
            xmlDoc.AppendChild(elm);

            // Save it
            xmlDoc.Save(GlobalVariables.UserToolsFile);
        }

        /// <summary>
        /// Lets the tools lists be read back as the types they were saved with and no other: any
        /// other type named in a tools file stops the load before an object of it is made. The
        /// assembly versions are left out of the comparison, as the formatter's default binding
        /// leaves them out.
        /// </summary>
        private sealed class ToolsBinder : SerializationBinder
        {
            private static readonly Type[] ToolTypes =
            {
                typeof(List<Highlight>), typeof(List<Box>), typeof(List<DrawLine>), typeof(List<WriteText>),
                typeof(List<WriteTextWithLine>), typeof(Highlight), typeof(Box), typeof(DrawLine), typeof(WriteText),
                typeof(WriteTextWithLine), typeof(Color), typeof(Font), typeof(FontStyle), typeof(GraphicsUnit),
                typeof(LineCap)
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                foreach (Type type in ToolTypes)
                {
                    if (WithoutVersions(type.FullName) == WithoutVersions(typeName))
                        return type;
                }
                throw new SerializationException("A tools file may not hold " + typeName);
            }

            private static string WithoutVersions(string typeName)
            {
                return Regex.Replace(typeName, @", Version=[^\]]*", "");
            }
        }
    }

}
