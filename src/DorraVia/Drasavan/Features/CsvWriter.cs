using System.IO;
using System.Text;


namespace DorraVia.Drasavan.Features
{
    internal class CsvWriter
    {
        readonly MemoryStream memoryStream;

        public CsvWriter(MemoryStream memoryStream)
        {
            this.memoryStream = memoryStream;
        }

        /// <summary>
        /// Writes one comma-separated row ending in CRLF, as UTF-8 straight into the stream. A field
        /// holding a comma, quote or line break is quoted, its quotes doubled.
        /// </summary>
        public void WriteRow(params string[] fields)
        {
            StringBuilder line = new StringBuilder();
            for (int i = 0; i < fields.Length; i++)
            {
                string field = fields[i] ?? "";
                if (i > 0)
                    line.Append(',');
                if (field.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
                    field = "\"" + field.Replace("\"", "\"\"") + "\"";
                line.Append(field);
            }
            line.Append("\r\n");
            byte[] bytes = Encoding.UTF8.GetBytes(line.ToString());
            this.memoryStream.Write(bytes, 0, bytes.Length);
        }
    }
}
