/*
 * Holds a frame's position and size as four plain double fields.
 */
namespace Free3DVideoMaker.Defs
{
    internal struct VideoFrameDisplayOptions
    {
        public double X;
        public double Y;
        public double Width;
        public double Height;
    }
}
