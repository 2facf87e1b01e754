/*
 * Maps a frame number to a distance per frame and serializes the pair as a uint followed by a
 * single.
 */
using System.IO;

namespace SYLEVO_Workbench
{
    public class Frame_Distance_Mapping
    {
        public uint FrameNummber;
        public double DistancePerFrame;
        public double Distance;

        public Frame_Distance_Mapping()
        {
            FrameNummber = 0;
            DistancePerFrame = 0;
        }

        public Frame_Distance_Mapping(Frame_Distance_Mapping copyFDM)
        {
            FrameNummber = copyFDM.FrameNummber;
            DistancePerFrame = copyFDM.DistancePerFrame;
        }

        public Frame_Distance_Mapping(BinaryReader bReader)
        {
            FrameNummber = bReader.ReadUInt32();
            DistancePerFrame = bReader.ReadSingle();
        }

        public void write(BinaryWriter bWriter)
        { 
            bWriter.Write(FrameNummber);
            //Singles aus Officefiles nicht ändern (Zahlendarstellung verändert sich)
            bWriter.Write((float)DistancePerFrame);
        }
    }
}
