/*
 * Stores an info box entry keyed by frame with a command value; only Frame and Cmd, two Int32
 * values, go into its binary record.
 */
using System.Linq;
using System.IO;

namespace SYLEVO_Workbench
{
    public class InfoBox
    {
        public int Frame;
        public int Cmd;
        public string Text; //from 128, in Datei untergebracht wegen variabler Länge
        public int Hide;

        public InfoBox()
        {
            Frame = 0;
            Cmd = 0;
        }

        /// <summary>
        /// Text and Hide are not taken over by the copy.
        /// </summary>
        public InfoBox(InfoBox copyIB)
        {
            Frame = copyIB.Frame;
            Cmd = copyIB.Cmd;
        }
        public InfoBox(BinaryReader bReader)
        {
            Frame = bReader.ReadInt32();
            Cmd = bReader.ReadInt32();
        }

        public void write(BinaryWriter bWriter)
        {
            bWriter.Write(Frame);
            bWriter.Write(Cmd);
        }
    }
}
