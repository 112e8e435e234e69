/*
 * Static helpers used around service data. They convert nullable numbers to plain values, set
 * every bool "Specified" flag on an object, and turn Base64 text into WPF or GDI+ images with a
 * fallback image. They also join XmlNode text, binary-serialise objects, move text in and out of
 * SecureString, and Base64-encode UTF-8 text. The image, XML, serialisation and
 * SecureString-to-string helpers catch exceptions and pass them to
 * InfrastructureFacade.Instance.HandleException. Instead of throwing, those helpers return null,
 * an empty string or the fallback image.
 */
namespace VeltaLor.Infrastructure.Utilities.Connectors
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Security;
    using System.Text;
    using System.Windows.Media.Imaging;
    using System.Xml;

    public class ConnectorsHandlings
    {
        private const string SpecifiedKey = "Specified";
        private const string BooleanKey = "Boolean";
        /// <summary>
        /// Relative to the application base directory; this image is loaded for empty input and
        /// whenever image data cannot be decoded.
        /// </summary>
        private const string NotFoundImagePath = @"Shell\Images\transparent.png";
        protected const string NewLine = "\r\n";

        /// <summary>
        /// Null becomes 0; a value is formatted to text and parsed back, so it passes through the
        /// current culture's formatting and parsing.
        /// </summary>
        public static decimal ConvertToDecimal(decimal? value)
        {
            if (value.HasValue == true)
            {
                return decimal.Parse(value.ToString());
            }
            else
            {
                return (decimal)0.0;
            }
        }

        /// <summary>
        /// Null becomes 0; for example, (long?)null returns 0 and 42 returns 42.
        /// </summary>
        public static long ConvertToLong(long? value)
        {
            if (value.HasValue == true)
            {
                return long.Parse(value.ToString());
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Every public property whose name ends in "Specified" and whose type name is "Boolean" is
        /// set to true, whatever its paired value holds. A bool? property is skipped, because its
        /// type name is Nullable`1.
        /// </summary>
        public static void SetSpecifiedFields(object ob)
        {
            PropertyInfo[] properties = ob.GetType().GetProperties();

            foreach (PropertyInfo property in properties)
            {
                // We need to take into consideration each property that has 
                // Specified at its Suffix and it's type is boolean also (That's the custom of the .net2
                // Framework upon sending optional yet value typed parameters over the Web Services.

                if (property.Name.EndsWith(SpecifiedKey) &&
                    property.PropertyType.Name == BooleanKey)
                {
                    property.SetValue(ob, true, null);
                }
            }
        }

        public static BitmapImage ConvertToBitmapImage(string base64Text)
        {
            try
            {
                if (!string.IsNullOrEmpty(base64Text))
                {
                    MemoryStream memStream = new MemoryStream(Convert.FromBase64String(base64Text));

                    BitmapImage src = new BitmapImage();
                    src.BeginInit();
                    src.StreamSource = memStream;
                    src.EndInit();
                    // Freezing makes the image read-only, so it can be used from threads other
                    // than the one that created it.
                    src.Freeze();
                    return src;
                }
                else
                {
                    BitmapImage src = new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + NotFoundImagePath));
                    src.Freeze();
                    return src;
                }
            }
            catch (Exception ex)
            {
                // Invalid Base64 or undecodable image data ends up here, and the fallback image is
                // returned instead.
                InfrastructureFacade.Instance.HandleException(ex);
                BitmapImage src = new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + NotFoundImagePath));
                src.Freeze();
                return src;
            }
        }

        public static MemoryStream ConvertToStreamImage(string base64Text)
        {
            try
            {
                if (!string.IsNullOrEmpty(base64Text))
                {
                    // Returns null both for empty input and after a reported failure, so callers
                    // must check for null.
                    return new MemoryStream(Convert.FromBase64String(base64Text));
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }

            return null;
        }

        public static BitmapImage ConvertToBitmapImageResized(string base64Text, int width, int height)
        {
            try
            {
                if (!string.IsNullOrEmpty(base64Text))
                {
                    MemoryStream memStream = new MemoryStream(Convert.FromBase64String(base64Text));
                    BitmapImage src = new BitmapImage();
                    src.BeginInit();
                    src.StreamSource = memStream;
                    // Setting both DecodePixelWidth and DecodePixelHeight decodes to exactly that
                    // size, so the aspect ratio is not kept; the embedded colour profile is
                    // ignored.
                    src.CreateOptions = BitmapCreateOptions.IgnoreColorProfile;
                    src.DecodePixelHeight = height;
                    src.DecodePixelWidth = width;
                    src.EndInit();
                    src.Freeze();
                    return src;
                }
                else
                {
                    BitmapImage src = new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + NotFoundImagePath));
                    src.Freeze();
                    return src;
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                BitmapImage src = new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + NotFoundImagePath));
                src.Freeze();
                return src;
            }
        }

        public static Image ConvertToImage(string base64Text)
        {
            try
            {
                if (!string.IsNullOrEmpty(base64Text))
                {
                    // GDI+ needs the stream to stay open for the image's lifetime, so the
                    // MemoryStream is not disposed here.
                    return System.Drawing.Image.FromStream(new MemoryStream(Convert.FromBase64String(base64Text)));
                }
                else
                {
                    return System.Drawing.Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + NotFoundImagePath);
                }
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return System.Drawing.Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + NotFoundImagePath);
            }
        }

        public static string GetInnerText(XmlNode[] xmlNodes)
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                // A null array gives an empty string; the node texts are joined with no separator.
                if (xmlNodes != null)
                {
                    foreach (XmlNode node in xmlNodes)
                    {
                        sb.Append(node.InnerText);
                    }
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return string.Empty;
            }
        }

        public static byte[] ObjectToByteArray(Object obj)
        {
            try
            {
                if (obj == null)
                {
                    return null;
                }

                // The type of obj, and of every object it references, must be marked serializable;
                // otherwise the failure is reported and null is returned.
                BinaryFormatter bf = new BinaryFormatter();
                MemoryStream ms = new MemoryStream();

                bf.Serialize(ms, obj);
                return ms.ToArray();
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Null or unreadable input is reported and becomes null, so a null result does not
        /// distinguish a stored null from a failure.
        /// </summary>
        public static object ByteArrayToObject(byte[] arrBytes)
        {
            try
            {
                MemoryStream memStream = new MemoryStream();
                BinaryFormatter binForm = new BinaryFormatter();
                memStream.Write(arrBytes, 0, arrBytes.Length);
                // Rewinds to the start, because Write leaves the position at the end and
                // Deserialize reads from the current position.
                memStream.Seek(0, SeekOrigin.Begin);
                return binForm.Deserialize(memStream);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
                return null;
            }
        }

        public static string ConvertToUnsecureString(SecureString securePassword)
        {
            if (securePassword == null)
            {
                return null;
            }

            IntPtr unmanagedString = IntPtr.Zero;            
            try
            {
                // Copies the secret into an unmanaged Unicode buffer, and a managed string is then
                // built from that buffer.
                unmanagedString = Marshal.SecureStringToGlobalAllocUnicode(securePassword);
                return Marshal.PtrToStringUni(unmanagedString);
            }
            catch (Exception ex)
            {
                InfrastructureFacade.Instance.HandleException(ex);
            }
            finally
            {
                // The unmanaged copy is zeroed before it is freed, on success and on failure
                // alike.
                Marshal.ZeroFreeGlobalAllocUnicode(unmanagedString);
            }

            return null;
        }

        /// <summary>
        /// Null gives null; the new SecureString is left writable, not made read-only.
        /// </summary>
        public static SecureString ConvertStringToSecureString(string value)
        {
            if (value == null)
            {
                return null;
            }

            SecureString securePassword = new SecureString();

            foreach (char c in value.ToCharArray())
            {
                securePassword.AppendChar(c);
            }

            return securePassword;
        }

        /// <summary>
        /// Example: "ab" is the UTF-8 bytes 0x61 0x62, which encode to "YWI="; a null argument
        /// throws from GetBytes.
        /// </summary>
        public static string EncodeTo64(string toEncode)
        {
            byte[] toEncodeAsBytes
                  = System.Text.Encoding.UTF8.GetBytes(toEncode);
            return System.Convert.ToBase64String(toEncodeAsBytes);
        }

        public static string DecodeFrom64(string encodedData)
        {
            // Throws FormatException on text that is not valid Base64; bytes that are not valid
            // UTF-8 become replacement characters.
            byte[] encodedDataAsBytes = System.Convert.FromBase64String(encodedData);
            return System.Text.Encoding.UTF8.GetString(encodedDataAsBytes);
        }
    }
}
