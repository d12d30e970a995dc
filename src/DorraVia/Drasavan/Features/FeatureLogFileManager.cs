/*
 * Turns a log collection into one string, either XML or CSV. Both methods build the text in a
 * MemoryStream, decode its bytes as UTF-8 and return true. Any exception is caught and its
 * message, plus the inner one if present, goes into the out string with false, so a caller has to
 * check the result before using the text as data.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace DorraVia.Drasavan.Features
{
    /// <summary>
    /// Turns a FeatureLogCollection into XML or CSV text. On failure the out string holds the error
    /// text.
    /// </summary>
    public static class FeatureLogFileManager
    {
        public static bool FeatureLogToXmlString(FeatureLogCollection logs, out string xml)
        {
            xml = "";
            try
            {
                // The serializer is built for the runtime type, so a derived collection is written
                // as itself; a null collection throws here and ends in the catch.
                var serializer = new XmlSerializer(logs.GetType());
                var stream = new MemoryStream();
                // UTF8Encoding(false) writes no byte-order mark, so the string does not start with
                // one; disposing the writer flushes it before ToArray reads the bytes.
                using (var writer = new XmlTextWriter(stream, new UTF8Encoding(false)))
                {
                    serializer.Serialize(writer, logs);
                }
                xml = Encoding.UTF8.GetString(stream.ToArray());
                return true;
            }
            catch (Exception e)
            {
                // XmlSerializer usually wraps the real cause in an InvalidOperationException, so
                // the inner message is often the informative one.
                if (e.InnerException != null)
                {
                    xml = "Exception: " + e.Message + Environment.NewLine + "Inner Exception: " + e.InnerException.Message;
                }
                else
                {
                    xml = "Exception: " + e.Message + Environment.NewLine;
                }
            }
            // Reached only from the catch block.
            return false;
        }

        /// <summary>
        /// Columns Name, SerialDeviceName, TimeStamp (ISO 8601), Value; one row per sample.
        /// </summary>
        public static bool FeatureLogToCsvString(FeatureLogCollection logs, out string csv)
        {
            csv = "";
            try
            {
                var stream = new MemoryStream();
                var writer = new CsvWriter(stream);
                writer.WriteRow("Name", "SerialDeviceName", "TimeStamp", "Value");
                // Rows come grouped by log in collection order, then in sample order; a log with
                // no samples adds no rows, and an empty collection yields only the header.
                foreach (FeatureLog log in logs.FeatureLogs)
                {
                    foreach (FeatureSample sample in log.SampleLog)
                        writer.WriteRow(log.Name, log.SerialDeviceName, sample.TimeStamp.ToString("o", CultureInfo.InvariantCulture), sampleValue(sample));
                }
                csv = Encoding.UTF8.GetString(stream.ToArray());
                return true;
            }
            catch (Exception e)
            {
                if (e.InnerException != null)
                {
                    csv = "Exception: " + e.Message + Environment.NewLine + "Inner Exception: " + e.InnerException.Message;
                }
                else
                {
                    csv = "Exception: " + e.Message + Environment.NewLine;
                }
            }
            return false;
        }

        /// <summary>
        /// Values use the invariant culture, so the decimal point is always '.'; "R" writes a
        /// double so it parses back to the same value, bool gives "True" or "False", text is passed
        /// through unchanged and any other type gives an empty field.
        /// </summary>
        private static string sampleValue(FeatureSample sample)
        {
            if (sample is FeatureSampleBool)
                return ((FeatureSampleBool)sample).Value.ToString(CultureInfo.InvariantCulture);
            if (sample is FeatureSampleInt)
                return ((FeatureSampleInt)sample).Value.ToString(CultureInfo.InvariantCulture);
            if (sample is FeatureSampleDouble)
                return ((FeatureSampleDouble)sample).Value.ToString("R", CultureInfo.InvariantCulture);
            if (sample is FeatureSampleText)
                return ((FeatureSampleText)sample).Value;
            return "";
        }
    }
}
