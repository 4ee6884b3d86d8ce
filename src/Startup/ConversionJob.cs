namespace Startup
{
    /// <summary>
    /// What one conversion is asked to do; handed to the conversion worker.
    /// </summary>
    public class ConversionJob
    {
        public string OutputFilePath { get; set; }
    }
}
