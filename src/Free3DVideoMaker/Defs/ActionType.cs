namespace Free3DVideoMaker.Defs
{
    /// <summary>
    /// What the main window is doing; read under Main.syncLock while a worker may run.
    /// </summary>
    public enum ActionType
    {
        None,
        MediaFileConversion,
        ApplicationClosing
    }
}
