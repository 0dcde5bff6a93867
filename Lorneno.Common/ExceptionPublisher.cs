using System;
using System.IO;

namespace Lorneno.Common
{
    /// <summary>
    /// Publishes exceptions to the product's exception log in the application-data folder.
    /// </summary>
    public class ExceptionPublisher
    {
        public const string ExceptionFileName = "Exceptions.txt";

        /// <summary>
        /// Appends the exception, then each inner exception as an entry of its own; never throws.
        /// </summary>
        public static void Publish(Exception ex)
        {
            try
            {
                using (StreamWriter writer = File.AppendText(Helper.GetExceptionFilePath()))
                {
                    writer.WriteLine("EXCEPTION Occurred at - " + DateTime.Now.ToString() + Environment.NewLine);
                    writer.WriteLine(ex);
                    writer.WriteLine(Environment.NewLine + "END OF EXCEPTION" + Environment.NewLine);
                }
                if (ex.InnerException != null)
                {
                    Publish(ex.InnerException);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
