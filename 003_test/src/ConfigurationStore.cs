/*
 * Keeps one configuration object and reads or writes it as UTF-8 XML in a single file whose name
 * is fixed when the store is built. LoadConfiguration replaces the held object only when the file
 * parses, and SaveConfiguration writes whatever object is held at that moment.
 */
using System.IO;
using System.Xml.Serialization;
using System.Xml;


internal sealed class ConfigurationStore
{
    public ExportSettings Paths;
    private string fullFileName;
    public test.Configuration Configuration;
    public ConfigurationStore(){
        Configuration = new test.Configuration();
        Paths = new ExportSettings();
        // Prefix and suffix are joined with no separator, and a name without a directory part
        // resolves against the current working directory.
        fullFileName = Paths.TcxPrefix + Paths.TcxSuffix;
    }
    public test.Configuration LoadConfiguration() {
        try {
            XmlSerializer Serializer = new XmlSerializer(typeof(test.Configuration));
            FileStream myFileStream     = new FileStream(fullFileName, FileMode.Open);
            TextReader myTextStreamReader = new StreamReader(myFileStream, new System.Text.UTF8Encoding());
            try {
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // A DOCTYPE makes the reader throw, and the outer catch treats that like a missing
                // file.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                Configuration = (test.Configuration)Serializer.Deserialize(XmlReader.Create(myTextStreamReader, readerSettings));
            }
            finally {
                myTextStreamReader.Close();
            }

        }
        catch { /*Non-existent file*/ }
        // After any failure this is the object held before the call, which on a first load is the
        // fresh default from the constructor.
        return Configuration;
    }
    /// <summary>
    /// Returns 0 when the file was written and -1 when writing failed.
    /// </summary>
    public long SaveConfiguration( ){
        try{
            XmlSerializer serializer = new XmlSerializer ( typeof( test.Configuration ) );
            // Create truncates an existing file before the new XML is written.
            FileStream myFileStream  = new FileStream ( fullFileName, FileMode.Create );
            TextWriter myTextStreamWriter = new StreamWriter( myFileStream , new System.Text.UTF8Encoding( ) );
            try {
                serializer.Serialize( myTextStreamWriter, Configuration );
            }
            finally {
                myTextStreamWriter.Close( );
            }
        }
        catch {
            return -1;
        }
        return 0;
    }

}
