using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using System.Data;


public sealed class ProjectStore
{
    public test.ProjectData      Project;
    /// <summary>
    /// Both tables are added to the new project's data sets; a table that already belongs to
    /// another data set makes Add throw.
    /// </summary>
    public ProjectStore(DataTable dataTable, DataTable ss3dataTable) {
        Project = new test.ProjectData();
        Project.SYLEVODataSet.Tables.Add(dataTable);
        Project.CourseSegmentDataSet.Tables.Add(ss3dataTable);
    }

    /// <summary>
    /// On any error the previous project is returned unchanged, so callers cannot tell whether the
    /// file was read.
    /// </summary>
    public test.ProjectData LoadProject(string file) {
        try {
            XmlSerializer Serializer = new XmlSerializer(typeof(test.ProjectData));
            FileStream myFileStream     = new  FileStream(file, FileMode.Open);
            TextReader myTextStreamReader = new  StreamReader(myFileStream ,new System.Text.UTF8Encoding());     
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // As with configuration loading, DTDs are refused and no external resources are
            // resolved.
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;
            
            Project  = (test.ProjectData)Serializer.Deserialize(XmlReader.Create(myTextStreamReader, readerSettings));
            
            myTextStreamReader.Close();
            
        }
        catch{}
        return Project;
    }

    /// <summary>
    /// The result is always 0; errors are swallowed and a truncated file may be left behind.
    /// </summary>
    public long SaveProject ( string file ){
        try{
            XmlSerializer serializer = new XmlSerializer( typeof( test.ProjectData ) );
            FileStream myFileStream  = new  FileStream( file, FileMode.Create);
            TextWriter myTextStreamWriter = new StreamWriter(myFileStream ,new System.Text.UTF8Encoding());
            serializer.Serialize(myTextStreamWriter, Project);
            myTextStreamWriter.Close();
        }
        catch{
        }
        return 0;
    }
}
