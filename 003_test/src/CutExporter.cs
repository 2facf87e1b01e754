/*
 * Writes a cut table to disk in two forms: an XML file produced by XmlSerializer, and a
 * '#'-commented text report that lists the kept frame ranges along with the gaps between them. The
 * constructor builds both output paths from the settings' file prefix and a base name. The path
 * setters can replace either path before SaveXml or SaveText runs, and the two save methods share
 * no other state.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using test;

internal sealed class CutExporter
{
    private string sCutXmlFilePath;
    private string sCsvFilePath;
	/// <summary>
	/// Initialized before any constructor body runs, so the second constructor can already read
	/// FilePrefix from it.
	/// </summary>
	public ExportSettings Settings = new ExportSettings();

	public CutExporter()
	{
	}

	public CutExporter(string  file)
	{
		// The prefix is joined as is, so a base name of track gives FilePrefix followed by
		// track.cut.xml, and likewise for track.cut.csv.
		sCutXmlFilePath = this.Settings.FilePrefix + file + ".cut.xml";
		sCsvFilePath = this.Settings.FilePrefix + file + ".cut.csv";
	}

	public string XmlPath()
	{
		return sCutXmlFilePath;
	}

	public void XmlPath(string newPath)
	{
		sCutXmlFilePath = newPath;
	}

	public string TextPath()
	{
		return sCsvFilePath;
	}

	public void TextPath(string newPath)
	{
		sCsvFilePath = newPath;
	}

	/// <summary>
	/// Any failure, such as a bad path or a serialization error, is caught, and the method
	/// returns -1 for it and 0 when the file was written.
	/// </summary>
	public long SaveXml(CutTable inCutTable)
	{
		try
		{
			XmlSerializer serializer = new XmlSerializer(typeof(CutTable));
			// FileMode.Create replaces any existing file at this path.
			FileStream writer = new FileStream(this.sCutXmlFilePath, FileMode.Create);
			TextWriter tw = new System.IO.StreamWriter(writer, new System.Text.UTF8Encoding());
			try
			{
				serializer.Serialize(tw, inCutTable);
			}
			finally
			{
				// Closing the StreamWriter also closes the FileStream under it. This runs even
				// when Serialize throws, before the outer catch returns -1.
				tw.Close();
			}
		}
		catch
		{
			return -1L;
		}
		return 0L;
	}

	public long SaveText(CutTable inCutTable)
	{
        // Nothing here is caught, so an I/O error goes to the caller, and 0 is returned once the
        // file is closed.
        System.IO.StreamWriter writer = new System.IO.StreamWriter(this.sCsvFilePath);
        writer.WriteLine("#");
        writer.WriteLine("#");
        writer.WriteLine("# =============================");
        writer.WriteLine("#");
        writer.WriteLine("#");
        writer.WriteLine("#");
        writer.WriteLine("# Camcorder File name                ; {0}", inCutTable.FileInfo.CreationTime.ToString());
        writer.WriteLine("# SYLEVO Studio Version                  ; {0}", inCutTable.FileInfo.SYLEVOStudioVersion.ToString());
        writer.WriteLine("#");
        writer.WriteLine("# ---------------------------------------------------");
        writer.WriteLine("# ---------------------------------------------------");
        writer.WriteLine("# ---------------------------------------------------");
        writer.WriteLine("#");
        writer.WriteLine("# -------------------------");
        writer.WriteLine("#");
        writer.WriteLine("# Video frame rate                    ; {0}", inCutTable.CutInfo.FrameRate);
        writer.WriteLine("# Total number of video frames        ; {0}", inCutTable.CutInfo.OverallFrameCount);
        writer.WriteLine("#");
        writer.WriteLine("# ---------------------------------------------------");
        // The frame-range block is written only when the list is non-empty; a first section that
        // starts at frame 0 leaves out only the leading kept range.
        if ((inCutTable.CutInfo.CutSectionList.Count > 0))
        {
            if ((inCutTable.CutInfo.CutSectionList[0].StartFrame != 0))
            {
                writer.WriteLine("# -------------------------");
                writer.WriteLine("# #[CUT] 00000000");
                writer.WriteLine("# TO #[CUT2] {0:00000000}", (inCutTable.CutInfo.CutSectionList[0].StartFrame - 1));
                writer.WriteLine("# -------------------------");
            }
            // Each section is written with both ends as given. Between neighbours, a gap block
            // runs from one EndFrame plus 1 to the next StartFrame minus 1. Example: sections
            // 100-200 and 300-400 give a lead block 0-99, then 100-200, gap 201-299, 300-400, and
            // a tail from 401 to the rest of the recording.
            for (int index = 0; (index < inCutTable.CutInfo.CutSectionList.Count); index++)
            {
                writer.WriteLine("#");
                writer.WriteLine("# #[CUT]  {0:D8}", inCutTable.CutInfo.CutSectionList[index].StartFrame);
                writer.WriteLine("# TO #[CUT2] {0:D8}", inCutTable.CutInfo.CutSectionList[index].EndFrame);
                writer.WriteLine("#");
                if ((index < (inCutTable.CutInfo.CutSectionList.Count - 1)))
                {
                    writer.WriteLine("# -------------------------");
                    writer.WriteLine("# #[CUT] {0:D8}", (inCutTable.CutInfo.CutSectionList[index].EndFrame + 1));
                    writer.WriteLine("# TO #[CUT2] {0:00000000}", (inCutTable.CutInfo.CutSectionList[(index + 1)].StartFrame - 1));
                    writer.WriteLine("# -------------------------");
                }

            }
            writer.WriteLine("# -------------------------");
            writer.WriteLine("# #[CUT] {0:D8}", (inCutTable.CutInfo.CutSectionList[(inCutTable.CutInfo.CutSectionList.Count - 1)].EndFrame + 1));
            writer.WriteLine("# TO rest of recording");
            writer.WriteLine("# -------------------------");
        }
        writer.Close();
        return 0L;
    }
}
