namespace Free3DVideoMaker.Defs
{
    /// <summary>
    /// Which of the three preview frames the frames table shows.
    /// </summary>
    public enum VideoFramesDisplayMethodType
    {
        DisplayAll,
        DisplayOutput,
        DisplayFirstInput,
        DisplaySecondInput,
        DisplayFirstInputAndOutput,
        DisplaySecondInputAndOutput,
        DisplayFirstInputAndSecondInput
    }
}
