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
    public ProjectStore(DataTable dataTable, DataTable courseDataTable) {
        Project = new test.ProjectData();
        Project.SYLEVODataSet.Tables.Add(dataTable);
        Project.CourseSegmentDataSet.Tables.Add(courseDataTable);
    }

    /// <summary>
    /// On any error null is returned and Project keeps the previous project, so callers can tell
    /// that the file was not read.
    /// </summary>
    public test.ProjectData LoadProject(string file) {
        try {
            XmlSerializer Serializer = new XmlSerializer(typeof(test.ProjectData));
            FileStream myFileStream     = new  FileStream(file, FileMode.Open);
            TextReader myTextStreamReader = new  StreamReader(myFileStream ,new System.Text.UTF8Encoding());     
            try {
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // As with configuration loading, DTDs are refused and no external resources are
                // resolved.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
            
                Project  = (test.ProjectData)Serializer.Deserialize(XmlReader.Create(myTextStreamReader, readerSettings));
            }
            finally {
                myTextStreamReader.Close();
            }
        }
        catch{ return null; }
        return Project;
    }

    /// <summary>
    /// The result is 0 when the file was written and -1 when writing failed; a failed write may
    /// leave a truncated file behind.
    /// </summary>
    public long SaveProject ( string file ){
        try{
            XmlSerializer serializer = new XmlSerializer( typeof( test.ProjectData ) );
            FileStream myFileStream  = new  FileStream( file, FileMode.Create);
            TextWriter myTextStreamWriter = new StreamWriter(myFileStream ,new System.Text.UTF8Encoding());
            try{
                serializer.Serialize(myTextStreamWriter, Project);
            }
            finally{
                myTextStreamWriter.Close();
            }
        }
        catch{
            return -1;
        }
        return 0;
    }
}
