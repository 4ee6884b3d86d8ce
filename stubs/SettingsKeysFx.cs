// Stand-in for the maker's framework: the names of its shared settings keys.

namespace DVDVideoSoft.AppFx
{
    public static class SettingsKeysFx
    {
        public const string LAST_OPENED = "LAST_OPENED";
        public const string LAST_OPENED2 = "LAST_OPENED2";
        public const string KEEP_ASPECT_RATIO = "KEEP_ASPECT_RATIO";
        public const string ALIGN_CENTER_IMAGES = "ALIGN_CENTER_IMAGES";
        public const string SHOW_FRAME_BORDERS = "SHOW_FRAME_BORDERS";
        public const string USE_PREVIOUS_WINDOW_POSITION = "USE_PREVIOUS_WINDOW_POSITION";
        public const string OPEN_LAST_FILES_AT_START = "OPEN_LAST_FILES_AT_START";
        public const string MAIN_WINDOW_LEFT = "MAIN_WINDOW_LEFT";
        public const string MAIN_WINDOW_TOP = "MAIN_WINDOW_TOP";
        public const string MAIN_WINDOW_WIDTH = "MAIN_WINDOW_WIDTH";
        public const string MAIN_WINDOW_HEIGHT = "MAIN_WINDOW_HEIGHT";
        public const string COMPRESSOR_NAME = "COMPRESSOR_NAME";
        public const string LANGUAGE = "LANGUAGE";
    }
}
