using System;
using System.IO;
using System.Xml.Serialization;

namespace MBKSilentInstaller
{
    /// <summary>
    /// Publishes exception
    /// </summary>
    public class ExceptionPublisher
    {
       /// <summary>
       /// Publishes the exception by writing to the exceptions.txt file
       /// </summary>
       /// <param name="ex">Exception object</param>
        public static void Publish(Exception ex)
        {
            //Creating the directory if not present
            try
            {
                // The folder sits under the all-users application-data path, so every account on
                // the machine appends to the same log.
                String strMbkFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Zenleren\\MBK\\");
                if (!Directory.Exists(strMbkFolder))
                {
                    // CreateDirectory also creates any missing parent folders.
                    Directory.CreateDirectory(strMbkFolder);
                }
                //For writing the exceptions        
                FileInfo fi = new FileInfo(Path.Combine(strMbkFolder, "Exceptions.txt"));
                // AppendText creates the file when it is absent and otherwise adds to its end.
                StreamWriter sw = fi.AppendText();
                sw.AutoFlush = true;
                //Date and time of the exception is stored
                sw.WriteLine("EXCEPTION Occurred at - " + DateTime.Now.ToString() + Environment.NewLine);
                sw.WriteLine(ex);
                sw.WriteLine(Environment.NewLine + "END OF EXCEPTION" + Environment.NewLine);
                sw.Close();
                //For publishing Inner Exceptions
                if (ex.InnerException != null)
                {
                    // Each inner exception becomes its own entry, recursing down the chain until
                    // InnerException is null.
                    Publish(ex.InnerException);
                }
            }
            catch (Exception)
            {
                // Errors from the console fallback are swallowed so that Publish never throws back
                // to its caller.
                try
                {
                    //if file cannot be accessed the exception trace is sent to standard output
                    Console.WriteLine(ex.ToString());
                }
                catch
                {
                }
            }
        }

        private static string GetXML(object obj)
        {
            XmlSerializer xmlSerializer;
            MemoryStream memoryStream = new MemoryStream();
            xmlSerializer = new XmlSerializer(obj.GetType());
            xmlSerializer.Serialize(memoryStream, obj);
            StreamReader reader = new StreamReader(memoryStream);
            // Serialize leaves the position at the end, so without rewinding ReadToEnd would
            // return an empty string.
            memoryStream.Position = 0;
            return reader.ReadToEnd();
        }
    }
}
