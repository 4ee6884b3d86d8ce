namespace Free3DVideoMaker
{
    /// <summary>
    /// The program's own texts that its forms show.
    /// </summary>
    internal static class StringResources
    {
        public static string HintString
        {
            get { return "Drag the ends of the ranges to choose the frames of each video that make the 3D video."; }
        }
    }
}
