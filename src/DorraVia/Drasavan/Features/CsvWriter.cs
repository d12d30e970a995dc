using System.IO;


namespace DorraVia.Drasavan.Features
{
    internal class CsvWriter
    {
        readonly MemoryStream memoryStream;

        public CsvWriter(MemoryStream memoryStream)
        {
            this.memoryStream = memoryStream;
        }
    }
}
