using Brimerel.GCMS.IO;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Brimerel.GCMS.ExtensionMethods;
using Brimerel.GCMS.Win32;

namespace Brimerel.GCMS.Data
{
   /// <summary>
   /// Abstract base class for instrument method settings.
   /// </summary>
   /// <typeparam name="T">The derived class that this inherits from.</typeparam>
   public abstract class InstrumentSettings<T>
      where T : InstrumentSettings<T>
   {
      /// <summary>
      /// Gets the name of the instrument for which these settings correspond.
      /// </summary>
      public static string InstrumentName
      {
         // The lookup also searches base classes of T, because the inherit flag is true.
         get
         {
            object[] attributes = typeof(T).GetCustomAttributes(typeof(InstrumentNameAttribute), true);
            if (attributes == null || attributes.Length == 0)
            {
               // The catch blocks below build their trace text from this property. Without the
               // attribute, a failed read or write throws this exception instead of returning null
               // or false.
               throw new InvalidOperationException("No InstrumentName attribute on instrument method class");
            }
            return (attributes[0] as InstrumentNameAttribute).InstrumentName;
         }
      }

      /// <summary>
      /// Loads instrument settings from the given stream and returns it.
      /// </summary>
      /// <param name="ioStream">The Stream (typically an OLEStream) containing the method data.</param>
      /// <returns>Method settings object.</returns>
      public static T Read(Stream ioStream)
      {
         try
         {
            // There is one serializer per closed type T, shared by every instance and thread. The
            // lock makes callers take turns on it.
            lock (Serializer)
            {
               // leaveOpen is true so that disposing the gzip wrapper leaves the caller's stream
               // open. The caller often still needs that stream, for example an OLE stream.
               using (var zipStream = new GZipStream(ioStream, CompressionMode.Decompress, true))
               {
                  // The data must be gzip-compressed XML. Plain XML fails and ends in the catch
                  // below.
                  return Serializer.Deserialize(zipStream) as T;
               }
            }
         }
         catch (Exception ex)
         {
            // Failures are only traced. Callers get null and must check for it, because no
            // exception reaches them.
            Trace.WriteLine("Exception reading/deserializing " + InstrumentName + " settings data: " + ex.Message);
         }
         return null;
      }

      /// <summary>
      /// Loads instrument settings from the given stream and returns it.
      /// </summary>
      /// <param name="reader">The reader.</param>
      /// <returns>Method settings object.</returns>
      public static T ReadXML(XmlReader reader)
      {
         try
         {
            lock (Serializer)
            {
               // The reader is used as given and stays open; only the caller disposes it.
               return Serializer.Deserialize(reader) as T;
            }
         }
         catch (Exception ex)
         {
            Trace.WriteLine("Exception reading/deserializing " + InstrumentName + " settings data: " + ex.Message);
         }
         return null;
      }

      /// <summary>
      /// Reads the XML.
      /// </summary>
      /// <param name="xml">The XML.</param>
      /// <returns></returns>
      public static T ReadXML(string xml)
      {
         // Null or empty text returns null without touching the serializer.
         if (string.IsNullOrEmpty(xml))
         {
            return null;
         }
         using (var sr = new StringReader(xml))
         using (var reader = XmlReader.Create(sr))
         {
            return ReadXML(reader);
         }
      }

      /// <summary>
      /// Deserializes the specified bytes to an object.
      /// </summary>
      /// <param name="data">The data.</param>
      /// <returns></returns>
      public static T Deserialize(byte[] data)
      {
         // The array is wrapped without copying, and Read decompresses it.
         using (var ioStream = new MemoryStream(data))
         {
            return Read(ioStream);
         }
      }

      /// <summary>
      /// These wrappers are kept so older callers still compile. They forward to the extension
      /// methods.
      /// </summary>
      [Obsolete("Use Boolean extension method ToYesNo() instead.")]
      public static string YesNo(bool value)
      {
         return value.ToYesNo();
      }

      [Obsolete("Use Boolean extension method ToOnOff() instead.")]
      public static string OnOff(bool value)
      {
         return value.ToOnOff();
      }

      /// <summary>
      /// Writes the instrument settings to the given stream.
      /// </summary>
      /// <param name="ioStream">The Stream (typically an OLEStream) containing the method data.</param>
      /// <returns>True if successful; otherwise false.</returns>
      public bool Write(Stream ioStream)
      {
         try
         {
            lock (Serializer)
            {
               // Disposing the GZipStream writes the last compressed block and the footer. The
               // data in ioStream is complete only after this using block ends.
               using (var zipStream = new GZipStream(ioStream, CompressionMode.Compress, true))
               {
                  Serializer.Serialize(zipStream, this);
               }
            }
         }
         catch (Exception ex)
         {
            Trace.WriteLine("Exception serializing/writing " + InstrumentName + " settings data: " + ex.Message);
            return false;
         }
         return true;
      }

      /// <summary>
      /// Writes the specified settings as XML to the given XmlWriter
      /// </summary>
      /// <param name="writer">The writer.</param>
      /// <returns>True if successful; otherwise false.</returns>
      public bool WriteXML(XmlWriter writer)
      {
         try
         {
            lock (Serializer)
            {
               Serializer.Serialize(writer, this);
            }
         }
         catch (Exception ex)
         {
            Trace.WriteLine("Exception serializing/writing " + InstrumentName + " settings data: " + ex.Message);
            return false;
         }
         return true;
      }

      /// <summary>
      /// Writes the specified settings as a string formatted as XML.
      /// </summary>
      /// <param name="xml">The XML string.</param>
      /// <returns>True if successful; otherwise false</returns>
      public bool WriteXML(out string xml)
      {
         // On failure, xml stays empty.
         xml = string.Empty;
         var stringBuilder = new StringBuilder();
         // The writer must be disposed before the builder is read; otherwise buffered output would
         // be missing from the string.
         using (var writer = XmlWriter.Create(stringBuilder))
         {
            if (!WriteXML(writer))
            {
               return false;
            }
         }
         xml = stringBuilder.ToString();
         return true;
      }

      /// <summary>
      /// Serializes the instrument settings and returns the byte blog of streamed data.
      /// </summary>
      /// <returns>Byte array if successful; otherwise null.</returns>
      public byte[] Serialize()
      {
         using (var ioStream = new MemoryStream())
         {
            try
            {
               if (!Write(ioStream))
               {
                  return null;
               }
               // ToArray returns every byte written, whatever the current Position is.
               return ioStream.ToArray();
            }
            catch
            {

            }
         }
         return null;
      }

      /// <summary>
      /// Serializer
      /// </summary>
      private static XmlSerializer Serializer;

      /// <summary>
      /// This runs once for each closed type T. Because it rethrows, any later use of that T's
      /// static members throws TypeInitializationException.
      /// </summary>
      static InstrumentSettings()
      {
         try
         {
            // Building the serializer inspects T's serializable members. Attribute or type errors
            // in T surface here.
            Serializer = new XmlSerializer(typeof(T));
         }
         catch (Exception ex)
         {
            Trace.WriteLine("Error instantiating instrument settings serializer: " + ex.Message);
            throw;
         }
      }
   }

   /// <summary>
   /// Abstract base class for instrument configuration settings.
   /// </summary>
   /// <typeparam name="TConfig">The type of the config.</typeparam>
   public abstract class InstrumentConfig<TConfig> : InstrumentSettings<TConfig>
      where TConfig : InstrumentConfig<TConfig>
   {
   }

   /// <summary>
   /// Attribute for instrument settings classes.  For just now it's the instrument name, but 
   /// could be other stuff later.
   /// </summary>
   [AttributeUsage(AttributeTargets.Class)]
   public class InstrumentNameAttribute : Attribute
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="InstrumentNameAttribute"/> class.
      /// </summary>
      /// <param name="deviceName">Name of the device.</param>
      public InstrumentNameAttribute(string deviceName)
      {
         InstrumentName = deviceName;
      }

      /// <summary>
      /// Gets or sets the name of the instrument.
      /// </summary>
      /// <value>The name of the instrument.</value>
      public string InstrumentName
      {
         get;
         set;
      }
   }
}
